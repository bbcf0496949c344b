/*
 * Serializable text for the title page; the date is kept as a plain string.
 */
using System;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSTitleDetails {

		public String Title { get; set; }

		public String Notes { get; set; }

		public String Location { get; set; }

		public String PreparedFor { get; set; }

		public String PreparedBy { get; set; }

		public String Date { get; set; }

	}

}
