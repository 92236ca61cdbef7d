/*
 * Lets the user choose a date and hour range for one airdome, fetches chart data for it and draws
 * it on the page's chart, and can open a full GraphPage with that data. The constructor sets the
 * default pickers and the chart styling. OnAppearing runs Update, which stores the response in the
 * data field and fills the chart. Show then builds a GraphPage from that field, so it shows the
 * last data Update stored.
 */
using ARC.Mobile.DataClasses;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.Helpers;
using Syncfusion.SfChart.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GlobalResources = ARC.Mobile.GlobalResources;

namespace ARC.Mobile.Pages
{
    public partial class SelectionGraphPage : ContentPage
    {
        public int AirdomeID { get; set; }
        public GraphOptions Options { get; set; }
        public StatusPage Root { get; set; }
        public string AirdomeName { get; set; }
        private NavigationPage navigator;
        /// <summary>
        /// Last response stored by Update. It stays null until a fetch with a valid range
        /// completes, and Show passes it to GraphPage.
        /// </summary>
        private IEnumerable<ChartItem> data;
        public SelectionGraphPage(int airdomeID, string airdomeName, GraphOptions options, StatusPage root)
        {
            InitializeComponent();

            Title = "  " + airdomeName;
            AirdomeName = airdomeName;

            navigator = PageHandler.Instance.navigator;
            AirdomeID = airdomeID;
            Root = root;
            Options = options;
            fromPicker.MaximumDate = DateTime.Today;
            // The default window runs from yesterday at the current hour to today at the current
            // hour, so at 14:35 it is yesterday 14:00 to today 14:00.
            fromPicker.Date = DateTime.Today.AddDays(-1);
            fromHourPicker.Time = TimeSpan.FromHours(DateTime.Now.Hour);
            toPicker.MaximumDate = DateTime.Today;
            toPicker.MinimumDate = fromPicker.Date;
            toPicker.Date = DateTime.Today;
            toHourPicker.Time = TimeSpan.FromHours(DateTime.Now.Hour);
            // These two handlers stop the end date from going before the start date, and the start
            // date from going past the end date.
            fromPicker.DateSelected += (object sender, DateChangedEventArgs e) =>
            {
                toPicker.MinimumDate = e.NewDate;
            };
            toPicker.DateSelected += (object sender, DateChangedEventArgs e) =>
            {
                fromPicker.MaximumDate = e.NewDate;
            };
            var cultureInfo = DependencyService.Get<GlobalResources.ILocalize>().GetCurrentCultureInfo();
            // Every 't' in the culture's short time pattern becomes 'a', so "h:mm tt" becomes
            // "h:mm aa" for the axis labels.
            Graph.PrimaryAxis.LabelStyle.LabelFormat = cultureInfo.DateTimeFormat.ShortTimePattern.Replace('t', 'a');

            List<Color> customBrushes = new List<Color>()
            {
                Color.FromHex("#228B22"),
                Color.FromHex("#FF6347"),
                Color.FromHex("#00BFFF")
            };
            Graph.ColorModel.Palette = ChartColorPalette.Custom;
            Graph.ColorModel.CustomBrushes = customBrushes;
        }
        protected override async void OnAppearing()
        {
            Update(this, EventArgs.Empty);
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            Root.HideLoading();
            base.OnDisappearing();
        }
        private async void Show(object sender, EventArgs e)
        {
            if ((!(navigator.Navigation.NavigationStack.LastOrDefault() is GraphPage)))
            {
                ShowLoading();
                await navigator.PushAsync(new GraphPage(data, Root, Options) { Title = Device.RuntimePlatform == "iOS" ? "" : "  " + AirdomeName });
            }
        }
        private async void Update(object sender, EventArgs e)
        {
            ShowLoading();
            // The picker values are local time. They are converted to UTC and then marked
            // Unspecified, which keeps the UTC clock value but drops the kind before it reaches
            // the service.
            DateTime from = (fromPicker.Date + fromHourPicker.Time).ToUniversalTime();
            from = DateTime.SpecifyKind(from, DateTimeKind.Unspecified);
            DateTime to = (toPicker.Date + toHourPicker.Time).ToUniversalTime();
            to = DateTime.SpecifyKind(to, DateTimeKind.Unspecified);
            var response = await ARCRestService.Instance.GetChartDataAsync(AirdomeID, from, to, Options);

            if (from <= to)
            {
                // The await can finish after the page has been left, so the chart is filled only
                // while a SelectionGraphPage is still on the stack. When from is later than to,
                // the previous data is kept.
                if (this.Navigation.NavigationStack.Any(x => x is SelectionGraphPage))
                {
                    ChartHelper.PopulateTemperatureChart((data = response).ToList(), Graph, Options);
                }

            }
            // Runs after the fetch returns, whether or not the chart was filled.
            HideLoading();

        }
        private async void Dismiss(object sender, EventArgs e)
        {
            // Clears the status page's overlay before popping back.
            Root.HideLoading();
            await navigator.PopAsync();
        }

        private void ShowLoading()
        {
            OverlayIndicatorHelper.ShowLoading(overLay, overLayIndicator);
        }
        private void HideLoading()
        {
            OverlayIndicatorHelper.HideLoading(overLay, overLayIndicator);
        }
    }
}
