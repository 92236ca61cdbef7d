/*
 * Turns a string-array resource into one plain single-text row per entry for the help screen. The
 * rows are built once in the constructor from the supplied context and exposed, replaceable,
 * through ListSection1.
 */
using System.Collections.Generic;
using Android.Content;
using ARC.Core;
using Common.Core;
using System;

namespace com.siemens.hearing.arc.androidapp
{
    public class HelpScreenListSource
    {
        private IList<ListViewItem> _listSection1;

        private readonly Context _context;

        public HelpScreenListSource(Context context)
        {
            _context = context;
            InitSectionLists();
        }

        private void InitSectionLists()
        {
            var storageNames = _context.Resources.GetStringArray(Resource.Array.help_item);
            _listSection1 = new List<ListViewItem>();
            // Rows keep the array's order and each gets image id 0; an empty array yields an
            // empty, non-null list.
            foreach (String item in storageNames)
            {
                _listSection1.Add(new ListViewItem(item, 0, ListViewItemType.WithSingleText));
            }
        }

        public IList<ListViewItem> ListSection1
        {
            get { return _listSection1; }
            set { _listSection1 = value; }
        }

    }
}
