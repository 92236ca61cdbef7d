/*
 * Entry subclass with no added behaviour; FloatingEntry uses it for input.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class LoginEntry : Entry
	{
		public LoginEntry ()
		{
		}
	}
}
