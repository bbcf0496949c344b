/*
 * Builds the date column for waveform data. Each X value is added as seconds to the record start
 * time, rounded with the tick multiple and written as yyyy/MM/dd. A blank cell and a Date label
 * make two header rows above the values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PQProFramework.Extensions;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWaveformDateColumn : CSVColumn
    {
        public DateTime StartTime { get; private set; }
        public Int64 MultipleInTicks { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }

        public CSVWaveformDateColumn(DateTime TheStartTime, Int64 TheMultipleInTicks, DataResultEntry TheResultEntry)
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
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), "Date"));

            foreach (Double xData in ResultEntry.XData)
            {
                // X values are seconds from StartTime, so the date cell changes partway down the
                // column when the samples cross midnight.
                time = (StartTime.AddSecondsHighResolution(xData)).RoundToTicks(MultipleInTicks);
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), time.ToString("yyyy/MM/dd")));
            }

            return entries.ToArray();
        }
    }
}
