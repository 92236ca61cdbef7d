namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// List view sections.
    /// </summary>
    public class ListViewSections
    {

        /// <summary>
        /// The default.
        /// </summary>
        public static readonly int Default = 0;

        /// <summary>
        /// The more screen ListView sections. The values that MoreScreenActivity also switches on
        /// are the ListViewItemsId.MoreScreen row ids a tap reports.
        /// </summary>
        public static class MoreScreen
        {
            /// <summary>
            /// The sound balance section.
            /// </summary>
            public const int SoundBalance = (int)ListViewItemsId.MoreScreen.SoundSettings;

            /// <summary>
            /// The battery status section
            /// </summary>
            public const int BatteryStatus = (int)ListViewItemsId.MoreScreen.BatteryStatus;

            /// <summary>
            /// Settings section
            /// </summary>
            public const int Settings = (int)ListViewItemsId.MoreScreen.AdvanceSettings;

            /// <summary>
            /// About section
            /// </summary>
            public const int About = 4;

            public const int BrandsSelect = (int)ListViewItemsId.MoreScreen.Setup;
            public const int LanguageSelect = (int)ListViewItemsId.MoreScreen.Language;
            public const int RateApplication = (int)ListViewItemsId.MoreScreen.RateApp;
            public const int LicenseInformation = (int)ListViewItemsId.MoreScreen.Version;
            public const int Imprint = (int)ListViewItemsId.MoreScreen.Imprint;
            public const int HelpUs = (int)ListViewItemsId.MoreScreen.UsageStatistics;
            public const int HelpTotal = (int)ListViewItemsId.MoreScreen.Help;
        }

    }
}
