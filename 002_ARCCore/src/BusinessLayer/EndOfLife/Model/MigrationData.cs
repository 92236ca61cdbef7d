/*
 * Carries all state moved between installs and is serialized whole to JSON by AppMigrationService.
 * It holds settings, device addresses, credentials and tokens, two lists of nested records, and
 * platform and version details.
 */
using System;
using System.Collections.Generic;
using ARC.Core.BusinessLayer.Managers.Configuration;

namespace ARC.Core.BusinessLayer.EndOfLife.Model
{
    public class MigrationData
    {
        /// <summary>
        /// Kept as a string, so no date format is enforced on export or import.
        /// </summary>
        public string TimeStamp { get; set; }
        public string BroadcastLevel { get; set; }
        public string EvvidorSubBrand { get; set; }
        public string PriceLevel { get; set; }
        public string LanguageLocale { get; set; }
        public bool IsUsageStatisticsEnabled { get; set; }
        /// <summary>
        /// May be null after deserialization if the JSON omits the list.
        /// </summary>
        public IList<ProgramMigrationData> ProgramMigrationDataList { get; set; }
        public bool IsMotionSensorEnabled { get; set; }
        public bool IsSoundExposureEnabled { get; set; }
        public String RfAddressLeft { get; set; }
        public String RfAddressRight { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
        public string AuthToken { get; set; }
        public IList<HearingSuccessMigrationData> HearingSuccessMigrationDataList { get; set; }
        public String AcousticAddressLeft { get; set; }
        public String AcousticAddressRight { get; set; }
        public EnumApplication ApplicationType { get; set; }
        public String OSVersion { get; set; }
        public EnumPlatform OSType { get; set; }
        public String AppVersion { get; set; }
        public String DeviceToken { get; set; }
        public String DeviceTimeZone { get; set; }
        public String Locale { get; set; }
        public String PreferredPassword { get; set; }
        public string AppBrandingType { get; set; }
        public String VOIPToken { get; set; }
        /// <summary>
        /// Despite the Is prefix this is a string, not a bool, so any text round-trips unchanged.
        /// </summary>
        public String IsMfMode { get; set; }

    }
}
