/*
 * Builds 16-bit little-endian PCM byte buffers for acoustic tones and joins them with silent gaps.
 * Both tone generators follow the same path. Bits are laid out in two arrays, and
 * PulseEncoder.EncodePulse spreads them over four frequency rows. ModulateEncodedPulse swaps each
 * column for a precomputed waveform row, and the doubles are scaled by Constants.MaxSignalValue
 * into signed 16-bit samples. No state is kept between calls.
 */
using System;
using System.Collections.Generic;

namespace Common.Core
{
    public static class AcousticTone
    {
        /// <summary>
        /// Merges the tones.
        /// </summary>
        /// <returns>The tones in Byte[] format.</returns>
        /// <param name="tone1">Tone1.</param>
        /// <param name="tone2">Tone2.</param>
        /// <param name="msec">Msec.</param>
        /// <param name="toneGenerationParameters">Tone generation parameters.</param>
        public static byte[] MergeTones(byte[] tone1, byte[] tone2, int msec, ToneGenerationParameters toneGenerationParameters)
        {
            // Gap length in bytes is the samples for msec at SampleRate, times two bytes per
            // 16-bit sample. For example, 48000 Hz and 100 ms give 4800 samples, or 9600 bytes.
            var silenceLen = 2 * ((toneGenerationParameters.SampleRate * msec) / 1000);
            // The gap is never written, so it keeps the zero bytes a new array holds, which decode
            // as silent samples.
            var mergedData = new byte[tone1.Length + silenceLen + tone2.Length];
            Array.ConstrainedCopy(tone1, 0, mergedData, 0, tone1.Length);
            Array.ConstrainedCopy(tone2, 0, mergedData, tone1.Length + silenceLen, tone2.Length);
            return mergedData;
        }

        /// <summary>
        /// Merges the tones.
        /// </summary>
        /// <returns>The tones in Byte[] format.</returns>
        /// <param name="tones">Tones.</param>
        /// <param name="msec">Msec.</param>
        /// <param name="toneGenerationParameters">Tone generation parameters.</param>
        public static byte[] MergeTones(IList<byte[]> tones, int msec, ToneGenerationParameters toneGenerationParameters)
        {
            var silenceLen = 2 * ((toneGenerationParameters.SampleRate * msec) / 1000);
            var mergedDataLen = 0;

            foreach (var tone in tones)
            {
                mergedDataLen += tone.Length + silenceLen;
            }

            // Each tone was counted with a trailing gap, and dropping one leaves gaps only between
            // tones, so three tones get two gaps.
            mergedDataLen -= silenceLen;

            var mergedData = new byte[mergedDataLen];

            var currentPos = 0;
            foreach (var tone in tones)
            {
                Array.ConstrainedCopy(tone, 0, mergedData, currentPos, tone.Length);
                currentPos += tone.Length + silenceLen;
            }

            return mergedData;
        }

        /// <summary>
        /// Generates the control tone.
        /// </summary>
        /// <returns>The control tone in Bytes.</returns>
        /// <param name="command">Command.</param>
        /// <param name="address">Address.</param>
        /// <param name="toneGenerationParameters">Tone generation parameters.</param>
        public static byte[] GenerateControlTone(byte command, byte address, ToneGenerationParameters toneGenerationParameters)
        {
            // The CRC covers the command alone; when XOR-ing is enabled, the address enters only
            // here, folded in with 0xAA.
            var crc = Utilities.CalculateCRC8(command);

            if (toneGenerationParameters.IsXORIngCRCEnabled)
                crc = (byte)((address ^ 0xAA) ^ crc);
            
            // dataA interleaves command and CRC bits 0–3, counted from the most significant bit
            // with the command bit first. dataB takes bits 4–7 with the CRC bit first, giving
            // eight 0/1 entries each.
            byte[] dataA = Utilities.ConstructDataAForControlTone(command, crc, 0);                         
            byte[] dataB = Utilities.ConstructDataBForControlTone(command, crc, 4);

            var encodedPulse = PulseEncoder.EncodePulse(dataA, dataB);

            var modulatedSamples = ModulateEncodedPulse(encodedPulse, toneGenerationParameters);

            var modLen = modulatedSamples.Length;
            // The buffer grows by 12×NumberOfPulse zero samples, and the descending swap loop then
            // shifts every sample right by 2×NumberOfPulse. With N=1, [a,b,c] becomes [0,0,a,b,c]
            // followed by ten zeros.
            Array.Resize(ref modulatedSamples, (modulatedSamples.Length + (12 * toneGenerationParameters.NumberOfPulse)));
            var first = 2 * toneGenerationParameters.NumberOfPulse;

            for (int x = modLen - 1; x >= 0; x--)
            {
                var val = modulatedSamples[x];
                modulatedSamples[x] = modulatedSamples[x + first];
                modulatedSamples[x + first] = val;
            }

            var pos = 0;

            var pcmSamples = new byte[modulatedSamples.Length * 2];

            foreach (var sample in modulatedSamples)
            {
                // Scales to signed 16-bit, truncating toward zero, and stores the low byte first;
                // 0.5 gives 16383 (0x3FFF), stored as bytes 0xFF, 0x3F.
                var converted = (short)(sample * Constants.MaxSignalValue);            
                pcmSamples[pos++] = (byte)(converted & 0x00FF);
                pcmSamples[pos++] = (byte)((converted & 0xFF00) >> 8);
            }

            return pcmSamples;
        }

