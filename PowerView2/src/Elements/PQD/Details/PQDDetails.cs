/*
 * Export settings that PQDGenerator.Write hands unchanged to each of its seven adders: a start
 * record and record amount, plus one settings object per export section.
 */
using PowerView2.Elements.PQD.Details.Detailed;
using PQD_Library.Elements.PQD.Record.Specific;

namespace PowerView2.Elements.PQD.Details
{
    public sealed class PQDDetails
    {
        public int StartRecord { get; set; }

        public int RecordAmount { get; set; }

        public PQDTrendDetails Trend { get; set; }

        public PQDTrendHarmonicDetails TrendHarmonic { get; set; }

        public PQDWaveformDetails Waveform { get; set; }

        public PQDEventDetails Event { get; set; }

        public PQDCWEventDetails CWEvent { get; set; }

        public PQDCalculatedEventDetails CalculatedEvent { get; set; }

        public PQDIECDetails IEC { get; set; }
    }
}
