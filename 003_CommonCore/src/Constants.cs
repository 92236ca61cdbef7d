namespace Common.Core
{
    /// <summary>
    /// Shared tables and limits for tone generation and pulse encoding.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Band space array.
        /// </summary>
        public static int[] BandSpaceArray = {
            512,
            1024,
            1536,
            2048
        };

        /// <summary>
        /// Frequency array.
        /// </summary>
        public static int[] FrequencyArray = {
            3840,
            5120,
            6400,
            7680,
            8960,
            10240,
            11520,
            12800,
            14080,
            15360,
            16640,
            17920,
            19200,
            20480,
            21760,
            23040
        };

        /// <summary>
        /// Bit length array.
        /// </summary>
        public static double[] BitLengthArray = {
            0.00625,
            0.0125,
            0.025,
            0.0375,
            0.05,
            0.0625,
            0.08125,
            0.1
        };

        /// <summary>
        /// Gain array.
        /// </summary>
        public static double[] GainArray = {
            4.0,
            2.0,
            1.2
        };

        /// <summary>
        /// Maximum value of the signal.
        /// </summary>
        public static readonly int MaxSignalValue = 32767;

        /// <summary>
        /// Sniffsusspend tone bitcount.
        /// </summary>
        public static readonly int SniffsusspendToneBitcount = 18;

        /// <summary>
        /// Control tone bitcount.
        /// </summary>
        public static readonly int ControlToneBitcount = 8;

        /// <summary>
        /// Number of frequency.
        /// </summary>
        public static readonly int NumberOfFrequency = 4;

        /// <summary>
        /// Low-pass filter cut off frequency.
        /// </summary>
        public static int LowPassFilterCutOffFreq = 370;

        /// <summary>
        /// Low-pass filter hamming filter length.
        /// </summary>
        public static int LowPassFilterHammingFilterLen = 128;

        /// <summary>
        /// Each data bit becomes this many encoder columns.
        /// </summary>
        public static readonly int PulseLengthRatio = 4;

        public static readonly int PulseEncoderNumOfFreq = 4;

        /// <summary>
        /// Code tables per frequency and bit value; per column each pair's 0 and 1 codes differ, so
        /// a bit's value selects which column is active.
        /// </summary>
        public static readonly byte[] PulseEncoderF1_0_Codes = { 1, 0, 0, 0 };
        public static readonly byte[] PulseEncoderF1_1_Codes = { 0, 0, 1, 0 };
        public static readonly byte[] PulseEncoderF2_0_Codes = { 0, 1, 0, 0 };
        public static readonly byte[] PulseEncoderF2_1_Codes = { 0, 0, 0, 1 };
        public static readonly byte[] PulseEncoderF3_0_Codes = { 0, 0, 1, 0 };
        public static readonly byte[] PulseEncoderF3_1_Codes = { 1, 0, 0, 0 };
        public static readonly byte[] PulseEncoderF4_0_Codes = { 0, 0, 0, 1 };
        public static readonly byte[] PulseEncoderF4_1_Codes = { 0, 1, 0, 0 };

        public static readonly int MaxVolumeLevel = 15;

        /// <summary>
        /// Screens that pass this as isHomeAsUpEnabled show the up button.
        /// </summary>
        public static readonly bool IsMiniProgram = true;

        /// <summary>
        /// Page names and broadcast levels for tracking.
        /// </summary>
        public static readonly string SoundSettingsPage = "Broadcast Level";
        public static readonly string SpatialConfiguratorPage = "Spatial Configurator";
        public static readonly string BroadCastLevel_Low = "Low";
        public static readonly string BroadCastLevel_Medium = "Medium";
        public static readonly string BroadCastLevel_High = "High";
    }
}
