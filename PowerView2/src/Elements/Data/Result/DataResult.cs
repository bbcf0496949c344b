using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PQProFramework;
using PQProFramework.Extensions;

namespace PowerView2.Elements.Data.Result
{
    /// <summary>
    ///     Represents a column of results.
    /// </summary>
    public class DataResult
    {
        private const PowerView2.Elements.Data.Enumerations.DataEntryType LimitTypeRequirement = PowerView2.Elements.Data.Enumerations.DataEntryType.Average;

        /// <summary>
        ///     Separator for lines in the case that each column would have multiple lines.
        /// </summary>
        /// <remarks>
        ///     The "Lines" refer to lines in the CSV file.
        /// </remarks>
        public static readonly string LinesSeparator = "|";

        public const double NullDataValue = -999;

        private double ManualMinimumX;
        private double ManualMaximumX;
        private bool AutoZoomed;

        private double ManualMinimumY;
        private double ManualMaximumY;

        /// <summary>
        ///     The code that defines this column.
        /// </summary>
        public QuantityUUID Code { get; private set; }

        /// <summary>
        ///     The data entries in order based on the trend configuration.
        /// </summary>
        public DataResultEntry[] Entries { get; private set; }

        /// <summary>
        ///     Overrides the text shown for the code.
        /// </summary>
        public string CodeTextOverride { get; private set; }

        /// <summary>
        ///     The interval in minutes for this column.
        /// </summary>
        public double? Interval { get; private set; }

        // Waveform properties.

        /// <summary>
        ///     The time of the waveform.
        /// </summary>
        public DateTime? WaveformTime { get; private set; }

        /// <summary>
        ///     The harmonic number of the waveform.
        /// </summary>
        public double? WaveformHarmonicNumber { get; private set; }

        /// <summary>
        ///     The record number of the waveform.
        /// </summary>
        public int? WaveformRecord { get; private set; }

        /// <summary>
        ///     The limit defintion in this column.
        /// </summary>
        public PowerView2.Elements.Data.Limit.DataLimit Limit { get; private set; }

        /// <summary>
        ///     The thresholds for event.
        /// </summary>
        public PowerView2.Elements.Data.Threshold.DataEventThreshold[] EventThresholds { get; private set; }

        /// <summary>
        ///     Creates a new instance of <see cref="DataResult" />.
        /// </summary>
        /// <param name="TheCode">The code.</param>
        /// <param name="TheEntries">The entries.</param>
        /// <param name="TheManualMinimumX">The minimum X value in units of days.</param>
        /// <param name="TheManualMaximumX">The maximum X value in units of days.</param>
        /// <param name="TheAutoZoomed">
        ///     If the limit should be auto zoomed.
        /// </param>
        /// <param name="TheManualMinimumY">The minimum Y value.</param>
        /// <param name="TheManualMaximumY">The maximum Y value.</param>
        /// <param name="TheCodeTextOverride">The text to override the default on the code.</param>
        /// <param name="TheInterval">The interval.</param>
        /// <param name="TheWaveformTime">The waveform time.</param>
        /// <param name="TheWaveformHarmonicNumber">The waveform harmonic number.</param>
        /// <param name="TheWaveformRecord">The waveform record number.</param>
        /// <param name="TheLimit">The data limit definition.</param>
        /// <param name="TheEventThresholds">The event thresholds.</param>
        public DataResult(
            QuantityUUID TheCode,
            DataResultEntry[] TheEntries,
            double TheManualMinimumX,
            double TheManualMaximumX,
            bool TheAutoZoomed,
            double TheManualMinimumY,
            double TheManualMaximumY,
            string TheCodeTextOverride = null,
            double? TheInterval = null,
            DateTime? TheWaveformTime = null,
            double? TheWaveformHarmonicNumber = null,
            int? TheWaveformRecord = null,
            PowerView2.Elements.Data.Limit.DataLimit TheLimit = null,
            PowerView2.Elements.Data.Threshold.DataEventThreshold[] TheEventThresholds = null)
        {
            Code = TheCode;
            // The entries are copied before sorting, so the caller's array keeps its order; the
            // entries themselves are shared.
            Entries = (DataResultEntry[])TheEntries.Clone();
            // Sorting here gives every table, listing and graph the same subset order, which the
            // legend indices and subset colours rely on.
            Array.Sort(Entries, new DataResultEntry.Comparer());
            ManualMinimumX = TheManualMinimumX;
            ManualMaximumX = TheManualMaximumX;
            AutoZoomed = TheAutoZoomed;
            ManualMinimumY = TheManualMinimumY;
            ManualMaximumY = TheManualMaximumY;
            CodeTextOverride = TheCodeTextOverride;
            Interval = TheInterval;
            WaveformTime = TheWaveformTime;
            WaveformHarmonicNumber = TheWaveformHarmonicNumber;
            WaveformRecord = TheWaveformRecord;
            Limit = TheLimit;
            EventThresholds = TheEventThresholds;
        }

