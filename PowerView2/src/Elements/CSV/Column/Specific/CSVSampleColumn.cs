/*
 * Produces a CSV column of 1-based sample numbers. It writes one blank cell, a "Sample" header,
 * then one number for each Y value of the result entry, counted on from StartSample, in
 * consecutive rows below the given location.
 */
using System.Collections.Generic;
using System.Drawing;

using PowerView2.Elements.CSV.Table;
using PowerView2.Elements.Data.Result;

using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVSampleColumn : CSVColumn
    {
        public int StartSample { get; private set; }

        public DataResultEntry ResultEntry { get; private set; }

        public CSVSampleColumn(int TheStartSample, DataResultEntry TheResultEntry) : base()
        {
            StartSample = TheStartSample;
            ResultEntry = TheResultEntry;
        }

        public override CSVTableEntry[] GetEntries(Point TheLocation)
        {
            int aIndex = 0;

            List<CSVTableEntry> aColumns = new List<CSVTableEntry>();

            // The spacer here is fixed at one cell, with no EmptyAmount, so the header always sits
            // at row Y+1.
            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), string.Empty));

            aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), "Sample"));

            for (int aIIndex = 0; aIIndex < this.ResultEntry.YData.Length; aIIndex++)
            {
                // With StartSample 0 the cells read 1, 2, 3 and so on; with StartSample 100 they
                // start at 101.
                int aSample = StartSample + aIIndex + 1;

                aColumns.Add(new CSVTableEntry(new Point(TheLocation.X, TheLocation.Y + aIndex++), aSample.ToString()));
            }

            return aColumns.ToArray();
        }
    }
}
