/*
 * Decodes generated acoustic tones to check their layout, their level and the queue that sends
 * them to the player. PCM bytes are turned into 16-bit samples, and each run of NumberOfPulse
 * samples is matched against the four precomputed frequency rows. The symbol sequence is then
 * split into two bit streams, from which the command and check byte are rebuilt. The queue test
 * reads CoreDevice's recording player, and the gain test restores the shared
 * ToneGenerationParameters in finally because the other tests use the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using ARC.Core;
using Common.Core;
using Common.Core.AppCenter;
using Xunit;

namespace Core.Tests
{
    public class ToneTests
    {
        static short[] Samples(byte[] pcm)
        {
            // Reads the buffer as little-endian signed 16-bit samples, and the integer division
            // drops an odd trailing byte. For example, bytes 0x34, 0x12 give the sample 0x1234.
            var samples = new short[pcm.Length / 2];
            for (int i = 0; i < samples.Length; i++)
                samples[i] = (short)(pcm[2 * i] | (pcm[2 * i + 1] << 8));
            return samples;
        }

        /// <summary>
        /// The frequency row each symbol of the tone plays, found by comparing the samples with
        /// the rows of the symbol table.
        /// </summary>
        static int[] Symbols(short[] samples, int offset, int count)
        {
            // Each symbol is one table row of n values scaled by MaxSignalValue. Single fails if a
            // symbol matches no row or more than one row, so decoding also checks that each symbol
            // is exactly one of the four frequencies.
            var table = ToneGenerationParameters.Instance.PreCalculateFreqArrays;
            int n = table.GetLength(1);
            return Enumerable.Range(0, count).Select(k => Enumerable.Range(0, 4).Single(row =>
                Enumerable.Range(0, n).All(i => samples[offset + k * n + i] == (short)(table[row, i] * Constants.MaxSignalValue)))).ToArray();
        }

        [Fact]
        public void ControlToneCarriesCommandAndAddressedCrcAsFourFrequencySymbolsBetweenSilence()
        {
            var p = ToneGenerationParameters.Instance;
            int n = p.NumberOfPulse;
            // A symbol lasts a quarter of a bit, so each bit spans four symbols of n samples.
            Assert.Equal((int)(p.SampleRate * p.BitLength / 4), n);

            var samples = Samples(AcousticTone.GenerateControlTone(0x1A, 0x13, p));

            // The tone is 44 symbol lengths: 2 of leading silence, 32 of data (8 bits of 4 symbols
            // each) and 10 of trailing silence, as the two All checks confirm.
            Assert.Equal((32 + 12) * n, samples.Length);
            Assert.All(samples.Take(2 * n), s => Assert.Equal(0, s));
            Assert.All(samples.Skip(34 * n), s => Assert.Equal(0, s));

            // Per bit pair the first column plays row 2 for a one in stream A (else row 0), the
            // second row 3 for a one in stream B (else row 1).
            var symbols = Symbols(samples, 2 * n, 32);
            // Only the first two symbols of each bit are read. Column 0 gives stream A and column
            // 1 gives stream B.
            var a = Enumerable.Range(0, 8).Select(bit => symbols[4 * bit] == 2 ? 1 : 0).ToArray();
            var b = Enumerable.Range(0, 8).Select(bit => symbols[4 * bit + 1] == 3 ? 1 : 0).ToArray();
            int command = 0, crc = 0;
            for (int i = 0; i < 4; i++)
            {
                // Even A bits and odd B bits give the command's high and low nibbles, and odd A
                // bits and even B bits give the check byte's. For example, a[0] becomes bit 7 and
                // b[1] becomes bit 3 of the command.
                command |= a[2 * i] << (7 - i) | b[2 * i + 1] << (3 - i);
                crc |= a[2 * i + 1] << (7 - i) | b[2 * i] << (3 - i);
            }
            Assert.Equal(0x1A, command);
            // The expected check byte is 0x46 XORed with the pairing address and 0xAA, so only the
            // address term changes between instruments.
            Assert.Equal(0x46 ^ 0x13 ^ 0xAA, crc);
        }

        [Fact]
        public void MergedTonesAreJoinedWithSilence()
        {
            var p = ToneGenerationParameters.Instance;
            var sniff = AcousticTone.GenerateSniffSuspendTone(p);
            // The sniff tone is 18 bits of four symbols each, at two bytes per sample.
            Assert.Equal(18 * 4 * p.NumberOfPulse * 2, sniff.Length);
            var wake = AcousticTone.GenerateControlTone(81, 0x13, p);

            var merged = AcousticTone.MergeTones(new[] { sniff, wake, sniff }, 200, p);

            // The gap is given in milliseconds and converted to samples at SampleRate, then
            // doubled for bytes. For example, a 48000 Hz rate would give 9600 samples, or 19200
            // bytes.
            int gap = 2 * (p.SampleRate * 200 / 1000);
            // Silence goes only between tones, never before the first or after the last, so three
            // tones get two gaps.
            Assert.Equal(2 * sniff.Length + wake.Length + 2 * gap, merged.Length);
            Assert.Equal(wake, merged.Skip(sniff.Length + gap).Take(wake.Length));
            Assert.All(merged.Skip(sniff.Length).Take(gap), x => Assert.Equal(0, x));
            // The two-tone overload must produce the same bytes as the start of the array form.
            Assert.Equal(AcousticTone.MergeTones(sniff, wake, 200, p), merged.Take(sniff.Length + gap + wake.Length));
        }

        [Fact]
        public void GainSetsTheToneLevelAfterRecalculate()
        {
            var p = ToneGenerationParameters.Instance;
            try
            {
                p.Gain = Constants.GainArray[0];
                // Recalculate is called after each gain change so that the new level reaches the
                // samples that GenerateControlTone produces.
                p.Recalculate();
                var low = Samples(AcousticTone.GenerateControlTone(16, 0, p)).Max(s => (int)s);
                p.Gain = Constants.GainArray[2];
                p.Recalculate();
                var high = Samples(AcousticTone.GenerateControlTone(16, 0, p)).Max(s => (int)s);

                Assert.InRange(low, 0.24 * Constants.MaxSignalValue, 0.25 * Constants.MaxSignalValue);
                Assert.InRange(high, 0.8 * Constants.MaxSignalValue, 0.84 * Constants.MaxSignalValue);
            }
            finally
            {
                // Restores the default gain index 1 and rebuilds the tables even if an assertion
                // failed, because the parameters are a shared singleton.
                p.Gain = Constants.GainArray[1];
                p.Recalculate();
            }
        }

        [Fact]
        public void QueuedCommandReachesThePlayerAndANewerOneOfTheSameKindReplacesAQueuedOne()
        {
            ConfigurationManager.Instance.PairingAdress = 0x13;
            var player = CoreDevice.Player;
            // The player is shared by the whole assembly, so tones from earlier tests are cleared
            // first.
            lock (player.Played) player.Played.Clear();

            CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_02);
            CommandSender.SendCommand((byte)CommandVolume.UCT_VOL_ABS_03);
            CommandSender.SendCommand((byte)CommandVolume.UCT_VOL_ABS_09);
            CommandSender.SendCommand((byte)CommandTinnitus.UCT_TIN_VOL_ABS_01);

            // Four commands are queued but three tones are expected, because the later volume
            // command replaces the earlier one still waiting. The program and tinnitus commands
            // are other kinds, so they stay, and the order is kept.
            var played = player.WaitFor(3);
            var p = ToneGenerationParameters.Instance;
            Assert.Equal(new[]
            {
                AcousticTone.GenerateControlTone((byte)CommandProgram.UCT_HP_ABS_02, 0x13, p),
                AcousticTone.GenerateControlTone((byte)CommandVolume.UCT_VOL_ABS_09, 0x13, p),
                AcousticTone.GenerateControlTone((byte)CommandTinnitus.UCT_TIN_VOL_ABS_01, 0x13, p)
            }, played);
        }

        [Fact]
        public void TrackerRefusesAnEventWithANullPropertyValue()
        {
            // The tracker reports the refusal through its false return value rather than by
            // throwing.
            Assert.False(new AppCenterTracker().TrackEvents("UsageStatistics", new Dictionary<string, string> { { "StatisticsEnabled", null } }));
        }
    }
}
