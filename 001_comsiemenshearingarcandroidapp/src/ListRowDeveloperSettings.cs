using Android.App;
using Android.Views;

using Android.Widget;
using Common.Core;
using Common.Core.App;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// List row to show a developer setting with its value
    /// </summary>
    public class ListRowDeveloperSettings : IListRow
    {
        readonly ListViewItem _listItem;
        readonly Activity _context;

        /// <summary>
        /// Row showing a developer setting name with its current value.
        /// </summary>
        public ListRowDeveloperSettings(Activity context, ListViewItem listItem)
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
            // The texts are filled on every call, so a recycled convertView shows this row.
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.DeveloperListRow, null);
            }
            convertView.FindViewById<TextView>(Resource.Id.textview_item_title).Text = _listItem.ItemText;
            convertView.FindViewById<TextView>(Resource.Id.textview_item_title).Typeface = RCFontManager.Body;
            // With no right text, the value field is emptied.
            convertView.FindViewById<TextView>(Resource.Id.textview_item_value).Text = _listItem.RightText;
            convertView.FindViewById<TextView>(Resource.Id.textview_item_value).Typeface = RCFontManager.Body;
            return convertView;
        }

        /// <summary>
        /// Get the view type
        /// </summary>
        /// <returns></returns>
        public int GetViewType()
        {
            return ListViewItemsType.DeveloperScreen;
        }

        /// <summary>
        /// Get the item id
        /// </summary>
        /// <returns></returns>
        public long GetId()
        {
            // Fixed id, so every developer settings row reports the same id whatever the item is.
            return 4;
        }

    }
}
