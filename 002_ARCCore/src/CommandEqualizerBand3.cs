/*
 * Lists the eight byte codes for Band3 gain steps, from 0xA0, directly after Band2's block, up to
 * 0xA7.
 */
namespace ARC.Core
{
    /// <summary>
    /// TX基板-改善調整用コマンド（EQ_BULC3 Band3）
    ///    アドレス：0xA0 EQ_MID1要求<Br />
    ///    8 byte
    /// </summary>
    public enum CommandEqualizerBand3
    {
        TA_EQ_GAIN_BAND3_0DB = 0xA0,
        TA_EQ_GAIN_BAND3_3DB = 0xA1,
        TA_EQ_GAIN_BAND3_6DB = 0xA2,
        TA_EQ_GAIN_BAND3_9DB = 0xA3,
        /// <summary>
        /// Negative gains follow the positive ones, starting with -12 dB at 0xA4.
        /// </summary>
        TA_EQ_GAIN_BAND3_M12DB = 0xA4,
        TA_EQ_GAIN_BAND3_M9DB = 0xA5,
        TA_EQ_GAIN_BAND3_M6DB = 0xA6,
        TA_EQ_GAIN_BAND3_M3DB = 0xA7,
    }
}
