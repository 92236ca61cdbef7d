using System.Collections.Generic;
using System.Net.Http;
using ARC.Mobile.DataClasses.Enum;

namespace ARC.Mobile.DataClasses {
	/// <summary>
	/// The object holds information about all the lights in an airdome.
	/// </summary>
	public class LightsCollection {
		/// <summary>
		/// Every light of one airdome, together with availability and the airdome's state.
		/// </summary>
		public IEnumerable<Light> Lights {
			get;
			set;
		}
		public bool IsAvailable {
			get;
			set;
		}
		public AirdomeState SynoLintate {
			get;
			set;
		}
	}
}
