/*
 * A Xamarin.Forms Button that also stores a GraphOptions value.
 */
using ARC.Mobile.DataClasses.Enum;
using Xamarin.Forms;

namespace ARC.Mobile
{
    public class CustomButton : Button
    {
        public GraphOptions GraphOptions { get; set; }
    }
}
