/*
 * Label subclass that adds nothing to the Xamarin.Forms Label.
 */
namespace ARC.Mobile.CustomControls
{
    class CustomLabel : Xamarin.Forms.Label
    {
    }
}
