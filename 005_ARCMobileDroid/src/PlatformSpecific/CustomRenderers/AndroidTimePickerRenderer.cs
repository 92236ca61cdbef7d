/*
 * Restyles each Forms TimePicker when an element attaches: a background with radius 14 filled with
 * "controlColor", centred text in "controlTextColor", and the segoeui.ttf asset font. Unlike the
 * date picker, it leaves the base renderer's padding and text size as they are.
 */
using ARC.Mobile.Droid.PlatformSpecific;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;

using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(TimePicker), typeof(AndroidTimePickerRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    class AndroidTimePickerRenderer : TimePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
            {
                GradientDrawable border = new GradientDrawable();
                border.SetColor(ResSingleton.Instance["controlColor"].ToAndroid());
                border.SetCornerRadius(14);
                // No stroke is set, so the rounded fill has no separate border.
                Control.Background = border;
                Control.Gravity = GravityFlags.Center;
                Control.SetTextColor(ResSingleton.Instance["controlTextColor"].ToAndroid());

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
