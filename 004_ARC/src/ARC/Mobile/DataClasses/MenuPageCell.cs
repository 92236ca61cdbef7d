using System;
using Xamarin.Forms;

namespace ARC.Mobile.DataClasses
{
    public class MenuPageCell
    {
        // Attributes for the menupagecell, so they look like they are in the right place
        public string Title { get; set; }
        public ImageSource Icon { get; set; }
        /// <summary>
        /// A factory rather than a page, so each menu selection can build a fresh page.
        /// </summary>
        public Func<ContentPage> Page { get; set; }
    }
}
