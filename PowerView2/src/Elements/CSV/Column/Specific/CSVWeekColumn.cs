/*
 * Produces a CSV column naming the week that each X value of the result entry falls in. It writes
 * one blank cell, a "Week" header, then one "start to end" cell for each value. Each X value is
 * read as a day offset, rounded to MultipleInTicks, and passed to ObtainWeekends, whose two out
 * dates are written in yyyy/MM/dd form.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWeekColumn : CSVColumn
    {
        public long MultipleInTicks { get; private set; }

        public DataResultEntry ResultEntry { get; private set; }

        public CSVWeekColumn(long TheMultipleInTicks, DataResultEntry TheResultEntry) : base()
        {
            MultipleInTicks = TheMultipleInTicks;
            ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            int aIndex = 0;

            // ObtainWeekends must assign both out arguments, so these defaults are only
            // placeholders and never reach a cell.
            System.DateTime aStart = default(System.DateTime);
            System.DateTime aEnd = default(System.DateTime);

            List<CSVTableEntry> aEntries = new List<CSVTableEntry>();

            aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));

            aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), "Week"));

            foreach (double aXData in ResultEntry.XData)
            {
                System.DateTime aDT = TimeHelper.FromDaysOffset(aXData).RoundToTicks(this.MultipleInTicks);
                aDT.ObtainWeekends(out aStart, out aEnd);

                // The "/" in the format is the date separator of the current culture, so the text
                // can differ between cultures.
                string aValue = string.Format("{0} to {1}", aStart.ToString("yyyy/MM/dd"), aEnd.ToString("yyyy/MM/dd"));

                aEntries.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aValue));
            }

            return aEntries.ToArray();
        }
    }
}
