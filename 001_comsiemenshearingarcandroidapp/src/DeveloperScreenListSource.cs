/*
 * Builds the one-row list model for a developer screen. The constructor stores the Android context
 * and fills ListSection1 at once, so the list is ready as soon as the object exists.
 */
using System.Collections.Generic;
using Android.Content;
using ARC.Core;
using Common.Core;

namespace com.siemens.hearing.arc.androidapp
{
    public class DeveloperScreenListSource
    {
        private IList<ListViewItem> _listSection1;

        private readonly Context _context;

        public DeveloperScreenListSource(Context context)
        {
            _context = context;
            InitSectionLists();
        }

        private void InitSectionLists()
        {
            var storageNames = _context.Resources.GetStringArray(Resource.Array.storage_names);
            // The row's right-hand text is a snapshot of the shared tone-generation gain, taken
            // when the list is built; later gain changes show only if the list is rebuilt or
            // replaced through ListSection1.
            _listSection1 = new List<ListViewItem>
            {
                new ListViewItem("Gain", ToneGenerationParameters.Instance.Gain.ToString(),
                    0, ListViewItemType.WithDeveloperSettings)
            };
        }

        public IList<ListViewItem> ListSection1
        {
            get { return _listSection1; }
            set { _listSection1 = value; }
        }

    }
}
