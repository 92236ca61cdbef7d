/*
 * Holds string constants for tracking screen names, spatial directions, setup status, sound
 * confirmation and price points, plus a set of tracking entry points. Every method body is empty.
 * Calls accept their arguments, keep no state and have no effect in any order, and the constants
 * are plain values that callers pass in.
 */
using Android.Content;

namespace com.siemens.hearing.arc.androidapp
{
    public static class OmnitureTracking
    {
        /// <summary>
        /// Screen titles are fixed text, not resource ids, so they do not change with the app
        /// language.
        /// </summary>
        public const string ProgramScreen = "Programs";
        public const string SpatialConfiguratorScreen = "Spatial Configurator";
        public const string Settingspage = "Settings";
        public const string BroadcastPage = "Broadcast Level";
        public const string LanguageScreen = "Language";
        public const string SetupScreen = "Setup";
        public const string AdvanceScreen = "Advanced Setup";
        public const string HelpScreen = "Help";
        public const string ImprintScreen = "Imprint";
        public const string AppinfoScreen = "App Info";
        public const string FAQScreen = "FAQ";
        public const string LegalScreen = "Legal Notice";
        public const string PrivacyScreen = "Privacy Policy";
        public const string TermsScreen = "Terms & Conditions";
        public const string BatteryStatusScreen = "Battery Status";

        /// <summary>
        /// Direction values; the all-around value is the text '360', not a word.
        /// </summary>
        public const string All = "360";
        public const string Top = "top";
        public const string Left = "left";
        public const string Right = "right";
        public const string Back = "back";

        /// <summary>
        /// Setup start and completion, and yes or no answers for sound confirmation, are fixed
        /// lowercase identifiers.
        /// </summary>
        public const string SetupStarted = "start_setup";
        public const string SetupCompleted = "complete_setup";

        public const string SoundConfirmed = "confirmation_sound_yes";
        public const string SoundNotConfirmed = "confirmation_sound_no";

        /// <summary>
        /// Price point labels: levels 7 and 5 have their own text, and any other level uses
        /// 'Others'.
        /// </summary>
        public const string Pricepoint7 = "Performance Level 7";
        public const string Pricepoint5 = "Performance Level 5";
        public const string PricepointOther = "Others";

        /// <summary>
        /// Each tracking method returns at once. Nothing passed to SetTrackingContext is stored, so
        /// the order of calls does not matter.
        /// </summary>
        public static void StartTracking() { }
        public static void StopTracking() { }
        public static void EnableTracking() { }
        public static void DisableTracking() { }
        public static void TrackPage(string page) { }
        public static void TrackInitialDeviceConfiguration(string appBrandname) { }
        public static void TrackSpatialConfigurator(string direction) { }
        public static void TrackBarcodeScanningResult(string pricepoint) { }
        public static void TrackTinnitusTherapyLevel(string therapystepvalue) { }
        public static void TrackBroadcastLevel(string broadcastlevel) { }
        public static void TrackRateApp() { }
        public static void TrackSystemInformation(string systeminformation) { }
        public static void TrackSetup(string status) { }
        public static void TrackLanguageChange(string language) { }
        public static void TrackAdvancedSetup(string pricepoint) { }
        public static void TrackContactUs() { }
        public static void SetTrackingContext(Context context) { }
    }
}
