/*
 * Holds an enabled flag and the I4 mode for waveform export.
 */
using PowerView2.Constants;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDWaveformDetails
    {
        public bool Enabled { get; set; }

        public I4Mode I4Mode { get; set; }
    }
}
