/*
 * Lets the user choose electricity or gas and a date range for one airdome, fetches consumption
 * data from the REST service and draws it in the page's chart. OnAppearing calls Update, which
 * reads the switch and pickers, awaits the data, drops its first item and passes it to
 * ChartHelper. Show then pushes a ConsumptionGraphPage with the last loaded data and the type kept
 * in step by the switch's Selected handler. The loading overlay here, and the one on the Root
 * page, is shown and hidden around these steps.
 */
using ARC.Mobile.DataClasses;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.GlobalResources;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ARC.Mobile.Helpers;

namespace ARC.Mobile.Pages
{
	public partial class ConsumptionSelectionGraphPage : ContentPage
	{
		private ConsumptionType type;
		private IEnumerable<ConsumptionChartItem> data;
		private NavigationPage navigator;

		/// <summary>
		/// Read straight from the switch on each access: false gives Electricity and true gives
		/// Gas, the same mapping used for the type field.
		/// </summary>
		private ConsumptionType Option
		{
			get
			{
				if (!this.typeSwitch.SelectedIndex)
				{
					return ConsumptionType.Electricity;
				}
				return ConsumptionType.Gas;
			}
		}

		public int AirdomeID { get; set; }

		public ConsumptionPage Root { get; set; }

		public string AirdomeName { get; set; }

		public ConsumptionSelectionGraphPage(int airdomeID, string airdomeName, ConsumptionPage root, NavigationPage _navigator)
		{
			this.InitializeComponent();
			this.ShowLoading();
			this.AirdomeName = airdomeName;
			this.Title = "  " + airdomeName;

			this.typeSwitch.Selected += this.TypeSwitch_Selected;
			this.navigator = _navigator;
			this.AirdomeID = airdomeID;
			this.Root = root;

			this.typeSwitch.LeftClick.Execute(null);

			this.type = this.typeSwitch.SelectedIndex ? ConsumptionType.Gas : ConsumptionType.Electricity;

			// Both pickers stop at today; by default the range runs from one month ago to today.
			this.fromPicker.MaximumDate = DateTime.Today;
			this.fromPicker.Date = DateTime.Today.AddMonths(-1);

			this.toPicker.MaximumDate = DateTime.Today;
			this.toPicker.MinimumDate = this.fromPicker.Date;
			this.toPicker.Date = DateTime.Today;

			// Each picker narrows the other's bound, so the from date can never pass the to date.
			this.fromPicker.DateSelected += (_sender, e) =>
			{

				this.toPicker.MinimumDate = e.NewDate;
			};

			this.toPicker.DateSelected += (_sender, e) =>
			{
				this.fromPicker.MaximumDate = e.NewDate;
			};

			var culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

			this.Graph.PrimaryAxis.LabelStyle.LabelFormat = culture.DateTimeFormat.ShortDatePattern;

			var colorBrushes = new List<Color>() { Color.FromHex("#228B22"), Color.FromHex("#FF6347"), Color.FromHex("#00BFFF") };

			this.Graph.ColorModel.Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Custom;

			this.Graph.ColorModel.CustomBrushes = colorBrushes;
		}

		private void TypeSwitch_Selected(bool obj)
		{
			this.type = obj ? ConsumptionType.Gas : ConsumptionType.Electricity;
		}

		private async void Show(object sender, EventArgs e)
		{
			// Skips the push when a ConsumptionGraphPage is already on top, so repeated taps open
			// only one.
			if (this.navigator.Navigation.NavigationStack.LastOrDefault() as ConsumptionGraphPage is null)
			{
				this.ShowLoading();

				var title = Device.RuntimePlatform != Device.iOS ? $"  {this.AirdomeName}" : "";

				await this.navigator.PushAsync(new ConsumptionGraphPage(this.data, this.type) { Title = title });
			}
		}

		private async void Update(object sender, EventArgs e)
		{
			this.ShowLoading();

			// When the end date is today, the request ends one hour before the current UTC time
			// instead of at midnight UTC.
			var task = ARCRestService.Instance.GetConsumptionDataAsync(AirdomeID,
				this.fromPicker.Date.ToUniversalTime(),
				this.toPicker.Date == DateTime.Now.Date ? DateTime.UtcNow.AddHours(-1) : this.toPicker.Date.ToUniversalTime(),
				Option);

			// Data is awaited and charted only while a page of this type is on the navigation
			// stack.
			if (this.Navigation.NavigationStack.Any(x => x is ConsumptionSelectionGraphPage))
			{
				this.data = await task;
				if (this.data.Any())
					(this.data as List<ConsumptionChartItem>).RemoveAt(0);

				ChartHelper.PopulateConsumptionChart(this.data, this.Graph, this.Option);
			}
			this.HideLoading();
		}

		protected override bool OnBackButtonPressed()
		{
			this.Root.HideLoading();
			return base.OnBackButtonPressed();
		}

		protected override void OnDisappearing()
		{
			this.Root.HideLoading();
			base.OnDisappearing();
		}

		private async void Dismiss(object sender, EventArgs e)
		{
			this.Root.HideLoading();
			await this.Navigation.PopAsync();
		}

		protected override void OnAppearing()
		{
			// Update returns at its first await, so this HideLoading runs before the data arrives;
			// Update hides the overlay again once charting finishes.
			this.Update(null, null);
			this.HideLoading();
			base.OnAppearing();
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
