/*
 * Builds the sub-second column for event data. Each X value is added as seconds to the trigger
 * time, rounded with the tick multiple and formatted with the caller's format string. The header
 * is a blank cell followed by the unit text, so the values start two rows below the location.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PQProFramework.Extensions;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVEventPreciseColumn : CSVColumn
    {
        public DateTime TriggerTime { get; private set; }
        public String Unit { get; private set; }
        /// <summary>
        /// Custom DateTime format applied to each value. For example, "fff" writes only the
        /// millisecond digits, giving 250 for a time ending in .250.
        /// </summary>
        public String Format { get; private set; }
        public Int64 MultipleInTicks { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }

        public CSVEventPreciseColumn(DateTime TheTriggerTime, String TheUnit, String TheFormat,
            Int64 TheMultipleInTicks, DataResultEntry TheResultEntry)
        {
            this.TriggerTime = TheTriggerTime;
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
            // The unit text is the only header label for this column, so it alone tells a reader
            // how to read the digits that Format produces.
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), Unit));

            foreach (Double xData in ResultEntry.XData)
            {
                time = (TriggerTime.AddSecondsHighResolution(xData)).RoundToTicks(MultipleInTicks);
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), time.ToString(Format)));
            }

            return entries.ToArray();
        }
    }
}
