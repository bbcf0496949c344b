/*
 * Serializable container for every section's settings for one report; it is passed to each adder's
 * Add.
 */
using System;
using System.Runtime.Serialization;

using PowerView2.Elements.PQS.Details.Detailed;

namespace PowerView2.Elements.PQS.Details {

	[Serializable()]
	public sealed class PQSDetails {

		/// <summary>
		/// OptionalField lets serialized details that lack this field still deserialize, and the
		/// field is then left at 0.
		/// </summary>
		[OptionalField]
		private Int32 _SamplesPerRecord;

		public PQSLayoutDetails Layout { get; set; }

		public PQSTitleDetails Title { get; set; }

		public PQSSetupDetails Setup { get; set; }

		public PQSCustomDetails Custom { get; set; }

		public PQSTrendDetails Trend { get; set; }

		public PQSEnergyDetails Energy { get; set; }

		public PQSDemandDetails Demand { get; set; }

		public PQSWaveformDetails Waveform { get; set; }

		public PQSInstantaneousDetails Instantaneous { get; set; }

		public PQSLimitDetails Limit { get; set; }

		public PQSEventDetails Event { get; set; }

		public PQSCalculatedEventDetails CalculatedEvent { get; set; }

		/// <summary>
		/// Reads and writes the explicit field that carries OptionalField.
		/// </summary>
		public Int32 SamplesPerRecord {
			get { return _SamplesPerRecord; }
			set { _SamplesPerRecord = value; }
		}

	}

}
