namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// List view items identifier.
    /// </summary>
    public class ListViewItemsId
    {
        /// <summary>
        /// The seperator section.
        /// </summary>
        public const long SeperatorSection = 0;

        /// <summary>
        /// More screen section id list.
        /// </summary>
        public static class MoreScreen
        {
            /// <summary>
            /// The header sound balance.
            /// </summary>
            public const long HeaderSoundBalance = 1;

            /// <summary>
            /// The soun balance.
            /// </summary>
            public const long SounBalance = 2;
            public const long BatteryStatus = 3;
            public const long SoundSettings = 4;
            public const long Setup = 5;
            public const long AdvanceSettings = 6;
            public const long Language = 7;
            public const long RateApp = 8;
            public const long UsageStatistics = 9;
            public const long FooterUsageStatistics = 10;
            public const long Help = 11;
            public const long Imprint = 12;
            public const long Version = 13;
        }

    }
}
