/*
 * Restyles each Forms DatePicker when an element attaches: a background with radius 14 filled with
 * the "controlColor" resource, centred text in "controlTextColor", text size 16, and the
 * segoeui.ttf asset font. Colours come from ResSingleton, so a missing key throws when the picker
 * attaches.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using ARC.Mobile.Droid.PlatformSpecific;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(DatePicker), typeof(AndroidDatePickerRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    public class AndroidDatePickerRenderer : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
            {
                GradientDrawable border = new GradientDrawable();
                border.SetColor(ResSingleton.Instance["controlColor"].ToAndroid());
                border.SetCornerRadius(14);
                Control.Gravity = GravityFlags.Center;
                Control.TextAlignment = Android.Views.TextAlignment.Center;
                Control.SetTextColor(ResSingleton.Instance["controlTextColor"].ToAndroid());
                Control.Background = border;
                // The padding order is left, top, right, bottom: 5 pixels at the sides and 10
                // above and below the text.
                Control.SetPadding(5, 10, 5, 10);
                // The TextSize setter takes scaled pixels (sp), so the size follows the user's
                // font-scale setting.
                Control.TextSize = 16;

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
