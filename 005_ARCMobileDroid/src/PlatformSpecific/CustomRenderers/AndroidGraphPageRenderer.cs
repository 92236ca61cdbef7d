/*
 * Holds the hosting Activity in landscape while GraphPage is on screen and hands orientation back
 * to the system when the page goes away. Becoming visible requests Landscape, while becoming Gone
 * or destroying the drawing cache request Unspecified. Draw repeats the check on every frame.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;

using ARC.Mobile;
using ARC.Mobile.Pages;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;

using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(GraphPage), typeof(AndroidGraphPageRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    public class AndroidGraphPageRenderer : PageRenderer
    {
        /// <summary>
        /// A draw turns an unspecified request into landscape and any other but a landscape one
        /// into unspecified, so a landscape request stays however often the page is drawn.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            // Context is cast straight to Activity, so the page must be hosted in an Activity
            // context; any other context throws InvalidCastException here and in the other two
            // overrides.
            var activity = (Activity)Context;

            if (activity.RequestedOrientation == ScreenOrientation.Unspecified)
                activity.RequestedOrientation = ScreenOrientation.Landscape;
            else if (activity.RequestedOrientation != ScreenOrientation.Landscape && activity.RequestedOrientation != ScreenOrientation.SensorLandscape)
                activity.RequestedOrientation = ScreenOrientation.Unspecified;
            
            base.Draw(canvas);
        }

        public override void DestroyDrawingCache()
        {
            var activity = (Activity)Context;
            // Clearing the request here releases the landscape lock even when no Gone visibility
            // change arrives.
            activity.RequestedOrientation = ScreenOrientation.Unspecified;
            base.DestroyDrawingCache();
        }

        protected override void OnWindowVisibilityChanged(ViewStates visibility)
        {
            base.OnWindowVisibilityChanged(visibility);
            var activity = (Activity)Context;

            // ViewStates.Invisible matches neither branch, so a hidden but not gone window leaves
            // the requested orientation as it was.
            if (visibility == ViewStates.Gone)
            {
                activity.RequestedOrientation = ScreenOrientation.Unspecified;
            }
            else if (visibility == ViewStates.Visible)
            {
                activity.RequestedOrientation = ScreenOrientation.Landscape;
            }
        }
    }
}
