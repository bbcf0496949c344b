/*
 * Serializable settings for the instantaneous section: which samples to use, and whether the power
 * and energy parts, their tables and the min/max times are included.
 */
using System;

using PowerView2.Constants;
using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSInstantaneousDetails {

		public PQSSampleSelection Samples { get; set; }

		public Boolean Power { get; set; }

		public Boolean PowerMinAvgMaxTable { get; set; }

		public Boolean PowerMinMaxTimes { get; set; }

		public Boolean Energy { get; set; }

		public Boolean EnergyImportExportTable { get; set; }

		public I4Mode I4Mode { get; set; }

	}

}
