/*
 * Gas and electricity consumption summaries, each holding a total for the past 365 days.
 */
namespace ARC.Mobile.DataClasses
{
    public class ConsumptionData
    {
        public ConsumptionOverview GasOverview { get; set; }
        public ConsumptionOverview ElectricityOverview { get; set; }
    }

    public class ConsumptionOverview
    {
        public double TotalForPast365Days { get; set; }
    }
}
