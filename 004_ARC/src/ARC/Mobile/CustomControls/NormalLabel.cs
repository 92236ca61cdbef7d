namespace ARC.Mobile.CustomControls
{
    /// <summary>
    /// Label of its own type, given its font by the Android renderer.
    /// </summary>
    public class NormalLabel : Xamarin.Forms.Label
    {
    }
}
