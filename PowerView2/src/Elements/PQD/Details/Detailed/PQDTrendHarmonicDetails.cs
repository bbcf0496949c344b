/*
 * Holds an enabled flag plus the harmonic orders, resolution, mode, aggregation period and I4 mode
 * for trend harmonic export.
 */
using PowerView2.Constants;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDTrendHarmonicDetails
    {
        public bool Enabled { get; set; }

        public double[] Harmonics { get; set; }

        public HarmonicResolution Resolution { get; set; }

        public HarmonicMode Mode { get; set; }

        public AggregationPeriod Period { get; set; }

        public I4Mode I4Mode { get; set; }
    }
}
