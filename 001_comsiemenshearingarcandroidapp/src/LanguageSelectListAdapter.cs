using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Single-choice list: each item is (text, tick drawable id or value, selected); the tick shows
    /// on the selected row only.
    /// </summary>
    public class LanguageSelectListAdapter : BaseAdapter<Tuple<string, int, bool>>
    {
        readonly Activity _context;
        readonly List<Tuple<string, int, bool>> _items;

        public LanguageSelectListAdapter(Activity context, List<Tuple<string, int, bool>> items)
        {
            _context = context;
            _items = items;
        }

        public void SelectedIndex(int index)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i] = new Tuple<string, int, bool>(_items[i].Item1, _items[i].Item2, i == index);
            }
            NotifyDataSetChanged();
        }

        public new Tuple<string, int, bool> GetItem(int position)
        {
            return _items[position];
        }

        public override Tuple<string, int, bool> this[int position]
        {
            get { return _items[position]; }
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.ListItemWithLanguageSelect, null);
            var text = view.FindViewById<TextView>(Resource.Id.textViewListItemLanguageSelectLanguageName);
            text.Text = _items[position].Item1;
            text.Typeface = RCFontManager.Body;
            var tick = view.FindViewById<ImageView>(Resource.Id.imageViewListItemLanguageSelectCheck);
            // A resource id carries its package in the top byte; the performance-level list keeps its
            // levels in Item2 and shows the plain tick.
            tick.SetImageResource(_items[position].Item2 >> 24 != 0 ? _items[position].Item2 : Resource.Drawable.tick_grey);
            tick.Visibility = _items[position].Item3 ? ViewStates.Visible : ViewStates.Invisible;
            return view;
        }
    }
}
