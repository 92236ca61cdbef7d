/*
 * Builds a MigrationData snapshot of the app's state from ConfigurationManager settings, the
 * database brand, the program list and platform details. ReadMigrationData fills every field in
 * one object initializer. GetAppBrand supplies both the sub-brand and the branding fields, and
 * CreateProgramDataList turns each non-null program from ProgramManager into a
 * ProgramMigrationData named by GetProgramNames. Account, token, RF address and hearing-success
 * fields are set empty or null rather than read.
 */
#region References

using System;
using System.Collections.Generic;
using System.Globalization;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using ARC.Core.BusinessLayer.Managers.Configuration;
using System.Linq;

#endregion

namespace com.siemens.hearing.arc.androidapp.EndOfLife
{
    /// <summary>
    /// This class implements IAppMigrator inteface for Android platform
    /// </summary>
    public class AppMigrator : IAppMigrator
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AppMigrator()
        { }

        /// <summary>
        /// Method to read migration data
        /// </summary>
        /// <returns></returns>
        public MigrationData ReadMigrationData()
        {
            // The timestamp uses month/day/year with a 24-hour clock under the invariant culture,
            // so separators stay slashes and colons whatever the device locale. Both acoustic
            // addresses take the same PairingAdress value, and the motion sensor and sound
            // exposure flags are always exported as false.
            return new MigrationData
            {
                TimeStamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                BroadcastLevel = ConfigurationManager.Instance.Gain.ToString(),
                EvvidorSubBrand = GetAppBrand(),
                PriceLevel = ConfigurationManager.Instance.PerformanceLevelSelected.ToString(),
                LanguageLocale = ConfigurationManager.Instance.Language.ToString(),
                IsUsageStatisticsEnabled = ConfigurationManager.Instance.IsUsageStatisticsEnabled,
                ProgramMigrationDataList = CreateProgramDataList(),
                IsMotionSensorEnabled = false,
                IsSoundExposureEnabled = false,
                RfAddressLeft = string.Empty,
                RfAddressRight = string.Empty,
                UserName = string.Empty,
                Password = string.Empty,
                AuthToken = string.Empty,
                HearingSuccessMigrationDataList = null,
                AcousticAddressLeft = ConfigurationManager.Instance.PairingAdress.ToString(),
                AcousticAddressRight = ConfigurationManager.Instance.PairingAdress.ToString(),
                ApplicationType = EnumApplication.Arc,
                OSVersion = ApplicationUtils.GetOsVersion(),
                OSType = EnumPlatform.Android,
                AppVersion = ApplicationUtils.GetAppVersion(),
                DeviceToken = string.Empty,
                DeviceTimeZone = TimeZoneInfo.Local.ToString(),
                Locale = ARCApp.AppInstance.countryLocale,
                PreferredPassword = string.Empty,
                AppBrandingType = GetAppBrand(),
                VOIPToken = string.Empty,
                IsMfMode = ConfigurationManager.Instance.IsMfModeActive.ToString()
            };
        }

        public string GetAppBrand()
        {
            // Subbrands of Evvidor are exported by name; any brand not listed becomes "Unknown".
            var brands = ARCDatabase.Brand;
            switch (brands)
            {
                case EnumBrandCode.Siemens:
                    return "Siemens";
                case EnumBrandCode.Evvidor:
                    return ConfigurationManager.Instance.ConnexsubBrands.ToString();
                case EnumBrandCode.SyleVo:
                    return "SyleVo";
                case EnumBrandCode.Dradedor:
                    return "DRADEDOR";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Creates the program data list.
        /// </summary>
        /// <returns>The program data list.</returns>
        private IList<ProgramMigrationData> CreateProgramDataList()
        {
            // GetPrograms returns an empty list rather than null, so the Count check below cannot
            // throw.
            var lstArcProgram = GetPrograms();

            var programMigrationDataList = new List<ProgramMigrationData>();
            if (lstArcProgram.Count > 0)
            {
                foreach (var program in lstArcProgram)
                {
                    var programMigrationData = new ProgramMigrationData();
                    // The name depends on the setup type and may be empty; see GetProgramNames.
                    programMigrationData.ProgramName = GetProgramNames(program);
                    programMigrationData.ProgramID = program.ProgramID.ToString();
                    // IsTinnitus copies the program's own TinitusMasker flag, independent of the
                    // My_Setup masker list used for naming.
                    programMigrationData.IsTinnitus = program.TinitusMasker;
                    
                    programMigrationDataList.Add(programMigrationData);
                }
            }
            return programMigrationDataList;
        }

        /// <summary>
        /// Gets the program names.
        /// </summary>
        /// <returns>The program names.</returns>
        /// <param name="program">Program.</param>
        private string GetProgramNames(ARC.Core.HIProgram program)
        {
            // Order of precedence: a name the user changed wins. Next comes the recommended
            // setup's resource name looked up from CodingHpNames, then the My_Setup rules below.
            // Any other setup type yields an empty name.
            if (program.IsNameChanged)
            {
                return program.Name;
            }
            else if (ConfigurationManager.Instance.SetupType == SetupType.RecommendedSetup)
            {
                return ARCApp.ActivityContext.Resources.GetString(ProgramNameFactory.GetProgramName(program.CodingHpNames));
            }
            else if (ConfigurationManager.Instance.SetupType == SetupType.My_Setup)
            {
                var noOfTinnitusMasker = ConfigurationManager.Instance.NoOfTinnitusMasker;
                if (ConfigurationManager.Instance.IsHaveTinnitusMasker)
                {
                    // The tinnitus check runs before the MF mode check, so a masker program keeps
                    // its tinnitus label even in MF mode.
                    if (noOfTinnitusMasker.Contains($"{program.ProgramID}"))
                    {
                        return ARCApp.ActivityContext.Resources.GetString(Resource.String.home_TinnitusMasker);
                    }                                        
                }

                if (ConfigurationManager.Instance.IsMfModeActive)
                {
                    // In MF mode, other My_Setup programs are exported without a name.
                    return string.Empty;
                }
                else
                {
                    // For example, program ID 3 yields the localized program label followed by a
                    // space and 3.
                    return $"{ARCApp.ActivityContext.Resources.GetString(Resource.String.myoptions_program)} {program.ProgramID}";
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Gets the programs.
        /// </summary>
        /// <returns>The programs.</returns>
        private IList<ARC.Core.HIProgram> GetPrograms()
        {
            IList<ARC.Core.HIProgram> lstArcProgram = new List<ARC.Core.HIProgram>();

            // Direct cast: ProgramManager.GetPrograms must return a List<HIProgram> or null, and
            // any other collection type throws InvalidCastException here.
            var lstProgram = (System.Collections.Generic.List<ARC.Core.HIProgram>)ProgramManager.GetPrograms();

            // A null list gives an empty result; null entries are skipped and the remaining
            // programs keep their order.
            if (lstProgram != null)
            {
                for (int index = 0; index < lstProgram.Count; index++)
                {
                    if (lstProgram[index] != null)
                    {
                        lstArcProgram.Add(lstProgram[index]);
                    }
                }
            }
            return lstArcProgram;
        }

        public void ApplyMigrationData(MigrationData migrationData)
        {
        }
    }
}
