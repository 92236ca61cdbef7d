/*
 * Applies the segoeui.ttf asset font to each NormalLabel's native TextView when it attaches. Text,
 * colour and size stay as the base LabelRenderer sets them.
 */
using Android.Graphics;

using ARC.Mobile.CustomControls;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NormalLabel), typeof(AndroidLabelRenderer))]

namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    class AndroidLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // On detach (NewElement null), or before a native control exists, nothing is changed.
            if (e.NewElement != null && Control != null)
            {
                //changing typeface of label  
                if(Forms.Context != null)
                Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
            }
        }
    }
}
