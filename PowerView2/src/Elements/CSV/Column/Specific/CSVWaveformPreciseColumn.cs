/*
 * Builds the sub-second column for waveform data. Each X value is added as seconds to the start
 * time, rounded with the tick multiple and formatted with the caller's format string. The header
 * is a blank cell followed by the unit text, which gives two header rows before the values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PQProFramework.Extensions;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWaveformPreciseColumn : CSVColumn
    {
        public DateTime StartTime { get; private set; }
        public String Unit { get; private set; }
        public String Format { get; private set; }
        public Int64 MultipleInTicks { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }

        public CSVWaveformPreciseColumn(DateTime TheStartTime, String TheUnit, String TheFormat,
            Int64 TheMultipleInTicks, DataResultEntry TheResultEntry)
        {
            this.StartTime = TheStartTime;
            this.Unit = TheUnit;
            this.Format = TheFormat;
            this.MultipleInTicks = TheMultipleInTicks;
            this.ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            Int32 line = 0;

            DateTime time;

            List<CSVTableEntry> entries = new List<CSVTableEntry>();
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), string.Empty));
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), Unit));

            foreach (Double xData in ResultEntry.XData)
            {
                time = (StartTime.AddSecondsHighResolution(xData)).RoundToTicks(MultipleInTicks);
                // The custom format picks the fraction digits only. For example, "ffffff" writes
                // 123456 for a time ending in .123456, and "fff" writes 123 for the same time.
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), time.ToString(Format)));
            }

            return entries.ToArray();
        }
    }
}
