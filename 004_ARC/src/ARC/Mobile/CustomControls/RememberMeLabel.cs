namespace ARC.Mobile.CustomControls
{
    /// <summary>
    /// Label of its own type for the remember-me text, given its font by the Android renderer.
    /// </summary>
    public class RememberMeLabel : Xamarin.Forms.Label
    {
    }
}
