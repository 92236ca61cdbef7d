// Stand-in for Syncfusion's SfChart for Xamarin.Forms, a paid chart control whose renderers can't be had:
// the chart is a plain Forms layout whose children are its axes, its legend and its series, each a
// bindable view (a series keeps its items and binding paths), so a host can show what would be drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// Syncfusion's chart draws its axes, legend and series itself. Here they become stacked child
    /// views, and Arrange clears and rebuilds them whenever an axis, the legend or the Series
    /// collection changes.
    /// </summary>
    public class SfChart : StackLayout
    {
        public static readonly BindableProperty PrimaryAxisProperty = BindableProperty.Create(nameof(PrimaryAxis), typeof(ChartAxis), typeof(SfChart), null, propertyChanged: Arrange);
        public static readonly BindableProperty SecondaryAxisProperty = BindableProperty.Create(nameof(SecondaryAxis), typeof(ChartAxis), typeof(SfChart), null, propertyChanged: Arrange);
        public static readonly BindableProperty LegendProperty = BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(SfChart), null, propertyChanged: Arrange);

        public SfChart()
        {
            Series.CollectionChanged += (sender, e) => Arrange(this, null, null);
        }

        public ChartAxis PrimaryAxis { get => (ChartAxis)GetValue(PrimaryAxisProperty); set => SetValue(PrimaryAxisProperty, value); }
        public ChartAxis SecondaryAxis { get => (ChartAxis)GetValue(SecondaryAxisProperty); set => SetValue(SecondaryAxisProperty, value); }
        public ChartLegend Legend { get => (ChartLegend)GetValue(LegendProperty); set => SetValue(LegendProperty, value); }
        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();
        public ChartColorModel ColorModel { get; } = new ChartColorModel();
        /// <summary>
        /// Behaviors added here are only stored. Unlike Syncfusion's ChartZoomPanBehavior, the
        /// empty class below enables no zooming or panning.
        /// </summary>
        public ObservableCollection<ChartBehavior> ChartBehaviors { get; } = new ObservableCollection<ChartBehavior>();

        // The children are the axes, the legend and the series, in that order.
        static void Arrange(BindableObject bindable, object oldValue, object newValue)
        {
            var chart = (SfChart)bindable;
            chart.Children.Clear();
            foreach (var view in new View[] { chart.PrimaryAxis, chart.SecondaryAxis, chart.Legend }.Concat(chart.Series).Where(v => v != null))
                chart.Children.Add(view);
        }
    }

    public class ChartAxis : View
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(ChartAxisTitle), typeof(ChartAxis), null);
        public static readonly BindableProperty LabelRotationAngleProperty = BindableProperty.Create(nameof(LabelRotationAngle), typeof(double), typeof(ChartAxis), 0d);

        public ChartAxisTitle Title { get => (ChartAxisTitle)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public double LabelRotationAngle { get => (double)GetValue(LabelRotationAngleProperty); set => SetValue(LabelRotationAngleProperty, value); }
        public ChartAxisLabelStyle LabelStyle { get; } = new ChartAxisLabelStyle();
    }

    public class DateTimeAxis : ChartAxis
    {
    }

    public class NumericalAxis : ChartAxis
    {
    }

    public class ChartLabelStyle : BindableObject
    {
        public static readonly BindableProperty LabelFormatProperty = BindableProperty.Create(nameof(LabelFormat), typeof(string), typeof(ChartLabelStyle), null);

        public string LabelFormat { get => (string)GetValue(LabelFormatProperty); set => SetValue(LabelFormatProperty, value); }
    }

    public class ChartAxisLabelStyle : ChartLabelStyle
    {
    }

    public class ChartTitle : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ChartTitle), null);
        public static readonly BindableProperty FontProperty = BindableProperty.Create(nameof(Font), typeof(Font), typeof(ChartTitle), default(Font));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Font Font { get => (Font)GetValue(FontProperty); set => SetValue(FontProperty, value); }
    }

    public class ChartAxisTitle : ChartTitle
    {
    }

    public class ChartLegend : View
    {
        public ChartTitle Title { get; } = new ChartTitle();
    }

    public class ChartSeries : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries), null);
        public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries), null);
        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(ChartSeries), null);
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(ChartSeries), null);
        public static readonly BindableProperty EnableTooltipProperty = BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string XBindingPath { get => (string)GetValue(XBindingPathProperty); set => SetValue(XBindingPathProperty, value); }
        public string YBindingPath { get => (string)GetValue(YBindingPathProperty); set => SetValue(YBindingPathProperty, value); }
        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public bool EnableTooltip { get => (bool)GetValue(EnableTooltipProperty); set => SetValue(EnableTooltipProperty, value); }
    }

    public class FastLineSeries : ChartSeries
    {
    }

    public enum ChartColorPalette
    {
        Metro,
        Custom
    }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
        public IList<Color> CustomBrushes { get; set; }
    }

    public class ChartBehavior : BindableObject
    {
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
    }
}
