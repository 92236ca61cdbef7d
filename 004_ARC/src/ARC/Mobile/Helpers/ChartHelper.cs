/*
 * Fills a Syncfusion chart from consumption or sensor readings. Each method clears the chart's
 * series, sets the Y-axis title from localized resources, then adds a FastLineSeries per quantity,
 * bound by property name with TickTime on X. The temperature variant can add up to three series
 * and picks the X-axis label format from the span of the data.
 */
using System.Collections.Generic;
using ARC.Mobile.DataClasses.Enum;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using System.Linq;
using ARC.Mobile.DataClasses;
using System;
using ARC.Mobile.GlobalResources;

namespace ARC.Mobile.Helpers
{
	public static class ChartHelper
	{
		public static void PopulateConsumptionChart(IEnumerable<ConsumptionChartItem> chartData,
			Syncfusion.SfChart.XForms.SfChart chart, ConsumptionType conType, bool showTooltip = false)
		{
			// Vyčistenie pôvodných series
			chart.Series.Clear();

			// Every type other than Electricity is labelled as gas in cubic metres.
			if (conType == ConsumptionType.Electricity)
			{
				chart.SecondaryAxis.Title.Text = AppResources.Electricity + string.Format(" ({0})", AppResources.kWh);
			}
			else
			{
				chart.SecondaryAxis.Title.Text = AppResources.Gas + string.Format(" ({0})", AppResources.CubicMeter);				
			}

			chart.Series.Add(new FastLineSeries()
			{
				ItemsSource = chartData,
				XBindingPath = nameof(ConsumptionChartItem.TickTime),
				YBindingPath = nameof(ConsumptionChartItem.Value),
				EnableTooltip = showTooltip
			});
		}

		public static void PopulateTemperatureChart(List<ChartItem> chartData, Syncfusion.SfChart.XForms.SfChart chart, GraphOptions options, bool showTooltip = false)
		{
			// Vyčistenie pôvodných series
			chart.Series.Clear();

			// Any option not listed here adds no series, but the label format below is still set.
			switch (options)
			{
				case GraphOptions.Temperature:
                    chart.SecondaryAxis.Title.Text = $"{AppResources.Temperature} ({AppResources.Celsius})";

                    chart.Legend = new ChartLegend()
                    {
                        Title = { Font = Font.SystemFontOfSize(20) }
                    };

					// A series is added only when at least one item has that reading, so a sensor
					// with no values draws no line.
					if (chartData.Any(x => x.TemperatureInput.HasValue))
					{
						chart.Series.Add(GenerateSeriesFromChartData(chartData, nameof(ChartItem.TemperatureInput), showTooltip));
					}

					if (chartData.Any(x => x.TemperatureInside.HasValue))
					{
						chart.Series.Add(GenerateSeriesFromChartData(chartData, nameof(ChartItem.TemperatureInside), showTooltip));
					}

					if (chartData.Any(x => x.TemperatureOutside.HasValue))
					{
						chart.Series.Add(GenerateSeriesFromChartData(chartData, nameof(ChartItem.TemperatureOutside), showTooltip));
					}

					break;
				case GraphOptions.Pressure:
                    chart.SecondaryAxis.Title.Text = $"{AppResources.Pressure} ({AppResources.Pascal})";
					chart.Series.Add(GenerateSeriesFromChartData(chartData, nameof(ChartItem.Pressure), showTooltip));
					break;
				case GraphOptions.Height:
                    chart.SecondaryAxis.Title.Text = $"{AppResources.Height} ({AppResources.Meters})";
					chart.Series.Add(GenerateSeriesFromChartData(chartData, nameof(ChartItem.Height), showTooltip));
					break;
				case GraphOptions.WindSpeed:
                    chart.SecondaryAxis.Title.Text = $"{AppResources.WindSpeed} ({AppResources.MetersPerSecond})";
					chart.Series.Add(GenerateSeriesFromChartData(chartData, nameof(ChartItem.WindSpeed), showTooltip));
					break;
			}

			// This guard means LastOrDefault and FirstOrDefault below never run on an empty list.
			if(chartData.Any())
			{
				var culture = DependencyService.Get<GlobalResources.ILocalize>().GetCurrentCultureInfo();

				// The span is last item minus first, so the list is read as time-ordered. Readings
				// from 08:00 to 20:00 give 12 hours and time labels; three days give date labels.
				var dateDiff = chartData.LastOrDefault().TickTime - chartData.FirstOrDefault().TickTime;

				if (dateDiff >= TimeSpan.FromDays(2))
				{
					chart.PrimaryAxis.LabelStyle.LabelFormat = culture.DateTimeFormat.ShortDatePattern;
				}
				else
				{
					// Each 't' in the culture's short time pattern becomes 'a', so "h:mm tt" turns
					// into "h:mm aa".
					chart.PrimaryAxis.LabelStyle.LabelFormat = culture.DateTimeFormat.ShortTimePattern.Replace('t', 'a');
				}


			}
		}

		/// <summary>
		/// The series label is the localized resource whose key equals the bound property name.
		/// </summary>
		private static FastLineSeries GenerateSeriesFromChartData(IEnumerable<ChartItem> source, string yBinding, bool tooltip)
		{
			return new FastLineSeries()
			{
				ItemsSource = source,
				XBindingPath = nameof(ChartItem.TickTime),
				YBindingPath = yBinding,
				Label = AppResources.ResourceManager.GetString(yBinding),
				EnableTooltip = tooltip
			};
		}
	}
}
