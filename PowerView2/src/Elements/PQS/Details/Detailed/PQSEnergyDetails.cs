/*
 * Serializable settings for the energy section: data types, and whether an import/export table is
 * shown.
 */
using System;

using PowerView2.Elements.PQS.Type;

namespace PowerView2.Elements.PQS.Details.Detailed {

	[Serializable()]
	public class PQSEnergyDetails {

		public PQSDataType[] DataTypes { get; set; }

		public Boolean ImportExportTable { get; set; }

	}

}
