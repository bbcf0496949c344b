/*
 * Holds an enabled flag and the I4 mode for trend export.
 */
using PowerView2.Constants;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDTrendDetails
    {
        public bool Enabled { get; set; }

        public I4Mode I4Mode { get; set; }
    }
}
