// Stand-in for the data store of the airdome back end: users, airdomes and their readings, seeded
// from seed.json. An airdome's State stands for its link to the back end (Alive, PlcUnavailable or
// Silent); the states the app sees are worked out from it and from the time of the last contact.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace AirdomeServer
{
    public class Seed
    {
        public int TokenLifetimeSeconds = 86400;
        public int HeartbeatSeconds = 60;
        public string PrivacyPolicy = "";
        public List<User> Users = new();
        public List<Airdome> Airdomes = new();
    }

    public class User
    {
        public Guid ID;
        public string UserName, Password;
        public int[] Airdomes = { };
    }

    public class Airdome
    {
        public int ID;
        public string Name;
        public bool HasHeating;
        public string State = "Alive";
        public Status Status;
        public SettingsWithRestrictions Settings;
        public List<Light> Lights = new();
        public List<Notification> Notifications = new();
        /// <summary>Daily profile per ChartItem field (values spread evenly over 24 hours).</summary>
        public Dictionary<string, double[]> Series = new();
        public bool ConsumptionEnabled;
        /// <summary>"Electricity" (kWh) and "Gas" (m3) used per day, by day of week from Sunday.</summary>
        public Dictionary<string, double[]> Consumption = new();

        [JsonIgnore] public DateTime LastContact = DateTime.UtcNow;
        [JsonIgnore] public bool Pending;

        /// <summary>SynoLintate: Alive 0, HalfDead 1 (3 min without contact), Dead 2 (5 min), PlcUnavailable 3.</summary>
        public int SynoLintate => State == "PlcUnavailable" ? 3
            : State == "Alive" ? 0
            : (DateTime.UtcNow - LastContact).TotalMinutes >= 5 ? 2
            : (DateTime.UtcNow - LastContact).TotalMinutes >= 3 ? 1 : 0;

        public bool IsAvailable => SynoLintate == 0 && !Pending;
    }

    public class Status
    {
        public int AirdomeID;
        public double? TemperatureOutside, TemperatureInside, TemperatureInput;
        public double Pressure, AirdomeHeight, Voltage;
        public double? WindSpeed;
        public DateTime Timestamp;
        public int SynoLintate;
    }

    public class SettingsWithRestrictions
    {
        public double? NormalPressureMin, NormalPressureMax, MaxPressureMin, MaxPressureMax;
        public double? CutbackTemperatureMin, CutbackTemperatureMax, NormalTemperatureMin, NormalTemperatureMax;
        public int ID, AirdomeID, SynoLintate;
        public double TemperatureComfort, TemperatureCutback, PressureMax, PressureNormal;
        public int TemperatureMode;
        public DateTime Timestamp;
        public int PressureMode, PanelTemperatureMode;
        public Guid UserID;
        public bool IsAvailable;
    }

    public class Light
    {
        public int ID;
        public string Name;
        public int State;
        public bool IsOnWhenCalendar;
    }

    public class Notification
    {
        public int ID, AirdomeID;
        public DateTime Occured;
        public string Message;
        public int Class, Priority;
    }

    public class Req
    {
        public int airdomeID, count, skip, ChartData, type;
        public DateTime Start, End, from, to;
    }
}
