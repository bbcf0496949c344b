/*
 * Produces a CSV column giving, for each waveform sample, the 1-based record it belongs to. It
 * writes one blank cell, a "Record" header, then one cell for each Y value. Record numbers come
 * from splitting a running sample count, which starts at the SRSS offset, into blocks of
 * SamplesPerRecord, then shifting the result by StartRecord.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWaveformRecordColumn : CSVColumn
    {
        public int SamplesPerRecord { get; private set; }

        public int StartRecord { get; private set; }

        public int SRSS { get; private set; }

        public DataResultEntry ResultEntry { get; private set; }

        public CSVWaveformRecordColumn(int TheSamplesPerRecord, int TheStartRecord, int TheSRSS, DataResultEntry TheResultEntry) : base()
        {
            SamplesPerRecord = TheSamplesPerRecord;
            StartRecord = TheStartRecord;
            SRSS = TheSRSS;
            ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            int aIndex = 0;

            List<CSVTableEntry> aColumns = new List<CSVTableEntry>();

            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));

            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), "Record"));

            for (int aIIndex = 0; aIIndex < this.ResultEntry.YData.Length; aIIndex++)
            {
                // Integer division picks the block. With SRSS 3, SamplesPerRecord 4 and
                // StartRecord 0, the first cell reads 1, the next four read 2, and then 3 follows.
                // A SamplesPerRecord of zero throws DivideByZeroException.
                int aRecord = this.StartRecord + (this.SRSS + aIIndex) / this.SamplesPerRecord + 1;

                aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aRecord.ToString()));
            }

            return aColumns.ToArray();
        }
    }
}
