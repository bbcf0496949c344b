/*
 * Serializable settings for the demand section of a report.
 */
using System;

using PowerView2.Constants;
using PowerView2.Elements.PQS.Interface;
using PowerView2.Elements.PQS.Type;
using PowerView2.Interfaces;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable]
	public class PQSDemandDetails {

		public PQSDataType[] DataTypes { get; set; }

		public Boolean Graph { get; set; }

		public Boolean AutoZoomed { get; set; }

		public Boolean Table { get; set; }

		public I4Mode I4Mode { get; set; }

		/// <summary>
		/// Cannot change once built; DeepCopy returns a separate instance with the same ShowCost
		/// value.
		/// </summary>
		[Serializable]
		public class Extra : IPQSExtra, IDeepCopyable<IPQSExtra> {

			private readonly Boolean _ShowCost;

			public Boolean ShowCost {
				get { return _ShowCost; }
			}

			public Extra(Boolean WantToShowCost) {
				_ShowCost = WantToShowCost;
			}

			public IPQSExtra DeepCopy() {
				return new Extra(ShowCost);
			}

		}

	}

}
