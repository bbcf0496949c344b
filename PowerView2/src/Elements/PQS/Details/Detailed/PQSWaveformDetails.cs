/*
 * Serializable waveform section settings: record numbers, cycle count, harmonic selection, the
 * interharmonics flag and I4Mode.
 */
using System;

using PowerView2.Constants;
using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSWaveformDetails {

		public Int32[] Records { get; set; }

		public Int32 Cycles { get; set; }

		public Boolean Interharmonics { get; set; }

		public PQSWaveformHarmonicSelection Harmonics { get; set; }

		public I4Mode I4Mode { get; set; }

	}

}
