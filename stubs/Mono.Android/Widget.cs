// Stand-in for Android.Widget of Mono.Android: widgets keep their state (text, progress, checked,
// image, adapter rows) and raise the C# events of the Xamarin binding when it changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial class TextView : View
	{
		string _text = "";

		public TextView(Context context) : base(context) { }

		public string Text
		{
			get => _text;
			set
			{
				var before = _text;
				_text = value ?? "";
				if (before != _text)
					TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, before.Length, _text.Length));
			}
		}

		internal string Hint;
		public Typeface Typeface { get; set; }
		public InputTypes InputType { get; set; }
		public float TextSize { get; set; }
		internal Color TextColor;
		internal readonly Drawable[] Compound = new Drawable[4];

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public void SetText(int resid) => Text = Context.GetString(resid);

		public void SetText(string text, BufferType type) => Text = text;

		/// <summary>
		/// Android's append raises TextChanged for the added part only. Going through Text here
		/// reports the whole text as replaced from position 0.
		/// </summary>
		public void Append(string text) => Text += text;

		public void SetTextColor(Color color) => TextColor = color;

		public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

		public void SetSingleLine(bool singleLine) { }

		public Drawable[] GetCompoundDrawables() => (Drawable[])Compound.Clone();

		internal override string Describe() => _text.Length == 0 && Hint != null ? "hint=" + Quote(Hint) : Quote(_text);

		public enum BufferType
		{
			Normal = 0
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }

		public void SetSelection(int index) { }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { }

		public void SetTextAppearance(Context context, int resId) { }
	}

	public class CompoundButton : Button
	{
		bool _checked;

		public CompoundButton(Context context) : base(context) { }

		public bool Checked
		{
			get => _checked;
			set
			{
				if (_checked == value)
					return;
				_checked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		internal override string Describe() => base.Describe() + (_checked ? " [on]" : " [off]");

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }

		public void SetSwitchTypeface(Typeface tf) => Typeface = tf;
	}

	public class ImageView : View
	{
		internal Drawable Image;

		public ImageView(Context context) : base(context) { }

		/// <summary>An id that names no drawable leaves the view empty, as on a device (which logs it).</summary>
		public void SetImageResource(int resId) => Image = Drawable.FromResource(resId) ?? new Drawable { Name = "missing #0x" + resId.ToString("x") };

		public void SetImageDrawable(Drawable drawable) => Image = drawable;

		public void SetAdjustViewBounds(bool adjustViewBounds) { }

		internal override string Describe() => Image == null ? null : "src=" + Image.Name;
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }

			public LayoutParams(int width, int height, float weight) : base(width, height)
			{
				Weight = weight;
			}

			public float Weight { get; set; }
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }

		public new class LayoutParams : ViewGroup.MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }

			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
		}
	}

	public class ProgressBar : View
	{
		int _progress, _max = 100;

		public ProgressBar(Context context) : base(context) { }

		public Drawable IndeterminateDrawable { get; set; } = new Drawable();

		public int Max
		{
			get => _max;
			set
			{
				_max = Math.Max(0, value);
				if (_progress > _max)
					Progress = _max;
			}
		}

		public int Progress
		{
			get => _progress;
			set => SetProgress(value, false);
		}

		internal void SetProgress(int value, bool fromUser)
		{
			value = Math.Max(0, Math.Min(_max, value));
			if (value == _progress)
				return;
			_progress = value;
			OnProgressChanged(fromUser);
		}

		internal virtual void OnProgressChanged(bool fromUser) { }

		internal override string Describe() => "progress=" + _progress + "/" + _max;
	}

	public class SeekBar : ProgressBar
	{
		public SeekBar(Context context) : base(context) { }

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

		internal override void OnProgressChanged(bool fromUser) => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));

		/// <summary>The user drags the thumb to a value: start tracking, progress, stop tracking.</summary>
		internal void Drag(int value)
		{
			StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
			SetProgress(value, true);
			StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
		}

		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
			{
				SeekBar = seekBar;
				Progress = progress;
				FromUser = fromUser;
			}

			public SeekBar SeekBar { get; }
			public int Progress { get; }
			public bool FromUser { get; }
		}

		public class StartTrackingTouchEventArgs : EventArgs
		{
			public StartTrackingTouchEventArgs(SeekBar seekBar)
			{
				SeekBar = seekBar;
			}

			public SeekBar SeekBar { get; }
		}

		public class StopTrackingTouchEventArgs : EventArgs
		{
			public StopTrackingTouchEventArgs(SeekBar seekBar)
			{
				SeekBar = seekBar;
			}

			public SeekBar SeekBar { get; }
		}
	}

	public interface IListAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		internal event Action Changed;

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual int ViewTypeCount => 1;
		public virtual int GetItemViewType(int position) => 0;

		public void NotifyDataSetChanged() => Changed?.Invoke();
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) => new Java.Lang.Object { Value = this[position] };
	}

	/// <summary>Rows of plain text, as the platform's list item layouts show them.</summary>
	internal sealed class TextAdapter : BaseAdapter
	{
		readonly Context _context;
		readonly string[] _items;

		internal TextAdapter(Context context, string[] items)
		{
			_context = context;
			_items = items;
		}

		public override int Count => _items.Length;
		public override Java.Lang.Object GetItem(int position) => _items[position];
		public override long GetItemId(int position) => position;
		public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(_context) { Id = Android.Resource.Id.Text1, Text = _items[position] };
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView(Context context) : base(context) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public bool PerformItemClick(View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	/// <summary>Its rows are made by the adapter when the host lays the screen out, and made again after NotifyDataSetChanged.</summary>
	public partial class ListView : AdapterView
	{
		IListAdapter _adapter;
		List<View> _rows;

		public ListView(Context context) : base(context) { }

		public IListAdapter Adapter
		{
			get => _adapter;
			set
			{
				if (_adapter is BaseAdapter old)
					old.Changed -= Reset;
				_adapter = value;
				if (_adapter is BaseAdapter adapter)
					adapter.Changed += Reset;
				Reset();
			}
		}

		public int Count => _adapter?.Count ?? 0;
		public int DividerHeight { get; set; }
		public int CheckedItemPosition { get; set; } = -1;

		void Reset() => _rows = null;

		internal override IEnumerable<View> Children => (IEnumerable<View>)_rows ?? Array.Empty<View>();

		internal IReadOnlyList<View> Rows => _rows ?? new List<View>();

		/// <summary>
		/// Every row is built at once, and GetView always receives a null convertView. Android
		/// creates only the rows that fit on screen and hands back recycled rows for reuse.
		/// </summary>
		internal override void Layout()
		{
			if (_rows == null && _adapter != null)
			{
				_rows = new List<View>();
				for (int i = 0; i < _adapter.Count; i++)
				{
					var row = _adapter.GetView(i, null, this);
					row.Parent = this;
					_rows.Add(row);
				}
			}
			base.Layout();
		}

		internal override string Describe() => CheckedItemPosition >= 0 ? "checked=" + CheckedItemPosition : null;
	}

	public class Toast : Java.Lang.Object
	{
		readonly string _text;

		Toast(string text)
		{
			_text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

		public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

		/// <summary>
		/// The duration passed to MakeText is ignored, and nothing is shown: the text only goes to
		/// the host's log.
		/// </summary>
		public void Show() => Device.Current.Log("toast: " + View.Quote(_text));
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1
	}

	/// <summary>The views of a layout shown by another process (the launcher's widget): only the changes are kept.</summary>
	public class RemoteViews : Java.Lang.Object
	{
		internal readonly int LayoutId;
		internal readonly SortedDictionary<int, string> Changes = new SortedDictionary<int, string>();

		public RemoteViews(string packageName, int layoutId)
		{
			LayoutId = layoutId;
		}

		public void SetTextViewText(int viewId, string text) => Changes[viewId] = View.Quote(text);

		internal readonly Dictionary<int, Android.App.PendingIntent> Clicks = new Dictionary<int, Android.App.PendingIntent>();

		public void SetOnClickPendingIntent(int viewId, Android.App.PendingIntent pendingIntent) => Clicks[viewId] = pendingIntent;

		public void SetImageViewResource(int viewId, int srcId) => Changes[viewId] = "src=" + (Device.Current.Res.NameOf(srcId) ?? "missing #0x" + srcId.ToString("x"));
	}
}
