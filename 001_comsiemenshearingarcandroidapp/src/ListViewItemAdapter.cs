/*
 * Turns list items into row objects once, as AddSectionList receives them, and then answers each
 * adapter query by handing it to the row at that position. The rows build the views, so this
 * adapter keeps nothing beyond them. SectionedListAdapter holds one of these per section.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Core.App;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// List adapter with one row per ListViewItem; the row class is chosen by the item type and
    /// gives the view, view type and id.
    /// </summary>
    public class ListViewItemAdapter : BaseAdapter
    {
        readonly Activity _context;
        /// <summary>
        /// Rows are only appended; adding the same items twice shows them twice.
        /// </summary>
        readonly List<IListRow> _rows = new List<IListRow>();

        public ListViewItemAdapter(Activity context)
        {
            _context = context;
        }

        /// <summary>
        /// Adds rows without calling NotifyDataSetChanged, so a list already showing this adapter
        /// is not told of them.
        /// </summary>
        public void AddSectionList(IList<ListViewItem> items)
        {
            foreach (var item in items)
            {
                _rows.Add(CreateRow(item));
            }
        }

        IListRow CreateRow(ListViewItem item)
        {
            switch (item.Type)
            {
                case ListViewItemType.WithTwoText:
                    return new ListRowTwoText(_context, item);
                case ListViewItemType.WithSoundBalance:
                    // The sound balance row is the only row built without its item.
                    return new ListRowSoundBalance(_context);
                case ListViewItemType.WithProgramSelect:
                    return new ListRowProgramSelect(_context, item);
                case ListViewItemType.WithDeveloperSettings:
                    return new ListRowDeveloperSettings(_context, item);
                case ListViewItemType.WithToggle:
                    return new ListRowToggle(_context, item);
                case ListViewItemType.WithHeaderFooter:
                    return new ListRowHeader(_context, item);
                case ListViewItemType.WithFooter:
                    return new ListRowFooter(_context, item);
                // Any type not listed above gets a single-text row.
                default:
                    return new ListRowSingleText(_context, item);
            }
        }

        public override int Count
        {
            get { return _rows.Count; }
        }

        public override int ViewTypeCount
        {
            // The view type count must exceed every value GetItemViewType returns.
            // ListViewItemsType runs from 0 to SectionSeparator (8), so 9 types are declared, the
            // same count as SectionedListAdapter uses.
            get { return ListViewItemsType.SectionSeparator + 1; }
        }

        public override int GetItemViewType(int position)
        {
            return _rows[position].GetViewType();
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // No item object is exposed; rows are told apart by GetItemId.
            return null;
        }

        public override long GetItemId(int position)
        {
            return _rows[position].GetId();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Only convertView reaches the row; parent is not passed on.
            return _rows[position].GetView(convertView);
        }
    }
}
