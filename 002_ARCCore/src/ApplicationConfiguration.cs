/*
 * Describes the app's persisted settings as a SQLite table row: launch and onboarding flags,
 * program and volume levels, pairing and broadcast addresses, tone generation settings, alert and
 * message texts, brand codes and end-of-life app details.
 */
using System;
using Common.Core;
using SQLite;

namespace ARC.Core
{
    public class ApplicationConfiguration
    {
        /// <summary>
        /// SQLite assigns this key on insert because of AutoIncrement, so a new instance holds 0
        /// until it is saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public DateTime TimestampOfFirstLaunch { get; set; }

        public bool IsFirstInstallationFinished { get; set; }

        /// <summary>
        /// SQLite-net stores enum-typed properties such as this one as their integer values, so
        /// renumbering the enum members would change how saved rows are read back.
        /// </summary>
        public RateTheAppState RateTheAppState { get; set; }

        public int NumberOfAppLaunches { get; set; }

        public bool IsTermsAccepted { get; set; }

        public bool IsLanguageInitialized { get; set; }

        public bool IsNumberOfProgramsKnown { get; set; }

        public bool IsHaveTinnitus { get; set; }

        public bool IsTinnitusNumberKnown { get; set; }

        public int NumberOfPrograms { get; set; }

        public PerformanceLevelType PerformanceLevelSelected { get; set; }

        public string NoOfTinnitusMasker { get; set; }

        public string Language { get; set; }

        public int LanguageIndex { get; set; }

        public int ActiveProgramNo { get; set; }

        public bool IsMuted { get; set; }

        public string ThemeName { get; set; }

        /// <summary>
        /// A single byte, so the stored pairing address can only range from 0 to 255.
        /// </summary>
        public byte PairingAdress { get; set; }

        public bool IsPaired { get; set; }

        public byte BroadcastAddress { get; set; }

        public int SoundVolumeLevel { get; set; }

        public int SoundBalanceVolumeLevel { get; set; }

        public int TinnitusVolumeLevel { get; set; }

        public double BitLength { get; set; }

        public int BaseFrequency { get; set; }

        public int FrequencyBandSpace { get; set; }

        public double Gain { get; set; }

        public bool IsXORIngCRCEnabled { get; set; }

        public ShaperType ModulationShaperType { get; set; }

        public bool IsUsageStatisticsEnabled { get; set; }

        public bool IsVibrationEnabled { get; set; }

        public SetupType SetupType { get; set; }

        public bool IsAlert { get; set; }

        public bool IsLock { get; set; }

        public string MessageTitle { get; set; }

        public string MessageText { get; set; }

        public bool IsMaxVolumeAlertBlocked { get; set; }

        public string DeviceIdentifier { get; set; }

        public bool IsSeparatePairing { get; set; }

        public bool IsMfMode { get; set; }

        public bool IsSoundBalanceAlertBlocked { get; set; }

        public EnumBrandCode ConnexsubBrands { get; set; }

        public bool GenerateMFPairingAddress { get; set; }

        /// <summary>
        /// Being static, this flag belongs to the type rather than to any row, so every instance
        /// shares one value; SQLite-net maps only instance properties to columns.
        /// </summary>
        public static bool IsAlphaBuild { get; set; }

        public EnumBrandCode ScannedBrandCode { get; set; }

        public EnumPlatform ApplicationPlatform { get; set; }

        /// <summary>
        /// StoreURL through AlertInterval are plain data with no logic attached, and the URL
        /// strings are kept exactly as assigned.
        /// </summary>
        public string StoreURL { get; set; }

        public DateTime LastShownDateTime { get; set; }

        public string DownloadInstallButtonTitle { get; set; }

        public string RemindLaterButtonTitle { get; set; }
        
        public string EolAppDetailsURL { get; set; }

        public string EolAppDetailsButtonTitle { get; set; }

        public int AlertInterval { get; set; }
    }
}
