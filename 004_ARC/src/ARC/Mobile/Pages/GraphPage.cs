/*
 * Shows chart items as a zoomable chart on a modal page held in landscape. The constructor builds
 * the chart, then stores the data and options and hides the calling page's loading overlay. Each
 * time the page appears it switches to landscape, fills that chart through ChartHelper and hides
 * its own overlay. Leaving the page restores the default orientation, and both the back button and
 * dismiss pop the modal.
 */
#region NAUGHTY USINGS
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using ARC.Mobile.DataClasses;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static System.Linq.Enumerable;
#endregion


namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GraphPage : ContentPage
    {
        private readonly int _airdomeID;
        private readonly GraphOptions options;

        private SfChart chart;
        private DateTime selectedTime;
        
        /// <summary>
        /// Kept as a sequence; OnAppearing calls ToList on it each time the page appears.
        /// </summary>
        private IEnumerable<ChartItem> source;

        public GraphPage(IEnumerable<ChartItem> data, StatusPage root, GraphOptions options)
        {
            InitializeComponent();

            // The chart is set up before the page appears; only the add to the grid is posted to
            // the UI thread.
            {
                CultureInfo culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

                chart = new SfChart();

                // The short time pattern has every 't' changed to 'a', so "h:mm tt" becomes "h:mm
                // aa".
                chart.PrimaryAxis = new DateTimeAxis
                {
                    LabelStyle = {LabelFormat = culture.DateTimeFormat.ShortTimePattern.Replace('t', 'a')}
                };
                chart.BackgroundColor = (Color) Application.Current.Resources["backgroundColor"];

                chart.SecondaryAxis = new NumericalAxis {Title = new ChartAxisTitle()};

                var customBrushes = new List<Color> {Color.FromHex("#228B22"), Color.FromHex("#FF6347"), Color.FromHex("#00BFFF")};

                chart.ColorModel.Palette = ChartColorPalette.Custom;
                chart.ColorModel.CustomBrushes = customBrushes;
                chart.Margin = new Thickness(5);
                chart.VerticalOptions = LayoutOptions.FillAndExpand;
                chart.HorizontalOptions = LayoutOptions.FillAndExpand;
                chart.ChartBehaviors.Add(new ChartZoomPanBehavior());

                // OnAppearing can populate the chart before this posted add has run, since it
                // holds the same chart object.
                Device.BeginInvokeOnMainThread(() => stack.Children.Add(chart));
            }

            source = data;
            this.options = options;

            // Runs while the page is built, before it is pushed.
            root.HideLoading();
        }

        protected override void OnDisappearing()
        {
            // Undoes the landscape lock set in OnAppearing.
            DependencyService.Get<IOrientation>().ToDefault();

            base.OnDisappearing();
        }

        protected override void OnAppearing()
        {
            DependencyService.Get<IOrientation>().ToLandscape();

            // Draws into the chart the constructor set up.
            ChartHelper.PopulateTemperatureChart(source.ToList(), chart, options, true);

            HideLoading();
        }

        private async void OnDismissClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the platform's own back handling; the pop is not awaited.
            Navigation.PopModalAsync();

            return true;
        }

        private void ShowLoading() => OverlayIndicatorHelper.ShowLoading(overLay, overLayIndicator);

        private void HideLoading() => OverlayIndicatorHelper.HideLoading(overLay, overLayIndicator);
    }
}
