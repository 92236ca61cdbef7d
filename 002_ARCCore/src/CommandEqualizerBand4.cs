/*
 * Lists the eight byte codes for Band4 gain steps, from 0xA8, directly after Band3's block, up to
 * 0xAF.
 */
namespace ARC.Core
{
    /// <summary>
    /// TX基板-改善調整用コマンド（EQ_BULC4 Band4）
    ///    アドレス：0xA8 EQ_HIC要求<Br />
    ///    8 byte
    /// </summary>
    public enum CommandEqualizerBand4
    {
        TA_EQ_GAIN_BAND4_0DB = 0xA8,
        TA_EQ_GAIN_BAND4_3DB = 0xA9,
        TA_EQ_GAIN_BAND4_6DB = 0xAA,
        TA_EQ_GAIN_BAND4_9DB = 0xAB,
        /// <summary>
        /// Negative gains follow the positive ones, starting with -12 dB at 0xAC.
        /// </summary>
        TA_EQ_GAIN_BAND4_M12DB = 0xAC,
        TA_EQ_GAIN_BAND4_M9DB = 0xAD,
        TA_EQ_GAIN_BAND4_M6DB = 0xAE,
        TA_EQ_GAIN_BAND4_M3DB = 0xAF,
    }
}
