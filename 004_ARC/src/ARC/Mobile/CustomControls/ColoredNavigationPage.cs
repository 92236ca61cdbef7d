/*
 * Navigation page whose bar background and text colours come from the application resources
 * "elementColor" and "elementTextColor".
 */
using Xamarin.Forms;

namespace ARC.Mobile.CustomControls
{
    public class ColoredNavigationPage : NavigationPage
    {
        public ColoredNavigationPage(Page root) : base(root)
        {
            BarBackgroundColor = (Color)Application.Current.Resources["elementColor"];
            BarTextColor = (Color)Application.Current.Resources["elementTextColor"];
        }
    }
}
