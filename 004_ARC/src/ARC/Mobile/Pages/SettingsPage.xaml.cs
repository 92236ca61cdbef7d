using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingsPage : ContentPage, IPageLoader, IPageAirdomeStatus
	{
		#region STATIC

		public ImageSource PlusImageSource { get { return ImageSource.FromResource("ARC.Mobile.Images.plus.png"); } }
		public ImageSource MinusImageSource { get { return ImageSource.FromResource("ARC.Mobile.Images.minus.png"); } }
		#endregion

		private SettingsWithRestrictions settings = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public SettingsPage()
		{
			InitializeComponent();

			// ListView height fix
			if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
				settingsListView.VerticalOptions = LayoutOptions.FillAndExpand;

			// Subscribe to settings change
			ARCSignalR.Instance.SettingsChanged += () => 
			{ 
				// The notification can arrive off the UI thread, so the reload is marshalled to
				// the main thread before it touches the list.
				Device.BeginInvokeOnMainThread(() => Load());
			};
		}

		/// <summary>
		/// Loader
		/// </summary>
		/// <returns>Task</returns>
		public async Task Load()
		{
			// Load latest settings
			var fetchedSettings = await GetSettingsWithRestrictions(PageHandler.Instance.Root.AirdomeID);
			// A failed fetch keeps the last loaded settings, and falls back to an empty instance
			// on the first load, so later code never sees null here.
			settings = fetchedSettings ?? settings ?? new SettingsWithRestrictions();
			// Sync availability
			AirdomeAvailabilityHelper.Instance.SetState(settings.SynoLintate, true);

			// If not available, lock the UI
			if (!settings.IsAvailable)
				await Lock();
			settingsListView.ItemsSource = SettingsListHandler.Instance.CreateSettings(settings);
			HideLoading();
		}

		/// <summary>
		/// Method to set loading UI
		/// </summary>
		/// <returns></returns>
		public async Task Lock()
		{
			// The handler is detached before the button text changes, so a second tap while a
			// request is pending cannot post again. The handler is removed only once, because
			// removing a missing delegate does nothing.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() => 
			{ 
				ShowLoading();
				submitButton.Clicked -= ToolbarClick;
				submitButton.Text = AppResources.WaitForRequest;
				submitButton.BackgroundColor = (Color)Application.Current.Resources["alertColor"];
			});
		}

		/// <summary>
		/// Methog to set settings UI
		/// </summary>
		/// <returns></returns>
		public async Task Unlock()
		{

			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => 
			{ 
				// Reloading before the button is re-enabled makes sure edits start from the
				// server's latest values.
				await Load();
				submitButton.Text = AppResources.Update;
				submitButton.BackgroundColor = (Color)Application.Current.Resources["controlColor"];
				// Re-attaching here pairs with the detach in Lock, so each lock/unlock cycle
				// leaves exactly one ToolbarClick subscription.
				submitButton.Clicked += ToolbarClick;
				HideLoading();
			});
		}

		/// <summary>
		/// Get settings with restrictions
		/// </summary>
		/// <param name="airdomeID">ID of an Airdome</param>
		/// <returns>Settings</returns>
		public async Task<SettingsWithRestrictions> GetSettingsWithRestrictions(int airdomeID) => await ARCRestService.Instance.GetSettingsWithRestrictionsAsync(airdomeID);


		/// <summary>
		/// Save button handle
		/// </summary>
		/// <param name="sender">Sender of an event</param>
		/// <param name="e">Event Args</param>
		async void ToolbarClick(object sender, EventArgs e)
		{
			ShowLoading();
			await Lock();

			// Handle invalid settings
			if (settings == null)
			{
				await DisplayAlert(AppResources.Error, AppResources.SettingsNopeMessage, AppResources.Dismiss);
				return;
			}

			// Values are read back from the list built by CreateSettings, and each item is matched
			// by its Identifier string. A row whose identifier is missing sends 0.
			var list = settingsListView.ItemsSource as List<SettingsListItem>;

			// Set temperature in settings
			settings.TemperatureComfort = GetValueFromSetting(list, "TemperatureComfort");
			settings.TemperatureCutback = GetValueFromSetting(list, "TemperatureCutback");
			// The picker index is zero-based, but temperature mode is stored one-based. For
			// example, index 0 is sent as 1. With no picker row, 0 is sent.
			settings.TemperatureMode = list?.FirstOrDefault(w => w.Identifier == "TemperatureMode")?.Element is CustomPicker temperaturePicker ? temperaturePicker.SelectedIndex + 1 : default(int);

			// Set pressure in settings
			settings.PressureNormal = GetValueFromSetting(list, "PressureNormal");
			settings.PressureMax = GetValueFromSetting(list, "PressureMax");
			// Pressure mode uses the picker index as it stands, unlike temperature mode.
			settings.PressureMode = list?.FirstOrDefault(w => w.Identifier == "PressureMode")?.Element is CustomPicker pressurePicker ? pressurePicker.SelectedIndex : default(int);

			// Check if post succeeded; the alert goes through the main page, as this page itself is
			// never shown, and the unlock lets the user send again.
			if (!await ARCRestService.Instance.PostSettingAsync(settings))
			{
				await Application.Current.MainPage.DisplayAlert(AppResources.Error, AppResources.SettingsNopeMessage, AppResources.Dismiss);
				await Unlock();
				return;
			}

			// If we modified the settings, airdome status should be updated
			if (Application.Current.MainPage is MasterPage root)
				root.RequestCalled = true;
		}

		/// <summary>
		/// Back button handle
		/// </summary>
		/// <returns></returns>
		protected override bool OnBackButtonPressed()
		{
			// The back press is consumed, and the navigation root is rebuilt instead of popping
			// this page.
			SynolinPage.CreateRootPage(null);
			return true;
		}

		/// <summary>
		/// Pull to refresh
		/// </summary>
		/// <param name="sender">Sender of an event</param>
		/// <param name="e">Event Args</param>
		public async void Refresh(object sender, EventArgs e)
		{
			await Load();
			(sender as ListView)?.EndRefresh();
		}

		/// <summary>
		/// Set settings UI to PLC unavailable
		/// </summary>
		public void SetPlcUnavailable() => SetAirdomeState(false, AppResources.PlcUnavailable, (Color)Application.Current.Resources["alertColor"]);

		/// <summary>
		/// Set settings UI to airdome half dead
		/// </summary>
		public void SetAirdomeHalfDead() => SetAirdomeState(false, AppResources.AirdomeHalfDead, (Color)Application.Current.Resources["halfDeadColor"]);

		/// <summary>
		/// Set settings UI to airdome is dead
		/// </summary>
		public void SetAirdomeDead() => SetAirdomeState(false, AppResources.AirdomeDead, (Color)Application.Current.Resources["alertColor"]);

		/// <summary>
		/// Set settings UI to active
		/// </summary>
		public void SetAirdomeActive() => SetAirdomeState(true, AppResources.Update, (Color)Application.Current.Resources["controlColor"]);

		/// <summary>
		/// Set airdome state
		/// </summary>
		/// <param name="isButtonEnabled">If the button should be enabled</param>
		/// <param name="buttomText">Button text</param>
		/// <param name="buttonColor">Button color</param>
		void SetAirdomeState(bool isButtonEnabled, string buttomText, Color buttonColor) => Xamarin.Forms.Device.BeginInvokeOnMainThread(() => 
		{ 
			// The enabled state is set separately from the Clicked subscription that Lock and
			// Unlock manage, so both must allow a tap for a post to happen.
			submitButton.IsEnabled = isButtonEnabled;
			submitButton.BackgroundColor = buttonColor;
			submitButton.Text = buttomText;
		});

		double GetValueFromSetting(IEnumerable<SettingsListItem> settingsList, string identifier)
		{
			// settingsList must not be null here, because FirstOrDefault throws on a null source.
			var element = settingsList.FirstOrDefault(item => item.Identifier == identifier);
			// If the item is absent or is not a SettingsEntry, 0 is returned instead of throwing.
			return element?.Element is SettingsEntry ? ((SettingsEntry)element.Element).Value : default(double);
		}

		void ShowLoading() => OverlayIndicatorHelper.ShowLoading(overLay, overLayIndicator);

		void HideLoading() => OverlayIndicatorHelper.HideLoading(overLay, overLayIndicator);
	}
}
