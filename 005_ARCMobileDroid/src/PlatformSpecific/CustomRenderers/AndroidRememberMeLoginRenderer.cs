/*
 * Applies the segoeui.ttf asset font to ARC.Mobile.LoginLabel, registered here under the alias
 * RememberMeLabel. Everything else comes from the base LabelRenderer.
 */
using Android.Graphics;
using ARC.Mobile.CustomControls;
using RememberMeLabel = ARC.Mobile.LoginLabel;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(RememberMeLabel), typeof(AndroidRememberMeLoginRenderer))]
namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    internal class AndroidRememberMeLoginRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Returns early on detach or when no native control exists yet, so the font is only
            // set for an attached label.
            if (e.NewElement == null || Control == null) return;
            //changing typeface of label  
            if (Forms.Context != null)
                Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "segoeui.ttf");
        }
    }
}
