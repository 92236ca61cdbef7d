/*
 * Names the three shaper choices NONE, COS and LOWPASS.
 */
namespace Common.Core
{
    public enum ShaperType
    {
        NONE,
        COS,
        LOWPASS
    }
}
