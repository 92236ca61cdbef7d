/*
 * Shows an airdome's lights for editing and sends the edited values back through the REST service.
 * Load fetches the lights, shows either the list or an unavailable panel, and groups the lights
 * into two-per-row items for the list view. Lock and Unlock restyle the save button on the main
 * thread and detach or reattach its click handler, so the page cannot post again while a request
 * is pending. ToolbarClick locks the page, turns the row pairs back into a flat list of lights,
 * posts it, and flags the request on the master page. The airdome status methods only change the
 * save button's enabled state, color and text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LightingPage : ContentPage, IPageLoader, IPageAirdomeStatus
	{
		#region Private Data

		// list of lights
		private readonly System.Collections.ObjectModel.ObservableCollection<LightDuoListItem> lights;

		#endregion


		#region Construction

		public LightingPage()
		{
			lights = new System.Collections.ObjectModel.ObservableCollection<LightDuoListItem>();
			InitializeComponent();

			HideLoading();
		}

		#endregion


		#region Page Overrides

		public async Task Load()
		{
			// not in progress
			if (!overLay.IsEnabled)
			{
				// An enabled overlay counts as a load in progress, so a second call made during a
				// load does nothing.
				ShowLoading();

				// pull the lights
				var lightsCollection = await ARCRestService.Instance.GetLightsAsync(PageHandler.Instance.Root.AirdomeID);
				// If the service returns null or has no light list, this falls back to an empty
				// list, so the pairing loop below adds no rows.
				var lightsList = lightsCollection?.Lights.FromLights().ToList() ?? new List<LightListItem>();

				// No lights means the feature is not supported; otherwise availability state is
				// recorded and the page is locked if the service reports it is not available.
				if (lightsCollection == null || lightsCollection.Lights == null || !lightsCollection.Lights.Any())
				{
					// hide all, not supported
					PageLayout.IsVisible = false;
					FeatureUnavailable.IsVisible = true;
				}
				else
				{
					// set state
					AirdomeAvailabilityHelper.Instance.SetState(lightsCollection.SynoLintate, true);

					// lock unless already in process
					if (!lightsCollection.IsAvailable)
						await Lock();
				}

				this.lights.Clear();
				// The lights are paired two per row; with 5 lights the rows are (0,1), (2,3) and
				// (4, hidden placeholder).
				for (var i = 0; i < lightsList.Count; i += 2)
				{
					this.lights.Add(new LightDuoListItem
					{
						Primary = lightsList[i],
						Secondary = lightsList.ElementAtOrDefault(i + 1) ?? new LightListItem() { IsVisible = false }
					});
				}

				Lights.ItemsSource = this.lights;

				HideLoading();
			}
		}

		public async Task Lock()
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				ShowLoading();

				// Detaching the handler blocks repeated posts while waiting; Unlock reattaches it.
				this.saveButton.Clicked -= this.ToolbarClick;
				this.saveButton.BackgroundColor = (Color)Application.Current.Resources["alertColor"];
				this.saveButton.Text = AppResources.WaitForRequest;
			});
		}

		public async Task Unlock(bool reload = true)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				// refresh values from database
				HideLoading();
				// The overlay is hidden before Load so that Load's busy check lets the reload run.
				if (reload)
					await this.Load();

				this.saveButton.BackgroundColor = (Color)Application.Current.Resources["controlColor"];
				this.saveButton.Text = AppResources.Update;

				this.saveButton.Clicked += this.ToolbarClick;

				HideLoading();
			});
		}

		#endregion

		#region Events

		private async void ToolbarClick(object sender, EventArgs e)
		{
			// lock window, only if not already locked
			await this.Lock();

			var list = new List<DataClasses.Light>();
			foreach (var pair in lights)
			{
				list.Add(pair.Primary.ToLight());

				// Hidden placeholders made for odd counts are skipped, so only real lights are
				// posted.
				if (pair.Secondary.IsVisible)
					list.Add(pair.Secondary.ToLight());
			}

			// update database
			await ARCRestService.Instance.PostLightsAsync(list);

			// call request
			var master = Application.Current.MainPage as MasterPage;
			if (master != null)
			{
				master.RequestCalled = true;
			}
		}

		// added to ensure that the app goes back to the home single user
		protected override bool OnBackButtonPressed()
		{
			// Returning true suppresses the default back navigation; a new root page is created
			// instead.
			SynolinPage.CreateRootPage(null);

			return true;
		}

		protected override void OnDisappearing()
		{
			// Detaching the source releases the list's binding to the collection while the page is
			// hidden.
			Lights.ItemsSource = null;

			base.OnDisappearing();
		}

		private async void Refresh(object sender, EventArgs e)
		{
			await Load();
			Lights.EndRefresh();
		}

		// unselect item, so it's visible that it's not active
		private void SelectedItem(object sender, SelectedItemChangedEventArgs e)
		{
			if (sender is ListView list)
				list.SelectedItem = null;
		}

		#endregion

		public void SetPlcUnavailable()
		{
			this.SetAirdomeState(false, AppResources.PlcUnavailable, (Color)Application.Current.Resources["alertColor"]);
		}

		public void SetAirdomeHalfDead()
		{
			this.SetAirdomeState(false, AppResources.AirdomeHalfDead, (Color)Application.Current.Resources["halfDeadColor"]);
		}

		public void SetAirdomeDead()
		{
			this.SetAirdomeState(false, AppResources.AirdomeDead, (Color)Application.Current.Resources["alertColor"]);
		}

		public void SetAirdomeActive()
		{
			this.SetAirdomeState(true, AppResources.Update, (Color)Application.Current.Resources["controlColor"]);
		}

		private void SetAirdomeState(bool isButtonEnabled, string buttomText, Color buttonColor)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				this.saveButton.IsEnabled = isButtonEnabled;
				this.saveButton.BackgroundColor = buttonColor;
				this.saveButton.Text = buttomText;
			});
		}
		
		private void IconClicked(object sender, EventArgs e)
		{
			// A tap that does not come from an Image inside a Grid is ignored; otherwise the
			// picker in the same grid is focused so the icon opens it.
			if (!((sender as Image)?.Parent is Grid grid))
				return;

			// find the sneaky picker and set focus
			(grid.Children.FirstOrDefault(view => view is CustomPicker)).Focus();
		}

		private void ShowLoading()
		{
			OverlayIndicatorHelper.ShowLoading(this.overLay, this.overLayIndicator);
		}

		private void HideLoading()
		{
			OverlayIndicatorHelper.HideLoading(this.overLay, this.overLayIndicator);
		}
	}
}
