/*
 * Styles CustomPicker's native text field as a centred, rounded box: fill and stroke both
 * "controlColor", text in "controlTextColor" at size 14, no suggestions, 5-pixel side padding and
 * no vertical padding, plus the segoeui.ttf asset font. All styling happens once, when an element
 * attaches.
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

[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    internal class CustomPickerRenderer : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                var border = new GradientDrawable();
                border.SetCornerRadius(14);
                border.SetColor(ResSingleton.Instance["controlColor"].ToAndroid());
                // A 3-pixel stroke in the fill colour adds nothing visible. It only matches the
                // border to the fill, as in the button renderer.
                border.SetStroke(3, ResSingleton.Instance["controlColor"].ToAndroid());
                Control.TextAlignment = Android.Views.TextAlignment.Center;
                Control.Gravity = GravityFlags.Center;
                Control.TextSize = 14;
                Control.SetTextColor(ResSingleton.Instance["controlTextColor"].ToAndroid());
                // InputType is replaced with TextFlagNoSuggestions alone, so the field's keyboard
                // offers no word suggestions.
                Control.InputType = InputTypes.TextFlagNoSuggestions;
                Control.Background = border;
                // Side padding of 5 and vertical padding of 0 let the size-14 text sit centred in
                // the rounded box.
                Control.SetPadding(5, 0, 5, 0);

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
