/*
 * For MyListView instances whose ClassId is "noSelect", removes the native selection highlight and
 * clears SelectedItem on each selection, so rows never stay highlighted. Other lists get the base
 * renderer's behaviour.
 */
using Android.Views;

using ARC.Mobile.CustomControls;
using ARC.Mobile.Droid.PlatformSpecific.CustomRenderers;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MyListView), typeof(androidListViewRenderer))]

namespace ARC.Mobile.Droid.PlatformSpecific.CustomRenderers
{
    class androidListViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // Unsubscribing from the old element stops this renderer from clearing selections on a
            // list it no longer draws when it is reused.
            if (e.OldElement != null)
                e.OldElement.ItemSelected -= NewElement_ItemSelected;

            if (e.NewElement != null && Control != null)
            {
                if (e.NewElement.ClassId == "noSelect")
                {
                   // A transparent selector hides the native pressed or selected row highlight.
                   Control.SetSelector(global::Android.Resource.Color.Transparent);

                   e.NewElement.ItemSelected += NewElement_ItemSelected;
                }
            }
        }

        private void NewElement_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }
    }
}
