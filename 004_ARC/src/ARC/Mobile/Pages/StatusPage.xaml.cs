/*
 * Shows one airdome's latest status readings, with the airdome's ID and name taken from the root
 * page when the page is built. Load and Refresh fetch the latest status, and if the service
 * returns nothing they keep the status already held, or an empty one. Load also posts the label
 * updates to the main thread and passes the status to the availability helper. The four Set
 * methods change the update button's colour, text and enabled state on the main thread.
 * ShowLoading and HideLoading toggle an overlay around slow work; the chart handlers show it but
 * never hide it themselves.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

using ARC.Mobile.DataClasses;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;

namespace ARC.Mobile.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StatusPage : ContentPage, IPageLoader, IPageAirdomeStatus
	{
		private string airdomeName;
		private int airdomeID;
		private Status status;
		private bool isLoaded;

		public StatusPage()
		{
			InitializeComponent();
			isLoaded = false;

			airdomeID = PageHandler.Instance.Root.AirdomeID;
			airdomeName = Title = PageHandler.Instance.Root.AirdomeName;
		}

		public async Task Load()
		{
			var latestStatus = await ARCRestService.Instance.GetLatestStatusAsync(airdomeID);

			// A null response keeps the last good status; only when none exists yet does an empty
			// Status stand in, so PopulateLabels never receives null.
			status = latestStatus ?? status ?? new Status();

			// Label updates are posted to the main thread, and the lines below run without waiting
			// for them.
			Device.BeginInvokeOnMainThread(() =>
			{
				PopulateLabels(status);
			});


			AirdomeAvailabilityHelper.Instance.SetState(status.SynoLintate, true);

			HideLoading();
		}

		public async void Refresh(object sender, EventArgs e)
		{
			var latestStatus = await ARCRestService.Instance.GetLatestStatusAsync(airdomeID);

			// Same fallback as Load, but the labels are set on the current thread and the
			// availability helper is not updated.
			status = latestStatus ?? status ?? new Status();
			PopulateLabels(status);
			HideLoading();
		}

		private async void OnForceRefreshed(object sender, EventArgs e)
		{
			ShowLoading();

			var latestStatus = await ARCRestService.Instance.ForceStatusAsync(airdomeID);

			// A null result from the forced request is reported as a failure, and the values
			// already shown stay as they are.
			if (latestStatus == null)
			{
				await Application.Current.MainPage.DisplayAlert(AppResources.StatusRefresh, AppResources.StatusUpdateFailure, AppResources.OK);
			}
			else
			{
				status = latestStatus;
				PopulateLabels(status);

				await Application.Current.MainPage.DisplayAlert(AppResources.StatusRefresh, AppResources.StatusUpdateSuccess, AppResources.OK);
			}

			HideLoading();
		}

		async void OnChartClicked(object sender, EventArgs e)
		{
			ShowLoading();
			// Yielding hands control back once before the graph page is built, so the overlay gets
			// a chance to be drawn first.
			await Task.Yield();

			var destination = sender as CustomButton;

			// If the sender is not a CustomButton, nothing is opened and the overlay stays shown.
			if (destination != null)
				await PageHandler.Instance.navigator.PushAsync(new SelectionGraphPage(airdomeID, airdomeName, destination.GraphOptions, this));
		}

		async void OnPressureChartClicked(object sender, EventArgs e)
		{
			ShowLoading();
			await Task.Yield();

			await PageHandler.Instance.navigator.PushAsync(new SelectionGraphPage(airdomeID, airdomeName, GraphOptions.Pressure, this));
		}

		void PopulateLabels(Status status)
		{
			var degreesCelius = " " + AppResources.Celsius;
			// The timestamp is formatted with the current culture from the ILocalize dependency
			// service.
			var culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

			lastContactLabel.Text = status.Timestamp.ToString(culture);

			// A missing reading hides its whole row; each reading shows the rows again first, so a
			// later reading with a value is shown.
			inputTempStack.IsVisible = outsideTempStack.IsVisible = insideTempStack.IsVisible = windSpeedStack.IsVisible = true;
			if (status.TemperatureInput.HasValue)
				inputTemperatureLabel.Text = status.TemperatureInput + degreesCelius;
			else
				inputTempStack.IsVisible = false;

			if (status.TemperatureOutside.HasValue)
				outsideTemperatureLabel.Text = status.TemperatureOutside + degreesCelius;
			else
				outsideTempStack.IsVisible = false;

			if (status.TemperatureInside.HasValue)
				insideTemperatureLabel.Text = status.TemperatureInside + degreesCelius;
			else
				insideTempStack.IsVisible = false;

			if (status.WindSpeed.HasValue)
				windSpeedLabel.Text = status.WindSpeed + " " + AppResources.MetersPerSecond;
			else
				windSpeedStack.IsVisible = false;

			// These three readings are always shown; unlike the rows above, their rows are never
			// hidden.
			airdomeHeightLabel.Text = status.AirdomeHeight + " " + AppResources.Meters;
			pressureLabel.Text = status.Pressure + " " + AppResources.Pascal;
			voltageLabel.Text = status.Voltage + " " + AppResources.Volt;
		}

		public void SetPlcUnavailable()
		{
			SetAirdomeState(false, AppResources.PlcUnavailable, (Color)Application.Current.Resources["alertColor"]);
		}

		public void SetAirdomeHalfDead()
		{
			SetAirdomeState(false, AppResources.AirdomeHalfDead, (Color)Application.Current.Resources["halfDeadColor"]);
		}

		public void SetAirdomeDead()
		{
			SetAirdomeState(false, AppResources.AirdomeDead, (Color)Application.Current.Resources["alertColor"]);
		}

		public void SetAirdomeActive()
		{
			// Of the four states, only the active one enables the button.
			SetAirdomeState(true, AppResources.StatusRefresh, (Color)Application.Current.Resources["controlColor"]);
		}

		public void ShowLoading()
		{
			OverlayIndicatorHelper.ShowLoading(overLay, overLayIndicator);
		}

		public void HideLoading()
		{
			OverlayIndicatorHelper.HideLoading(overLay, overLayIndicator);
		}

		protected override bool OnBackButtonPressed()
		{
			// Returning true marks the press as handled, so only the rebuilt root page is shown
			// and the default back navigation does not also run.
			SynolinPage.CreateRootPage(null);
			return true;
		}

		/// <summary>
		/// Every state change runs on the main thread, because callers may invoke these methods
		/// from background work.
		/// </summary>
		void SetAirdomeState(bool isButtonEnabled, string buttomText, Color buttonColor)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				UpdateStatusButton.IsEnabled = isButtonEnabled;
				UpdateStatusButton.BackgroundColor = buttonColor;
				UpdateStatusButton.Text = buttomText;
			});	
		}
	}
}
