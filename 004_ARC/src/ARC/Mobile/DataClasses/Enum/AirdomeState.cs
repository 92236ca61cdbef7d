/*
 * Four airdome states, which AirdomeListItem maps to three status images.
 */
namespace ARC.Mobile.DataClasses.Enum
{
    public enum AirdomeState
    {
        Alive,
        HalfDead,
        Dead,
        PlcUnavailable
    }
}
