/*
 * Names the four equalizer bands with default values 0 to 3, one per band-specific command enum.
 */
namespace ARC.Core
{
    /// <summary>
    /// EQコマンドの設定時に利用
    /// </summary>
    public enum EnumBand
    {
        Band1,
        Band2,
        Band3,
        Band4,
    }
}
