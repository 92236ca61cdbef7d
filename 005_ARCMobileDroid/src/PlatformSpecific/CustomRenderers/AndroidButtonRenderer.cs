/*
 * Every Xamarin.Forms Button on Android gets a rounded GradientDrawable background, filled and
 * stroked in the button's own BackgroundColor, with text coloured by the "controlTextColor"
 * resource and a font loaded from the segoeui.ttf asset. OnElementChanged builds that drawable
 * each time a new element attaches. If the button is the Left or Right child of a ButtonSwitch,
 * only its outer corners are rounded so the two halves meet flat. OnElementPropertyChanged then
 * keeps fill and stroke in step with later BackgroundColor changes, but only while the control's
 * background is still a GradientDrawable.
 */
using System.ComponentModel;

using ARC.Mobile.CustomControls;
using ARC.Mobile.Droid.PlatformSpecific;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;

using Android.Graphics;
using Android.Graphics.Drawables;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Button), typeof(AndroidButtonRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    class AndroidButtonRenderer : ButtonRenderer
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == nameof(Button.BackgroundColor) && Control?.Background is GradientDrawable)
            {
                // Only while Background is still the GradientDrawable set in OnElementChanged; a
                // drawable the base renderer swapped in already takes the new colour. Fill and
                // stroke are updated together so the border keeps matching the new colour.
                var border = Control.Background as GradientDrawable;
                border.SetColor((sender as Button).BackgroundColor.ToAndroid());
                border.SetStroke(3, (sender as Button).BackgroundColor.ToAndroid());
                Control.Background = border;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control != null)
            {
                Control.SetPadding(0, 0, 0, 0);

                GradientDrawable shape = new GradientDrawable();
                shape.SetCornerRadius(14);

                if(e.NewElement.Parent is ButtonSwitch)
                {
                    // The eight radii are x/y pairs for top-left, top-right, bottom-right and
                    // bottom-left. So Left rounds only its left corners and Right only its right
                    // ones. A child that is neither keeps the uniform 14 set above.
                    if((e.NewElement.Parent as ButtonSwitch).Left == e.NewElement)
                        shape.SetCornerRadii(new float[] { 14, 14, 0, 0, 0, 0, 14, 14 });
                    else if ((e.NewElement.Parent as ButtonSwitch).Right == e.NewElement)
                        shape.SetCornerRadii(new float[] { 0, 0, 14, 14, 14, 14, 0, 0 });
                }

                // The 3-pixel stroke uses the same colour as the fill, so the border blends into
                // the button rather than outlining it.
                shape.SetStroke(3, e.NewElement.BackgroundColor.ToAndroid());
                shape.SetColor(e.NewElement.BackgroundColor.ToAndroid());

                Control.Background = shape;
                Control.SetTextColor(ResSingleton.Instance["controlTextColor"].ToAndroid());

                if (Forms.Context != null)
                    Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
