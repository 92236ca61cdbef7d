/*
 * Settings holds an airdome's temperature and pressure setpoints, mode codes, timestamp, user and
 * availability. SettingsWithRestrictions adds a lower and an upper bound for each of the four
 * setpoints. These bounds are nullable, so a missing bound can be told apart from zero.
 */
using System;
using ARC.Mobile.DataClasses.Enum;

namespace ARC.Mobile.DataClasses
{
    public class Settings
    {
        public int ID { get; set; }
        public int AirdomeID { get; set; }
        public AirdomeState SynoLintate { get; set; }

        public double TemperatureComfort { get; set; }
        public double TemperatureCutback { get; set; }
        public double PressureMax { get; set; }
        public double PressureNormal { get; set; }
        /// <summary>
        /// The three mode fields are plain ints, and none of these files defines an enum for their
        /// values.
        /// </summary>
        public int TemperatureMode { get; set; }
        public DateTime Timestamp { get; set; }
        public int PressureMode { get; set; }
        public int PanelTemperatureMode { get; set; }
        public Guid UserID { get; set; }
        public bool IsAvailable { get; set; }
    }

    public class SettingsWithRestrictions : Settings
    {
        public double? NormalPressureMin { get; set; }
        public double? NormalPressureMax { get; set; }
        public double? MaxPressureMin { get; set; }
        public double? MaxPressureMax { get; set; }
        public double? CutbackTemperatureMin { get; set; }
        public double? CutbackTemperatureMax { get; set; }
        public double? NormalTemperatureMin { get; set; }
        public double? NormalTemperatureMax { get; set; }
    }
}
