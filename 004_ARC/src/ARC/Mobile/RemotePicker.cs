/*
 * Picker subclass that adds nothing beyond the base Xamarin.Forms Picker.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class RemotePicker : Picker
	{
		public RemotePicker ()
		{

		}
	}
}
