// Stand-in for Android.Views of Mono.Android: views are plain objects that keep their state and
// raise C# events; LayoutInflater builds them from the app's layout XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
		ViewGroup.LayoutParams _layout;

		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public virtual int Id { get; set; } = -1;
		internal ViewGroup Parent { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public bool Selected { get; set; }
		public bool Pressed { get; set; }
		public float Alpha { get; set; } = 1;
		public Java.Lang.Object Tag { get; set; }
		public string ContentDescription { get; set; }
		public Drawable Background { get; set; }
		public int PaddingTop { get; private set; }
		public int PaddingBottom { get; private set; }
		public int MeasuredHeight { get; private set; }
		/// <summary>
		/// Gives a new Binder on every read, whereas Android gives the token of the view's window,
		/// or null while the view is not attached to one.
		/// </summary>
		public IBinder WindowToken => new Binder();

		public ViewGroup.LayoutParams LayoutParameters
		{
			get => _layout;
			set => _layout = value;
		}

		/// <summary>Size on the host's display: a size given in the layout, else the width of the screen and one row of 48 dp.</summary>
		public int Width => _layout != null && _layout.Width > 0 ? _layout.Width : Android.Content.Res.Resources.Metrics.WidthPixels;
		/// <summary>
		/// On Android, Width and Height come from a layout pass and are 0 before it. Here they are
		/// computed on each read. A MatchParent or WrapContent size is not above 0, so it falls
		/// back: at Density 2, the height is (int)(48 * 2) = 96.
		/// </summary>
		public int Height => _layout != null && _layout.Height > 0 ? _layout.Height : (int)(48 * Android.Content.Res.Resources.Metrics.Density);

		public event EventHandler Click;
		public event EventHandler<TouchEventArgs> Touch;

		internal bool HasClick => Click != null;
		internal bool HasTouch => Touch != null;

		public bool PerformClick()
		{
			if (Click == null)
				return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		/// <summary>Passes a touch to the Touch handlers; true when they consumed it.</summary>
		internal bool DispatchTouch(MotionEvent e)
		{
			var args = new TouchEventArgs(true, e);
			Touch?.Invoke(this, args);
			return args.Handled;
		}

		/// <summary>
		/// Only the top and bottom padding are kept. The left and right values are dropped, unlike
		/// Android, which keeps all four.
		/// </summary>
		public void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingTop = top;
			PaddingBottom = bottom;
		}

		/// <summary>
		/// The measure specs are ignored and the height is copied from Height, whereas Android
		/// measures the view's content against the specs.
		/// </summary>
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => MeasuredHeight = Height;

		public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

		public void SetBackgroundDrawable(Drawable background) => Background = background;

		public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

		public void ClearAnimation() { }

		public void BringToFront() { }

		public bool RequestFocus() => Visibility == ViewStates.Visible;

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		public View FindViewById(int id)
		{
			if (id == -1)
				return null;
			if (Id == id)
				return this;
			return Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
		}

		internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();

		/// <summary>Lays out what only a layout pass creates (list rows).</summary>
		internal virtual void Layout()
		{
			foreach (var child in Children.ToList())
				child.Layout();
		}

		/// <summary>The state the host prints for this view.</summary>
		internal virtual string Describe() => null;

		internal static string Quote(string text) => "\"" + (text ?? "").Replace("\n", "\\n") + "\"";

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
	}

	public class ViewGroup : View
	{
		readonly List<View> _children = new List<View>();

		public ViewGroup(Context context) : base(context) { }

		internal override IEnumerable<View> Children => _children;

		public void AddView(View child)
		{
			// A child that still has a parent is first taken from it here. Android instead throws
			// IllegalStateException in that case.
			child.Parent?.RemoveView(child);
			child.Parent = this;
			child.LayoutParameters = child.LayoutParameters ?? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			_children.Add(child);
		}

		public void AddView(View child, LayoutParams layoutParams)
		{
			child.LayoutParameters = layoutParams;
			AddView(child);
		}

		public void RemoveView(View view)
		{
			if (_children.Remove(view))
				view.Parent = null;
		}

		public void RemoveAllViews()
		{
			foreach (var child in _children.ToList())
				RemoveView(child);
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }

			public MarginLayoutParams(LayoutParams source) : base(source) { }

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View _view;

		internal ViewPropertyAnimator(View view)
		{
			_view = view;
		}

		/// <summary>The animation ends at once: the view takes the final value.</summary>
		public ViewPropertyAnimator Alpha(float value)
		{
			_view.Alpha = value;
			return this;
		}

		public ViewPropertyAnimator SetDuration(long duration) => this;
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		readonly float _x, _y;

		internal MotionEvent(MotionEventActions action, float x, float y)
		{
			Action = action;
			_x = x;
			_y = y;
		}

		public MotionEventActions Action { get; set; }
		public float GetX() => _x;
		public float GetY() => _y;
	}

	[Flags]
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
		Mask = 255
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	public enum WindowFeatures
	{
		NoTitle = 1
	}

	[Flags]
	public enum SoftInput
	{
		AdjustResize = 0x10,
		AdjustPan = 0x20
	}

	public interface IMenu
	{
		IMenuItem Add(Java.Lang.ICharSequence title);
	}

	public interface IMenuItem
	{
		Java.Lang.ICharSequence TitleFormatted { get; }
		IMenuItem SetIcon(int iconRes);
		IMenuItem SetVisible(bool visible);
	}

	internal sealed class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();

		public IMenuItem Add(Java.Lang.ICharSequence title)
		{
			var item = new MenuItem(title, 0);
			Items.Add(item);
			return item;
		}
	}

	internal sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal MenuItem(Java.Lang.ICharSequence title, int itemId)
		{
			TitleFormatted = title;
			ItemId = itemId;
		}

		public Java.Lang.ICharSequence TitleFormatted { get; }
		internal readonly int ItemId;
		internal bool IsVisible = true;
		internal int Icon;
		internal int ShowAsAction;

		public IMenuItem SetIcon(int iconRes)
		{
			Icon = iconRes;
			return this;
		}

		public IMenuItem SetVisible(bool visible)
		{
			IsVisible = visible;
			return this;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";
		readonly Context _context;

		internal LayoutInflater(Context context)
		{
			_context = context;
		}

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Build(XDocument.Load(Device.Current.Res.File(resource, "Layout")).Root, root);
			if (view == null)
				return root;
			if (!attachToRoot)
				return view;
			root.AddView(view);
			return root;
		}

		View Build(XElement e, ViewGroup parent)
		{
			var res = Device.Current.Res;
			switch (e.Name.LocalName)
			{
				case "requestFocus":
				case "tag":
					return null;
				case "merge":
					foreach (var child in e.Elements())
						Add(parent, Build(child, parent));
					return null;
				case "include":
					var layout = ((string)e.Attribute("layout")).Split('/')[1];
					var file = res.File("Layout", layout) ?? throw new Android.Content.Res.Resources.NotFoundException("layout/" + layout);
					var included = Build(XDocument.Load(file).Root, parent);
					if (included != null)
						Apply(included, e);
					return included;
			}
			// A tag that names no view class gives a FrameLayout (when it has child elements) or a
			// plain View in this stub, where Android's inflater throws InflateException.
			var view = (View)Activator.CreateInstance(ViewType(e), _context);
			Apply(view, e);
			if (view is ViewGroup group)
			{
				foreach (var child in e.Elements())
					Add(group, Build(child, group));
			}
			return view;
		}

		static void Add(ViewGroup parent, View child)
		{
			if (child != null)
				parent.AddView(child);
		}

		/// <summary>The view class of a tag: a stand-in widget of that name, else a view class of the app.</summary>
		static Type ViewType(XElement e)
		{
			var tag = e.Name.LocalName;
			var name = tag.Substring(tag.LastIndexOf('.') + 1);
			var types = typeof(View).Assembly.GetTypes().Concat(Device.Current.AppAssembly.GetTypes()).Where(t => typeof(View).IsAssignableFrom(t) && t.IsPublic && !t.IsAbstract);
			return types.FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase))
				?? types.FirstOrDefault(t => t.Name == name)
				?? (e.HasElements ? typeof(FrameLayout) : typeof(View));
		}

		/// <summary>Applies the layout attributes the stand-in keeps.</summary>
		void Apply(View view, XElement e)
		{
			var res = Device.Current.Res;
			foreach (var a in e.Attributes().Where(a => a.Name.Namespace == Android))
			{
				var value = a.Value;
				switch (a.Name.LocalName)
				{
					case "id":
						var name = value.Substring(value.IndexOf('/') + 1);
						view.Id = value.StartsWith("@android:") ? _context.Resources.GetIdentifier(name, "id", "android") : res.Id("Id", name);
						break;
					case "text":
						if (view is TextView text)
							text.Text = res.String(value);
						break;
					case "hint":
						if (view is TextView hint)
							hint.Hint = res.String(value);
						break;
					case "contentDescription":
						view.ContentDescription = res.String(value);
						break;
					case "visibility":
						view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
						break;
					case "enabled":
						view.Enabled = value != "false";
						break;
					case "clickable":
						view.Clickable = value == "true";
						break;
					case "checked":
						if (view is CompoundButton compound)
							compound.Checked = value == "true";
						break;
					case "max":
						if (view is ProgressBar max)
							max.Max = int.Parse(value);
						break;
					case "progress":
						if (view is ProgressBar progress)
							progress.Progress = int.Parse(value);
						break;
					case "src":
						if (view is ImageView image)
							image.Image = Drawable.FromName(value);
						break;
					case "drawableLeft":
					case "drawableStart":
					case "drawableTop":
					case "drawableRight":
					case "drawableEnd":
					case "drawableBottom":
						if (view is TextView compoundText)
							compoundText.Compound["LTRB".IndexOf(a.Name.LocalName[8] == 'S' ? 'L' : a.Name.LocalName[8] == 'E' ? 'R' : a.Name.LocalName[8])] = Drawable.FromName(value);
						break;
				}
			}
			var width = Size((string)e.Attribute(Android + "layout_width"));
			var height = Size((string)e.Attribute(Android + "layout_height"));
			if (width != null || height != null)
				view.LayoutParameters = new ViewGroup.LayoutParams(width ?? ViewGroup.LayoutParams.WrapContent, height ?? ViewGroup.LayoutParams.WrapContent);
		}

		static int? Size(string value)
		{
			if (value == null)
				return null;
			if (value == "match_parent" || value == "fill_parent")
				return ViewGroup.LayoutParams.MatchParent;
			// A size given as a resource or theme reference is not resolved, as Android would
			// resolve it, but is taken as wrap_content.
			if (value == "wrap_content" || value.StartsWith("@") || value.StartsWith("?"))
				return ViewGroup.LayoutParams.WrapContent;
			return (int)ResourceStore.ParseDimension(value);
		}
	}
}

namespace Android.Views.InputMethods
{
	public class InputMethodManager : Java.Lang.Object
	{
		public bool ShowSoftInput(View view, ShowFlags flags) => view.RequestFocus();

		/// <summary>
		/// Always reports success and leaves focus as it is.
		/// </summary>
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
	}

	[Flags]
	public enum ShowFlags
	{
		Implicit = 1
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0
	}
}
