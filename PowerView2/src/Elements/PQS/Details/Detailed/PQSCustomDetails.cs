/*
 * Serializable custom-page settings: which tab indices to capture, in order, and whether RMS tabs
 * get min/avg/max tables with times.
 */
using System;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSCustomDetails {

		public Int32[] TabIndices { get; set; }

		public Boolean MinAvgMaxTable { get; set; }

		public Boolean MinMaxTimes { get; set; }

	}

}
