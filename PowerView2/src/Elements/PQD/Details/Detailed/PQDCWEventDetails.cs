/*
 * Holds an enabled flag plus the spike, inrush and sag/swell CW event tabs to export from.
 */
using PowerView2.Tabs.CWEvents;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDCWEventDetails
    {
        public bool Enabled { get; set; }

        public CWSpikeEventTab Spike { get; set; }

        public CWInrushEventTab Inrush { get; set; }

        public CWSagSwellEventTab SagSwell { get; set; }
    }
}
