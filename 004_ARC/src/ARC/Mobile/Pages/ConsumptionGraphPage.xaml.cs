/*
 * Shows consumption data as a date-based chart in landscape orientation. Each constructor builds
 * an SfChart on a thread-pool task, with a date axis in the current culture's format, a numeric
 * axis and a single custom brush, then adds it to the Stack layout on the main thread. Only the
 * constructor that receives chart items fills the chart, through ChartHelper. Landscape is
 * requested while the page is shown and the default orientation is restored when it disappears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using ARC.Mobile.DataClasses;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using Environment = System.Environment;
using Syncfusion.SfChart.XForms;
using Device = Xamarin.Forms.Device;
using Page = Xamarin.Forms.Page;
using Xamarin.Forms;

namespace ARC.Mobile.Pages
{
    public partial class ConsumptionGraphPage
    {
        private readonly int airdomeID;
        private readonly ConsumptionType options;
        private SfChart chart;
        private DateTime fromDate, toDate;

        public ConsumptionGraphPage(IEnumerable<ConsumptionChartItem> data, ConsumptionType options)
        {
            InitializeComponent();
            this.options = options;
            Title = PageHandler.Instance.Root.AirdomeName;
            // The culture is read on the calling thread before Task.Run, and the closure captures
            // it for the axis label format.
            var cultureInfo = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            // An empty title here leaves the back button on the next page without text.
            NavigationPage.SetBackButtonTitle(this, "");

            Task.Run(() =>
            {
                chart = new SfChart { PrimaryAxis = new DateTimeAxis { LabelStyle = { LabelFormat = cultureInfo.DateTimeFormat.ShortDatePattern }, LabelRotationAngle = 30 }, BackgroundColor = (Color)Application.Current.Resources["backgroundColor"], SecondaryAxis = new NumericalAxis { Title = new ChartAxisTitle() } };
                // With the Custom palette and only one brush, every series uses this same green.
                Color[] colors = new[] { Color.FromHex("#228B22") };
                chart.ColorModel.Palette = ChartColorPalette.Custom;
                chart.ColorModel.CustomBrushes = colors;

                chart.Margin = new Thickness(5);
                chart.VerticalOptions = LayoutOptions.FillAndExpand;
                chart.HorizontalOptions = LayoutOptions.FillAndExpand;

                // The chart is built on a thread-pool thread, so adding it to the visual tree is
                // posted back to the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Stack.Children.Add(chart);

                    // Runs on the main thread after the chart is in the layout, so population
                    // touches a chart already attached to the page.
                    ChartHelper.PopulateConsumptionChart(data, chart, options, true);
                });
            });
        }

        [SuppressMessage("ReSharper", "RedundantArgumentName")]
        public ConsumptionGraphPage(int airdomeID, DateTime from, DateTime to, ConsumptionType options)
        {
            InitializeComponent();
            // This overlay stays visible until OnAppearing hides it.
            ShowLoading();
            var cultureInfo = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
            this.airdomeID = airdomeID;
            toDate = to;
            fromDate = @from;
            this.options = options;
            // Landscape is requested at construction, before the page appears, and OnAppearing
            // requests it again.
            DependencyService.Get<IOrientation>().ToLandscape();
            Task.Run(() =>
            {
                chart = new SfChart
                {
                    PrimaryAxis = new DateTimeAxis { LabelStyle = { LabelFormat = cultureInfo.DateTimeFormat.ShortDatePattern }, LabelRotationAngle = 30 },
                    BackgroundColor = (Color)Application.Current.Resources["backgroundColor"],
                    SecondaryAxis = new NumericalAxis { Title = new ChartAxisTitle() }
                };
                Color[] colors = new[] { Color.FromHex("#228B22") };
                chart.ColorModel.Palette = ChartColorPalette.Custom;
                chart.ColorModel.CustomBrushes = colors;

                
                chart.Margin = new Thickness(5);
                chart.VerticalOptions = LayoutOptions.FillAndExpand;
                chart.HorizontalOptions = LayoutOptions.FillAndExpand;

                // This constructor adds the chart to the layout without populating it.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Stack.Children.Add(chart);
                });
            });
        }
        protected override void OnAppearing()
        {
            // The overlay is shown and hidden straight away, so any overlay left by the
            // constructor is cleared once the page appears.
            ShowLoading();
            DependencyService.Get<IOrientation>().ToLandscape();
            HideLoading();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Resets the orientation so later pages are not left in landscape.
            DependencyService.Get<IOrientation>().ToDefault();
            base.OnDisappearing();
        }

        /// <summary>
        /// Returning true marks the press as handled, which stops the default back navigation; the
        /// root page is rebuilt and the modal is popped without awaiting.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            SynolinPage.CreateRootPage(null);
            Navigation.PopModalAsync();
            return true;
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
