/*
 * Code-behind for a XAML content page that only loads its markup.
 */
using ARC.Mobile.CustomControls;

using Xamarin.Forms;

namespace ARC.Mobile
{
	public partial class Page1 : ContentPage
	{
		public Page1()
		{
			InitializeComponent();
		}
	}
}
