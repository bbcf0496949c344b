/*
 * Builds the CSV export text for the voltage spike, current inrush and voltage sag/swell event
 * tabs of a TSQFile. GetRegionForOther writes either an event table or a short caption. In the
 * event table, thresholds come from the file's event limits and the event list comes from
 * GetEventRecords. GetEventRecords takes the open tab's selected events, or falls back to every
 * event stored in the file when that tab is null. GetColumnsForResult looks up the configured
 * event's trigger time in the file by its position. It adds the sample and timestamp columns for
 * the first result, then one data column per entry, including line-to-line voltage pairs. Helpers
 * return null for hidden channels so those columns are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Column.Specific;
using PowerView2.Elements.CSV.Region;

using PowerView2.Tabs;
using PowerView2.Helpers;
using PowerView2.EventRecords;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Elements.CSV.Producer.Specific
{
    /// <summary>
    /// Holds no state beyond the file kept by the base CSVProducer; tabs and configuration come
    /// from the CSVDetails passed to each call.
    /// </summary>
    public class CSVEventProducer : CSVProducer
    {
        public CSVEventProducer(FileBase TheFile) : base(TheFile)
        {
        }

        #region Records

        /// <summary>
        /// Starts from an empty array, so a closed tab on a file with no events of that kind gives
        /// a table with a header and no rows. An open tab wins over the file, and then only its
        /// selected events are listed. A null tab means every stored event of that kind is
        /// exported.
        /// </summary>
        private EventRecord[] GetEventRecords(QuantityUUID TheCode, Details.CSVDetails TheDetails)
        {
            var TheFile = (TSQFile)File;
            SpikeEventTab TheSpike = TheDetails.Spike;
            RushEventTab TheInrush = TheDetails.Inrush;
            SagSwellEventTab TheSagSwell = TheDetails.SagSwell;
            EventRecord[] TheEvents = new EventRecord[] { };

            // The tab type picks both the tab to ask and the file's count and list methods for the
            // fallback.
            switch (TheCode.TabType)
            {
                case TabType.VOLTAGE_SPIKE:
                    if (TheSpike != null)
                    {
                        // the tab is opened but there may be no events
                        TheEvents = TheSpike.GetSelectedEvents();
                    }
                    else
                    {
                        // the tab may not be opened
                        if (TheFile.NumSpikeEvents() > 0)
                        {
                            TheEvents = TheFile.GetSpikeEvents().ToArray();
                        }
                    }
                    break;
                case TabType.CURRENT_INRUSH:
                    if (TheInrush != null)
                    {
                        // the tab is opened but there may be no events
                        TheEvents = TheInrush.GetSelectedEvents();
                    }
                    else
                    {
                        // the tab may not be opened
                        if (TheFile.NumRushEvents() > 0)
                        {
                            TheEvents = TheFile.GetInrushEvents().ToArray();
                        }
                    }
                    break;
                case TabType.VOLTAGE_UO:
                    if (TheSagSwell != null)
                    {
                        // the tab is opened but there may be no events
                        TheEvents = TheSagSwell.GetSelectedEvents();
                    }
                    else
                    {
                        // the tab may not be opened
                        if (TheFile.NumSagSwellEvents() > 0)
                        {
                            TheEvents = TheFile.GetSagSwellEvents().ToArray();
                        }
                    }
                    break;
                // Tab types outside these three throw NotSupportedException.
                default:
                    throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }

            return TheEvents;
        }

        #endregion

        #region Region

        /// <summary>
        /// Gives the caption for both branches of GetRegionForOther. It accepts only the three
        /// non-CW event tab types and throws NotSupportedException for any other.
        /// </summary>
        private string GetTabTypeName(QuantityUUID TheCode)
        {
            switch (TheCode.TabType)
            {
                case TabType.VOLTAGE_SPIKE:
                    return "Voltage Spike";
                case TabType.CURRENT_INRUSH:
                    return "Current Inrush";
                case TabType.VOLTAGE_UO:
                    return "Voltage Sag/Swell";
                default:
                    throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }
        }

        /// <summary>
        /// Used only for the non-EVENTS caption; values other than WAVE and RMS throw
        /// NotSupportedException.
        /// </summary>
        private string GetSecondQualifierName(QuantityUUID TheCode)
        {
            switch (TheCode.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE:
                    return "Waveform";
                case SECOND_QUALIFIER.RMS:
                    return "RMS";
                default:
                    throw new NotSupportedException(string.Format("The second qualifier '{0}' is not supported.", TheCode.SecondQualifier));
            }
        }

        #endregion

        #region Columns

        /// <summary>
        /// Returns null for a hidden channel so the caller skips it; otherwise the header is "V" or
        /// "I" plus the channel number, for example "V3" with unit "(V)". An unsupported quantity
        /// throws only when the channel is shown.
        /// </summary>
        private CSVColumn GetColumnForVoltageOrCurrent(int TheNumber, Data.Result.DataResultEntry TheResultEntry, Details.CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;;
            bool IsShown = TheDetails.IsNumberShown(TheNumber);

            CSVColumn ColumnV = null;

            if (IsShown)
            {
                string Left;

                switch (TheCode.Quantity)
                {
                    case QUANTITY.VOLTAGE:
                        Left = "V";
                        break;
                    case QUANTITY.CURRENT:
                        Left = "I";
                        break;
                    default:
                        throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", TheCode.Quantity));
                }
            
                string nameV = Left + TheNumber;
                string unitV = "(" + TheUnit + ")";
                
                ColumnV = new CSVDataColumn(nameV, unitV, TheResultEntry);
            }

            return ColumnV;
        }

        /// <summary>
        /// Pairs channel n with (n % 3) + 1, so 1 gives "V12", 2 gives "V23" and 3 gives "V31". The
        /// column is kept if either channel of the pair is shown; for example, with only channel 1
        /// shown, V12 and V31 remain and V23 is dropped.
        /// </summary>
        private CSVColumn GetColumnForVoltageLL(int TheNumber, Data.Result.DataResultEntry TheResultEntry, Details.CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;;

            int number1 = TheNumber;
            int number2 = (TheNumber % 3) + 1;
            bool IsShown = TheDetails.IsNumberShown(number1) || TheDetails.IsNumberShown(number2);

            string nameV = "V" + number1 + number2;
            string unitV = "(" + TheUnit + ")";

            CSVColumn ColumnV = null;

            if (IsShown)
            {
                ColumnV = new CSVDataColumn(nameV, unitV, TheResultEntry);
            }

            return ColumnV;
        }

        /// <summary>
        /// Number 4 is the total: it is always shown and renamed "PT", while entries 1 to 3 follow
        /// channel visibility.
        /// </summary>
        private CSVColumn GetColumnForPower(int TheNumber, Data.Result.DataResultEntry TheResultEntry, Details.CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;;
            bool IsShown = TheNumber == 4 ? true : TheDetails.IsNumberShown(TheNumber);

            string nameP = "P" + TheNumber;
            string unitP = "(" + TheUnit + ")";

            CSVColumn ColumnP = null;

            if (IsShown)
            {
                if (TheNumber == 4)
                {
                    nameP = "PT";
                }

                ColumnP = new CSVDataColumn(nameP, unitP, TheResultEntry);
            }

            return ColumnP;
        }

        /// <summary>
        /// The header is always "P4", and the column appears only when channel 4 is shown, whatever
        /// the entry's own number is.
        /// </summary>
        private CSVColumn GetColumnForPowerCH4(Data.Result.DataResultEntry TheResultEntry, Details.CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;
            bool IsShown = TheDetails.IsNumberShown(4);

            string nameP = "P4";
            string unitP = "(" + TheUnit + ")";

            CSVColumn ColumnP = null;

            if (IsShown)
            {
               ColumnP = new CSVDataColumn(nameP, unitP, TheResultEntry);
            }

            return ColumnP;
        }

        #endregion

        /// <summary>
        /// Builds the descriptive region. Thresholds come from the file's stored event limits for
        /// the mapped event type, not from the tab settings, and their units are fixed as " V" or "
        /// A" rather than read from the data.
        /// </summary>
        public override CSVRegion GetRegionForOther(QuantityUUID TheCode, Details.CSVDetails TheDetails)
        {
            TSQFile TheFile = ((TSQFile)File);
            string fractionUnit;
            string fractionFormat;

            fractionUnit = "ms";
            fractionFormat = "fff";

            if (File.HasGPSTimeStamps)
            {
                fractionUnit = "μs";
                fractionFormat = "ffffff";
            }

            double[] limits;
            EventRecord[] TheEvents;

            PowerView2.Elements.CSV.Region.CSVRegionMaker Maker = new PowerView2.Elements.CSV.Region.CSVRegionMaker();

            switch (TheCode.Quantity)
            {
                case QUANTITY.EVENTS:
                    // The limits array must hold at least two values for spike and inrush and at
                    // least eight for sag/swell; a shorter array throws IndexOutOfRangeException.
                    limits = TheFile.GetEventLimits(EventTypeHelper.TabTypeToEventType(TheCode.TabType));
                    TheEvents = GetEventRecords(TheCode, TheDetails);

                    Maker.AddRow(new string[]
                        {
                            GetTabTypeName(TheCode)
                        });

                    Maker.AddRow();
                    Maker.AddRow(new string[]
                        {
                            GetTabTypeName(TheCode) + " Thresholds"
                        });

                    switch (TheCode.TabType)
                    {
                        case TabType.VOLTAGE_SPIKE:
                            #region spike events
                            // These two strings are declared in the switch block's scope, so the
                            // inrush case reuses them without declaring them again. limits[0]
                            // serves channels 1 to 3 and limits[1] serves channel 4.
                            string unitOverThres = limits[0].ToString("0.0") + " V";
                            string unitUnderThres = limits[1].ToString("0.0") + " V";

                            Maker.AddRow(new string[]
                                {
                                    "V1", "V2", "V3", "V4"
                                });

                            Maker.AddRow(new string[]
                                {
                                    unitOverThres, unitOverThres, unitOverThres, unitUnderThres
                                });
                            Maker.AddRow();

                            Maker.AddRow(new string[]
                                {
                                    "Number", "Date", "Time", fractionUnit, "Type"
                                });

                            // The foreach casts each record to SpikeEvent, so a record of another
                            // type throws InvalidCastException. The row time comes from
                            // GetStartTime, while GetColumnsForResult uses the trigger time.
                            foreach (SpikeEvent ThisEvent in TheEvents)
                            {
                                DateTime eventTime = ThisEvent.GetStartTime().Time;

                                Maker.AddRow(new object[]
                                    {
                                        ThisEvent.GetEventNumber(), eventTime.ToString("yyyy/MM/dd"), eventTime.ToString("HH:mm:ss"), eventTime.ToString(fractionFormat), ThisEvent.flag
                                    });
                            }
                            #endregion
                            break;
                        case TabType.CURRENT_INRUSH:
                            #region inrush events
                            unitOverThres = limits[0].ToString("0.0") + " A";
                            unitUnderThres = limits[1].ToString("0.0") + " A";

                            Maker.AddRow(new string[]
                                {
                                    "I1", "I2", "I3", "I4"
                                });

                            Maker.AddRow(new string[]
                                {
                                    unitOverThres, unitOverThres, unitOverThres, unitUnderThres
                                });
                            Maker.AddRow();

                            Maker.AddRow(new string[]
                                {
                                    "Number", "Date", "Time", fractionUnit, "Type", "Magnitude"
                                });

                            // Same layout as the spike table, plus a magnitude cell; there is no
                            // relative-magnitude column and no scale factor is applied here.
                            foreach (InrushEvent ThisEvent in TheEvents)
                            {
                                DateTime eventTime = ThisEvent.GetStartTime().Time;

                                // The inrush magnitude keeps three decimals; for example, 1.23456
                                // is written "1.235".
                                Maker.AddRow(new object[]
                                    {
                                        ThisEvent.GetEventNumber(), eventTime.ToString("yyyy/MM/dd"), eventTime.ToString("HH:mm:ss"), eventTime.ToString(fractionFormat), ThisEvent.type, Math.Round(ThisEvent.Magnitude, 3).ToString("0.000")
                                    });
                            }
                            #endregion
                            break;
                        case TabType.VOLTAGE_UO:
                            #region sag swell events
                            // Sag/swell reads limits[0] to limits[3] for the first threshold row
                            // of channels 1 to 4, and limits[4] to limits[7] for the second row.
                            string unitV1 = limits[0].ToString("0.0") + " V";
                            string unitV2 = limits[1].ToString("0.0") + " V";
                            string unitV3 = limits[2].ToString("0.0") + " V";
                            string unitV4 = limits[3].ToString("0.0") + " V";
                            string unitVS = limits[4].ToString("0.0") + " V";
                            string unitVS2 = limits[5].ToString("0.0") + " V";
                            string unitVS3 = limits[6].ToString("0.0") + " V";
                            string unitVS4 = limits[7].ToString("0.0") + " V";

                            Maker.AddRow(new string[]
                                {
                                    "V1", "V2", "V3", "V4"
                                });

                            Maker.AddRow(new string[]
                                {
                                     unitV1, unitV2, unitV3, unitV4
                                });

                            Maker.AddRow(new string[]
                                {
                                     unitVS, unitVS2, unitVS3, unitVS4
                                });
                            Maker.AddRow();

                            Maker.AddRow(new string[]
                                {
                                    "Number", "Date", "Time", fractionUnit, "Duration", "Type", "Magnitude" 
                                });

                            foreach (SagSwellEvent ThisEvent in TheEvents)
                            {
                                DateTime eventTime = ThisEvent.GetStartTime().Time;
                                string duration;
                                string type;

                                ThisEvent.GetFormatted(out duration, out type);

                                // The sag/swell magnitude is rounded to one decimal, unlike the
                                // three decimals used for inrush.
                                Maker.AddRow(new object[]
                                    {
                                        ThisEvent.GetEventNumber(), eventTime.ToString("yyyy/MM/dd"), eventTime.ToString("HH:mm:ss"), eventTime.ToString(fractionFormat), duration, type, Math.Round(ThisEvent.Magnitude, 1).ToString("0.0")
                                    });
                            }
                            #endregion
                            break;
                        default:
                            throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
                    }
                    break;
                default:
                    // Caption rows: tab name, Waveform or RMS, then "Event #" with the configured
                    // event number.
                    Maker.AddRow(new string[]
                        {
                            GetTabTypeName(TheCode)
                        });
                    Maker.AddRow(new string[]
                        {
                            GetSecondQualifierName(TheCode)
                        });

                    // the event number
                    Maker.AddRow(new object[]
                        {
                            "Event #", TheDetails.Configuration.GetEventNum()
                        });

                    break;
            }

            return Maker.GetRegion();
        }

        /// <summary>
        /// Builds the columns for one result. The event time is read from the file, not the tab,
        /// and does not depend on which events are selected.
        /// </summary>
        public override CSVColumn[] GetColumnsForResult(Data.Result.DataResult TheResult, bool IsFirstResult, Details.CSVDetails TheDetails)
        {
            TSQFile TheFile = (TSQFile)File;

            int N = File.GetNumSamplesPerCycle();
            int M = File.NumWavesPerRecord();

            QuantityUUID code = TheResult.Code;
            Data.Result.DataResultEntry[] entries = TheResult.Entries;

            Data.Result.DataResultEntry first = entries.First();

            int EventStart = TheDetails.Configuration.GetEventStartSample();
            int EventNumber = TheDetails.Configuration.GetEventNum();
            EventType eventType = EventTypeHelper.TabTypeToEventType(code.TabType);
            // Event numbers are treated as 1-based positions in the file's records of that type;
            // for example, event 5 is read at index 4. This lookup runs before the tab-type check
            // below, so an invalid tab type can fail here first.
            DateTime dateTime = TheFile.GetEventRecord(eventType, EventNumber - 1).GetEventTriggerTime();

            List<CSVColumn> columns = new List<CSVColumn>();

            if (code.TabType != TabType.VOLTAGE_SPIKE && code.TabType != TabType.CURRENT_INRUSH && code.TabType != TabType.VOLTAGE_UO)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }
     
            #region add first
            // Only the first result gets the sample and timestamp columns, so they lead the export
            // once. The fraction unit and format switch to microseconds when the file has GPS time
            // stamps, while fractionFactor stays 10.
            if (IsFirstResult)
            {
                string fractionUnit = "ms";
                string fractionFormat = "fff";
                long fractionFactor = 10;

                if (File.HasGPSTimeStamps)
                {
                    fractionUnit = "μs";
                    fractionFormat = "ffffff";
                }

                // the sample column
                columns.Add(new CSVSampleColumn(EventStart, first));

                // the date column
                columns.Add(new CSVEventDateColumn(dateTime, fractionFactor, first));

                // the time column
                columns.Add(new CSVEventTimeColumn(dateTime, fractionFactor, first));

                // the precise column
                columns.Add(new CSVEventPreciseColumn(dateTime, fractionUnit, fractionFormat, fractionFactor, first));
            }
            #endregion

            #region rest
            // The builder is chosen by the result's quantity, and null columns for hidden channels
            // are skipped. For example, an LL_VOLTAGE result with only channel 2 shown yields V12
            // and V23.
            foreach (Data.Result.DataResultEntry resEntry in entries)
            {
                int num = GetNumber(resEntry);
                CSVColumn column;

                switch (code.Quantity)
                {
                    case QUANTITY.VOLTAGE:
                    case QUANTITY.CURRENT:
                        column = GetColumnForVoltageOrCurrent(num, resEntry, TheDetails);
                        break;
                    case QUANTITY.LL_VOLTAGE:
                        column = GetColumnForVoltageLL(num, resEntry, TheDetails);
                        break;
                    case QUANTITY.INSTPOWER:
                        column = GetColumnForPower(num, resEntry, TheDetails);
                        break;
                    case QUANTITY.INSTPOWER_CH4:
                        column = GetColumnForPowerCH4(resEntry, TheDetails);
                        break;
                    // Quantities other than these five throw NotSupportedException.
                    default:
                        throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", code.Quantity));
                }

                if (column != null)
                {
                    columns.Add(column);
                }
            }
            #endregion

            return columns.ToArray();
        }
    }
}
