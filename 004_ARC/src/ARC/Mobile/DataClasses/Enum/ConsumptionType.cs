/*
 * Chooses the consumption type: electricity (0) or gas (1).
 */
namespace ARC.Mobile.DataClasses.Enum
{
    public enum ConsumptionType
    {
        Electricity,
        Gas
    }
}
