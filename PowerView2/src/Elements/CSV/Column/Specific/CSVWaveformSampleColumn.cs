/*
 * Produces a CSV column giving each waveform sample's 1-based position inside its record. It
 * writes one blank cell, a "Sample" header, then one cell for each Y value. Positions wrap at
 * SamplesPerRecord and use the same SRSS offset as the waveform record column's division, so the
 * two columns agree row by row when built with equal values.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWaveformSampleColumn : CSVColumn
    {
        public int SamplesPerRecord { get; private set; }

        public int SRSS { get; private set; }

        public DataResultEntry ResultEntry { get; private set; }

        public CSVWaveformSampleColumn(int TheSamplesPerRecord, int TheSRSS, DataResultEntry TheResultEntry) : base()
        {
            SamplesPerRecord = TheSamplesPerRecord;
            SRSS = TheSRSS;
            ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            int aIndex = 0;

            List<CSVTableEntry> aColumns = new List<CSVTableEntry>();

            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));

            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), "Sample"));

            for (int aIIndex = 0; aIIndex < this.ResultEntry.YData.Length; aIIndex++)
            {
                // The remainder gives the position. With SRSS 3 and SamplesPerRecord 4, the cells
                // read 4, 1, 2, 3, 4, 1 and so on. A zero SamplesPerRecord throws
                // DivideByZeroException.
                int aSample = (this.SRSS + aIIndex) % this.SamplesPerRecord + 1;

                aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aSample.ToString()));
            }

            return aColumns.ToArray();
        }
    }
}
