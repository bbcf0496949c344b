using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Limit;
using PowerView2.Elements.Data.Table;

namespace PowerView2.Elements.PQS.Table
{
    /// <summary>
    /// A row that belongs in a <see cref="PQSTable"/>; or, a line that belongs in a CSV file.
    /// </summary>
    public class PQSTableRow
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of a PQSTableRow.
        /// </summary>
        public PQSTableRow()
        {
            // The list starts empty, and every factory method below relies on it existing so it
            // can add cells right away.
            Cells = new List<PQSTableCell>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a <see cref="List{T}"/> with values of type <see cref="PQSTableCell"/> that represent every cell in a row.
        /// </summary>
        public List<PQSTableCell> Cells { get; private set; }

        #endregion

        #region Static

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from the headers of a CSV with the separator <paramref name="TheSeparator"/>.
        /// </summary>
        /// <param name="TheHeaderLine">The line representaing the headers.</param>
        /// <param name="TheSeparator">The separator used in the CSV.</param>
        /// <returns>A PQSTableRow with the headers.</returns>
        public static PQSTableRow CreateHeader(string TheHeaderLine, string TheSeparator)
        {
            // StringSplitOptions.None keeps empty fields, so two separators in a row still make an
            // empty cell and the column count matches the data rows. An empty line gives one empty
            // cell, not zero.
            string[] headersArray = TheHeaderLine.Split(new string[] { TheSeparator }, StringSplitOptions.None);

            PQSTableRow headerRow = new PQSTableRow();

            foreach (string header in headersArray) {
                headerRow.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, header));
            }

