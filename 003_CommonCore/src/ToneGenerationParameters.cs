using System;

namespace Common.Core
{
    /// <summary>
    /// Settings of the acoustic tones and the symbol tables built from them. Each of the
    /// Constants.NumberOfFrequency rows of PreCalculateFreqArrays holds one symbol: a sine at
    /// BaseFrequency + row * FrequencyBandSpace, scaled by 1 / Gain and shaped by ShaperType.
    /// Changed settings take effect with Recalculate().
    /// </summary>
    public class ToneGenerationParameters
    {
        static ToneGenerationParameters _instance;

        double[,] _preCalculateFreqArrays;

        public static ToneGenerationParameters Instance
        {
            get { return _instance ?? (_instance = new ToneGenerationParameters()); }
        }

        /// <summary>
        /// Defaults are those of a new stored configuration.
        /// </summary>
        ToneGenerationParameters()
        {
            SampleRate = 44100;
            BaseFrequency = Constants.FrequencyArray[9];
            BitLength = Constants.BitLengthArray[5];
            Gain = Constants.GainArray[1];
            FrequencyBandSpace = Constants.BandSpaceArray[0];
            IsXORIngCRCEnabled = true;
            ShaperType = ShaperType.NONE;
        }

        public int SampleRate { get; private set; }

        public int BaseFrequency { get; set; }

        public int FrequencyBandSpace { get; set; }

        /// <summary>
        /// Seconds per data bit; each bit is sent as Constants.PulseLengthRatio symbols.
        /// </summary>
        public double BitLength { get; set; }

        public double Gain { get; set; }

        public bool IsXORIngCRCEnabled { get; set; }

        public ShaperType ShaperType { get; set; }

        /// <summary>
        /// Samples per symbol.
        /// </summary>
        public int NumberOfPulse
        {
            get { return PreCalculateFreqArrays.GetLength(1); }
        }

        /// <summary>
        /// Built from the settings on first use and by Recalculate().
        /// </summary>
        public double[,] PreCalculateFreqArrays
        {
            get { return _preCalculateFreqArrays ?? (_preCalculateFreqArrays = Calculate()); }
        }

        public void Recalculate()
        {
            _preCalculateFreqArrays = Calculate();
        }

        double[,] Calculate()
        {
            var length = (int)(SampleRate * BitLength / Constants.PulseLengthRatio);
            var shape = new double[length];
            for (int i = 0; i < length; i++)
            {
                shape[i] = 1.0;
            }

            if (ShaperType == ShaperType.COS)
            {
                for (int i = 0; i < length; i++)
                {
                    shape[i] = Math.Sin(Math.PI * i / length);
                }
            }
            else if (ShaperType == ShaperType.LOWPASS)
            {
                shape = LowPassFilterGenerator.CreateLowPassFilter2(length, Math.Min(Constants.LowPassFilterHammingFilterLen / 2, length / 2));
            }

            var table = new double[Constants.NumberOfFrequency, length];
            for (int row = 0; row < Constants.NumberOfFrequency; row++)
            {
                var frequency = BaseFrequency + row * FrequencyBandSpace;
                for (int i = 0; i < length; i++)
                {
                    table[row, i] = shape[i] / Gain * Math.Sin(2 * Math.PI * frequency * i / SampleRate);
                }
            }
            return table;
        }
    }
}