        /// <summary>
        /// Generates the sniff/suspend tone.
        /// </summary>
        /// <returns>The sniff/suspend tone in Bytes.</returns>
        /// <param name="toneGenerationParameters">Tone generation parameters.</param>
        public static byte[] GenerateSniffSuspendTone(ToneGenerationParameters toneGenerationParameters)
        {            
            // Both arrays are all ones, so this tone carries no command, CRC or zero padding.
            byte[] dataA = new byte[Constants.SniffsusspendToneBitcount];
            byte[] dataB = new byte[Constants.SniffsusspendToneBitcount];

            for (int x = 0; x < Constants.SniffsusspendToneBitcount; x++)
            {
                dataA[x] = 1;
                dataB[x] = 1;
            }

            var encodedPulse = PulseEncoder.EncodePulse(dataA, dataB);

            var modulatedSamples = ModulateEncodedPulse(encodedPulse, toneGenerationParameters);

            var pos = 0;

            var pcmSamples = new byte[modulatedSamples.Length * 2];

            foreach (var sample in modulatedSamples)
            {                
                var converted = (short)(sample * Constants.MaxSignalValue);
                pcmSamples[pos++] = (byte)(converted & 0x00FF);
                pcmSamples[pos++] = (byte)((converted & 0xFF00) >> 8);
            }

            return pcmSamples;
        }

        /// <summary>
        /// Modulates the encoded pulse.
        /// </summary>
        /// <returns>The encoded pulse.</returns>
        /// <param name="encodedPluse">Encoded pluse.</param>
        /// <param name="toneGenerationParameters">Tone generation parameters.</param>
        static double[] ModulateEncodedPulse(byte[,] encodedPluse, ToneGenerationParameters toneGenerationParameters)
        {
            var freqCoefficients = toneGenerationParameters.PreCalculateFreqArrays;

            double[] pulseData = new double[freqCoefficients.GetLength(1) * encodedPluse.GetLength(1)];

            var slice = new double[freqCoefficients.GetLength(1)];

            var totalOffset = 0;
            for (int x = 0; x < encodedPluse.GetLength(1); x++)
            {
                int selCoefIndex = 0;

                // For 0/1 bits the encoder sets exactly one row per column, so this sum is that
                // row's number (0–3). Row 0 adds nothing because its index is 0.
                selCoefIndex += encodedPluse[1, x];
                selCoefIndex += (encodedPluse[2, x] * 2);
                selCoefIndex += (encodedPluse[3, x] * 3);

                for (int y = 0; y < slice.Length; y++)
                {                    
                    slice[y] = freqCoefficients[selCoefIndex, y];
                }

                // Each encoded column becomes one full coefficient row, and the reused slice is
                // copied out before the next column overwrites it.
                Array.ConstrainedCopy(slice, 0, pulseData, totalOffset, slice.Length);
                totalOffset += slice.Length;
            }

            return pulseData;
        }
    }
}
