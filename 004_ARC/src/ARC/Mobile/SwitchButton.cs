/*
 * Button subclass with an empty constructor, adding no behaviour of its own.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class SwitchButton : Button
	{
		public SwitchButton ()
		{
		}
	}
}
