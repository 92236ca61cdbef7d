/*
 * Lists the eight byte codes for Band2 gain steps, from 0x98, directly after Band1's block, up to
 * 0x9F.
 */
namespace ARC.Core
{
    /// <summary>
    /// TX基板-改善調整用コマンド（EQ_BULC2 Band2）
    ///    アドレス：0x98 EQ_VORC要求<Br />
    ///    8 byte
    /// </summary>
    public enum CommandEqualizerBand2
    {
        TA_EQ_GAIN_BAND2_0DB = 0x98,
        TA_EQ_GAIN_BAND2_3DB = 0x99,
        TA_EQ_GAIN_BAND2_6DB = 0x9A,
        TA_EQ_GAIN_BAND2_9DB = 0x9B,
        /// <summary>
        /// Negative gains follow the positive ones, starting with -12 dB at 0x9C.
        /// </summary>
        TA_EQ_GAIN_BAND2_M12DB = 0x9C,
        TA_EQ_GAIN_BAND2_M9DB = 0x9D,
        TA_EQ_GAIN_BAND2_M6DB = 0x9E,
        TA_EQ_GAIN_BAND2_M3DB = 0x9F,
    }
}
