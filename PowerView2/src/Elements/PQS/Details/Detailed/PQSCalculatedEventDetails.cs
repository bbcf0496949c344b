/*
 * Serializable holder for the selection from which PQSCalculatedEventsAdder reads groups and
 * checked entries.
 */
using System;

using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSCalculatedEventDetails {

		public PQSCalculatedEventSelection CalculatedEvents { get; set; }

	}

}
