namespace Common.Core.App
{
    /// <summary>
    /// List row view types, 0 to SectionSeparator, as the list adapters report them.
    /// </summary>
    public class ListViewItemsType
    {
        public const int ListRowHeader = 0;
        public const int ListRowFooter = 1;
        public const int ListRowSingleText = 2;
        public const int ListRowTwoText = 3;
        public const int SoundBalance = 4;
        public const int Program = 5;
        public const int DeveloperScreen = 6;
        public const int ListRowReconnect = 7;
        public const int SectionSeparator = 8;

        /// <summary>
        /// The tag of the usage statistics toggle row (EnumListRow.UsageStatistics), not a view type.
        /// </summary>
        public const int UsageStatistics = 1;
    }
}
