/*
 * A timestamped reading for one airdome: temperatures, pressure, height, voltage, wind speed and
 * state. The temperatures and wind speed are nullable, so a reading may lack them.
 */
using System;
using ARC.Mobile.DataClasses.Enum;

namespace ARC.Mobile.DataClasses
{
    public class Status
    {
        public int AirdomeID { get; set; }
        public double? TemperatureOutside { get; set; }
        public double? TemperatureInside { get; set; }
        public double? TemperatureInput { get; set; }
        public double Pressure { get; set; }
        public double AirdomeHeight { get; set; }
        public double Voltage { get; set; }
        public double? WindSpeed { get; set; }
        public DateTime Timestamp { get; set; }
        public AirdomeState SynoLintate { get; set; }
    }
}
