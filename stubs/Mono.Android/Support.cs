// Stand-in for the Android Support libraries (Xamarin.Android.Support.v7.AppCompat, v4) as far as
// the apps use them: the AppCompat activity with its action bar, the toolbar and MenuItemCompat.
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.App.Activity
	{
		ActionBar _actionBar = new ActionBar();

		public ActionBar SupportActionBar => _actionBar;

		public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => _actionBar = new ActionBar();

		public virtual bool OnSupportNavigateUp() => false;
	}

	/// <summary>Keeps whether the up button shows; the host's "menu up" presses it.</summary>
	public class ActionBar : Java.Lang.Object
	{
		internal bool HomeAsUp;

		public void SetDisplayShowTitleEnabled(bool showTitle) { }

		public void SetDisplayShowHomeEnabled(bool showHome) { }

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
	}
}

namespace Android.Support.V7.Widget
{
	public class Toolbar : Android.Views.ViewGroup
	{
		public Toolbar(Context context) : base(context) { }

		public void SetTitleTextColor(Color color) { }
	}
}

namespace Android.Support.V4.View
{
	public static class MenuItemCompat
	{
		public const int ShowAsActionAlways = 2;

		public static void SetShowAsAction(IMenuItem item, int actionEnum) => ((MenuItem)item).ShowAsAction = actionEnum;
	}
}

// Namespaces the apps import without using anything from them.
namespace Android.Support.V4.App { internal static class Imported { } }
namespace Android.Support.V4.Content { internal static class Imported { } }
namespace Android.Support.V4.Graphics.Drawable { internal static class Imported { } }
namespace Android.Support.Design.Widget { internal static class Imported { } }
namespace Android.Views.Accessibility { internal static class Imported { } }
namespace Android.Animation { internal static class Imported { } }
namespace Android.Text.Method { internal static class Imported { } }
