/*
 * Keeps the app's single configuration record in persistent storage and exposes each field through
 * a singleton created on first use. On construction it writes a default record if storage is
 * empty; otherwise it loads the stored record and fills in a missing first-launch time. Every
 * property getter first reloads the first stored record into a shared static cache and then
 * returns one field of it. Every setter changes that cached record and saves the whole record back
 * through ConfigurationManagerUtilities. After DeleteAllAppConfiguration, the next property read
 * recreates and saves the default record.
 */
using System;
using Common.Core;

namespace ARC.Core
{
    /// <summary>
    /// Sealed, with a private constructor, so Instance is the only way in. All record state lives
    /// in the static cache, not in instance fields, so the instance itself is only an access point.
    /// </summary>
    public sealed class ConfigurationManager
	{
        /// <summary>
        /// Null until Instance first runs; after that it holds the one instance for the rest of the
        /// process.
        /// </summary>
        static ConfigurationManager instance;

        /// <summary>
        /// Shared cached copy of the stored record. Getters replace it with a fresh copy from
        /// storage; setters change it in place and then save it, so it always reflects the last
        /// read or write.
        /// </summary>
        static ApplicationConfiguration _appApplicationConfiguration;
        /// <summary>
        /// Runs once, from Instance. With an empty store it builds and saves defaults, which
        /// already carry the current time as first-launch time. Otherwise it loads the stored
        /// record and repairs an unset first-launch timestamp.
        /// </summary>
        ConfigurationManager()
        {
            if (ConfigurationManagerUtilities.GetAppConfigurations().Count == 0)
            {
                IntializeConfiguration();
            }
            else
            {
                // Fills the static cache before the timestamp check, because the setter used below
                // saves whatever the cache holds.
                SyncronizeWithDB();
                // Year 1 is what a DateTime holds when it was never assigned, since new DateTime()
                // is 0001-01-01. The getter here syncs with storage once more. Example: a stored
                // record whose timestamp was never set reads back with Year 1, so it gets stamped;
                // any real launch date is left alone.
                if (TimestampOfFirstLaunch.Year==1)
                {
                    // Goes through the property setter, so the whole cached record is saved with
                    // the new timestamp.
                    TimestampOfFirstLaunch = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Static because both the constructor and SyncronizeWithDB call it to seed an empty store.
        /// It discards whatever the cache held, replaces it with a brand-new default record and
        /// persists it.
        /// </summary>
        static void IntializeConfiguration()
        {
            // Fields not listed here, such as ModulationShaperType, SetupType and
            // ScannedBrandCode, keep ApplicationConfiguration's own initial values. BaseFrequency,
            // BitLength, Gain and FrequencyBandSpace are taken from Constants tables at fixed
            // positions, so reordering those arrays changes first-install defaults.
            // ActiveProgramNo starts at 1 while NumberOfPrograms is 0 and IsNumberOfProgramsKnown
            // is false.
            _appApplicationConfiguration = new ApplicationConfiguration
            {
                ID = 0,
                IsFirstInstallationFinished = false,
                TimestampOfFirstLaunch = System.DateTime.Now,
                IsTermsAccepted = false,
                IsLanguageInitialized = false,
                Language = "en",/* EN_US*/
                LanguageIndex = 0,
                IsNumberOfProgramsKnown = false,
                IsHaveTinnitus = false,
                IsTinnitusNumberKnown = false,
                ActiveProgramNo = 1,
                NumberOfPrograms = 0,
                NoOfTinnitusMasker = string.Empty,
                IsMuted = false,
                ThemeName = "Theme1",
                PairingAdress = 0,
                IsPaired = false,
                BroadcastAddress = 255,// FF
                BaseFrequency = Constants.FrequencyArray[9],
                BitLength = Constants.BitLengthArray[5],
                Gain = Constants.GainArray[1],
                FrequencyBandSpace = Constants.BandSpaceArray[0],
                IsXORIngCRCEnabled = true,
                IsUsageStatisticsEnabled = true,
                PerformanceLevelSelected = PerformanceLevelType.PerformanceLevelOthers,
                RateTheAppState = ARC.Core.RateTheAppState.NotRated,
                NumberOfAppLaunches = 0,
                IsAlert = false,
                IsLock = false,
                MessageTitle = "Version Check",
                MessageText = "Application is Locked.",
                IsMaxVolumeAlertBlocked = false,
                DeviceIdentifier = "EMPTY",
                IsSeparatePairing = false,
                IsMfMode = false,
                IsSoundBalanceAlertBlocked = false,
                ConnexsubBrands = EnumBrandCode.Evvidor,
                GenerateMFPairingAddress = false,
                ApplicationPlatform = EnumPlatform.Android,
                StoreURL = String.Empty,
                LastShownDateTime = new DateTime(),
                EolAppDetailsURL = String.Empty,
                EolAppDetailsButtonTitle = String.Empty,
                DownloadInstallButtonTitle = String.Empty,
                RemindLaterButtonTitle = String.Empty,
                AlertInterval = 0,
            };
            
            // Saved right away so the next GetAppConfigurations call returns at least one record.
            // SyncronizeWithDB relies on this when it reads element 0.
            ConfigurationManagerUtilities.SaveAppConfiguration(_appApplicationConfiguration);
        }
       

        /// <summary>
        /// The first access runs the constructor, so it pays for the storage check and possibly for
        /// the default write. Later accesses return the stored instance.
        /// </summary>
        public static ConfigurationManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConfigurationManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Re-seeds defaults if the store has been emptied, so element 0 always exists, then
        /// replaces the cache with the first stored record. Only element 0 is used; any further
        /// records are ignored. When the store is non-empty it queries storage twice, so each
        /// property read costs two lookups.
        /// </summary>
        void SyncronizeWithDB()
        {
            if (ConfigurationManagerUtilities.GetAppConfigurations().Count == 0)
            {
                IntializeConfiguration();
            }
            // Replacing the cache here drops the previous cached object. Setters save immediately,
            // so their changes are already in storage by the time this runs.
            _appApplicationConfiguration = ConfigurationManagerUtilities.GetAppConfigurations()[0];
        }
        /// <summary>
        /// Every setter passes the static cache here, so the full record is written, including
        /// fields the setter did not touch.
        /// </summary>
        void SaveAppConfiguration(ApplicationConfiguration applicationApplicationConfiguration)
        {
           

            ConfigurationManagerUtilities.SaveAppConfiguration(applicationApplicationConfiguration);
        }

        /// <summary>
        /// Clears storage but leaves the static cache as it was. A getter called next finds an
        /// empty store and recreates defaults. A setter called next instead passes the old cached
        /// record, with its one change, to SaveAppConfiguration.
        /// </summary>
        public void DeleteAllAppConfiguration()
        {
            ConfigurationManagerUtilities.DeleteAllAppConfigurations();
        }
        /// <summary>
        /// Maps to the stored IsHaveTinnitus field despite the different name; it defaults to
        /// false.
        /// </summary>
        public bool IsHaveTinnitusMasker
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsHaveTinnitus;
            }
            // Setters do not sync first. They change the cached record as the last read or write
            // left it and save all of it, so calling a getter before a setter makes sure the saved
            // copy starts from storage.
            set
            {

                _appApplicationConfiguration.IsHaveTinnitus = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to "en"; the value is stored as given, with no check against LanguageIndex.
        /// </summary>
        public string Language
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.Language;
            }
            set
            {
                _appApplicationConfiguration.Language = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to 0; it is kept separately from Language, and the code does nothing to keep
        /// the two consistent.
        /// </summary>
        public int LanguageIndex
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.LanguageIndex;
            }
            set
            {
                _appApplicationConfiguration.LanguageIndex = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to "Theme1".
        /// </summary>
        public string ThemeName
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.ThemeName; 
            }
            set 
            {
                _appApplicationConfiguration.ThemeName = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }

        }
        /// <summary>
        /// Starts false in the default record and stays false until a caller sets it.
        /// </summary>
        public bool IsFirstInstallationFinished
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsFirstInstallationFinished;
            }
            set
            {

                _appApplicationConfiguration.IsFirstInstallationFinished = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to RateTheAppState.NotRated.
        /// </summary>
        public RateTheAppState RateTheAppState
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.RateTheAppState;
            }
            set
            {
                _appApplicationConfiguration.RateTheAppState = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Maps to the stored NumberOfAppLaunches field, which starts at 0. Increments are
        /// read-modify-write through this getter and setter, so each costs a reload and a save.
        /// </summary>
        public int NumberOfAppLaunchesAfterInitialSetup
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.NumberOfAppLaunches;
            }
            set
            {   
                _appApplicationConfiguration.NumberOfAppLaunches = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        
        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool IsTermsAccepted
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsTermsAccepted;
            }
            set
            {

                _appApplicationConfiguration.IsTermsAccepted = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false; it is set independently of Language and LanguageIndex.
        /// </summary>
        public bool IsLanguageInitialized
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsLanguageInitialized;
            }
            set
            {

                _appApplicationConfiguration.IsLanguageInitialized = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        
        
       

        
        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool IsMuted
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsMuted;
            }
            set
            {
                _appApplicationConfiguration.IsMuted = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false, matching NumberOfPrograms starting at 0.
        /// </summary>
        public bool IsNumberOfProgramsKnown
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsNumberOfProgramsKnown;
            }
            set
            {
                _appApplicationConfiguration.IsNumberOfProgramsKnown = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
       
        /// <summary>
        /// Starts false while NoOfTinnitusMasker starts as an empty string.
        /// </summary>
        public bool IsTinnitusNumberKnown
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsTinnitusNumberKnown;
            }
            set
            {
                _appApplicationConfiguration.IsTinnitusNumberKnown = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        
        /// <summary>
        /// Starts at 0; ActiveProgramNo is not limited by this value anywhere in this class.
        /// </summary>
        public int NumberOfPrograms
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.NumberOfPrograms;
            }
            set
            {
                _appApplicationConfiguration.NumberOfPrograms = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Held as a string, not a number, and defaults to string.Empty.
        /// </summary>
        public string NoOfTinnitusMasker
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.NoOfTinnitusMasker;
            }
            set
            {
                _appApplicationConfiguration.NoOfTinnitusMasker = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to PerformanceLevelType.PerformanceLevelOthers.
        /// </summary>
        public PerformanceLevelType PerformanceLevelSelected
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.PerformanceLevelSelected;
            }
            set
            {
                _appApplicationConfiguration.PerformanceLevelSelected = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        
        /// <summary>
        /// Defaults to 1, so it is 1-based even while NumberOfPrograms is 0.
        /// </summary>
        public int ActiveProgramNo
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.ActiveProgramNo;
            }
            set
            {
                _appApplicationConfiguration.ActiveProgramNo = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// A byte defaulting to 0, paired with IsPaired starting false.
        /// </summary>
        public byte PairingAdress
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.PairingAdress;
            }
            set
            {
                _appApplicationConfiguration.PairingAdress = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// A byte defaulting to 255.
        /// </summary>
        public byte BroadcastAddress
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.BroadcastAddress;
            }
            set
            {
                _appApplicationConfiguration.BroadcastAddress = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Starts false; setting it does not change PairingAdress, and each must be set on its own.
        /// </summary>
        public bool IsPaired
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsPaired;
            }
            set
            {
                _appApplicationConfiguration.IsPaired = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Stored as a double; the default comes from Constants.BitLengthArray.
        /// </summary>
        public double BitLength
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.BitLength;
            }
            set
            {
                _appApplicationConfiguration.BitLength = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Stored as a double; the default comes from Constants.GainArray.
        /// </summary>
        public double Gain
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.Gain;
            }
            set
            {
                _appApplicationConfiguration.Gain = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Stored as an int; the default comes from Constants.FrequencyArray.
        /// </summary>
        public int BaseFrequency
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.BaseFrequency;
            }
            set
            {
                _appApplicationConfiguration.BaseFrequency = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Stored as an int; the default comes from Constants.BandSpaceArray.
        /// </summary>
        public int FrequencyBandSpace
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.FrequencyBandSpace;
            }
            set
            {
                _appApplicationConfiguration.FrequencyBandSpace = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// The only protocol flag that defaults to true.
        /// </summary>
        public bool IsXORIngCRCEnabled
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsXORIngCRCEnabled;
            }
            set
            {
                _appApplicationConfiguration.IsXORIngCRCEnabled = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Not set by IntializeConfiguration, so it starts at ApplicationConfiguration's own
        /// initial value.
        /// </summary>
        public Common.Core.ShaperType ModulationShaperType
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.ModulationShaperType;
            }
            set
            {
                _appApplicationConfiguration.ModulationShaperType = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to true in the default record.
        /// </summary>
        public bool IsUsageStatisticsEnabled
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsUsageStatisticsEnabled;
            }
            set
            {
                _appApplicationConfiguration.IsUsageStatisticsEnabled = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        
        /// <summary>
        /// Not set by IntializeConfiguration, so a new record starts at ApplicationConfiguration's
        /// own initial value.
        /// </summary>
        public SetupType SetupType
        {
            get { 
                SyncronizeWithDB();
                return _appApplicationConfiguration.SetupType; 
            }
            set
            {
                _appApplicationConfiguration.SetupType= value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
      
        /// <summary>
        /// The constructor relies on this pair: the getter reloads the record and the setter saves
        /// it. It treats a Year of 1 as unset.
        /// </summary>
        public DateTime TimestampOfFirstLaunch
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.TimestampOfFirstLaunch;
            }
            set 
            {
                _appApplicationConfiguration.TimestampOfFirstLaunch = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool IsAlert
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsAlert;
            }
            set 
            {
                _appApplicationConfiguration.IsAlert = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false, while MessageText already holds a lock message, so that text is present
        /// before any lock is set.
        /// </summary>
        public bool IsLock
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsLock;
            }
            set 
            {
                _appApplicationConfiguration.IsLock = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to "Version Check".
        /// </summary>
        public string MessageTitle
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.MessageTitle;
            }
            set 
            {
                _appApplicationConfiguration.MessageTitle = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to "Application is Locked.".
        /// </summary>
        public string MessageText
        {
            get 
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.MessageText;
            }
            set 
            {
                _appApplicationConfiguration.MessageText = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool IsMaxVolumeAlertBlocked
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsMaxVolumeAlertBlocked;
            }
            set
            {
                _appApplicationConfiguration.IsMaxVolumeAlertBlocked = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to the literal "EMPTY", not to null or an empty string, so checks for an unset
        /// value must compare against that text.
        /// </summary>
        public string DeviceIdentifier
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.DeviceIdentifier;
            }
            set
            {
                _appApplicationConfiguration.DeviceIdentifier = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool IsSeparatePairing
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsSeparatePairing;
            }
            set
            {
                _appApplicationConfiguration.IsSeparatePairing = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Maps to the stored IsMfMode field despite the different name; it defaults to false.
        /// </summary>
        public bool IsMfModeActive
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsMfMode;
            }
            set
            {
                _appApplicationConfiguration.IsMfMode = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool IsSoundBalanceAlertBlocked
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.IsSoundBalanceAlertBlocked;
            }
            set
            {
                _appApplicationConfiguration.IsSoundBalanceAlertBlocked = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Defaults to EnumBrandCode.Evvidor.
        /// </summary>
        public EnumBrandCode ConnexsubBrands
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.ConnexsubBrands;
            }
            set
            {
                _appApplicationConfiguration.ConnexsubBrands = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Starts false in the default record.
        /// </summary>
        public bool GenerateMFPairingAddress
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.GenerateMFPairingAddress;
            }
            set
            {
                _appApplicationConfiguration.GenerateMFPairingAddress = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
        /// <summary>
        /// Not set by IntializeConfiguration, unlike ConnexsubBrands, so it starts at
        /// ApplicationConfiguration's own initial value.
        /// </summary>
        public EnumBrandCode ScannedBrandCode
        {
            get
            {
                SyncronizeWithDB();
                return _appApplicationConfiguration.ScannedBrandCode;
            }
            set
            {
                _appApplicationConfiguration.ScannedBrandCode = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to EnumPlatform.Android whatever platform the app is running on, until a caller
        /// sets it.
        /// </summary>
        public EnumPlatform ApplicationPlatform
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.ApplicationPlatform;
            }
            set
            {
                _appApplicationConfiguration.ApplicationPlatform = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to String.Empty.
        /// </summary>
        public string StoreURL
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.StoreURL;
            }
            set
            {
                _appApplicationConfiguration.StoreURL = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to new DateTime(), the same year-1 value that the constructor treats as unset
        /// for TimestampOfFirstLaunch.
        /// </summary>
        public DateTime LastShownDateTime
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.LastShownDateTime;
            }
            set
            {
                _appApplicationConfiguration.LastShownDateTime = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to String.Empty, like the other button and link texts below.
        /// </summary>
        public string EolAppDetailsURL
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.EolAppDetailsURL;
            }
            set
            {
                _appApplicationConfiguration.EolAppDetailsURL = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to String.Empty.
        /// </summary>
        public string EolAppDetailsButtonTitle
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.EolAppDetailsButtonTitle;
            }
            set
            {
                _appApplicationConfiguration.EolAppDetailsButtonTitle = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to String.Empty.
        /// </summary>
        public string DownloadInstallButtonTitle
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.DownloadInstallButtonTitle;
            }
            set
            {
                _appApplicationConfiguration.DownloadInstallButtonTitle = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }

        /// <summary>
        /// Defaults to String.Empty.
        /// </summary>
        public string RemindLaterButtonTitle
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.RemindLaterButtonTitle;
            }
            set
            {
                _appApplicationConfiguration.RemindLaterButtonTitle = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }


        /// <summary>
        /// An int defaulting to 0; this class stores it as given and does no unit conversion or
        /// range check.
        /// </summary>
        public int AlertInterval
        {
            get
            {
                SyncronizeWithDB();

                return _appApplicationConfiguration.AlertInterval;
            }
            set
            {
                _appApplicationConfiguration.AlertInterval = value;
                SaveAppConfiguration(_appApplicationConfiguration);
            }
        }
    }
}
