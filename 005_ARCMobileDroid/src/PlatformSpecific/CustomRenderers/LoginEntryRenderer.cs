/*
 * Makes LoginEntry's native field borderless by giving it a fully transparent background. Hint
 * text is coloured with "whiteTextColor" at reduced opacity, text is left-aligned, and the
 * segoeui.ttf asset font is applied.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using ARC.Mobile;
using ARC.Mobile.CustomControls;
using ARC.Mobile.Droid.PlatformSpecific;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(LoginEntry), typeof(LoginEntryRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    internal class LoginEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                GradientDrawable border = new GradientDrawable();
                // Alpha 0 makes the drawable fully transparent, which also removes the base
                // renderer's default background.
                border.SetAlpha(0);

                Control.SetHintTextColor(ResSingleton.Instance["whiteTextColor"].ToAndroid());
                // This second call depends on the first: it reads back the hint colours just set
                // and applies alpha 150 of 255 (about 59% opacity). Dropping the line above would
                // fade the default hint colour instead of the resource colour.
                Control.SetHintTextColor(Control.HintTextColors.WithAlpha(150));
                Control.Gravity = GravityFlags.Left;
                Control.Background = border;

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
