/*
 * Builds CSV export output for calculated power-quality events: a text region describing an event
 * table or a single event, and the data columns for an event's results. GetRegionForOther reads
 * thresholds and event records from the Calculated tab in the CSV details and lays them out row by
 * row through a CSVRegionMaker. GetColumnsForResult finds the configured event, adds the leading
 * record and timestamp columns only for the first result, and then routes each result entry to a
 * per-quantity helper. Each helper returns null when the details hide that entry, and the caller
 * drops nulls. The GPS flag on the file chooses millisecond or microsecond precision in both
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Column.Specific;
using PowerView2.Elements.CSV.Details;
using PowerView2.Elements.CSV.Region;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Records.EventRecords;
using PowerView2.Tabs;

namespace PowerView2.Elements.CSV.Producer.Specific
{

    /// <summary>
    /// Producer for calculated-event quantities; the quantity switches here and in the helpers
    /// cover the same twelve QUANTITY values, so a quantity added to one switch must also be
    /// handled in the others or it throws NotSupportedException.
    /// </summary>
    public class CSVCalculatedEventProducer : CSVProducer
    {

        /// <summary>
        /// The file passed to the base is what the File property reads later, when choosing between
        /// GPS and non-GPS time precision.
        /// </summary>
        public CSVCalculatedEventProducer(FileBase TheFile) : base(TheFile)
        {
        }

        #region Region (OTHER)

        /// <summary>
        /// Gives the short label used as the second row of an "other" region; any quantity outside
        /// the twelve listed values throws NotSupportedException rather than producing a blank
        /// label.
        /// </summary>
        private string GetQuantityText(QUANTITY TheQuantity)
        {
            string TheText;

            if (TheQuantity == QUANTITY.THDV)
            {
                TheText = "THDV";
            }
            else if (TheQuantity == QUANTITY.THDI)
            {
                TheText = "THDI";
            }
            else if (TheQuantity == QUANTITY.WATTS)
            {
                TheText = "Watt";
            }
            else if (TheQuantity == QUANTITY.VA)
            {
                TheText = "VA";
            }
            else if (TheQuantity == QUANTITY.VAR)
            {
                TheText = "VAR";
            }
            else if (TheQuantity == QUANTITY.POWER_FACTOR)
            {
                TheText = "PF";
            }
            else if (TheQuantity == QUANTITY.WATTS_CH4)
            {
                TheText = "CH4 Watt";
            }
            else if (TheQuantity == QUANTITY.VA_CH4)
            {
                TheText = "CH4 VA";
            }
            else if (TheQuantity == QUANTITY.VAR_CH4)
            {
                TheText = "CH4 VAR";
            }
            else if (TheQuantity == QUANTITY.PF_CH4)
            {
                TheText = "CH4 PF";
            }
            else if (TheQuantity == QUANTITY.UNBAL_V)
            {
                TheText = "VUB";
            }
            else if (TheQuantity == QUANTITY.UNBAL_I)
            {
                TheText = "IUB";
            }
            else
            {
                string Format = "The quantity '{0}' is not supported.";
                string Message = string.Format(Format, TheQuantity);
                throw new NotSupportedException(Message);
            }

            return TheText;
        }

        #endregion Region (OTHER)

        #region Result

        /// <summary>
        /// Picks one statistic per entry by fixed precedence Minimum, then Average, then Maximum;
        /// for example an entry whose Types hold both Average and Maximum yields Average. An entry
        /// with none of the three yields None.
        /// </summary>
        private DataEntryType GetMAMType(DataResultEntry TheEntry)
        {
            DataEntryType TheType = DataEntryType.None;

            if (TheEntry.Types.Contains(DataEntryType.Minimum))
            {
                TheType = DataEntryType.Minimum;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Average))
            {
                TheType = DataEntryType.Average;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Maximum))
            {
                TheType = DataEntryType.Maximum;
            }

            return TheType;
        }

        /// <summary>
        /// None maps to null; since string concatenation treats null as empty, a None entry later
        /// gets units like " (V)" with a leading space instead of "Min (V)". Any other enum value
        /// throws.
        /// </summary>
        private string GetMAMText(DataEntryType TheMAMType)
        {
            string TheText;

            if (TheMAMType == DataEntryType.None)
            {
                TheText = null;
            }
            else if (TheMAMType == DataEntryType.Minimum)
            {
                TheText = "Min";
            }
            else if (TheMAMType == DataEntryType.Average)
            {
                TheText = "Avg";
            }
            else if (TheMAMType == DataEntryType.Maximum)
            {
                TheText = "Max";
            }
            else
            {
                string Format = "The MAM type '{0}' is not supported.";
                string Message = string.Format(Format, TheMAMType);
                throw new NotSupportedException(Message);
            }

            return TheText;
        }

        /// <summary>
        /// Builds a THD column only when both the entry number and its statistic pass the detail
        /// filters; otherwise returns null so the caller skips it.
        /// </summary>
        private CSVColumn GetColumnForTHD(int TheNumber, DataEntryType TheMAMType, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            string TheMAMText = GetMAMText(TheMAMType);
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = TheDetails.IsNumberShown(TheNumber);
            bool ShowMAMType = TheDetails.IsMAMTypeShown(TheMAMType);
            CSVColumn TheColumn = null;

            if (ShowNumber && ShowMAMType)
            {
                string TheQuantityText;
                switch (TheCode.Quantity)
                {
                    case QUANTITY.THDV:
                        TheQuantityText = "THDV";
                        break;
                    case QUANTITY.THDI:
                        TheQuantityText = "THDI";
                        break;
                    // Only THDV and THDI reach this helper from the caller, so this branch guards
                    // against direct misuse.
                    default:
                        string Format = "The quantity '{0}' is not supported.";
                        string Message = string.Format(Format, TheCode.Quantity);
                        throw new NotSupportedException(Message);
                }

                // Example: THDV with number 3 and Maximum in "%" gives header "THDV3" and units
                // "Max (%)".
                string TheHeader = TheQuantityText + TheNumber;
                string TheUnits = TheMAMText + " (" + TheUnit + ")";
                TheColumn = new CSVDataColumn(TheHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Watts columns ignore the statistic and filter on number only; number 4 bypasses the
        /// number filter entirely and is always emitted.
        /// </summary>
        private CSVColumn GetColumnForWatts(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            // Checking 4 first means IsNumberShown is not consulted for it at all, so hiding
            // number 4 in the details has no effect here.
            bool ShowNumber = (TheNumber == 4) || TheDetails.IsNumberShown(TheNumber);
            string BaseHeader = "Watts CH" + TheNumber;
            string TheUnits = "(" + TheUnit + ")";
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                if (TheNumber == 4)
                {
                    // Number 4 is relabelled, so an entry numbered 2 in "W" gives "Watts CH2" with
                    // "(W)", while number 4 gives "Watts Total".
                    BaseHeader = "Watts Total";
                }

                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Same rules as GetColumnForWatts with a "VA" header: number 4 always shown and labelled
        /// "VA Total", other numbers "VA CH&lt;n&gt;" when allowed.
        /// </summary>
        private CSVColumn GetColumnForVA(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = (TheNumber == 4) || TheDetails.IsNumberShown(TheNumber);
            string BaseHeader = "VA CH" + TheNumber;
            string TheUnits = "(" + TheUnit + ")";
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                if (TheNumber == 4)
                {
                    BaseHeader = "VA Total";
                }

                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Same rules as GetColumnForWatts with a "VAR" header: number 4 always shown and labelled
        /// "VAR Total".
        /// </summary>
        private CSVColumn GetColumnForVAR(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = (TheNumber == 4) || TheDetails.IsNumberShown(TheNumber);
            string BaseHeader = "VAR CH" + TheNumber;
            string TheUnits = "(" + TheUnit + ")";
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                if (TheNumber == 4)
                {
                    BaseHeader = "VAR Total";
                }

                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Same number rules as the other power columns, but the units cell stays empty and the
        /// entry's Unit is not used in the column.
        /// </summary>
        private CSVColumn GetColumnForPF(int TheNumber, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = (TheNumber == 4) || TheDetails.IsNumberShown(TheNumber);
            string BaseHeader = "PF CH" + TheNumber;
            string TheUnits = string.Empty;
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                if (TheNumber == 4)
                {
                    BaseHeader = "PF Total";
                }

                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Unlike number 4 in GetColumnForWatts, this column does respect the number-4 filter, and
        /// its header is fixed regardless of the entry's own number.
        /// </summary>
        private CSVColumn GetColumnForWattsCH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = TheDetails.IsNumberShown(4);
            string BaseHeader = "Watts CH4";
            string TheUnits = "(" + TheUnit + ")";
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Fixed "VA CH4" header, emitted only when number 4 is shown in the details.
        /// </summary>
        private CSVColumn GetColumnForVACH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = TheDetails.IsNumberShown(4);
            string BaseHeader = "VA CH4";
            string TheUnits = "(" + TheUnit + ")";
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Fixed "VAR CH4" header, emitted only when number 4 is shown in the details.
        /// </summary>
        private CSVColumn GetColumnForVARCH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = TheDetails.IsNumberShown(4);
            string BaseHeader = "VAR CH4";
            string TheUnits = "(" + TheUnit + ")";
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Fixed "PF CH4" header with empty units, emitted only when number 4 is shown in the
        /// details.
        /// </summary>
        private CSVColumn GetColumnForPFCH4(DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowNumber = TheDetails.IsNumberShown(4);
            string BaseHeader = "PF CH4";
            string TheUnits = string.Empty;
            CSVColumn TheColumn = null;

            if (ShowNumber)
            {
                TheColumn = new CSVDataColumn(BaseHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        /// <summary>
        /// Unbalance columns filter on the statistic only; there is no number filter and the number
        /// does not appear in the header.
        /// </summary>
        private CSVColumn GetColumnForUnbalance(DataEntryType TheMAMType, DataResultEntry TheResultEntry, CSVDetails TheDetails)
        {
            string TheMAMText = GetMAMText(TheMAMType);
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;

            bool ShowMAMType = TheDetails.IsMAMTypeShown(TheMAMType);
            CSVColumn TheColumn = null;

            if (ShowMAMType)
            {
                string TheQuantityText;
                switch (TheCode.Quantity)
                {
                    case QUANTITY.UNBAL_I:
                        TheQuantityText = "IUB";
                        break;
                    case QUANTITY.UNBAL_V:
                        TheQuantityText = "VUB";
                        break;
                    default:
                        string Format = "The quantity '{0}' is not supported.";
                        string Message = string.Format(Format, TheCode.Quantity);
                        throw new NotSupportedException(Message);
                }

                string TheHeader = TheQuantityText;
                // Example: UNBAL_V with Average in "%" gives header "VUB" and units "Avg (%)".
                string TheUnits = TheMAMText + " (" + TheUnit + ")";
                TheColumn = new CSVDataColumn(TheHeader, TheUnits, TheResultEntry);
            }

            return TheColumn;
        }

        #endregion Result

        #region Feature (OTHER)

        /// <summary>
        /// The TABLE qualifier produces the full event listing; any other qualifier produces a
        /// three-row summary of the configured event number.
        /// </summary>
        public override CSVRegion GetRegionForOther(QuantityUUID TheCode, CSVDetails TheDetails)
        {
            string TheTypeText = "Calculated Events";
            CalculatedEventsTab TheTab = TheDetails.Calculated;

            if (TheCode.Qualifier == QUALIFIER.TABLE)
            {
                // The threshold table is indexed at rows 0, 1 and 2 below, so it must hold at
                // least three rows or an IndexOutOfRangeException follows.
                string[][] TheThresholdTable = TheTab.GetThresholdTable(TheCode.Quantity);
                CalculatedEventRecord[] TheRecords = TheTab.GetSelectedEventRecords(TheCode.Quantity);

                // Without GPS the precise column shows milliseconds; with GPS it shows
                // microseconds. Example: a trigger at 12:00:00.123456 prints "123" under "ms" or
                // "123456" under "μs".
                string TheGPSUnitText = "ms";
                string TheGPSFormat = "fff";
                if (File.HasGPSTimeStamps)
                {
                    TheGPSUnitText = "μs";
                    TheGPSFormat = "ffffff";
                }

                CSVRegionMaker TheMaker = new CSVRegionMaker();
                // Row order is fixed: type, quantity label, blank, "Thresholds", three threshold
                // rows, blank, column header, then one row per selected record.
                TheMaker.AddRow(TheTypeText);
                TheMaker.AddRow(GetQuantityText(TheCode.Quantity));
                TheMaker.AddRow();
                TheMaker.AddRow("Thresholds");
                TheMaker.AddRow(TheThresholdTable[0]);
                TheMaker.AddRow(TheThresholdTable[1]);
                TheMaker.AddRow(TheThresholdTable[2]);
                TheMaker.AddRow();

                // The fourth header cell is the unit text so it matches the fraction format chosen
                // above for each record row.
                string[] TheHeader = { "Number", "Date", "Time", TheGPSUnitText, "Duration", "Type", "Magnitude" };
                TheMaker.AddRow(TheHeader);

                // Only records selected on the tab are listed, in the order
                // GetSelectedEventRecords returns them; an empty selection leaves the header row
                // with nothing below it.
                foreach (CalculatedEventRecord TheRecord in TheRecords)
                {
                    int TheNumber = TheRecord.Number;
                    DateTime TheTimeStamp = TheRecord.TriggerTime;
                    string TheDuration = TheRecord.GetFormattedDuration();
                    string TheType = TheRecord.Flag;
                    string TheMagnitude = TheRecord.GetFormattedMagnitude();

                    // The trigger time is split across three cells: date, whole-second time, and
                    // the sub-second fraction in the chosen precision.
                    object[] TheRow = { TheNumber,
                                        TheTimeStamp.ToString("yyyy/MM/dd"),
                                        TheTimeStamp.ToString("HH:mm:ss"),
                                        TheTimeStamp.ToString(TheGPSFormat),
                                        TheDuration,
                                        TheType,
                                        TheMagnitude };
                    TheMaker.AddRow(TheRow);
                }

                CSVRegion TheRegion = TheMaker.GetRegion();
                return TheRegion;
            }
            else
            {
                // The summary branch still calls GetQuantityText, so an unsupported quantity
                // throws here as well.
                int TheEventNumber = TheDetails.Configuration.GetEventNum();
                string TheQuantityText = GetQuantityText(TheCode.Quantity);

                CSVRegionMaker TheMaker = new CSVRegionMaker();
                TheMaker.AddRow(TheTypeText);
                TheMaker.AddRow(TheQuantityText);

                object[] TheRow = { "Event #", TheEventNumber };
                TheMaker.AddRow(TheRow);

                CSVRegion TheRegion = TheMaker.GetRegion();
                return TheRegion;
            }
        }

        #endregion Feature (OTHER)

        #region Feature (RESULT)

        /// <summary>
        /// Returns the CSV columns for one result of the configured event; the caller sets
        /// IsFirstResult so the shared record and timestamp columns appear once at the left of the
        /// output.
        /// </summary>
        public override CSVColumn[] GetColumnsForResult(DataResult TheResult, bool IsFirstResult, CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResult.Code;
            DataResultEntry[] TheEntries = TheResult.Entries;
            // First throws InvalidOperationException on an empty Entries array, and this happens
            // before the tab-type check below. The first entry is the one tied to the record and
            // timestamp columns.
            DataResultEntry TheResultEntry = TheEntries.First();
            CalculatedEventsTab TheTab = TheDetails.Calculated;

            // The event number comes from the configuration, not from the result, so every result
            // in one export is matched to the same event.
            int EventNumber = TheDetails.Configuration.GetEventNum();

            List<CSVColumn> TheColumns = new List<CSVColumn>();

            if ((TheCode.TabType != TabType.CALCULATED_EVENTS))
            {
                // Only results from the calculated-events tab are accepted; any other tab type
                // throws instead of returning an empty array.
                throw new ArgumentException("The tab type is incorrect.");
            }
            else
            {
                // Expects a record whose Number equals the configured event number among all event
                // records for this quantity; its StartRecord and TriggerTime seed the leading
                // columns.
                CalculatedEventRecord TheEventRecord = Array.Find(TheTab.GetEventRecords(TheCode.Quantity), (Value) => Value.Number == EventNumber);
                int TheRecordIndex = TheEventRecord.StartRecord;
                DateTime TheTimeStamp = TheEventRecord.TriggerTime;

                if (IsFirstResult)
                {
                    string GPSUnitText = "ms";
                    string GPSFormat = "fff";
                    // The same resolution value is passed to all three timestamp columns whether
                    // or not GPS timestamps are present; only the unit text and fraction format
                    // change with GPS.
                    long GPSResolution = 10;
                    if (File.HasGPSTimeStamps)
                    {
                        GPSUnitText = "μs";
                        GPSFormat = "ffffff";
                    }

                    // These four columns are added in this order ahead of any data columns, so
                    // they come first in the column array returned for the first result.
                    CSVColumn RecordColumn = new CSVRecordColumn(TheRecordIndex, TheResultEntry);
                    CSVColumn EventDateColumn = new CSVEventDateColumn(TheTimeStamp, GPSResolution, TheResultEntry);
                    CSVColumn EventTimeColumn = new CSVEventTimeColumn(TheTimeStamp, GPSResolution, TheResultEntry);
                    CSVColumn EventPreciseColumn = new CSVEventPreciseColumn(TheTimeStamp, GPSUnitText, GPSFormat, GPSResolution, TheResultEntry);

                    TheColumns.Add(RecordColumn);
                    TheColumns.Add(EventDateColumn);
                    TheColumns.Add(EventTimeColumn);
                    TheColumns.Add(EventPreciseColumn);
                }

                // Each entry becomes at most one column; the number comes from GetNumber on the
                // entry and the statistic from GetMAMType's precedence rule.
                foreach (DataResultEntry TheEntry in TheEntries)
                {
                    int TheNumber = GetNumber(TheEntry);
                    DataEntryType TheMAMType = GetMAMType(TheEntry);

                    // NOTE: This switch statement determines the individual column, so we cannot move the logic outside the loop.
                    CSVColumn TheColumn;
                    switch (TheCode.Quantity)
                    {
                        // THDI and THDV share one helper, which sets the label from the quantity
                        // and uses the number and statistic.
                        case QUANTITY.THDI:
                        case QUANTITY.THDV:
                            TheColumn = GetColumnForTHD(TheNumber, TheMAMType, TheEntry, TheDetails);
                            break;
                        case QUANTITY.WATTS:
                            TheColumn = GetColumnForWatts(TheNumber, TheEntry, TheDetails);
                            break;
                        case QUANTITY.VA:
                            TheColumn = GetColumnForVA(TheNumber, TheEntry, TheDetails);
                            break;
                        case QUANTITY.VAR:
                            TheColumn = GetColumnForVAR(TheNumber, TheEntry, TheDetails);
                            break;
                        case QUANTITY.POWER_FACTOR:
                            TheColumn = GetColumnForPF(TheNumber, TheEntry, TheDetails);
                            break;
                        // The CH4 quantities use dedicated helpers that take no number, because
                        // their headers and filter are fixed to 4.
                        case QUANTITY.WATTS_CH4:
                            TheColumn = GetColumnForWattsCH4(TheEntry, TheDetails);
                            break;
                        case QUANTITY.VA_CH4:
                            TheColumn = GetColumnForVACH4(TheEntry, TheDetails);
                            break;
                        case QUANTITY.VAR_CH4:
                            TheColumn = GetColumnForVARCH4(TheEntry, TheDetails);
                            break;
                        case QUANTITY.PF_CH4:
                            TheColumn = GetColumnForPFCH4(TheEntry, TheDetails);
                            break;
                        case QUANTITY.UNBAL_I:
                        case QUANTITY.UNBAL_V:
                            TheColumn = GetColumnForUnbalance(TheMAMType, TheEntry, TheDetails);
                            break;
                        // Same set of quantities as GetQuantityText; anything else throws rather
                        // than being left out of the output.
                        default:
                            string Format = "The quantity '{0}' is not supported.";
                            string Message = string.Format(Format, TheCode.Quantity);
                            throw new NotSupportedException(Message);
                    }

                    // A null column means the detail filters hid this entry, so skipping it keeps
                    // the output limited to shown numbers and statistics.
                    if (TheColumn != null)
                    {
                        TheColumns.Add(TheColumn);
                    }
                }

                // When every entry is filtered out and this is not the first result, the returned
                // array is empty.
                return TheColumns.ToArray();
            }
        }

        #endregion Feature (RESULT)

    }

}
