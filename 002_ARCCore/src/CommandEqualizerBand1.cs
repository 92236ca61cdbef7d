/*
 * Lists the eight byte codes for Band1 gain steps, numbered consecutively from 0x90 to 0x97.
 */
namespace ARC.Core
{
    /// <summary>
    /// TX基板-改善調整用コマンド（EQ_BULC1 Band1）
    ///   アドレス：0x90 EQ_LUCN要求<Br />
    ///    8 byte
    /// </summary>
    public enum CommandEqualizerBand1
    {
        TA_EQ_GAIN_BAND1_0DB = 0x90,
        TA_EQ_GAIN_BAND1_3DB = 0x91,
        TA_EQ_GAIN_BAND1_6DB = 0x92,
        TA_EQ_GAIN_BAND1_9DB = 0x93,
        /// <summary>
        /// After +9 dB the codes continue with -12 dB and climb back toward -3 dB.
        /// </summary>
        TA_EQ_GAIN_BAND1_M12DB = 0x94,
        TA_EQ_GAIN_BAND1_M9DB = 0x95,
        TA_EQ_GAIN_BAND1_M6DB = 0x96,
        TA_EQ_GAIN_BAND1_M3DB = 0x97,
    }
}
