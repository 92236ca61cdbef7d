/*
 * Flattens several ListViewItemAdapter sections into one list, each section taking its Count rows
 * plus a separator in front. Every position query walks the sections through GetSection. Views,
 * ids and view types come from the owning section, except at separators.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Core.App;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Shows the added sections one after another, each led by a separator row: position 0 is
    /// the first separator, whose id is ListViewItemsId.SeperatorSection; rows keep their own ids.
    /// </summary>
    public class SectionedListAdapter : BaseAdapter
    {
        readonly Activity _context;
        readonly List<ListViewItemAdapter> _sections = new List<ListViewItemAdapter>();

        public SectionedListAdapter(Activity context)
        {
            _context = context;
        }

        /// <summary>
        /// sectionId is not stored; sections show in the order they are added.
        /// </summary>
        public void AddSection(int sectionId, ListViewItemAdapter sectionAdapter)
        {
            _sections.Add(sectionAdapter);
        }

        public void Clear()
        {
            _sections.Clear();
        }

        /// <summary>
        /// Returns the section of a position and the row within it, -1 for its separator.
        /// </summary>
        ListViewItemAdapter GetSection(int position, out int row)
        {
            foreach (var section in _sections)
            {
                // Example with sections of 2 and 3 rows: position 2 gives row 1 of the first
                // section. Position 3 fails 3 <= 2 and becomes 0, the second separator (row -1).
                // Position 6 becomes 3, which is row 2, the last row.
                if (position <= section.Count)
                {
                    row = position - 1;
                    return section;
                }
                position -= section.Count + 1;
            }
            // A position past the end yields null with row -1, which the callers treat as a
            // separator.
            row = -1;
            return null;
        }

        public override int Count
        {
            get
            {
                int count = 0;
                foreach (var section in _sections)
                {
                    // The +1 counts the separator, so an empty section still takes one position.
                    count += section.Count + 1;
                }
                return count;
            }
        }

        public override int ViewTypeCount
        {
            get { return ListViewItemsType.SectionSeparator + 1; }
        }

        public override int GetItemViewType(int position)
        {
            int row;
            var section = GetSection(position, out row);
            return row < 0 ? ListViewItemsType.SectionSeparator : section.GetItemViewType(row);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            int row;
            var section = GetSection(position, out row);
            return row < 0 ? ListViewItemsId.SeperatorSection : section.GetItemId(row);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            int row;
            var section = GetSection(position, out row);
            if (row < 0)
            {
                // Separators get their own view type, so a recycled convertView here is always a
                // separator view.
                return convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.SectionedListSeparator, null);
            }
            return section.GetView(row, convertView, parent);
        }
    }
}
