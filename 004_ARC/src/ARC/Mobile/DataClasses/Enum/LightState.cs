/*
 * Light modes numbered 1 to 3; LightListItem shifts them down by one.
 */
namespace ARC.Mobile.DataClasses.Enum
{
    public enum LightState
    {
        AUTO = 1,
        OFF = 2,
        ON = 3
    }
}
