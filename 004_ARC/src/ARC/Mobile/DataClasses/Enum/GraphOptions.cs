/*
 * Four measurements a graph can show, numbered 0 through 3.
 */
namespace ARC.Mobile.DataClasses.Enum
{
    public enum GraphOptions
    {
        Temperature,
        Pressure,
        Height,
        WindSpeed
    }
}
