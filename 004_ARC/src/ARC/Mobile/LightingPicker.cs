/*
 * Picker preloaded with three localized choices in the order auto, off, on, so indexes 0 to 2
 * follow that order.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class LightingPicker : CustomPicker
	{
		public LightingPicker() : base()
		{
			Items.Add (GlobalResources.AppResources.TempAuto);
			Items.Add (GlobalResources.AppResources.Off);
			Items.Add (GlobalResources.AppResources.On);
		}
	}
}
