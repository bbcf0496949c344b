using System;

using PowerView2.Elements.PQS.Setup;

namespace PowerView2.Elements.PQS.Details.Detailed {

	/// <summary>
	/// Where the setup page goes in the report, with notes and the setup data.
	/// </summary>
	[Serializable()]
	public class PQSSetupDetails {

		public PageLocation Location { get; set; }

		public String Notes { get; set; }

		public PQSSetup Setup { get; set; }

		/// <summary>Specifies the page location for the Setup report.</summary>
		public enum PageLocation {
			None,
			Second,
			Last
		}

	}

}
