/*
 * Serializable settings for the limits section; Extra carries an evaluation range.
 */
using System;

using PowerView2.Constants;
using PowerView2.Elements.PQS.Interface;
using PowerView2.Elements.PQS.Type;
using PowerView2.Interfaces;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable]
	public class PQSLimitDetails {

		public PQSDataType[] DataTypes { get; set; }

		public Boolean Graph { get; set; }

		public Boolean AutoZoomed { get; set; }

		public Boolean Table { get; set; }

		public I4Mode I4Mode { get; set; }

		/// <summary>
		/// Cannot change once built; the constructor stores both bounds as given.
		/// </summary>
		[Serializable]
		public class Extra : IPQSExtra, IDeepCopyable<IPQSExtra> {

			/// <summary>Specifies the lower bound of the evaluation range.</summary>
			private readonly Double _Minimum;

			/// <summary>Specifies the upper bound of the evaluation range.</summary>
			private readonly Double _Maximum;

			public Double Minimum {
				get { return _Minimum; }
			}

			public Double Maximum {
				get { return _Maximum; }
			}

			public Extra(Double TheMinimum, Double TheMaximum) {
				_Minimum = TheMinimum;
				_Maximum = TheMaximum;
			}

			/// <summary>
			/// The two doubles are the whole state, so the copy made from them is independent of
			/// the original.
			/// </summary>
			public IPQSExtra DeepCopy() {
				return new Extra(Minimum, Maximum);
			}

		}

	}

}
