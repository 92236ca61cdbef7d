/*
 * Holds a light's brightness and name together with the Xamarin.Forms Slider that displays it.
 */
using Xamarin.Forms;

namespace ARC.Mobile.DataClasses
{
    public class LightSlider
    {
        public int Brightness
        {
            get; set;
        }

        public string Name
        {
            get; set;
        }

        public Slider Element
        {
            get; set;
        }
    }


}
