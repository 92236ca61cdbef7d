namespace ARC.Mobile.CustomControls
{
    /// <summary>
    /// List view of its own type, so the Android list renderer can apply to it.
    /// </summary>
    public class MyListView : Xamarin.Forms.ListView
    {
    }
}
