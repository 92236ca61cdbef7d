/*
 * Turns SettingsEntry into a centred numeric field with a rounded background: fill and 1-pixel
 * stroke both "controlColor", text in "controlTextColor", no padding, and the segoeui.ttf asset
 * font.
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

[assembly: ExportRenderer(typeof(SettingsEntry), typeof(SettingsEntryRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    internal class SettingsEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Only Control is checked, not e.NewElement, so this styling also runs when the event
            // reports a detach with NewElement null.
            if (Control != null)
            {
                GradientDrawable border = new GradientDrawable();
                border.SetColor(ResSingleton.Instance["controlColor"].ToAndroid());
                border.SetCornerRadius(14);
                border.SetStroke(1, ResSingleton.Instance["controlColor"].ToAndroid());
                Control.Gravity = GravityFlags.Center;
                Control.SetTextColor(ResSingleton.Instance["controlTextColor"].ToAndroid());
                Control.Background = border;
                Control.SetPadding(0, 0, 0, 0);
                // ClassNumber with the Signed and Decimal flags opens a numeric keyboard that also
                // offers a minus sign and a decimal point, so input such as "-2.5" can be typed.
                Control.InputType = (InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned | InputTypes.ClassNumber);

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
