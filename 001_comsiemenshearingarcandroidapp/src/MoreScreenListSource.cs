/*
 * Builds the four sectioned row lists for the more screen from localized string resources. Every
 * row carries a row type, which sets how it is drawn, and an id from ListViewItemsId.MoreScreen
 * that identifies it. The sections are filled in order, once, in the constructor. One row in
 * section three appears only under a configuration condition, and the version row reads the app's
 * version name at construction.
 */
using System.Collections.Generic;
using Android.Content;
using ARC.Core;
using Common.Core;
using Common.Core.App;

namespace com.siemens.hearing.arc.androidapp
{
    public class MoreScreenListSource
    {
        private readonly Context _context;

        public MoreScreenListSource(Context context)
        {
            _context = context;
            InitSectionLists();
        }

        private void InitSectionLists()
        {
            var list1 = new List<ListViewItem>();
            // The header text is upper-cased with the current culture's rules before it is stored.
            list1.Add(new ListViewItem(_context.GetString(Resource.String.device_status).ToUpper(), 0, ListViewItemType.WithHeaderFooter, ListViewItemsId.MoreScreen.HeaderSoundBalance));
            // This row has empty text, so what it shows comes from its WithSoundBalance type
            // rather than from text.
            list1.Add(new ListViewItem("", 0, ListViewItemType.WithSoundBalance, ListViewItemsId.MoreScreen.SounBalance));
            ListSection1 = list1;
            var list2 = new List<ListViewItem>();
            list2.Add(new ListViewItem(_context.Resources.GetString(Resource.String.services_support), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.BatteryStatus));
            ListSection2 = list2;
            ListSection3 = new List<ListViewItem>();
            ListSection3.Add(new ListViewItem(_context.Resources.GetString(Resource.String.settings), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.SoundSettings));

            ListSection3.Add(new ListViewItem(_context.Resources.GetString(Resource.String.help_title), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.Setup));
            // The hearing-tests row is left out if the brand is BE21, the setup is the retail
            // type, or IsMfModeActive is true. Any one of these is enough; section three then has
            // one row fewer, and the later rows move up one position.
            if(!(ConfigurationManager.Instance.ConnexsubBrands == EnumBrandCode.BE21 || ConfigurationManager.Instance.SetupType == SetupType.RetailType || ConfigurationManager.Instance.IsMfModeActive))
            ListSection3.Add(new ListViewItem(_context.Resources.GetString(Resource.String.hearing_tests), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.AdvanceSettings));

            ListSection3.Add(new ListViewItem(_context.Resources.GetString(Resource.String.app_preferences_alert_tones), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.Language));
            ListSection3.Add(new ListViewItem(_context.Resources.GetString(Resource.String.app_preferences_interruptible_alerts), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.RateApp));
            // This call uses the overload that takes isSelected, so
            // ListViewItemsType.UsageStatistics goes into Tag rather than ImageId, and the toggle
            // starts selected.
            ListSection3.Add(new ListViewItem(_context.Resources.GetString(Resource.String.app_preferences_display_time_in_24_hour_format_title), ListViewItemsType.UsageStatistics, ListViewItemType.WithToggle, true, ListViewItemsId.MoreScreen.UsageStatistics));

            // The footer row closes section three, after the toggle.
            ListSection3.Add(new ListViewItem(_context.GetString(Resource.String.hideVolumeControlsFooter), 0, ListViewItemType.WithFooter, ListViewItemsId.MoreScreen.FooterUsageStatistics));

            var list4 = new List<ListViewItem>();

            list4.Add(new ListViewItem(_context.Resources.GetString(Resource.String.privacy_policy), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.Help));

            list4.Add(new ListViewItem(_context.Resources.GetString(Resource.String.terms_amp_conditions_title), 0, ListViewItemType.WithSingleText, ListViewItemsId.MoreScreen.Imprint));
            // This is the only two-text row: the label sits on the left and
            // ARCApp.AppInstance.VersionName on the right, read once when the list is built.
            list4.Add(new ListViewItem(_context.Resources.GetString(Resource.String.version_number), ARCApp.AppInstance.VersionName, 0, ListViewItemType.WithTwoText, ListViewItemsId.MoreScreen.Version));
            ListSection4 = list4;

        }

        /// <summary>
        /// These are auto-properties with public setters, so a caller can replace any section after
        /// construction.
        /// </summary>
        public IList<ListViewItem> ListSection1 { get; set; }
        public IList<ListViewItem> ListSection2 { get; set; }
        public IList<ListViewItem> ListSection3 { get; set; }
        public IList<ListViewItem> ListSection4 { get; set; }
    }
}