        /// <summary>
        /// True only when Minimum, Average and Maximum each appear in at least one entry.
        /// </summary>
        private bool HasMAM()
        {
            // All the following types must be present.
            bool MinimumPresent = false;
            bool AveragePresent = false;
            bool MaximumPresent = false;

            // Scan for presense.
            foreach (DataResultEntry Entry in Entries)
            {
                // The checks are exclusive, so an entry that carries Minimum is never counted
                // toward Average or Maximum.
                if (Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Minimum))
                {
                    // Minimum is present.
                    MinimumPresent = true;
                }
                else if (Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Average))
                {
                    // Average is present.
                    AveragePresent = true;
                }
                else if (Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Maximum))
                {
                    // Maximum is present.
                    MaximumPresent = true;
                }
            }

            // Check if all of the above types are present.
            return MinimumPresent && AveragePresent && MaximumPresent;
        }

        /// <summary>
        /// Keeps the entries the trend configuration selects, in the sorted order of Entries.
        /// </summary>
        private DataResultEntry[] GetSelectedEntries(PowerView2.Configurations.TrendConfiguration TheTrend)
        {
            // Create collection to hold selected entries.
            List<DataResultEntry> SelectedEntries = new List<DataResultEntry>();

            // Loop each entry.
            foreach (DataResultEntry Entry in Entries)
            {
                // Determine if the entry is selected.
                if (Entry.GetSelected(TheTrend))
                {
                    // Add the entry.
                    SelectedEntries.Add(Entry);
                }
            }

            // Return result.
            return SelectedEntries.ToArray();
        }

        /// <summary>
        /// Gives the rectangle for the limit band: the manual X range and the band's Y range. Limit
        /// must not be null.
        /// </summary>
        private void GetLRTBForLimit(out double TheLeft, out double TheRight, out double TheTop, out double TheBottom)
        {
            // Get manual minimum and maximums.
            TheLeft = ManualMinimumX;
            TheRight = ManualMaximumX;

            // Find the graph to draw.
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    // For phase shift the band is symmetric around zero: a limit minimum of 0.9
                    // gives a top of 0.1 and a bottom of -0.1, and the limit maximum is not used.
                    TheTop = 1.0 - Limit.Minimum;
                    TheBottom = -(1.0 - Limit.Minimum);
                    break;
                default:
                    // For other quantities the band runs from the limit minimum up to the limit
                    // maximum, and spans the whole manual X range.
                    TheTop = Limit.Maximum;
                    TheBottom = Limit.Minimum;
                    break;
            }
        }

        private void SetGraphMethod(Gigasoft.ProEssentials.Pesgo TheGraph)
        {
            // Find the graphing method.
            var Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Line;
            // Harmonic waveforms are drawn as bars, one per harmonic number; everything else is
            // drawn as lines.
            switch (Code.TabType)
            {
                case TabType.WAVEFORM:
                    // Check if this is harmonics.
                    if (Code.Qualifier == QUALIFIER.HARMONICS)
                    {
                        // Generate bars on a per column basis.
                        Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Bar;
                    }
                    break;
            }

            // Set the method.
            TheGraph.PePlot.Method = Method;
        }

        private void SetGraphXAxisLabel(Gigasoft.ProEssentials.Pesgo TheGraph)
        {
            // Initialize label.
            string Label;

            // Find the label to use.
            switch (Code.TabType)
            {
                case TabType.WAVEFORM:
                case TabType.CURRENT_INRUSH:
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_UO:
                    // Check for harmonics.
                    if (Code.Qualifier == QUALIFIER.HARMONICS)
                    {
                        Label = "numbers";
                    }
                    else
                    {
                        Label = "seconds";
                    }
                    break;
                case TabType.CALCULATED_EVENTS:
                    // Check for time scaling just in case they squeezed the graph.
                    if (Interval.Value >= 60.0)
                    {
                        Label = "minutes";
                    }
                    else
                    {
                        Label = "seconds";
                    }
                    break;
                default:
                    Label = string.Empty;
                    break;
            }

            // Apply label to graph.
            TheGraph.PeString.XAxisLabel = Label;
        }

        private void SetGraphYAxisLabel(Gigasoft.ProEssentials.Pesgo TheGraph)
        {
            // Find the units.
            string Unit = Entries.First().Unit;
            string Name = Code.Text;

            // Check for override.
            if (CodeTextOverride != null)
            {
                // Use override.
                Name = CodeTextOverride;
            }

            // Check if there is a unit.
            if (!string.IsNullOrEmpty(Unit))
            {
                // Check if this is raw codes.
                if (Unit != "X")
                {
                    // Add the unit in parenthesis.
                    Name += string.Format(" ({0})", Unit);
                }
            }

            // Apply label to graph.
            TheGraph.PeString.YAxisLabel = Name;
        }

        /// <summary>
        /// The legend is filtered the same way as the graph data, so its indices match the subset
        /// numbers.
        /// </summary>
        private void SetGraphLegend(Gigasoft.ProEssentials.Pesgo TheGraph, PowerView2.Configurations.TrendConfiguration TheTrend, Predicate<DataResultEntry> ThePredicate)
        {
            // Find the entries that will be drawn.
            DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), ThePredicate);

            // Create collection to track legend entries.
            PowerView2.Elements.Data.Enumerations.DataEntryType TypePriority;
            List<int> IndexCollection = new List<int>();

            // Get the tpyes.
            if (HasMAM())
            {
                // Find the priority list to display on the graph.
                if (TheTrend.AVGSelected)
                {
                    TypePriority = PowerView2.Elements.Data.Enumerations.DataEntryType.Average;
                }
                else if (TheTrend.MAXSelected)
                {
                    TypePriority = PowerView2.Elements.Data.Enumerations.DataEntryType.Maximum;
                }
                else
                {
                    TypePriority = PowerView2.Elements.Data.Enumerations.DataEntryType.Minimum;
                }

                // Loop collection.
                for (int x = 0; x < FilteredEntries.Length; x++)
                {
                    // Check if this type is included.
                    if (FilteredEntries[x].Types.Contains(TypePriority))
                    {
                        // Add index.
                        IndexCollection.Add(x);
                    }
                }
            }
            else
            {
                // Add all legend indicies.
                for (int x = 0; x < FilteredEntries.Length; x++)
                {
                    // Add index.
                    IndexCollection.Add(x);
                }
            }

            // Loop index collection.
            for (int x = 0; x < IndexCollection.Count; x++)
            {
                // Add the name to the legend.
                TheGraph.PeLegend.SubsetsToLegend[x] = IndexCollection[x];
            }
        }

        /// <summary>
        /// Draws the limit as a light grey polygon from three graph annotations: the start point at
        /// the top left, the corner at the bottom right, and the closing polygon annotation. The
        /// index is advanced past all three so later annotations follow them.
        /// </summary>
        private void SetGraphLimit(Gigasoft.ProEssentials.Pesgo TheGraph, ref int TheAnnotationIndex)
        {
            // Check if there is a limit table.
            if (HasLimitTable())
            {
                // Add region to graph.
                double Left, Right, Top, Bottom;
                GetLRTBForLimit(out Left, out Right, out Top, out Bottom);

                // Set up line starts.
                TheGraph.PeAnnotation.Graph.Color[TheAnnotationIndex] = Color.LightGray;
                TheGraph.PeAnnotation.Graph.Text[TheAnnotationIndex] = string.Empty;
                TheGraph.PeAnnotation.Graph.Type[TheAnnotationIndex] = 46;
                TheGraph.PeAnnotation.Graph.X[TheAnnotationIndex] = Left;
                TheGraph.PeAnnotation.Graph.Y[TheAnnotationIndex] = Top;
                // The annotation index is shared with the event threshold lines, so it must
                // advance by one for each slot used here.
                TheAnnotationIndex++;

                // Set up right.
                TheGraph.PeAnnotation.Graph.Color[TheAnnotationIndex] = Color.LightGray;
                TheGraph.PeAnnotation.Graph.Text[TheAnnotationIndex] = string.Empty;
                TheGraph.PeAnnotation.Graph.Type[TheAnnotationIndex] = 47;
                TheGraph.PeAnnotation.Graph.X[TheAnnotationIndex] = Right;
                TheGraph.PeAnnotation.Graph.Y[TheAnnotationIndex] = Bottom;
                TheAnnotationIndex++;

                // Set up polygon.
                TheGraph.PeAnnotation.Graph.Color[TheAnnotationIndex] = Color.LightGray;
                TheGraph.PeAnnotation.Graph.Text[TheAnnotationIndex] = string.Empty;
                TheGraph.PeAnnotation.Graph.Type[TheAnnotationIndex] = 55;
                TheGraph.PeAnnotation.Graph.X[TheAnnotationIndex] = Right;
                TheGraph.PeAnnotation.Graph.Y[TheAnnotationIndex] = Bottom;
                TheAnnotationIndex++;
            }
        }

        /// <summary>
        /// Adds a thin black horizontal line for each event threshold whose channel number, 1 to 4,
        /// matches a channel type present in the shown entries; thresholds with other channel
        /// numbers are never drawn.
        /// </summary>
        private void SetGraphEventThresholds(Gigasoft.ProEssentials.Pesgo TheGraph, DataResultEntry[] TheFilteredEntries, ref int TheAnnotationIndex)
        {
            // Find the type in each filtered entry.
            HashSet<PowerView2.Elements.Data.Enumerations.DataEntryType> TypeCollection = new HashSet<PowerView2.Elements.Data.Enumerations.DataEntryType>(
                TheFilteredEntries.SelectMany(FilteredEntry => FilteredEntry.Types));

            // Check if there is any event thresholds.
            if (EventThresholds != null)
            {
                // Check if the event threshold is in the type collection. It must match both type and number.
                foreach (PowerView2.Elements.Data.Threshold.DataEventThreshold EventThreshold in EventThresholds)
                {
                    if ((EventThreshold.ChannelNumber == 1 &&
                         TypeCollection.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._1)) ||
                        (EventThreshold.ChannelNumber == 2 &&
                         TypeCollection.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._2)) ||
                        (EventThreshold.ChannelNumber == 3 &&
                         TypeCollection.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._3)) ||
                        (EventThreshold.ChannelNumber == 4 &&
                         TypeCollection.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4)))
                    {
                        // Add line to indicate the threshold.
                        TheGraph.PeAnnotation.Line.YAxis[TheAnnotationIndex] = EventThreshold.Threshold;
                        TheGraph.PeAnnotation.Line.YAxisColor[TheAnnotationIndex] = Color.Black;
                        TheGraph.PeAnnotation.Line.YAxisType[TheAnnotationIndex] = Gigasoft.ProEssentials.Enums.LineAnnotationType.ThinSolid;
                        TheGraph.PeAnnotation.Line.YAxisInFront[TheAnnotationIndex] = Gigasoft.ProEssentials.Enums.AnnotationInFront.GraphBottomInBack;
                        // Each line uses its own slot, starting at the index left by the limit
                        // band.
                        TheAnnotationIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites axis tick labels. For power factor on Y the stored value is converted before
        /// display; on X only whole day values become dates, so fractional ticks keep the graph's
        /// own label.
        /// </summary>
        private void SetGridNumber(Gigasoft.ProEssentials.EventArg.CustomGridNumberEventArgs e)
        {
            // Check axis.
            switch (e.AxisType)
            {
                case Gigasoft.ProEssentials.Enums.CustomGridNumberType.Y1:
                    // Find the type.
                    switch (Code.TabType)
                    {
                        case TabType.TREND:
                        case TabType.CALCULATED_EVENTS:
                            // Check for power factor.
                            if (Code.Quantity == QUANTITY.POWER_FACTOR || Code.Quantity == QUANTITY.PF_CH4)
                            {
                                // Convert value from digital specified by PQHW-508 to SI.
                                e.NumberString = PowerView2.Elements.PF.PFHandler.GetValue(e.NumberValue).ToString();
                            }
                            break;
                    }
                    break;
                case Gigasoft.ProEssentials.Enums.CustomGridNumberType.X1:
                    // Find the type.
                    switch (Code.TabType)
                    {
                        case TabType.TREND:
                            // Check if this number is a day, and is a whole number.
                            if (e.NumberValue % 1 == 0)
                            {
                                // Convert to day.
                                e.NumberString = PQProFramework.Helpers.TimeHelper.FromDaysOffset(e.NumberValue).ToString("MMM dd yyyy");
                            }
                            break;
                    }
                    break;
            }
        }

        private void ModifyGraph(Gigasoft.ProEssentials.Pesgo TheGraph)
        {
            char Seperator = ' ';
            int ExtraSeperationCount = 5;
            string ExtraSeperation = new string(Seperator, 10);
            string Lead, Lag, Y;
            var Range = TheGraph.PeGrid.Configure.ManualScaleControlY;
            double MinY;
            double MaxY;
            double LeftX;
            double RightX;
            double TopY;
            double BottomY;
            double DeltaY;
            double ZoomScale = 0.1;
            string YAxisFull;

            // Reset for time padding.
            TheGraph.PeFunction.Reinitialize();

            // Check if auto zoom is selected.
            if (AutoZoomed)
            {
                // Check for types which require the limit table
                if (HasLimitTable())
                {
                    // Get manual minimum and maximums.
                    MinY = TheGraph.PeGrid.Configure.ManualMinY;
                    MaxY = TheGraph.PeGrid.Configure.ManualMaxY;

                    // Get the region.
                    GetLRTBForLimit(out LeftX, out RightX, out TopY, out BottomY);

                    // Find the delta.
                    DeltaY = TopY - BottomY;

                    // Apply zoom.
                    BottomY = BottomY - (DeltaY * ZoomScale);
                    TopY = TopY + (DeltaY * ZoomScale);

                    // Process MinY.
                    if (MinY > BottomY)
                    {
                        MinY = BottomY;
                    }

                    // Process MaxY.
                    if (MaxY < TopY)
                    {
                        MaxY = TopY;
                    }

                    // Assign the min and max.
                    TheGraph.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                    TheGraph.PeGrid.Configure.ManualMinY = MinY;
                    TheGraph.PeGrid.Configure.ManualMaxY = MaxY;
                }

                // Determine if this is phase shift.
                switch (Code.Quantity)
                {
                    case QUANTITY.POWER_FACTOR:
                    case QUANTITY.PF_CH4:
                        // Find the scale.
                        MinY = TheGraph.PeGrid.Configure.ManualMinY;
                        MaxY = TheGraph.PeGrid.Configure.ManualMaxY;

                        // Ensure that it is within the range.
                        if (MinY > 0)
                        {
                            // Set zero.
                            MinY = 0;
                        }

                        // Check the minimum.
                        if (MinY < -1)
                        {
                            // Set one.
                            MinY = -1;
                        }

                        // Ensure that it is within the range.
                        if (MaxY < 0)
                        {
                            // Set zero.
                            MaxY = 0;
                        }

                        // Check the maximum.
                        if (MaxY > 1)
                        {
                            // Set one.
                            MaxY = 1;
                        }

                        // Assign the min and max.
                        TheGraph.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                        TheGraph.PeGrid.Configure.ManualMinY = MinY;
                        TheGraph.PeGrid.Configure.ManualMaxY = MaxY;
                        break;
                }
            }

            // Get the axis label
            switch (Code.Quantity)
            {
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    // Find the scale.
                    MinY = TheGraph.PeGrid.Configure.ManualMinY;
                    MaxY = TheGraph.PeGrid.Configure.ManualMaxY;

                    // Create axis label.
                    Lead = string.Empty;
                    // Negative values are labelled Lead and positive values Lag; a side that is
                    // not on the scale gets blank padding only, which keeps the name centred.
                    if (MinY < 0)
                    {
                        // Show it is lead.
                        Lead = "Lead";
                    }

                    // Format.
                    Lead = Lead.PadLeft(ExtraSeperationCount, Seperator);
                    Lag = string.Empty;
                    if (MaxY > 0)
                    {
                        // Show it is lag.
                        Lag = "Lag";
                    }

                    // Format.
                    Lag = Lag.PadRight(ExtraSeperationCount, Seperator);

                    // Create y axis label.
                    Y = Code.Text;
                    // The result is Lead, ten spaces, the code text, ten spaces and Lag, with Lead
                    // at the low end of the axis and Lag at the high end.
                    YAxisFull = Lead + ExtraSeperation + Y + ExtraSeperation + Lag;

                    // Apply label to graph.
                    TheGraph.PeString.YAxisLabel = YAxisFull;

                    break;
            }
        }

        private void DrawFooter(Bitmap TheGraphBitmap)
        {
            // Check the type.
            switch (Code.TabType)
            {
                case TabType.WAVEFORM:
                    using (Graphics Graphics = Graphics.FromImage(TheGraphBitmap))
                    {
                        // 8 * 11.264 / 8 is 11.264 pixels, so the footer text has a fixed pixel
                        // size whatever the screen DPI.
                        using (Font Font = new Font("Arial", 8 * 11.264F / 8, GraphicsUnit.Pixel))
                        {
                            // Check for time.
                            if (WaveformTime.HasValue)
                            {
                                // Generate the time.
                                string Time = WaveformTime.Value.ToString("yyyy/MM/dd HH:mm:ss.fff");

                                // Draw it at the bottom.
                                Graphics.DrawString(Time, Font, Brushes.Black, 0, TheGraphBitmap.Height - Font.Height);
                            }

                            // Check for record number.
                            if (WaveformRecord.HasValue)
                            {
                                // Generate the record number.
                                string Record = "Record #" + (WaveformRecord.Value + 1);

                                // Determine the rectangle of the text.
                                SizeF RecordSize = Graphics.MeasureString(Record, Font);

                                // Draw it at the bottom right corner.
                                Graphics.DrawString(Record, Font, Brushes.Black, TheGraphBitmap.Width - RecordSize.Width, TheGraphBitmap.Height - Font.Height);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        ///     Determines if this column has the max./min./avg. table.
        /// </summary>
        /// <returns>If the column has the max./min./avg. table.</returns>
        public bool HasMAMTable()
        {
            // The min/avg/max table is for non-energy trend columns and waveform power columns.
            return (Code.TabType == TabType.TREND && Code.Qualifier != QUALIFIER.ENERGY) ||
                (Code.TabType == TabType.WAVEFORM && Code.Qualifier == QUALIFIER.POWER);
        }

        /// <summary>
        ///     Determines if this column has the imported/exported/net table.
        /// </summary>
        /// <returns>If the column has the imported/exported/net table.</returns>
        public bool HasIENTable()
        {
            // The import/export/net table is for energy columns, in trend or waveform form.
            return (Code.TabType == TabType.TREND && Code.Qualifier == QUALIFIER.ENERGY) ||
                (Code.TabType == TabType.WAVEFORM && Code.Qualifier == QUALIFIER.ENERGY);
        }

        /// <summary>
        ///     Determines if this column has the above count table.
        /// </summary>
        /// <returns>If the column has the above count table.</returns>
        public bool HasLimitTable()
        {
            return Limit != null;
        }

        /// <summary>
        ///     Creates the data table from the contents of this column.
        /// </summary>
        /// <returns>The max./min./avg. table.</returns>
        /// <param name="TheTrend">The trend configuration.</param>
        /// <exception cref="NotSupportedException">
        ///     The table is not available.
        /// </exception>
        public PowerView2.Elements.Data.Table.DataTable GetMAMTable(PowerView2.Configurations.TrendConfiguration TheTrend)
        {
            // Create filter.
            DataResultEntry[] FilteredEntries = GetSelectedEntries(TheTrend);

            // Create empty table.
            PowerView2.Elements.Data.Table.DataTable ConstructedTable = new PowerView2.Elements.Data.Table.DataTable(Code);

            // This only applies to a normal quantity.
            if (!HasMAMTable())
            {
                // Not supported.
                throw new NotSupportedException("Table is not available.");
            }

            // Check if there is a matched type.
            if (HasMAM())
            {
                // Add entry for each type.
                foreach (DataResultEntry Entry in FilteredEntries)
                {
                    ConstructedTable.Entries.Add(Entry.GetMAMTableEntry());
                }
            }
            else
            {
                // Add entry for each type.
                foreach (DataResultEntry Entry in FilteredEntries)
                {
                    // Check if this has min.
                    if (TheTrend.MINSelected)
                    {
                        // Add minimum entry.
                        ConstructedTable.Entries.Add(Entry.GetMAMTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Minimum));
                    }

                    // Check if this has average.
                    if (TheTrend.AVGSelected)
                    {
                        // Add average entry.
                        ConstructedTable.Entries.Add(Entry.GetMAMTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Average));
                    }

                    // Check if this has max.
                    if (TheTrend.MAXSelected)
                    {
                        // Add maximum entry.
                        ConstructedTable.Entries.Add(Entry.GetMAMTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Maximum));
                    }
                }
            }

            // Return it.
            return ConstructedTable;
        }

        /// <summary>
        ///     Creates the data table from the contents of this column.
        /// </summary>
        /// <returns>The imported/exported/net table.</returns>
        /// <param name="TheTrend">The trend configuration.</param>
        /// <exception cref="NotSupportedException">
        ///     The table is not available.
        /// </exception>
        public PowerView2.Elements.Data.Table.DataTable GetIENTable(PowerView2.Configurations.TrendConfiguration TheTrend)
        {
            // Create filter.
            DataResultEntry[] FilteredEntries = GetSelectedEntries(TheTrend);

            // Create empty table.
            PowerView2.Elements.Data.Table.DataTable ConstructedTable = new PowerView2.Elements.Data.Table.DataTable(Code);

            // This only applies to an energy quatity.
            if (!HasIENTable())
            {
                // Not supported.
                throw new NotSupportedException("Table is not available.");
            }

            // Add entry for each type.
            foreach (DataResultEntry Entry in FilteredEntries)
            {
                // Each entry gives three rows, always in the order import, export, net.
                ConstructedTable.Entries.Add(Entry.GetIENTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Import));
                ConstructedTable.Entries.Add(Entry.GetIENTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Export));
                ConstructedTable.Entries.Add(Entry.GetIENTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Net));
            }

            // Return it.
            return ConstructedTable;
        }

        /// <summary>
        ///     Creates the data table from the contents of this column.
        /// </summary>
        /// <returns>The above count table.</returns>
        /// <param name="TheTrend">The trend configuration.</param>
        /// <exception cref="NotSupportedException">
        ///     The table is not available.
        /// </exception>
        public PowerView2.Elements.Data.Table.DataTable GetLimitTable(PowerView2.Configurations.TrendConfiguration TheTrend)
        {
            // Create filter.
            DataResultEntry[] FilteredEntries = GetSelectedEntries(TheTrend);

            // Create empty table.
            PowerView2.Elements.Data.Table.DataTable ConstructedTable = new PowerView2.Elements.Data.Table.DataTable(Code);

            // This only applies when there is a limit.
            if (!HasLimitTable())
            {
                // Not supported.
                throw new NotSupportedException("Table is not available.");
            }

            // Check for max/min/avg.
            if (HasMAM())
            {
                // Add entry for each type.
                foreach (DataResultEntry Entry in FilteredEntries)
                {
                    // Check the type.
                    if (Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Average))
                    {
                        // Add entries.
                        ConstructedTable.Entries.Add(Entry.GetLimitTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Above, Limit));
                        // Each compared entry gives three rows in the order above, below, within.
                        ConstructedTable.Entries.Add(Entry.GetLimitTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Below, Limit));
                        ConstructedTable.Entries.Add(Entry.GetLimitTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Within, Limit));
                    }
                }
            }
            else
            {
                // Add entry for each type.
                foreach (DataResultEntry Entry in FilteredEntries)
                {
                    // Not average.
                    ConstructedTable.Entries.Add(Entry.GetLimitTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Above, Limit));
                    ConstructedTable.Entries.Add(Entry.GetLimitTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Below, Limit));
                    ConstructedTable.Entries.Add(Entry.GetLimitTableEntry(PowerView2.Elements.Data.Enumerations.DataEntryType.Within, Limit));
                }
            }

            // Return it.
            return ConstructedTable;
        }

        /// <summary>
        ///     Creates the line of demand data.
        /// </summary>
        /// <returns>The line of demand data.</returns>
        /// <param name="TheTrend">The trend configuration.</param>
        /// <param name="TheDemandForm">The demand configuration.</param>
        /// <param name="TheRange">The minimium and maximum indicies.</param>
        public string[] GetLinesForDemand(PowerView2.Configurations.TrendConfiguration TheTrend, DemandForm TheDemandForm, PowerView2.Elements.Pair.MinMaxPair<int> TheRange)
        {
            // Create filter.
            DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), null);

            // Obtain data.
            int Interval = TheDemandForm.getInterval();
            long DemandIntervalInTicks = TimeSpan.TicksPerMinute * Interval;

            // Find the entry of each channel.
            DataResultEntry CH4 = FilteredEntries.Where(Entry => Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._1)).FirstOrDefault();
            DataResultEntry CH3 = FilteredEntries.Where(Entry => Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._2)).FirstOrDefault();
            DataResultEntry CH2 = FilteredEntries.Where(Entry => Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._3)).FirstOrDefault();
            DataResultEntry CH1 = FilteredEntries.Where(Entry => Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4)).FirstOrDefault();
            // The first channel found supplies the timestamps for every line, so all channel
            // entries are expected to share the same X data.
            DataResultEntry Representing = CH4 ?? CH3 ?? CH2 ?? CH1;

            // Find the number of lines.
            int Count = TheRange.Max - TheRange.Min + 1;

            // Prepare to loop.
            int x;
            DateTime Time;
            double Data1 = 0.0;
            double Data2 = 0.0;
            double Data3 = 0.0;
            double Data4 = 0.0;

            // Initialize the lists.
            List<string> Identifiers = new List<string>();
            List<string> Lines = new List<string>();

            // Check if there are enough to list.
            if (Representing != null)
            {
                // Create header.
                Identifiers.Clear();
                Identifiers.Add("Time");
                if (CH4 != null)
                {
                    // Add CH4.
                    Identifiers.Add("CH1");
                }
                if (CH3 != null)
                {
                    // Add CH3.
                    Identifiers.Add("CH2");
                }
                if (CH2 != null)
                {
                    // Add CH2.
                    Identifiers.Add("CH3");
                }
                if (CH1 != null)
                {
                    // Add CH1.
                    Identifiers.Add("Total");
                }
                // The header is only written when at least one channel exists, so an empty result
                // has no lines at all.
                Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));

                // Loop each column.
                for (int i = 0; i < Count; i++)
                {
                    // Get index.
                    x = TheRange.Min + i;

                    // Get time.
                    Time = PQProFramework.Helpers.TimeHelper.FromDaysOffset(Representing.XData[x]).RoundToTicks(DemandIntervalInTicks);

                    // Get the data.
                    if (CH4 != null)
                    {
                        Data1 = CH4.YData[x];
                    }
                    if (CH3 != null)
                    {
                        Data2 = CH3.YData[x];
                    }
                    if (CH2 != null)
                    {
                        Data3 = CH2.YData[x];
                    }
                    if (CH1 != null)
                    {
                        Data4 = CH1.YData[x];
                    }

                    // Create line.
                    Identifiers.Clear();
                    // Only the time of day is printed, so a range that spans midnight repeats
                    // times without dates.
                    Identifiers.Add(Time.ToString("HH:mm:ss"));
                    if (CH4 != null)
                    {
                        // Add CH4.
                        Identifiers.Add(Data1.ToString(CH4.Precision) + " " + CH4.Unit);
                    }
                    if (CH3 != null)
                    {
                        // Add CH3.
                        Identifiers.Add(Data2.ToString(CH3.Precision) + " " + CH3.Unit);
                    }
                    if (CH2 != null)
                    {
                        // Add CH2.
                        Identifiers.Add(Data3.ToString(CH2.Precision) + " " + CH2.Unit);
                    }
                    if (CH1 != null)
                    {
                        // Add CH1.
                        Identifiers.Add(Data4.ToString(CH1.Precision) + " " + CH1.Unit);
                    }

                    // Add the line.
                    Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));
                }
            }

            // Return the data.
            return Lines.ToArray();
        }

        /// <summary>
        ///     Creates the data table from the contents of this column.
        /// </summary>
        /// <returns>The max./min./avg. table.</returns>
        /// <param name="TheTrend">The trend configuration.</param>
        /// <param name="TheRange">The minimium and maximum indicies.</param>
        /// <exception cref="NotSupportedException">
        ///     The table is not available.
        /// </exception>
        public PowerView2.Elements.Data.Table.DataTable GetMAMTableForDemand(PowerView2.Configurations.TrendConfiguration TheTrend, PowerView2.Elements.Pair.MinMaxPair<int> TheRange)
        {
            // Create filter.
            DataResultEntry[] FilteredEntries = GetSelectedEntries(TheTrend);

            // Create empty table.
            PowerView2.Elements.Data.Table.DataTable ConstructedTable = new PowerView2.Elements.Data.Table.DataTable(Code);

            // This only applies to a normal quantity.
            if (!HasMAMTable())
            {
                // Not supported.
                throw new NotSupportedException("Table is not available.");
            }

            // Add entry for each type.
            foreach (DataResultEntry Entry in FilteredEntries)
            {
                // Check if this has min.
                if (TheTrend.MINSelected)
                {
                    // Add minimum entry.
                    ConstructedTable.Entries.Add(Entry.GetMAMTableEntryForDemand(PowerView2.Elements.Data.Enumerations.DataEntryType.Minimum, TheRange));
                }

                // Check if this has average.
                if (TheTrend.AVGSelected)
                {
                    // Add average entry.
                    ConstructedTable.Entries.Add(Entry.GetMAMTableEntryForDemand(PowerView2.Elements.Data.Enumerations.DataEntryType.Average, TheRange));
                }

                // Check if this has max.
                if (TheTrend.MAXSelected)
                {
                    // Add maximum entry.
                    ConstructedTable.Entries.Add(Entry.GetMAMTableEntryForDemand(PowerView2.Elements.Data.Enumerations.DataEntryType.Maximum, TheRange));
                }
            }

            // Return it.
            return ConstructedTable;
        }

        /// <summary>
        ///     Creates the line of kWh data.
        /// </summary>
        /// <returns>The line of kWh data.</returns>
        /// <param name="TheTrend">The trend configuration.</param>
        /// <param name="TheDemandForm">The demand configuration.</param>
        /// <param name="TheRange">The minimum and maximum indicies.</param>
        /// <param name="WantToShowCost">If the cost should be shown.</param>
        public string[] GetLinesForCostHourly(PowerView2.Configurations.TrendConfiguration TheTrend, DemandForm TheDemandForm, PowerView2.Elements.Pair.MinMaxPair<int> TheRange, bool WantToShowCost)
        {
            // Create filter.
            DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), null);

            // Obtain data.
            int Interval = TheDemandForm.getInterval();
            long DemandIntervalInTicks = TimeSpan.TicksPerMinute * Interval;

            // Find the energy and cost channel entries.
            DataResultEntry kWh = FilteredEntries.Where(Entry =>
                        Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4) &&
                        Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Energy)).FirstOrDefault();
            DataResultEntry Cost = FilteredEntries.Where(Entry =>
                        Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4) &&
                        Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Cost)).FirstOrDefault();
            DataResultEntry kWhOrCost;

            // Find the number of lines.
            int Count = TheRange.Max - TheRange.Min + 1;

            // Prepare to loop.
            int x;
            DateTime Time;
            double Total = 0.0;
            double TheCost = 0.0;

            // Initialize the lists.
            List<string> Identifiers = new List<string>();
            List<string> Lines = new List<string>();

            // Find if kWh or kvarh or kvAh or Cost exists
            kWhOrCost = kWh;
            if (WantToShowCost)
            {
                kWhOrCost = kWh ?? Cost;
            }

                if (kWhOrCost != null)
                {
                    // Create header.
                    Identifiers.Clear();
                    Identifiers.Add("Time");
                    if (kWh != null)
                    {
                        // Add CH4.
                        Identifiers.Add("Energy");
                    }
                    // The cost column needs both the request and a cost entry; the energy column
                    // only needs an energy entry.
                    if (WantToShowCost && Cost != null)
                    {
                        // Add Cost.
                        Identifiers.Add("Cost");
                    }
                    Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));

                    // Loop each column.
                    for (int i = 0; i < Count; i++)
                    {
                        // Get index.
                        x = TheRange.Min + i;

                        // Get time.
                        Time = PQProFramework.Helpers.TimeHelper.FromDaysOffset(kWhOrCost.XData[x]).RoundToTicks(DemandIntervalInTicks);

                        // Get the data.
                        if (kWh != null)
                        {
                            Total = kWh.YData[x];
                        }
                        if (WantToShowCost && Cost != null)
                        {
                            TheCost = Cost.YData[x];
                        }

                        // Create line.
                        Identifiers.Clear();
                        Identifiers.Add(Time.ToString("HH:mm:ss"));
                        if (kWh != null)
                        {
                            // Add CH4.
                            Identifiers.Add(Total.ToString(kWh.Precision) + " " + kWh.Unit);
                        }
                        if (WantToShowCost && Cost != null)
                        {
                            // Add Cost.
                            Identifiers.Add(Cost.Unit + TheCost.ToString("0.00"));
                        }

                        // Add the line.
                        Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));
                    }
                }


                // Return the data.
                return Lines.ToArray();
            }

            /// <summary>
            ///     Creates the line of kWh data.
            /// </summary>
            /// <returns>The line of kWh data.</returns>
            /// <param name="TheTrend">The trend configuration.</param>
            /// <param name="TheDemandForm">The demand configuration.</param>
            /// <param name="WantToShowCost">If the cost should be shown.</param>
            public string[] GetLinesForCostDaily(PowerView2.Configurations.TrendConfiguration TheTrend, DemandForm TheDemandForm, bool WantToShowCost)
            {
                // Create filter.
                DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), null);

                // Obtain data.
                int Interval = TheDemandForm.getInterval();
                long DemandIntervalInTicks = TimeSpan.TicksPerMinute * Interval;

                // Find the kWh, kvarh, kvAh or Cost. channel entry.
                DataResultEntry kWh = FilteredEntries.Where(Entry =>
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4) &&
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Energy)).FirstOrDefault();
                DataResultEntry Cost = FilteredEntries.Where(Entry =>
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4) &&
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Cost)).FirstOrDefault();
                DataResultEntry kWhOrCost;


                // Prepare to loop.
                DateTime Time;
                double Total = 0.0;
                double TheCost = 0.0;

                // Initialize the lists.
                List<string> Identifiers = new List<string>();
                List<string> Lines = new List<string>();

            // Find if kWh or kvarh or kvAh or Cost exists
            kWhOrCost = kWh;
            if (WantToShowCost)
            {
                kWhOrCost = kWh ?? Cost;
            }

                if (kWhOrCost != null)
                {
                    // Create header.
                    Identifiers.Clear();
                    Identifiers.Add("Date");
                    if (kWh != null)
                    {
                        // Add CH4.
                        Identifiers.Add("Energy");
                    }
                    if (WantToShowCost && Cost != null)
                    {
                        // Add Cost.
                        Identifiers.Add("Cost");
                    }
                    Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));

                    // Loop each column.
                    for (int i = 0; i < kWhOrCost.XData.Length; i++)
                    {
                        // Get time.
                        Time = PQProFramework.Helpers.TimeHelper.FromDaysOffset(kWhOrCost.XData[i]).RoundToTicks(DemandIntervalInTicks);

                        // Get the data.
                        if (kWh != null)
                        {
                            Total = kWh.YData[i];
                        }
                        if (WantToShowCost && Cost != null)
                        {
                            TheCost = Cost.YData[i];
                        }

                        // Create line.
                        Identifiers.Clear();
                        // Each line is one date, so this listing expects one point per day.
                        Identifiers.Add(Time.ToString(@"yyyy/MM/dd"));
                        if (kWh != null)
                        {
                            // Add CH4.
                            Identifiers.Add(Total.ToString(kWh.Precision) + " " + kWh.Unit);
                        }
                        if (WantToShowCost && Cost != null)
                        {
                            // Add Cost.
                            Identifiers.Add(Cost.Unit + TheCost.ToString("0.00"));
                        }

                        // Add the line.
                        Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));
                    }
                }

                // Return the data.
                return Lines.ToArray();
            }

            /// <summary>
            ///     Creates the line of kWh data.
            /// </summary>
            /// <returns>The line of kWh data.</returns>
            /// <param name="TheTrend">The trend configuration.</param>
            /// <param name="TheDemandForm">The demand configuration.</param>
            /// <param name="WantToShowCost">If the cost should be shown.</param>
            public string[] GetLinesForCostWeekly(PowerView2.Configurations.TrendConfiguration TheTrend, DemandForm TheDemandForm, bool WantToShowCost)
            {
                // Create filter.
                DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), null);

                // Obtain data.
                int Interval = TheDemandForm.getInterval();
                long DemandIntervalInTicks = TimeSpan.TicksPerMinute * Interval;

                // Find the kWh, kvarh, kVAh, or Cost channel entry.
                DataResultEntry kWh = FilteredEntries.Where(Entry =>
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4) &&
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Energy)).FirstOrDefault();
                DataResultEntry Cost = FilteredEntries.Where(Entry =>
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType._4) &&
                            Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Cost)).FirstOrDefault();
                DataResultEntry kWhOrCost;

            // Prepare to loop.
            DateTime StartTime, EndTime;
                double kWhGTTotal = 0.0;
                double CostTotal = 0.0;

                // Initialize the lists.
                List<string> Identifiers = new List<string>();
                List<string> Lines = new List<string>();

            // Find if kWh or kvarh or Cost exists
            kWhOrCost = kWh;
            if (WantToShowCost)
            {
                kWhOrCost = kWh ?? Cost;
            }

                if (kWhOrCost != null)
                {
                    // Create header.
                    Identifiers.Clear();
                    Identifiers.Add("Week");
                    if (kWh != null)
                    {
                        // Add CH4.
                        Identifiers.Add("Energy");
                    }
                    if (WantToShowCost && Cost != null)
                    {
                        // Add Cost.
                        Identifiers.Add("Cost");
                    }
                    Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));

                    // Loop each column.
                    for (int i = 0; i < kWhOrCost.XData.Length; i++)
                    {
                        // Get time.
                        PQProFramework.Extensions.DateTimeExtension.ObtainWeekends(PQProFramework.Helpers.TimeHelper.FromDaysOffset(kWhOrCost.XData[i]).RoundToTicks(DemandIntervalInTicks), out StartTime, out EndTime);

                        // Get the data.
                        if (kWh != null)
                        {
                            kWhGTTotal = kWh.YData[i];
                        }
                        if (WantToShowCost && Cost != null)
                        {
                            CostTotal = Cost.YData[i];
                        }

                        // Create line.
                        Identifiers.Clear();
                        Identifiers.Add(StartTime.ToString(@"yyyy/MM/dd") + " to " + EndTime.ToString(@"yyyy/MM/dd"));
                        if (kWh != null)
                        {
                            // Add CH4.
                            Identifiers.Add(kWhGTTotal.ToString(kWh.Precision) + " " + kWh.Unit);
                        }
                        if (WantToShowCost && Cost != null)
                        {
                            // Add Cost.
                            Identifiers.Add(Cost.Unit + CostTotal.ToString("0.00"));
                        }
                        // Add the line.
                        Lines.Add(string.Join(LinesSeparator, Identifiers.ToArray()));

                    }
                }

                // Return the data.
                return Lines.ToArray();
            }

            /// <summary>
            ///     Creates the graph bitmap from this column.
            /// </summary>
            /// <returns>The graph bitmap.</returns>
            /// <param name="TheSize">The size of the graphing area.</param>
            /// <param name="TheTrend">The trend configuration.</param>
            /// <param name="IsEmpty">If this graph is empty.</param>
            /// <param name="ThePredicate">The filtering predicate.</param>
            public Bitmap GetGraphBitmap(Size TheSize, PowerView2.Configurations.TrendConfiguration TheTrend, out bool IsEmpty, Predicate<DataResultEntry> ThePredicate = null)
            {
                // Create filter.
                DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), ThePredicate);

                // Variables.
                double XBuffer = 0;
                float YBuffer = 0;
                DataResultEntry Entry;
                int Subsets = FilteredEntries.Length;
                int Points = 1;
                int Annotation = 0;
                IsEmpty = true;

                // Check for empty.
                if (FilteredEntries.Length > 0)
                {
                    // Not empty.
                    IsEmpty = false;

                    // Generate the number of points.
                    Points = FilteredEntries.First().XData.Length;
                }

                // Make the initial graph which will be destroyed after.
                using (Gigasoft.ProEssentials.Pesgo Graph = new Gigasoft.ProEssentials.Pesgo())
                {
                    // Setup graph for launch.
                    Graph.PeColor.GraphBackground = Color.White;
                    // Only trend columns use date-time mode, where X values are days; waveform and
                    // event columns keep plain numbers.
                    switch (Code.TabType)
                    {
                        case TabType.TREND:
                            Graph.PeData.DateTimeMode = true;
                            Graph.PeData.DateTimeMilliSeconds = true;
                            break;
                    }
                    // Points equal to -999 are treated as missing and leave a gap.
                    Graph.PeData.NullDataValueX = NullDataValue;
                    Graph.PeData.NullDataValue = NullDataValue;
                    Graph.PeData.UsingXDataii = true;
                    Graph.PeData.UsingYDataii = false;
                    // Only the X data is packed sequential and Y is not, because each subset is
                    // written at offset x * Points into one flat buffer, so every subset must have
                    // exactly Points values.
                    Graph.PeData.SequentialDataX = Gigasoft.ProEssentials.Enums.SequentialData.PackedSequential; /* required because data is not sequential */
                    Graph.PeData.SequentialDataY = Gigasoft.ProEssentials.Enums.SequentialData.NoSequentialData; /* required because data is not sequential */
                    Graph.PeData.AutoScaleData = false;
                    Graph.PeData.Subsets = Subsets;
                    Graph.PeData.Points = Points;
                    Graph.PeGrid.Option.YearMonthDayPrompt = Gigasoft.ProEssentials.Enums.YearMonthDayPrompt.Automatic;
                    Graph.PeGrid.Option.YearMonthDayStyle = Gigasoft.ProEssentials.Enums.YearMonthDayStyle._2013_10_15;
                    Graph.PeGrid.Option.YearLabelType = Gigasoft.ProEssentials.Enums.YearLabelType.Automatic;
                    Graph.PeGrid.Option.MonthLabelType = Gigasoft.ProEssentials.Enums.MonthLabelType.Automatic;
                    Graph.PeGrid.Option.DayLabelType = Gigasoft.ProEssentials.Enums.DayLabelType.TwoDigitDayOnly;
                    Graph.PeGrid.Option.TimeLabelType = Gigasoft.ProEssentials.Enums.TimeLabelType.HourMinuteAndSecondOnly; /* show hours, minutes and seconds */
                    Graph.PeGrid.Option.CustomGridNumbersX = true;
                    Graph.PeGrid.Option.CustomGridNumbersY = true;
                    Graph.PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                    // With auto zoom the Y scale starts automatic, and ModifyGraph may later
                    // switch it to manual to fit the limit band.
                    Graph.PeGrid.Configure.ManualScaleControlY = AutoZoomed ? Gigasoft.ProEssentials.Enums.ManualScaleControl.None : Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                    Graph.PeGrid.Configure.ManualMinX = ManualMinimumX;
                    Graph.PeGrid.Configure.ManualMaxX = ManualMaximumX;
                    Graph.PeGrid.Configure.ManualMinY = ManualMinimumY;
                    Graph.PeGrid.Configure.ManualMaxY = ManualMaximumY;
                    Graph.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.None; /* shadows are not supported */
                    Graph.PePlot.Option.LineGapThreshold = double.MaxValue; /* do not break the line at all; this will get overridden if it is waveform */
                    Graph.PePlot.Option.NullDataGaps = true; /* do not break the line at all; yes, this is needed even in the presense of LineGapThreshold */
                    Graph.PeConfigure.RenderEngine = Gigasoft.ProEssentials.Enums.RenderEngine.GdiPlus;
                    Graph.PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.SingleLine; /* the border is never used */
                    Graph.PeConfigure.AntiAliasGraphics = false; /* this caused "A generic error occurred in GDI+" for harmonic bar graph, but not minute by minute */
                    Graph.PeConfigure.AntiAliasText = false; /* this causes a memory leak */
                    Graph.PeConfigure.PrepareImages = true; /* this allows us to use PEprint and PEget_image for async prints */
                    Graph.PeConfigure.CacheBmp = true; /* this is used to keep a copy of the bmq too */
                    Graph.PeString.MainTitle = " "; /* the main title is never used */
                    Graph.PeString.SubTitle = string.Empty; /* the sub title is never used */
                    Graph.PeString.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.None; /* shadows are not supported */
                    Graph.PeAnnotation.InFront = false; /* limit needs to be drawn in back */
                    Graph.PeAnnotation.Show = true; /* graph graphics need this on */
                    // Tick labels come from SetGridNumber, which needs this column's code.
                    Graph.PeCustomGridNumber += new Gigasoft.ProEssentials.Pesgo.CustomGridNumberEventHandler(this.Graph_PeCustomGridNumber);

                    // Set the subsets.
                    for (int x = 0; x < Subsets; x++)
                    {
                        // Find the entry.
                        Entry = FilteredEntries[x];

                        // Set label.
                        Graph.PeString.SubsetLabels[x] = Entry.Label;

                        // Set color.
                        Graph.PeColor.SubsetColors[x] = Entry.GetColour(TheTrend);

                        // Set line.
                        Graph.PePlot.SubsetLineTypes[x] = Entry.GetLineStyle(TheTrend);

                        // Assign data.
                        Gigasoft.ProEssentials.Api.PEvsetEx(Graph.PeSpecial.HObject, 3013, x * Points, Points, Entry.XData, ref XBuffer);
                        // Subset x occupies slots x * Points through x * Points + Points - 1 of
                        // the shared buffers, so an entry with fewer or more values than the first
                        // filtered entry shifts or overruns its neighbours.
                        Gigasoft.ProEssentials.Api.PEvsetEx(Graph.PeSpecial.HObject, 2140, x * Points, Points, Entry.YData, ref YBuffer);
                    }

                    // Set the graph method.
                    SetGraphMethod(Graph);

                    // Set the graph X axis label.
                    SetGraphXAxisLabel(Graph);

                    // Set the graph Y axis label.
                    SetGraphYAxisLabel(Graph);

                    // Set the graph legend.
                    SetGraphLegend(Graph, TheTrend, ThePredicate);

                    // Set the graph limit.
                    SetGraphLimit(Graph, ref Annotation);

                    // Set the graph event thresholds.
                    SetGraphEventThresholds(Graph, FilteredEntries, ref Annotation);

                    // Modify the graph.
                    ModifyGraph(Graph);

                    // Render graph graphics.
                    Graph.BackColor = Color.White;
                    Graph.Size = TheSize;
                    // Refresh lays out the graph at the given size before it is copied into the
                    // bitmap.
                    Graph.Refresh();

                    // Create bitmap.
                    Bitmap GraphBitmap = new Bitmap(Graph.Width, Graph.Height);
                    Graph.DrawToBitmap(GraphBitmap, Graph.ClientRectangle);

                    // Draw the footer.
                    DrawFooter(GraphBitmap);

                    // Return bitmap.
                    return GraphBitmap;
                }
            }

            /// <summary>
            ///     Creates the graph bitmap from this column.
            /// </summary>
            /// <returns>The graph bitmap.</returns>
            /// <param name="TheSize">The size of the graphing area.</param>
            /// <param name="TheTrend">The trend configuration.</param>
            /// <param name="TheDemandForm">The demand configuration.</param>
            /// <param name="TheRange">The minimum and maximum indicies.</param>
            /// <param name="IsEmpty">If this graph is empty.</param>
            /// <param name="ThePredicate">The filtering predicate.</param>
            public Bitmap GetGraphBitmapForDemand(Size TheSize, PowerView2.Configurations.TrendConfiguration TheTrend, DemandForm TheDemandForm, PowerView2.Elements.Pair.MinMaxPair<int>? TheRange, out bool IsEmpty, Predicate<DataResultEntry> ThePredicate = null)
            {
                // Create filter.
                DataResultEntry[] FilteredEntries = FilterEntries(GetSelectedEntries(TheTrend), ThePredicate);

                // Obtain data.
                PowerView2.Elements.Pair.MinMaxPair<int> Range = new PowerView2.Elements.Pair.MinMaxPair<int>();
                double MinX = 0;
                double MaxX = 0;
                int Interval = TheDemandForm.getInterval();
                // Converts the demand interval from minutes to days, the unit of the X axis; 15
                // minutes gives 15 / 1440 ≈ 0.0104 days.
                double IntegrationPeriodInDays = Interval / 1440.0;
                List<Color> TheColors = new List<Color>();
                List<int> Times = new List<int>();
                int OverallCounter = 0;
                int FilteredCounter = 0;
                double XBuffer = 0;
                float YBuffer = 0;

                // Variables.
                DataResultEntry Entry;
                int Subsets = FilteredEntries.Length;
                int Points = 1;
                int Annotation = 0;
                IsEmpty = true;

                // Check for empty.
                if (FilteredEntries.Length > 0)
                {
                    // Not empty.
                    IsEmpty = false;

                    // Find the first entry.
                    Entry = FilteredEntries.First();

                    // Get the range of data to use.
                    if (TheRange.HasValue)
                    {
                        // Find the haves.
                        Range = TheRange.Value;
                    }
                    else
                    {
                        // Find range.
                        Range = new PowerView2.Elements.Pair.MinMaxPair<int>(0, Entry.XData.Length - 1);
                    }

                    // The left edge is pulled back one full integration period so the first bar,
                    // which ends at the first sample, is not clipped; for a 15 minute interval
                    // that is 15 / 1440 ≈ 0.0104 days.
                    MinX = Entry.XData[Range.Min] - IntegrationPeriodInDays;
                    MaxX = Entry.XData[Range.Max];

                    // Generate the number of points.
                    Points = Range.Max - Range.Min + 1;

                    // Generate the colors.
                    ArrayList ColorResults = TheDemandForm.getTimesRunThroughPeriods(PQProFramework.Helpers.TimeHelper.FromDaysOffset(MinX), PQProFramework.Helpers.TimeHelper.FromDaysOffset(MaxX));
                    // The demand form's result is read by position: index 0 is the list of run
                    // lengths and index 1 the list of colours; swapping them throws an invalid
                    // cast.
                    TheColors = (List<Color>)ColorResults[1];
                    Times = (List<int>)ColorResults[0];
                }

                // Make the initial graph which will be destroyed after.
                using (Gigasoft.ProEssentials.Pesgo Graph = new Gigasoft.ProEssentials.Pesgo())
                {
                    // Setup graph for launch.
                    Graph.PeColor.GraphBackground = Color.White;
                    // Black bar borders are only drawn when the shown span is one day or less, so
                    // bars stay visible when there are few of them.
                    if (MaxX - MinX <= 1.0)
                    {
                        Graph.PeColor.BarBorderColor = Color.Black;
                    }
                    switch (Code.TabType)
                    {
                        case TabType.TREND:
                            Graph.PeData.DateTimeMode = true;
                            Graph.PeData.DateTimeMilliSeconds = true;
                            break;
                    }
                    Graph.PeData.NullDataValueX = NullDataValue;
                    Graph.PeData.NullDataValue = NullDataValue;
                    Graph.PeData.UsingXDataii = true;
                    Graph.PeData.UsingYDataii = false;
                    Graph.PeData.SequentialDataX = Gigasoft.ProEssentials.Enums.SequentialData.PackedSequential; /* required because data is not sequential */
                    Graph.PeData.SequentialDataY = Gigasoft.ProEssentials.Enums.SequentialData.NoSequentialData; /* required because data is not sequential */
                    Graph.PeData.AutoScaleData = false;
                    Graph.PeData.Subsets = Subsets;
                    Graph.PeData.Points = Points;
                    Graph.PeGrid.Option.YearMonthDayPrompt = Gigasoft.ProEssentials.Enums.YearMonthDayPrompt.Automatic;
                    Graph.PeGrid.Option.YearMonthDayStyle = Gigasoft.ProEssentials.Enums.YearMonthDayStyle._2013_10_15;
                    Graph.PeGrid.Option.YearLabelType = Gigasoft.ProEssentials.Enums.YearLabelType.Automatic;
                    Graph.PeGrid.Option.MonthLabelType = Gigasoft.ProEssentials.Enums.MonthLabelType.Automatic;
                    Graph.PeGrid.Option.DayLabelType = Gigasoft.ProEssentials.Enums.DayLabelType.TwoDigitDayOnly;
                    Graph.PeGrid.Option.TimeLabelType = Gigasoft.ProEssentials.Enums.TimeLabelType.HourMinuteAndSecondOnly; /* show hours, minutes and seconds */
                    Graph.PeGrid.Option.CustomGridNumbersX = true;
                    Graph.PeGrid.Option.CustomGridNumbersY = true;
                    Graph.PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                    Graph.PeGrid.Configure.ManualScaleControlY = AutoZoomed ? Gigasoft.ProEssentials.Enums.ManualScaleControl.None : Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                    Graph.PeGrid.Configure.ManualMinX = MinX;
                    Graph.PeGrid.Configure.ManualMaxX = MaxX;
                    Graph.PeGrid.Configure.ManualMinY = ManualMinimumY;
                    Graph.PeGrid.Configure.ManualMaxY = ManualMaximumY;
                    Graph.PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Bar; /* the graph only uses bar graphs */
                    Graph.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.None; /* shadows are not supported */
                    Graph.PePlot.Option.LineGapThreshold = double.MaxValue; /* do not break the line at all; this will get overridden if it is waveform */
                    Graph.PePlot.Option.NullDataGaps = true; /* do not break the line at all; yes, this is needed even in the presense of LineGapThreshold */
                    // Bar width equals one integration period in X units, so adjacent demand bars
                    // meet without gaps or overlap.
                    Graph.PePlot.Option.BarWidth = IntegrationPeriodInDays; /* required to fix the 85% bug */
                    Graph.PeConfigure.RenderEngine = Gigasoft.ProEssentials.Enums.RenderEngine.GdiPlus;
                    Graph.PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.SingleLine; /* the border is never used */
                    Graph.PeConfigure.AntiAliasGraphics = false; /* this caused "A generic error occurred in GDI+" for harmonic bar graph, but not minute by minute */
                    Graph.PeConfigure.AntiAliasText = false; /* this causes a memory leak */
                    Graph.PeConfigure.PrepareImages = true; /* this allows us to use PEprint and PEget_image for async prints */
                    Graph.PeConfigure.CacheBmp = true; /* this is used to keep a copy of the bmq too */
                    Graph.PeString.MainTitle = " "; /* the main title is never used */
                    Graph.PeString.SubTitle = string.Empty; /* the sub title is never used */
                    Graph.PeString.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.None; /* shadows are not supported */
                    Graph.PeAnnotation.InFront = false; /* limit needs to be drawn in back */
                    Graph.PeAnnotation.Show = true; /* graph graphics need this on */
                    Graph.PeCustomGridNumber += new Gigasoft.ProEssentials.Pesgo.CustomGridNumberEventHandler(this.Graph_PeCustomGridNumber);

                    // Set the subsets.
                    for (int x = 0; x < Subsets; x++)
                    {
                        // Find the entry.
                        Entry = FilteredEntries[x];
                        // The points are filtered by index so that only Range.Min through
                        // Range.Max, inclusive, reach the graph, matching Points.
                        double[] XDataArray = Entry.XData.Where((Value, ValueIndex) => Range.Min <= ValueIndex && ValueIndex <= Range.Max).ToArray();
                        // Each bar is centred half an integration period before its timestamp, so
                        // it spans the period that ends at that sample; for a 15 minute interval
                        // the shift is 15 / 1440 / 2 ≈ 0.0052 days.
                        XDataArray = Array.ConvertAll(XDataArray, Value => Value - IntegrationPeriodInDays / 2); /* required to fix the 85% bug */
                        float[] YDataArray = Entry.YData.Where((Value, ValueIndex) => Range.Min <= ValueIndex && ValueIndex <= Range.Max).ToArray();

                        // Set label.
                        Graph.PeString.SubsetLabels[x] = Entry.Label;

                        // Set color.
                        Graph.PeColor.SubsetColors[x] = Entry.GetColour(TheTrend);

                        // Set line.
                        Graph.PePlot.SubsetLineTypes[x] = Entry.GetLineStyle(TheTrend);

                        // Assign data.
                        Gigasoft.ProEssentials.Api.PEvsetEx(Graph.PeSpecial.HObject, 3013, x * Points, Points, XDataArray, ref XBuffer);
                        Gigasoft.ProEssentials.Api.PEvsetEx(Graph.PeSpecial.HObject, 2140, x * Points, Points, YDataArray, ref YBuffer);
                    }

                    // Loop the colors.
                    foreach (int TimesColor in Times)
                    {
                        // Perform for each time.
                        for (int y = 0; y < TimesColor; y++)
                        {
                            // Set the colors.
                            Graph.PeColor.PointColors[0, FilteredCounter] = TheColors[OverallCounter];
                            FilteredCounter++;
                        }
                        OverallCounter++;
                    }

                    // Set the graph X axis label.
                    SetGraphXAxisLabel(Graph);

                    // Set the graph Y axis label.
                    SetGraphYAxisLabel(Graph);

                    // Set the graph legend.
                    SetGraphLegend(Graph, TheTrend, ThePredicate);

                    // Set the graph limit.
                    SetGraphLimit(Graph, ref Annotation);

                    // Set the graph event thresholds.
                    SetGraphEventThresholds(Graph, FilteredEntries, ref Annotation);

                    // Modify the graph.
                    ModifyGraph(Graph);

                    // Render graph graphics.
                    Graph.BackColor = Color.White;
                    Graph.Size = TheSize;
                    Graph.Refresh();

                    // Create bitmap.
                    Bitmap GraphBitmap = new Bitmap(Graph.Width, Graph.Height);
                    Graph.DrawToBitmap(GraphBitmap, Graph.ClientRectangle);

                    // Draw the footer.
                    DrawFooter(GraphBitmap);

                    // Return bitmap.
                    return GraphBitmap;
                }
            }

            /// <summary>
            ///     Creates the graph bitmap from this column.
            /// </summary>
            /// <returns>The graph bitmap.</returns>
            /// <param name="TheSize">The size of the graphing area.</param>
            /// <param name="TheTrend">The trend configuration.</param>
            /// <param name="IsEmpty">If this graph is empty.</param>
            public Bitmap GetGraphBitmapForLimit(Size TheSize, PowerView2.Configurations.TrendConfiguration TheTrend, out bool IsEmpty)
            {
                // Determine if this quantity has max/min/avg.
                if (HasMAM())
                {
                    // Graph only average.
                    return GetGraphBitmap(TheSize, TheTrend, out IsEmpty, Entry => Entry.Types.Contains(PowerView2.Elements.Data.Enumerations.DataEntryType.Average));
                }
                else
                {
                    // Draw all.
                    return GetGraphBitmap(TheSize, TheTrend, out IsEmpty);
                }
            }

            /// <summary>
            /// A null predicate keeps every entry; order is kept.
            /// </summary>
            private static DataResultEntry[] FilterEntries(DataResultEntry[] TheEntries, Predicate<DataResultEntry> ThePredicate)
            {
                // Create array list.
                List<DataResultEntry> Results = new List<DataResultEntry>();

                // Loop entries.
                foreach (DataResultEntry Entry in TheEntries)
                {
                    // Determine if this entry passes the predicate.
                    if (ThePredicate == null || ThePredicate(Entry))
                    {
                        // Add it.
                        Results.Add(Entry);
                    }
                }

                // Return result.
                return Results.ToArray();
            }

            private void Graph_PeCustomGridNumber(object sender, Gigasoft.ProEssentials.EventArg.CustomGridNumberEventArgs e)
            {
                // Apply number.
                SetGridNumber(e);
            }

            /// <summary>
            /// Combines the entries of both results under A's code and scale; the sort in the
            /// constructor interleaves them. The override text, interval, waveform fields, limit
            /// and thresholds are not carried over.
            /// </summary>
            public static DataResult MergeResults(DataResult TheResultA, DataResult TheResultB)
            {
                return new DataResult(
                    TheResultA.Code,
                    TheResultA.Entries.Concat(TheResultB.Entries).ToArray(),
                    TheResultA.ManualMinimumX,
                    TheResultA.ManualMaximumX,
                    TheResultA.AutoZoomed,
                    TheResultA.ManualMinimumY,
                    TheResultA.ManualMaximumY);
            }
        }
    }
