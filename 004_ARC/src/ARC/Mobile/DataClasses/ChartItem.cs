using System;
using Xamarin.Forms;
using ARC.Mobile.GlobalResources;

namespace ARC.Mobile.DataClasses {
	/// <summary>
	/// A object that holds information about weather informtion with a specific date.
	/// </summary>
	public class ChartItem {
		public DateTime TickTime {
			get;
			set;
		}
		/// <summary>
		/// Nullable values, so a tick without a reading stays null instead of reading as zero.
		/// </summary>
		public double? TemperatureOutside {
			get;
			set;
		}
		public double? TemperatureInside {
			get;
			set;
		}
		public double? TemperatureInput {
			get;
			set;
		}
		public double? Pressure {
			get;
			set;
		}
		public double? WindSpeed {
			get;
			set;
		}
		public double? Height {
			get;
			set;
		}
	}

	/// <summary>
	/// One value per time tick for consumption charts.
	/// </summary>
	public class ConsumptionChartItem {
		public DateTime TickTime {
			get;
			set;
		}
		public double Value {
			get;
			set;
		}
	}
}