            return headerRow;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from the row of a CSV with the separator <paramref name="TheSeparator"/>.
        /// </summary>
        /// <param name="TheRowLine">The line representaing a row.</param>
        /// <param name="TheSeparator">The separator used in the CSV.</param>
        /// <returns>A PQSTableRow with the row.</returns>
        public static PQSTableRow CreateRow(string TheRowLine, string TheSeparator)
        {
            // Splitting the same way as CreateHeader keeps header and data cell counts equal for
            // well-formed lines. No quoting is handled, so a separator inside a value starts a new
            // cell.
            string[] entriesArray = TheRowLine.Split(new string[] { TheSeparator }, StringSplitOptions.None);

            PQSTableRow row = new PQSTableRow();

            foreach (string entry in entriesArray) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Value, PQSTableCell.TextAlignType.Center, entry));
            }

            return row;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from an array of <see cref="DataTableEntry"/>s.
        /// This creates a header row for a MAM table.
        /// </summary>
        /// <remarks>
        /// Every entry in the array must have the type <see cref="DataEntryType.Minimum"/>, <see cref="DataEntryType.Average"/>, or <see cref="DataEntryType.Maximum"/>.
        /// </remarks>
        /// <param name="TheEntries">The entries of type <see cref="DataTableEntry"/> to use for creating the headers.</param>
        /// <param name="WantMinMaxTimes">Whether the row should include labels for the times at which minimum and maximum values was gotten.</param>
        /// <returns>A row with the headers from the <paramref name="TheEntries"/>.</returns>
        /// <exception cref="NotSupportedException">
        /// An entry does not contain a required type.
        /// </exception>
        public static PQSTableRow CreateMAMHeader(DataTableEntry[] TheEntries, bool WantMinMaxTimes)
        {
            DataTableEntry entryMinimum = null;
            DataTableEntry entryAverage = null;
            DataTableEntry entryMaximum = null;

            // Each entry is matched by its first type in the order Minimum, Average, Maximum, so
            // an entry carrying both Minimum and Maximum only ever fills the Min column. A second
            // entry of the same type replaces the first, so at most one column per type is
            // produced. An empty array gives a row with just the blank label cell.
            foreach (DataTableEntry entry in TheEntries) {
                if (entry.Types.Contains(DataEntryType.Minimum)) {
                    entryMinimum = entry;
                } else if (entry.Types.Contains(DataEntryType.Average)) {
                    entryAverage = entry;
                } else if (entry.Types.Contains(DataEntryType.Maximum)) {
                    entryMaximum = entry;
                } else {
                    throw new NotSupportedException("Entry does not contain a required type.");
                }
            }

            PQSTableRow row = new PQSTableRow();

            // This blank cell sits above the label cell that each value row puts first, keeping
            // every header column aligned with its value column.
            row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, String.Empty));  //add empty cell for row labels

            //add general headers
            if (entryMinimum != null) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Min"));
            }
            if (entryAverage != null) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Avg"));
            }
            if (entryMaximum != null) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Max"));
            }

            //add min-max-time headers
            if (entryMinimum != null && WantMinMaxTimes) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Min Time"));
            }
            if (entryMaximum != null && WantMinMaxTimes) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Max Time"));
            }

            return row;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from an array of <see cref="DataTableEntry"/>s.
        /// This creates a row of values for a MAM table.
        /// </summary>
        /// <remarks>
        /// Every entry in the array must have the type <see cref="DataEntryType.Minimum"/>, <see cref="DataEntryType.Average"/>, or <see cref="DataEntryType.Maximum"/>.
        /// </remarks>
        /// <param name="TheEntries">The entries of type <see cref="DataTableEntry"/> to use for creating the rows.</param>
        /// <param name="TheWaveformTime">The timestamp of the event.</param>
        /// <param name="WantMinMaxTimes">Whether the row should include labels for the times at which minimum and maximum values was gotten.</param>
        /// <param name="TheMultipleInTicks">The unit to use for the time it took a waveform to happen.</param>
        /// <returns>A row with the values from the <paramref name="TheEntries"/>.</returns>
        /// <exception cref="NotSupportedException">
        /// An entry does not contain a required type.
        /// </exception>
        public static PQSTableRow CreateMAMRow(DataTableEntry[] TheEntries, DateTime? TheWaveformTime, bool WantMinMaxTimes, long TheMultipleInTicks = 1)
        {
            // First() throws InvalidOperationException on an empty array, so a value row always
            // needs at least one entry. The row label is taken from this first entry whatever its
            // type.
            DataTableEntry entry = TheEntries.First();
            DataTableEntry entryMinimum = null;
            DataTableEntry entryAverage = null;
            DataTableEntry entryMaximum = null;

            // This matching must stay identical to CreateMAMHeader, because the header and value
            // rows are built separately and their cells only line up when both skip the same
            // missing types in the same order.
            foreach (DataTableEntry TheEntry in TheEntries) {
                if (TheEntry.Types.Contains(DataEntryType.Minimum)) {
                    entryMinimum = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Average)) {
                    entryAverage = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Maximum)) {
                    entryMaximum = TheEntry;
                } else {
                    throw new NotSupportedException("Entry does not contain a required type.");
                }
            }

            PQSTableRow row = new PQSTableRow();

            row.Cells.Add(PQSTableCell.CreateLabel(entry));
            if (entryMinimum != null) {
                row.Cells.Add(PQSTableCell.CreateYValue(entryMinimum));
            }
            if (entryAverage != null) {
                row.Cells.Add(PQSTableCell.CreateYValue(entryAverage));
            }
            if (entryMaximum != null) {
                row.Cells.Add(PQSTableCell.CreateYValue(entryMaximum));
            }
            // The time columns come after all three value columns, in Min then Max order, matching
            // the "Min Time" and "Max Time" headers. Average never gets a time column.
            if (entryMinimum != null && WantMinMaxTimes) {
                // The waveform time and tick multiple are passed through unchanged; the default
                // multiple of 1 leaves the X value in raw ticks.
                row.Cells.Add(PQSTableCell.CreateXValue(entryMinimum, TheWaveformTime, TheMultipleInTicks));
            }
            if (entryMaximum != null && WantMinMaxTimes) {
                row.Cells.Add(PQSTableCell.CreateXValue(entryMaximum, TheWaveformTime, TheMultipleInTicks));
            }

            return row;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from an array of <see cref="DataTableEntry"/>s.
        /// This creates a header row for an IEN table.
        /// </summary>
        /// <remarks>
        /// Every entry in the array must have the type <see cref="DataEntryType.Import"/>, <see cref="DataEntryType.Export"/>, or <see cref="DataEntryType.Net"/>.
        /// </remarks>
        /// <param name="TheEntries">The entries of type <see cref="DataTableEntry"/> to use for creating the headers.</param>
        /// <returns>A row with the headers from the <paramref name="TheEntries"/>.</returns>
        /// <exception cref="NotSupportedException">
        /// An entry does not contain a required type.
        /// </exception>
        public static PQSTableRow CreateIENHeader(DataTableEntry[] TheEntries)
        {
            DataTableEntry entryImport = null;
            DataTableEntry entryExport = null;
            DataTableEntry entryNet = null;

            // Import wins over Export and Export over Net when an entry carries more than one
            // type. The same order is used in CreateIENRow so the header and value columns line
            // up.
            foreach (DataTableEntry TheEntry in TheEntries) {
                if (TheEntry.Types.Contains(DataEntryType.Import)) {
                    entryImport = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Export)) {
                    entryExport = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Net)) {
                    entryNet = TheEntry;
                } else {
                    throw new NotSupportedException("Entry does not contain a required type.");
                }
            }

            PQSTableRow row = new PQSTableRow();

            row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, String.Empty));  //add empty cell for row labels

            if (entryImport != null) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Import"));
            }
            if (entryExport != null) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Export"));
            }
            if (entryNet != null) {
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, "Net"));
            }

            return row;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from an array of <see cref="DataTableEntry"/>s.
        /// This creates a row of values for an IEN table.
        /// </summary>
        /// <remarks>
        /// Every entry in the array must have the type <see cref="DataEntryType.Import"/>, <see cref="DataEntryType.Export"/>, or <see cref="DataEntryType.Net"/>.
        /// </remarks>
        /// <param name="TheEntries">The entries of type <see cref="DataTableEntry"/> to use for creating the rows.</param>
        /// <returns>A row with the values from the <paramref name="TheEntries"/>.</returns>
        /// <exception cref="NotSupportedException">
        /// An entry does not contain a required type.
        /// </exception>
        public static PQSTableRow CreateIENRow(DataTableEntry[] TheEntries)
        {
            // Throws on an empty array; the label comes from the first entry.
            DataTableEntry entry = TheEntries.First();
            DataTableEntry entryImport = null;
            DataTableEntry entryExport = null;
            DataTableEntry entryNet = null;

            foreach (DataTableEntry TheEntry in TheEntries) {
                if (TheEntry.Types.Contains(DataEntryType.Import)) {
                    entryImport = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Export)) {
                    entryExport = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Net)) {
                    entryNet = TheEntry;
                } else {
                    throw new NotSupportedException("Entry does not contain a required type.");
                }
            }

            PQSTableRow row = new PQSTableRow();

            row.Cells.Add(PQSTableCell.CreateLabel(entry));
            if (entryImport != null) {
                row.Cells.Add(PQSTableCell.CreateYValue(entryImport));
            }
            if (entryExport != null) {
                row.Cells.Add(PQSTableCell.CreateYValue(entryExport));
            }
            if (entryNet != null) {
                row.Cells.Add(PQSTableCell.CreateYValue(entryNet));
            }

            return row;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from an array of <see cref="DataTableEntry"/>s.
        /// This creates a header row for an Above/Below Limit table.
        /// </summary>
        /// <remarks>
        /// Every entry in the array must have the type <see cref="DataEntryType.Above"/>, <see cref="DataEntryType.Below"/>, or <see cref="DataEntryType.Within"/>.
        /// </remarks>
        /// <param name="TheEntries">The entries of type <see cref="DataTableEntry"/> to use for creating the headers.</param>
        /// <param name="TheLimit">The limit that the entries are above or below.</param>
        /// <returns>A row with the headers from the <paramref name="TheEntries"/>.</returns>
        /// <exception cref="NotSupportedException">
        /// An entry does not contain a required type.
        /// </exception>
        public static PQSTableRow CreateLimitHeader(DataTableEntry[] TheEntries, DataLimit TheLimit)
        {
            const String aboveSymbol = "% Above ";
            const String belowSymbol = "% Below ";

            DataTableEntry entryAbove = null;
            DataTableEntry entityBelow = null;
            DataTableEntry entryWithin = null;

            // Above is checked before Below and Within, matching CreateLimitRow so the value cells
            // fall under the right percentage headers.
            foreach (DataTableEntry TheEntry in TheEntries) {
                if (TheEntry.Types.Contains(DataEntryType.Above)) {
                    entryAbove = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Below)) {
                    entityBelow = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Within)) {
                    entryWithin = TheEntry;
                } else {
                    throw new NotSupportedException("Entry does not contain a required type.");
                }
            }

            PQSTableRow row = new PQSTableRow();

            row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, String.Empty));  //add empty cell for row labels

            if (entryAbove != null) {
                // The limit's Maximum goes into the Above header and its Minimum into the Below
                // header; the limit itself is never checked here, so a null TheLimit only fails
                // once an Above or Below entry exists.
                string limitMax = TheLimit.Maximum.ToString();
                string unit = entryAbove.ResultEntry.Unit;

                string text;
                // Power factors leave the unit off; every other
                // quantity appends it after a space, giving for a limit of 253 with unit "V" the
                // text "% Above 253 V".
                switch (entryAbove.Code.Quantity) {
                    case QUANTITY.POWER_FACTOR:
                    case QUANTITY.PF_CH4:
                        text = aboveSymbol + limitMax;
                        break;
                    default:
                        text = aboveSymbol + limitMax + " " + unit;
                        break;
                }

                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, text));
            }

            if (entityBelow != null) {
                string limitMin = TheLimit.Minimum.ToString();
                string unit = entityBelow.ResultEntry.Unit;

                string text;
                // Same unit rule as the Above header, but built from the limit's Minimum, so a
                // limit of 207 with unit "V" gives "% Below 207 V".
                switch (entityBelow.Code.Quantity) {
                    case QUANTITY.POWER_FACTOR:
                    case QUANTITY.PF_CH4:
                        text = belowSymbol + limitMin;
                        break;
                    default:
                        text = belowSymbol + limitMin + " " + unit;
                        break;
                }

                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, text));
            }

            if (entryWithin != null) {
                // The Within header never shows limit values or units, so it reads the same
                // whatever the limit is.
                string text = "% Within Limits";
                row.Cells.Add(new PQSTableCell(PQSTableCell.TextType.Label, PQSTableCell.TextAlignType.Center, text));
            }

            return row;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="PQSTableRow"/> from an array of <see cref="DataTableEntry"/>s.
        /// This creates a row of values for an Above/Below Limit table.
        /// </summary>
        /// <remarks>
        /// Every entry in the array must have the type <see cref="DataEntryType.Above"/>, <see cref="DataEntryType.Below"/>, or <see cref="DataEntryType.Within"/>.
        /// </remarks>
        /// <param name="TheEntries">The entries of type <see cref="DataTableEntry"/> to use for creating the rows.</param>
        /// <returns>A row with the values from the <paramref name="TheEntries"/>.</returns>
        /// <exception cref="NotSupportedException">
        /// An entry does not contain a required type.
        /// </exception>
        public static PQSTableRow CreateLimitRow(DataTableEntry[] TheEntries)
        {
            // Throws on an empty array; the row label comes from the first entry even when that
            // entry is the Below or Within one.
            DataTableEntry entry = TheEntries.First();
            DataTableEntry entryAbove = null;
            DataTableEntry entryBelow = null;
            DataTableEntry entryWithin = null;

            foreach (DataTableEntry TheEntry in TheEntries) {
                if (TheEntry.Types.Contains(DataEntryType.Above)) {
                    entryAbove = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Below)) {
                    entryBelow = TheEntry;
                } else if (TheEntry.Types.Contains(DataEntryType.Within)) {
                    entryWithin = TheEntry;
                } else {
                    throw new NotSupportedException("Entry does not contain a required type.");
                }
            }

            PQSTableRow row = new PQSTableRow();

            // Value cells use CreateLimitYValue rather than CreateYValue, keeping limit
            // percentages apart from the MAM and IEN values.
            row.Cells.Add(PQSTableCell.CreateLabel(entry));
            if (entryAbove != null) {
                row.Cells.Add(PQSTableCell.CreateLimitYValue(entryAbove));
            }
            if (entryBelow != null) {
                row.Cells.Add(PQSTableCell.CreateLimitYValue(entryBelow));
            }
            if (entryWithin != null) {
                row.Cells.Add(PQSTableCell.CreateLimitYValue(entryWithin));
            }

            return row;
        }

        #endregion
    }
}
