/*
 * Serializable report layout: which sections appear, the logo and page numbering, the traces, and
 * the record range.
 */
using System;

using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Traces;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSLayoutDetails {

		public PQSTraces Traces { get; set; }

		public PQSRecordSelection Records { get; set; }

		public Boolean Logo { get; set; }

		public String LogoPath { get; set; }

		public Boolean PageNumbers { get; set; }

		public Boolean Title { get; set; }

		public Boolean Setup { get; set; }

		/// <summary>
		/// PQSCustomsAdder.Add checks this flag, and PQSCalculatedEventsAdder.Add checks
		/// CalculatedEvents in the same way.
		/// </summary>
		public Boolean Customs { get; set; }

		public Boolean Trends { get; set; }

		public Boolean Energies { get; set; }

		public Boolean Demands { get; set; }

		public Boolean Waveforms { get; set; }

		public Boolean Harmonics { get; set; }

		public Boolean Instantaneous { get; set; }

		public Boolean Limits { get; set; }

		public Boolean Events { get; set; }

		public Boolean CalculatedEvents { get; set; }

		public Boolean ITIC { get; set; }

		public Boolean SEMIF47 { get; set; }

		/// <summary>
		/// Builds a trend range from Records.Start and Records.Amount, so Records must be set. Each
		/// call returns a new Extra.
		/// </summary>
		public PQSTrendDetails.Extra GetDefaultRange() {
			return new PQSTrendDetails.Extra(Records.Start, Records.Amount);
		}

	}

}
