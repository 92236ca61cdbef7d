/*
 * Three kinds of chart data, with implicit values 0, 1 and 2.
 */
namespace ARC.Mobile.DataClasses.Enum
{
    public enum ChartDataType
    {
        Daily,
        Hourly,
        Initial
    }
}
