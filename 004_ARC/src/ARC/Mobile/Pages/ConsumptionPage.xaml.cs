/*
 * Shows an airdome's electricity and gas totals for the past 365 days, taking the airdome and
 * navigator from the shared page handler at construction. LoadData fetches the overview and swaps
 * the layout for an unavailable notice when consumption is disabled. Load also fills in the
 * totals, while OnAppearing only loads and hides the overlay. The toolbar handler shows the
 * overlay before pushing the graph page.
 */
using System;
using Xamarin.Forms;
using ARC.Mobile;
using System.Threading.Tasks;
using ARC.Mobile.DataClasses;
using ARC.Mobile.Helpers;

namespace ARC.Mobile.Pages
{
    public partial class ConsumptionPage : ContentPage, IPageLoader
    {
        Consumption data;
        public int AirdomeID { get; set; }
        public string AirdomeName { get; set; }
        public NavigationPage Navigator;
        public ConsumptionPage ()
        {
            AirdomeName = PageHandler.Instance.Root.AirdomeName;
            AirdomeID = PageHandler.Instance.Root.AirdomeID;
            Navigator = PageHandler.Instance.navigator;
            InitializeComponent ();
        }

        async Task LoadData()
        {
            this.data = await ARCRestService.Instance.GetConsumptionOverviewAsync (AirdomeID);

            // A null result leaves both layouts unchanged, because only an explicit false hides
            // the page.
            if (data?.IsConsumptionEnabled == false)
            {
                PageLayout.IsVisible = false;
                FeatureUnavailable.IsVisible = true;
            }
        }

        protected override async void OnAppearing ()
        {
            await LoadData ();
            HideLoading ();
        }

        async void ToolbarClick(object sender, EventArgs e)
        {
            // While the overlay is visible, taps are ignored, so the graph page cannot be pushed
            // twice.
            if (overLay.IsVisible) {
                return;
            }
            ShowLoading ();
            Navigator.PushAsync (new ConsumptionSelectionGraphPage (AirdomeID, AirdomeName, this, Navigator));
        }

        public async Task Load ()
        {
            ShowLoading ();

            await LoadData ();

            // When data is null, the labels keep their previous text.
            if (data != null)
            {
                ETotal365Days.Text = data.ElectricityOverview.TotalForPast365Days.ToString();
                GTotal365Days.Text = data.GasOverview.TotalForPast365Days.ToString ();
            }

            HideLoading ();
        }

        public void ShowLoading()
        {
            OverlayIndicatorHelper.ShowLoading (overLay, overLayIndicator);
        }

        public void HideLoading()
        {
            OverlayIndicatorHelper.HideLoading (overLay, overLayIndicator);
        }
        }
}
