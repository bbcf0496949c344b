/*
 * Builds one vertical CSV column of timestamps. GetEntries writes a number of blank cells, then a
 * header cell holding the unit text, then one cell for each X value of the result entry. Each X
 * value is converted from a day offset to a DateTime, rounded to a tick multiple, and formatted
 * with the caller's format string. All cells share the X of the given location and fill successive
 * rows starting at its Y.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVPreciseColumn : CSVColumn
    {
        public string Unit { get; private set; }

        public string Format { get; private set; }

        public long MultipleInTicks { get; private set; }

        public DataResultEntry ResultEntry { get; private set; }

        public int EmptyAmount { get; private set; }

        public CSVPreciseColumn(string TheUnit, string TheFormat, long TheMultipleInTicks, DataResultEntry TheResultEntry, int TheEmptyAmount) : base()
        {
            Unit = TheUnit;
            Format = TheFormat;
            MultipleInTicks = TheMultipleInTicks;
            ResultEntry = TheResultEntry;
            EmptyAmount = TheEmptyAmount;
        }

        /// <summary>
        /// Defaults to one blank cell above the header.
        /// </summary>
        public CSVPreciseColumn(string TheUnit, string TheFormat, long TheMultipleInTicks, DataResultEntry TheResultEntry) : this(TheUnit, TheFormat, TheMultipleInTicks, TheResultEntry, 1) { }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            // aIndex is the row offset shared by all three stages and is incremented after each
            // cell, so the rows are contiguous: with EmptyAmount 1 and three X values, rows Y to
            // Y+4 are used.
            int aIndex = 0;

            List<CSVTableEntry> aEntries = new List<CSVTableEntry>();

            // A zero or negative EmptyAmount adds no blank cells, so the header lands on
            // TheLocation.Y.
            for (int aIIndex = 0; aIIndex < EmptyAmount; aIIndex++)
            {
                aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));
            }

            aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), this.Unit));

            foreach (double aXData in this.ResultEntry.XData)
            {
                // The rounding runs before formatting, so the text shows the rounded time rather
                // than the raw offset.
                System.DateTime aTime = TimeHelper.FromDaysOffset(aXData).RoundToTicks(this.MultipleInTicks);

                aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aTime.ToString(this.Format)));
            }

            return aEntries.ToArray();
        }
    }
}
