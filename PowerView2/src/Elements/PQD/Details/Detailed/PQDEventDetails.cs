/*
 * Holds an enabled flag, separate export switches for spikes, inrushes and sag/swells, and the tab
 * holding each of these event kinds.
 */
using PowerView2.Tabs;

namespace PowerView2.Elements.PQD.Details.Detailed
{
    public class PQDEventDetails
    {
        public bool Enabled { get; set; }

        public bool ExportSpikes { get; set; }

        public bool ExportInrushes { get; set; }

        public bool ExportSagSwells { get; set; }

        public SpikeEventTab Spike { get; set; }

        public RushEventTab Inrush { get; set; }

        public SagSwellEventTab SagSwell { get; set; }
    }
}
