namespace ARC.Mobile.DataClasses {

	/// <summary>
	/// A object that holds information about the gas and electricity consumption.
	/// </summary>
	public class Consumption {
		/// <summary>
		/// Gas and electricity summaries for one airdome.
		/// </summary>
		public ConsumptionOverview GasOverview
		{ get; set; }
		public ConsumptionOverview ElectricityOverview
		{ get; set; }
		/// <summary>
		/// Flag for whether consumption data is enabled.
		/// </summary>
		public bool IsConsumptionEnabled
		{ get; set; }
	}
}
