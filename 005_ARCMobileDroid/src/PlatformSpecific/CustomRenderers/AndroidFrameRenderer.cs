/*
 * Gives a Forms Frame a rounded background in its BackgroundColor, chosen by ClassId:
 * "roundedGrid" gets radius 14 and "circulizedGrid" gets radius 20. The drawable is built only
 * when an element attaches.
 */
using Android.Content;
using Android.Graphics.Drawables;

using ARC.Mobile.CustomControls;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


[assembly: ExportRenderer(typeof(Frame), typeof(AndroidFrameRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    class AndroidFrameRenderer : FrameRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            // This tests Context, not Control as the other renderers do, because a FrameRenderer
            // is itself the native view whose background is replaced.
            if (e.NewElement != null && Context != null)
            {      
                GradientDrawable shape = new GradientDrawable();
                if (e.NewElement.ClassId == "roundedGrid")
                {
                    shape.SetCornerRadius(14);
                }
                else if (e.NewElement.ClassId == "circulizedGrid")
                    shape.SetCornerRadius(20);
                else
                    return;

                shape.SetColor(e.NewElement.BackgroundColor.ToAndroid());
                SetBackgroundDrawable(shape);   
                
            }
        }
    }
}
