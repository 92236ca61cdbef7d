namespace ARC.Mobile.CustomControls
{
    /// <summary>
    /// Button of its own type, drawn with square corners by the Android renderer.
    /// </summary>
    public class SpecialButton : Xamarin.Forms.Button
    {
    }
}
