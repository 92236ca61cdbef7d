/*
 * Toggle list row that inflates a fresh view on each call and binds the switch only for items
 * tagged as usage statistics. For those items, the switch starts at the stored setting. Each
 * change writes the new state back to ConfigurationManager and sends a UsageStatistics event whose
 * StatisticsEnabled property is "true" or "false". Other items show a title and a switch with no
 * handler.
 */
using ARC.Core;
using Common.Core;
using Common.Core.App;
using Common.Core.AppCenter;
using System.Collections.Generic;
using Autofac;
using Android.App;
using Android.Views;
using Android.Widget;

namespace com.siemens.hearing.arc.androidapp
{
    public class ListRowToggle : IListRow
    {

        readonly ListViewItem _listItem;
        readonly Activity _context;
        IAppCenterTracker _appCenterTracker;

        public ListRowToggle(Activity context, ListViewItem listItem)
        {
            _context = context;
            _listItem = listItem;
        }

        /// <summary>
        /// Get the view to draw
        /// </summary>
        /// <param name="convertView"></param>
        /// <returns></returns>
        public View GetView(View convertView)
        {
            // convertView is ignored, so a handler is never left attached to a recycled switch.
            View view = _context.LayoutInflater.Inflate(Resource.Layout.ListRowToggle, null);

            var textViewItemTitle = view.FindViewById<TextView>(Resource.Id.textview_togglebutton_title);
            textViewItemTitle.Text = _listItem.ItemText;
            textViewItemTitle.Typeface = RCFontManager.Body;

            var toggleButton = view.FindViewById<Switch>(Resource.Id.toggle_button);
            toggleButton.SetSwitchTypeface(RCFontManager.Body);
            if (_listItem.Tag == ListViewItemsType.UsageStatistics)
            {
                // Checked is set before the handler is attached, so the initial value does not
                // fire CheckedChange or log an event.
                toggleButton.Checked = ConfigurationManager.Instance.IsUsageStatisticsEnabled;
                toggleButton.CheckedChange += (o, e) => {
                    ConfigurationManager.Instance.IsUsageStatisticsEnabled = toggleButton.Checked;

                    // Create a lifetime scope for the resolution.
                    using (ILifetimeScope scope = IoC.IoCContainer.BeginLifetimeScope())
                    {
                        // The tracker is resolved anew on every change, not when the row is
                        // constructed.
                        _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                    }

                    // Reads the setting just written, so the event reports the switch's new state.
                    if (ConfigurationManager.Instance.IsUsageStatisticsEnabled) {
                        IDictionary<string, string> properties = new Dictionary<string, string> {
                            { "StatisticsEnabled", "true" }
                        };

                        _appCenterTracker.TrackEvents("UsageStatistics", properties);
                    } else {
                        IDictionary<string, string> properties = new Dictionary<string, string> {
                            { "StatisticsEnabled", "false" }
                        };

                        _appCenterTracker.TrackEvents("UsageStatistics", properties);
                    }                    
                };
            }
            return view;
        }

        /// <summary>
        /// Get the view type
        /// </summary>
        /// <returns></returns>
        public int GetViewType()
        {
            return ListViewItemsType.ListRowReconnect;
        }

        /// <summary>
        /// Get the item id
        /// </summary>
        /// <returns></returns>
        public long GetId()
        {
            return _listItem.Id;
        }


    }
}
