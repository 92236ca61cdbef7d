/*
 * Shows or hides a loading overlay and its spinner together. Both Show and Hide route through one
 * switch, so the overlay and indicator always change state as a pair.
 */
using Xamarin.Forms;

namespace ARC.Mobile.Helpers {
	static class OverlayIndicatorHelper {
		public static void ShowLoading(StackLayout overLay, ActivityIndicator overLayIndicator) {
			SwitchLoadingState(true, overLay, overLayIndicator);
		}

		public static void HideLoading(StackLayout overLay, ActivityIndicator overLayIndicator) {
			SwitchLoadingState(false, overLay, overLayIndicator);
		}

		/// <summary>
		/// With state true, the overlay is enabled and visible and the indicator spins. With false,
		/// all five properties are cleared.
		/// </summary>
		private static void SwitchLoadingState(bool state, StackLayout overLay, ActivityIndicator overLayIndicator) {

			overLay.IsEnabled = state;
			overLay.IsVisible = state;

			overLayIndicator.IsEnabled = state;
			overLayIndicator.IsRunning = state;
			overLayIndicator.IsVisible = state;


		}
	}
}
