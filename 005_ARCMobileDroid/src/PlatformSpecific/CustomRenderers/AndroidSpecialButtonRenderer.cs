/*
 * Styles SpecialButton as a flat, square-cornered button filled with "elementDarkenedColor", with
 * "elementTextColor" text and the asset font. It ignores the element's BackgroundColor. Because
 * this renderer is registered for the more specific type, SpecialButton gets it in place of the
 * general Button renderer, and nothing here reacts to later property changes.
 */
using ARC.Mobile.Droid.PlatformSpecific;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;
using ARC.Mobile.CustomControls;

using Android.Graphics;
using Android.Graphics.Drawables;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SpecialButton), typeof(AndroidSpecialButtonRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    class AndroidSpecialButtonRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
            {
                Control.SetPadding(0, 0, 0, 0);

                GradientDrawable shape = new GradientDrawable();
                // A radius of 0 gives square corners, unlike the 14 used by the other button
                // renderer.
                shape.SetCornerRadius(0);
                shape.SetColor(ResSingleton.Instance["elementDarkenedColor"].ToAndroid());

                Control.Background = shape;
                Control.SetTextColor(ResSingleton.Instance["elementTextColor"].ToAndroid());

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
