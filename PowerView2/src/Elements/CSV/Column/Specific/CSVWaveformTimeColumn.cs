/*
 * Builds the time-of-day column for waveform data. Each X value is added as seconds to the start
 * time, rounded with the tick multiple and written as HH:mm:ss. A blank cell and a Time label make
 * two header rows above the values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PQProFramework.Extensions;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWaveformTimeColumn : CSVColumn
    {
        public DateTime StartTime { get; private set; }
        public Int64 MultipleInTicks { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }

        public CSVWaveformTimeColumn(DateTime TheStartTime, Int64 TheMultipleInTicks, DataResultEntry TheResultEntry)
        {
            this.StartTime = TheStartTime;
            this.MultipleInTicks = TheMultipleInTicks;
            this.ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            Int32 line = 0;

            DateTime time;

            List<CSVTableEntry> entries = new List<CSVTableEntry>();
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), string.Empty));
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), "Time"));

            foreach (Double xData in ResultEntry.XData)
            {
                time = (StartTime.AddSecondsHighResolution(xData)).RoundToTicks(MultipleInTicks);
                // HH:mm:ss uses a 24-hour clock and truncates fractions, so samples within the
                // same second repeat the same text. Only the precise column tells such samples
                // apart.
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), time.ToString("HH:mm:ss")));
            }

            return entries.ToArray();
        }
    }
}
