/*
 * Serializable holder for the selection used by the events section.
 */
using System;

using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSEventDetails {

		public PQSEventSelection Events { get; set; }

	}

}
