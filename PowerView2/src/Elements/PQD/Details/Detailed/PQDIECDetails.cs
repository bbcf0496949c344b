/*
 * Holds an enabled flag and which of the five IEC export modes to write.
 */
using PowerView2.Elements.PQD.Mode;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDIECDetails
    {
        public bool Enabled { get; set; }

        public PQDIECExportMode ExportMode { get; set; }
    }
}
