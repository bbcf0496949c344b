/*
 * Produces a CSV column of clock times. It writes blank cells, a "Time" header, then one HH:mm:ss
 * cell for each X value of the result entry. Each X value is treated as a day offset, turned into
 * a DateTime and rounded to MultipleInTicks before formatting, so only the time of day is written,
 * not the date.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVTimeColumn : CSVColumn
    {
        public long MultipleInTicks { get; private set; }

        public DataResultEntry ResultEntry { get; private set; }

        public int EmptyAmount { get; private set; }

        public CSVTimeColumn(long TheMultipleInTicks, DataResultEntry TheResultEntry, int TheEmptyAmount) : base()
        {
            MultipleInTicks = TheMultipleInTicks;
            ResultEntry = TheResultEntry;
            EmptyAmount = TheEmptyAmount;
        }

        /// <summary>
        /// Defaults to one blank cell above the header.
        /// </summary>
        public CSVTimeColumn(long TheMultipleInTicks, DataResultEntry TheResultEntry) : this(TheMultipleInTicks, TheResultEntry, 1) { }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            int aIndex = 0;

            List<CSVTableEntry> aEntries = new List<CSVTableEntry>();

            // Each blank cell advances aIndex, so the header sits at row Y+EmptyAmount, or at Y
            // when EmptyAmount is zero or less.
            for (int aIIndex = 0; aIIndex < EmptyAmount; aIIndex++)
            {
                aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));
            }

            aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), "Time"));

            foreach (double aXData in this.ResultEntry.XData)
            {
                // The seconds shown are those of the rounded time, and HH gives a 24-hour clock.
                var aTime = TimeHelper.FromDaysOffset(aXData).RoundToTicks(this.MultipleInTicks);

                aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aTime.ToString("HH:mm:ss")));
            }

            return aEntries.ToArray();
        }
    }
}
