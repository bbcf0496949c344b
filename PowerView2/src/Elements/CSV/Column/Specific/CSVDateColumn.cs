/*
 * Builds a date column from a result entry's X values. Each value goes through
 * TimeHelper.FromDaysOffset and RoundToTicks with the tick multiple, and is written as yyyy/MM/dd,
 * one row each. EmptyAmount blank cells come first, then a Date label, and the values follow
 * below.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PQProFramework.Helpers;
using PQProFramework.Extensions;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVDateColumn : CSVColumn
    {
        public Int64 MultipleInTicks { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }
        public Int32 EmptyAmount { get; private set; }

        public CSVDateColumn(Int64 TheMultipleInTicks, DataResultEntry TheResultEntry, Int32 TheEmptyAmount)
        {
            this.MultipleInTicks = TheMultipleInTicks;
            this.ResultEntry = TheResultEntry;
            this.EmptyAmount = TheEmptyAmount;
        }

        /// <summary>
        /// Defaults to one blank cell above the Date label, which gives the same two header rows as
        /// the name and description of CSVDataColumn.
        /// </summary>
        public CSVDateColumn(Int64 TheMultipleInTicks, DataResultEntry TheResultEntry)
            : this(TheMultipleInTicks, TheResultEntry, 1)
        {

        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            Int32 line = 0;

            DateTime time;

            List<CSVTableEntry> entries = new List<CSVTableEntry>();

            // With EmptyAmount zero or negative no blank cell is added, and the Date label sits at
            // the given location itself.
            for (Int32 idx = 0; idx < EmptyAmount; idx++)
            {
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), string.Empty));
            }
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), "Date"));

            foreach (Double xData in ResultEntry.XData)
            {
                // Only the date part is written, so any time of day carried by the X value is
                // dropped from this cell.
                time = TimeHelper.FromDaysOffset(xData).RoundToTicks(MultipleInTicks);
                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), time.ToString("yyyy/MM/dd")));
            }

            return entries.ToArray();
        }
    }
}
