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
        /// The more screen ListView sections.
        /// </summary>
        public static class MoreScreen
        {
            /// <summary>
            /// The sound balance section.
            /// </summary>
            public static readonly int SoundBalance = 1;

            /// <summary>
            /// The battery status section
            /// </summary>
            public static readonly int BatteryStatus = 2;

            /// <summary>
            /// Settings section
            /// </summary>
            public static readonly int Settings = 3;

            /// <summary>
            /// About section
            /// </summary>
            public static readonly int About = 4;

        }

    }
}
