/*
 * Produces a CSV column of 1-based record numbers. It writes optional blank cells, a "Record"
 * header, then one number for each Y value of the result entry, counted on from StartRecord. The
 * cells stack downward from the given location in a single column.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVRecordColumn : CSVColumn
    {
        public int StartRecord { get; private set; }
        
        public DataResultEntry ResultEntry { get; private set; }

        public int EmptyAmount { get; private set; }

        public CSVRecordColumn(int TheStartRecord, DataResultEntry TheResultEntry, int TheEmptyAmount) : base()
        {
            StartRecord = TheStartRecord;
            ResultEntry = TheResultEntry;
            EmptyAmount = TheEmptyAmount;
        }

        /// <summary>
        /// Defaults to one blank cell above the header.
        /// </summary>
        public CSVRecordColumn(int TheStartRecord, DataResultEntry TheResultEntry) : this(TheStartRecord, TheResultEntry, 1) { }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            int aIndex = 0;

            List<CSVTableEntry> aColumns = new List<CSVTableEntry>();

            // A zero or negative EmptyAmount skips the spacer, so the header lands on
            // TheLocation.Y.
            for (int aIIndex = 0; aIIndex < EmptyAmount; aIIndex++)
            {
                aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));
            }

            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), "Record"));

            // Rows are counted from YData, while the time-based columns count XData, so their rows
            // line up only when both arrays have the same length.
            for (int aIIndex = 0; aIIndex < this.ResultEntry.YData.Length; aIIndex++)
            {
                // Numbers are 1-based past StartRecord: with StartRecord 10, the first data row
                // shows 11, the next 12.
                int aRecord = StartRecord + aIIndex + 1;

                aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aRecord.ToString()));
            }

            return aColumns.ToArray();
        }
    }
}
