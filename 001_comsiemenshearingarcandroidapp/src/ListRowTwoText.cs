using Android.App;
using Android.Views;
using Android.Widget;
using Common.Core;
using Common.Core.App;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// List row to handle a text item with another text with light grey background
    /// </summary>
    public class ListRowTwoText : IListRow
    {
        readonly ListViewItem _listItem;
        readonly Activity _context;
        TextView _textViewLeftText;
        TextView _textViewRightText;

        public ListRowTwoText(Activity context, ListViewItem listItem)
        {
            _context = context;
            _listItem = listItem;
        }

        /// <summary>
        /// Get converted View
        /// </summary>
        /// <param name="convertView"></param>
        /// <returns></returns>
        public View GetView(View convertView)
        {
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListRowTwoText, null);
            }

            _textViewLeftText = convertView.FindViewById<TextView>(Resource.Id.textview_item_title);
            _textViewLeftText.Text = _listItem.ItemText;
            _textViewLeftText.Typeface = RCFontManager.Body;

            // Without right text the value view is emptied, so a recycled view shows no earlier
            // row's value.
            if (_listItem.RightText != null)
            {
                _textViewRightText = convertView.FindViewById<TextView>(Resource.Id.textview_item_value);
                _textViewRightText.Text = _listItem.RightText;
                _textViewRightText.Typeface = RCFontManager.Body;
            }
            else
            {
                convertView.FindViewById<TextView>(Resource.Id.textview_item_value).Text = null;
            }

            return convertView;
        }

        /// <summary>
        /// Get the view type
        /// </summary>
        /// <returns></returns>
        public int GetViewType()
        {
            return ListViewItemsType.ListRowTwoText;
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
