/*
 * Lets shared code lock the screen to portrait or landscape, or release the lock, by setting the
 * requested orientation on the current Forms activity.
 */
using Android.App;
using Android.Content.PM;
using Xamarin.Forms;

[assembly: Dependency(typeof(ARC.Mobile.Droid.Orientation))]
namespace ARC.Mobile.Droid
{
    public class Orientation : IOrientation
    {
        public void ToDefault()
        {
            // Calls are ignored while no Forms context exists; the context is cast to Activity, so
            // it must be one.
            if (Forms.Context != null)
            {
                ((Activity)Forms.Context).RequestedOrientation = ScreenOrientation.Unspecified;
            }
        }

        public void ToLandscape()
        {
            if (Forms.Context != null)
            {
                ((Activity)Forms.Context).RequestedOrientation = ScreenOrientation.SensorLandscape;
            }
        }

        public void ToPortrait()
        {
            if (Forms.Context != null)
            {
                ((Activity)Forms.Context).RequestedOrientation = ScreenOrientation.Portrait;
            }
        }
    }
}
