/*
 * Serializable settings for the trend section; Extra carries a record range as Start and Amount.
 */
using System;

using PowerView2.Constants;
using PowerView2.Elements.PQS.Interface;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Elements.PQS.Type;
using PowerView2.Interfaces;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable]
	public class PQSTrendDetails {

		public PQSDataType[] DataTypes { get; set; }

		public PQSTrendSequenceHarmonicSelection Sequences { get; set; }

		public PQSTrendHarmonicSelection Harmonics { get; set; }

		public Boolean AutoZoomed { get; set; }

		public Boolean MinAvgMaxTable { get; set; }

		public Boolean MinMaxTimes { get; set; }

		public I4Mode I4Mode { get; set; }

		/// <summary>
		/// Built by PQSLayoutDetails.GetDefaultRange from the layout's record selection. It cannot
		/// change once built, and DeepCopy returns a new instance with the same Start and Amount.
		/// </summary>
		[Serializable]
		public class Extra : IPQSExtra, IDeepCopyable<IPQSExtra> {

			private readonly Int32 _Start;
			private readonly Int32 _Amount;

			public Int32 Start {
				get { return _Start; }
			}

			public Int32 Amount {
				get { return _Amount; }
			}

			public Extra(Int32 TheStart, Int32 TheAmount) {
				_Start = TheStart;
				_Amount = TheAmount;
			}

			public IPQSExtra DeepCopy() {
				return new Extra(Start, Amount);
			}

		}

	}

}
