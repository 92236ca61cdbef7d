namespace ARC.Mobile.DataClasses.Enum
{
    // LightStateUI is -1 of the actual state in the airdome
    public enum LightStateUI
    {
        /// <summary>
        /// Values must stay one below LightState, since conversions subtract and add one.
        /// </summary>
        Calendar,
        Off, // LightState.OFF - 1
        On // LightState.On - 1
    }
}
