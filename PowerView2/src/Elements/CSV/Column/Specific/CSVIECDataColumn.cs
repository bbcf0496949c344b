/*
 * Extends the data column with a class row above the name and description, so the header takes
 * three rows and the values start at Y+3. Values use the same null marker and NA substitution as
 * the base column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVIECDataColumn : CSVDataColumn
    {
        public String Class { get; private set; }

        public CSVIECDataColumn(String TheClass, String TheName, String TheDescription, DataResultEntry TheResultEntry)
            : base(TheName, TheDescription, TheResultEntry)
        {
            this.Class = TheClass;
        }

        /// <summary>
        /// This overrides rather than calls the base method. The value loop here is therefore
        /// separate from the one in CSVDataColumn, and a change to either one does not reach the
        /// other.
        /// </summary>
        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            Int32 line = 0;

            String value;

            List<CSVTableEntry> entries = new List<CSVTableEntry>();
            entries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + line++), this.Class));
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
