// Stand-in for the members of Mono.Android's views and drawables that the airdome client's Forms
// renderers call on their controls: gravity, alignment, hint colours, list selector, rounded shapes
// and the drawing callbacks of a view. They keep what they are given.
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;

namespace Android.Views
{
	public partial class View
	{
		public TextAlignment TextAlignment { get; set; }

		public virtual void Draw(Canvas canvas) { }

		public virtual void DestroyDrawingCache() { }

		protected virtual void OnWindowVisibilityChanged(ViewStates visibility) { }
	}

	public enum GravityFlags
	{
		Left = 3,
		Center = 17
	}

	public enum TextAlignment
	{
		Inherit = 0,
		Center = 4
	}
}

namespace Android.Widget
{
	public partial class TextView
	{
		public GravityFlags Gravity { get; set; }

		public ColorStateList HintTextColors { get; private set; }

		public void SetHintTextColor(Color color) => HintTextColors = new ColorStateList(color);

		public void SetHintTextColor(ColorStateList colors) => HintTextColors = colors;
	}

	public partial class ListView
	{
		internal int Selector;

		public void SetSelector(int resID) => Selector = resID;
	}
}

namespace Android.Content.Res
{
	public class ColorStateList : Java.Lang.Object
	{
		internal readonly Color Color;

		internal ColorStateList(Color color)
		{
			Color = color;
		}

		public ColorStateList WithAlpha(int alpha) => new ColorStateList(new Color(alpha << 24 | (Color.ToArgb() & 0xffffff)));
	}
}

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
	}
}

namespace Android.Graphics.Drawables
{
	/// <summary>A shape with a fill, a stroke and corner radii (top-left, top-right, bottom-right, bottom-left as x,y pairs).</summary>
	public class GradientDrawable : Drawable
	{
		internal Color Fill, Stroke;
		internal int StrokeWidth, Alpha = 255;
		internal float[] Radii = new float[8];

		public GradientDrawable()
		{
			Name = "shape";
		}

		public void SetColor(Color argb) => Fill = argb;

		public void SetStroke(int width, Color color)
		{
			StrokeWidth = width;
			Stroke = color;
		}

		public void SetCornerRadius(float radius) => Radii = Enumerable.Repeat(radius, 8).ToArray();

		public void SetCornerRadii(float[] radii) => Radii = radii;

		public void SetAlpha(int alpha) => Alpha = alpha;
	}
}
