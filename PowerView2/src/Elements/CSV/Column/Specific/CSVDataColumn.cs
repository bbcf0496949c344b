/*
 * Builds one CSV column from a result entry's Y values. It writes a name cell, then a description
 * cell, then one cell per value, each one row below the last, starting at the given location. A
 * value equal to the null marker is written as NA instead of a number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVDataColumn : CSVColumn
    {
        /// <summary>
        /// Marks a Y value that has no data. Each Single is widened to Double before the test, and
        /// -999 is exact in both types, so a stored -999f matches.
        /// </summary>
        public const Double NullDataValue = -999d;

        public String Name { get; private set; }
        public String Description { get; private set; }
        public DataResultEntry ResultEntry { get; private set; }

        public CSVDataColumn(String TheName, String TheDescription, DataResultEntry TheResultEntry)
        {
            this.Name = TheName;
            this.Description = TheDescription;
            this.ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            Int32 line = 0;

            String value;

            List<CSVTableEntry> entries = new List<CSVTableEntry>();
            // line++ yields the current row offset and then advances it, so the name lands at Y,
            // the description at Y+1 and the first value at Y+2.
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), this.Name));
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), this.Description));

            foreach (Single data in this.ResultEntry.YData)
            {
                value = "NA";
                if (data != NullDataValue)
                {
                    value = data.ToString();
                }

                entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), value));
            }

            return entries.ToArray();
        }
    }
}
