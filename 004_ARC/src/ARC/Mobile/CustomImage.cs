/*
 * A Xamarin.Forms Image that also stores a Name string.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
    public class CustomImage : Image
    {
        public string Name { get; set; }
    }
}
