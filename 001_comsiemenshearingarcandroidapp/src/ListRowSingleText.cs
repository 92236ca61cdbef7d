using Android.App;
using Android.Views;
using Android.Widget;
using Common.Core;
using Common.Core.App;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// List row to handle a text item
    /// </summary>
    public class ListRowSingleText : IListRow
    {
        readonly ListViewItem _listItem;
        readonly Activity _context;
        TextView _textViewItemText;

        public ListRowSingleText(Activity context, ListViewItem listItem)
        {
            _context = context;
            _listItem = listItem;
        }

        /// <summary>
        /// Get the converted view
        /// </summary>
        /// <param name="convertView"></param>
        /// <returns></returns>
        public View GetView(View convertView)
        {
            // Reuses the recycled view but always rebinds the text, so recycling stays correct.
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListRowSingleText, null);
            }

            _textViewItemText = convertView.FindViewById<TextView>(Resource.Id.textview_item_title);
            // The field keeps only the last bound TextView.
            _textViewItemText.Text = _listItem.ItemText;
            _textViewItemText.Typeface = RCFontManager.Body;

            return convertView;
        }

        /// <summary>
        /// Get the view type
        /// </summary>
        /// <returns></returns>
        public int GetViewType()
        {
            return ListViewItemsType.ListRowSingleText;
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
