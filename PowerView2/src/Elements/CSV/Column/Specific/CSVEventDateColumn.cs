/*
 * Builds a date column for event data. Each X value is added as seconds to the trigger time,
 * rounded with the tick multiple and written as yyyy/MM/dd. A blank cell and a Date label form two
 * header rows, so the values start at Y+2, level with data columns below their name and
 * description.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PQProFramework.Extensions;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVEventDateColumn : CSVColumn
    {
        public DateTime TriggerTime { get; private set; }
        public Int64 MultipleInTicks { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }

        public CSVEventDateColumn(DateTime TheTriggerTime, Int64 TheMultipleInTicks, DataResultEntry TheResultEntry)
        {
            this.TriggerTime = TheTriggerTime;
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
                // X values are offsets in seconds from TriggerTime, not absolute times, so every
                // column built from the same entry and trigger time lines up row by row.
                time = (TriggerTime.AddSecondsHighResolution(xData)).RoundToTicks(MultipleInTicks);
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), time.ToString("yyyy/MM/dd")));
            }

            return entries.ToArray();
        }
    }
}
