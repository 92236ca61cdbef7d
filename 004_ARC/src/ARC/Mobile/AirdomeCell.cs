/*
 * Whenever the cell's Height property changes, sets the cell's StackLayout to 4 units taller than
 * its rendered height. Height is also exposed as a bindable property with a default of 0. The
 * cell's View must be a StackLayout.
 */
using Xamarin.Forms;


namespace ARC.Mobile
{
    public class AirdomeCell : Xamarin.Forms.ViewCell
    {
        public AirdomeCell() : base()
        {
            base.PropertyChanged += AirdomeCell_PropertyChanged;
        }

        private void AirdomeCell_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Height")
            {
                var stacklayout = base.View as StackLayout;

                stacklayout.HeightRequest = base.RenderHeight + 4;
            }
        }

        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create<AirdomeCell, double>(p => p.Height, 0);
    }
}
