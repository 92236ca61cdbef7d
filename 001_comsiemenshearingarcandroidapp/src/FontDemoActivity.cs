/*
 * Shows the FontDemoActivity layout and nothing else; it has no state or handlers.
 */
using Android.App;
using Android.OS;

namespace com.siemens.hearing.arc.androidapp
{
	[Activity (Label = "My Activity")]			
	public class FontDemoActivity : Activity
	{
        protected override void  OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FontDemoActivity);
        }
	}
}
