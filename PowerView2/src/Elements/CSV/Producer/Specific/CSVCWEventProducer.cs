/*
 * Builds the CSV export text for the CW spike, inrush and sag/swell event tabs, using the tabs and
 * configuration held in the CSVDetails passed to each call. GetRegionForOther writes the block
 * that describes the data. For the EVENTS quantity that block is a thresholds table for the four
 * channels followed by one row per selected event. For any other quantity it is a short caption of
 * tab name, Waveform or RMS, and event number. GetColumnsForResult turns one result into columns.
 * The first result also gets sample and timestamp columns taken from the configured event's
 * trigger time. Each entry then becomes a data column through a helper that returns null for a
 * hidden channel, and the caller drops those nulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PowerView2.Elements.CSV.Column;
using PowerView2.Elements.CSV.Column.Specific;
using PowerView2.Elements.CSV.Region;
using PowerView2.Tabs.CWEvents;
using PowerView2.Records.EventRecords;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Settings;

namespace PowerView2.Elements.CSV.Producer.Specific
{
    /// <summary>
    /// Holds no state of its own: the file comes from the base CSVProducer, and tab, selection and
    /// configuration data arrive in each call's CSVDetails.
    /// </summary>
    public class CSVCWEventProducer : CSVProducer
    {
        /// <summary>
        /// GetRegionForOther casts File to TSQFile, so a producer built on any other FileBase fails
        /// there with InvalidCastException.
        /// </summary>
        public CSVCWEventProducer(FileBase TheFile) : base(TheFile)
        {
        }

        #region Region

        /// <summary>
        /// Gives the caption used in both branches of GetRegionForOther. Only the three CW tab
        /// types are accepted; any other tab type throws NotSupportedException, even when only the
        /// short caption is being written.
        /// </summary>
        private string GetTabTypeName(QuantityUUID TheCode)
        {
            switch (TheCode.TabType)
            {
                case TabType.CW_VOLTAGE_SPIKE:
                    return "Voltage Spike";
                case TabType.CW_CURRENT_INRUSH:
                    return "Current Inrush";
                case TabType.CW_VOLTAGE_UO:
                    return "Voltage Sag/Swell";
                default:
                    throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }
        }

        /// <summary>
        /// Used only for the non-EVENTS caption; WAVE and RMS are the only accepted qualifiers, and
        /// anything else throws NotSupportedException.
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
        /// Returns null for a hidden channel so that GetColumnsForResult can skip it. The header is
        /// the quantity letter followed by the channel number; for example, current entry 2 with
        /// unit "A" gives header "I2" and unit "(A)". The quantity is checked only when the channel
        /// is shown, so an unsupported quantity on a hidden channel returns null instead of
        /// throwing.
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
        /// Treats number 4 as the total. It is shown whatever the channel selection is and is
        /// renamed "PT". For example, entries 1 to 4 with channel 2 hidden give the columns P1, P3
        /// and PT.
        /// </summary>
        private CSVColumn GetColumnForPower(int TheNumber, Data.Result.DataResultEntry TheResultEntry, Details.CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;;
            // Number 4 bypasses IsNumberShown, so hiding channel 4 never hides the total column.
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
        /// Handles the separate channel-4 power quantity. It ignores the entry's own number, always
        /// uses the header "P4", and unlike the total in GetColumnForPower it respects whether
        /// channel 4 is shown.
        /// </summary>
        private CSVColumn GetColumnForPowerCH4(Data.Result.DataResultEntry TheResultEntry, Details.CSVDetails TheDetails)
        {
            QuantityUUID TheCode = TheResultEntry.Code;
            string TheUnit = TheResultEntry.Unit;;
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
        /// Builds the descriptive region for one quantity code. The scale factors are read up front
        /// because the inrush and sag/swell rows pass them to the event records to compute
        /// magnitudes. The spike rows do not use them.
        /// </summary>
        public override CSVRegion GetRegionForOther(QuantityUUID TheCode, Details.CSVDetails TheDetails)
        {
            var TheFile = (TSQFile)File;

            // Voltage scales feed the sag/swell magnitudes and current scales feed the inrush
            // magnitudes; channel 4 has its own factor in each pair.
            float vscale = TheFile.GetVScale();
            float v4scale = TheFile.GetV4Scale();
            float iscale = TheFile.GetIScale();
            float i4scale = TheFile.GetI4Scale();
            string fractionUnit;
            string fractionFormat;

            CWSpikeEventTab TheSpikeTab = TheDetails.CWSpike;
            CWInrushEventTab TheInrushTab = TheDetails.CWInrush;
            CWSagSwellEventTab TheSagSwellTab = TheDetails.CWSagSwell;
            CWSpikeEventTabSetupSettings TheSpikeSetup;
            CWInrushEventTabSetupSettings TheInrushSetup;
            CWSagSwellEventTabSetupSettings TheSagSwellSetup;
            CWEventRecord[] TheEvents;

            // Index i of the name and threshold arrays holds channel i + 1, so the channel-4
            // overrides below check num == 4.
            int numCW = 4;

            string[] name = new string[numCW];
            string[] unitOverThres = new string[numCW];
            string[] unitUnderThres = new string[numCW];

            int num;
            DateTime time;
            string flag;
            double thres;
            string unit;

            #region entries

            PowerView2.Elements.CSV.Region.CSVRegionMaker Maker = new PowerView2.Elements.CSV.Region.CSVRegionMaker();

            // The fraction column header and its format go together. For a trigger at
            // 12:00:00.123456 the cell is "123" under "ms" by default, or "123456" under "μs" when
            // the file has GPS time stamps.
            fractionUnit = "ms";
            fractionFormat = "fff";
            if (File.HasGPSTimeStamps)
            {
                fractionUnit = "μs";
                fractionFormat = "ffffff";
            }

            // The EVENTS quantity produces the full thresholds and event table; every other
            // quantity falls through to the three-row caption.
            switch (TheCode.Quantity)
            {
                case QUANTITY.EVENTS:
                    Maker.AddRow(new string[]
                        {
                            GetTabTypeName(TheCode)
                        });
                    Maker.AddRow();
                    Maker.AddRow(new string[]
                        {
                            GetTabTypeName(TheCode) + " Thresholds"
                        });

                    // Each case writes the same layout: channel names, one or two threshold rows,
                    // a blank row, a header row, then one row per event.
                    switch (TheCode.TabType)
                    {
                        case TabType.CW_VOLTAGE_SPIKE:
                            #region spike events

                            // The setup cast must match the spike tab, and only the events
                            // selected in the tab are listed.
                            TheSpikeSetup = (CWSpikeEventTabSetupSettings)TheSpikeTab.GetSetupSettings();
                            TheEvents = TheSpikeTab.GetSelectedEvents();

                            for (int i = 0; i < numCW; i++)
                            {
                                num = i + 1;
                                // Threshold = nominal × percent / 100. For example, a nominal of
                                // 230 with 150 % gives 345, written as "345.0 V" when the unit is
                                // "V". Channels 1 to 3 share the main setting and channel 4 uses
                                // the V4 values.
                                thres = TheSpikeSetup.Nominal * TheSpikeSetup.ThresholdPercent / 100.0;
                                unit = TheSpikeSetup.NominalUnit;
                                if (num == 4)
                                {
                                    thres = TheSpikeSetup.V4Nominal * TheSpikeSetup.V4ThresholdPercent / 100.0;
                                    unit = TheSpikeSetup.V4NominalUnit;
                                }

                                name[i] = string.Format("V{0}", num);
                                unitOverThres[i] = string.Format("{0:0.0} {1}", thres, unit);
                            }
                            Maker.AddRow(name);
                            Maker.AddRow(unitOverThres);
                            Maker.AddRow();

                            Maker.AddRow(new string[]
                                {
                                    "Number", "Date", "Time", fractionUnit, "Type"
                                });

                            // Each record is cast to CWSpikeEvent; a record of another type from
                            // the tab would throw InvalidCastException.
                            foreach (CWEventRecord ThisEvent in TheEvents)
                            {
                                CWSpikeEvent Spike = (CWSpikeEvent)ThisEvent;

                                num = Spike.GetEventNumber();
                                time = Spike.GetEventTriggerTime();
                                flag = Spike.Flag;

                                // Date, time of day and sub-second fraction are split across three
                                // cells, all taken from the same trigger time.
                                Maker.AddRow(new object[]
                                    {
                                        num, time.ToString("yyyy/MM/dd"), time.ToString("HH:mm:ss"), time.ToString(fractionFormat), flag
                                    });
                            }
                            #endregion
                            break;
                        case TabType.CW_CURRENT_INRUSH:
                            #region inrush events
                            TheInrushSetup = (CWInrushEventTabSetupSettings)TheInrushTab.GetSetupSettings();
                            TheEvents = TheInrushTab.GetSelectedEvents();

                            for (int i = 0; i < numCW; i++)
                            {
                                num = i + 1;
                                // Inrush thresholds use only the over-threshold percent. For
                                // example, a nominal of 10 with 200 % gives "20.0 A" when the unit
                                // is "A".
                                thres = TheInrushSetup.Nominal * TheInrushSetup.OverThresholdPercent / 100.0;
                                unit = TheInrushSetup.NominalUnit;
                                if (num == 4)
                                {
                                    thres = TheInrushSetup.I4Nominal * TheInrushSetup.I4OverThresholdPercent / 100.0;
                                    unit = TheInrushSetup.I4NominalUnit;
                                }

                                name[i] = string.Format("I{0}", num);
                                unitOverThres[i] = string.Format("{0:0.0} {1}", thres, unit);
                            }
                            Maker.AddRow(name);
                            Maker.AddRow(unitOverThres);
                            Maker.AddRow();

                            Maker.AddRow(new string[]
                                {
                                    "Number", "Date", "Time", fractionUnit, "Type", "Magnitude", "Relative Magnitude"
                                });

                            foreach (CWEventRecord ThisEvent in TheEvents)
                            {
                                CWInrushEvent Inrush = (CWInrushEvent)ThisEvent;
                                float Magnitude;
                                float RelativeMagnitude;

                                num = Inrush.GetEventNumber();
                                time = Inrush.GetEventTriggerTime();
                                flag = Inrush.Flag;

                                // Both magnitudes are rounded to one decimal and then formatted
                                // "0.0". For example, 12.345 becomes 12.3 and is written "12.3".
                                Magnitude = (float)Math.Round(Inrush.GetMagnitude(iscale, i4scale), 1);
                                RelativeMagnitude = (float)Math.Round(Inrush.GetRelativeMagnitude(iscale, i4scale), 1);

                                Maker.AddRow(new object[]
                                    {
                                        num, time.ToString("yyyy/MM/dd"), time.ToString("HH:mm:ss"), time.ToString(fractionFormat), flag,
                                        Magnitude.ToString("0.0"), RelativeMagnitude.ToString("0.0")
                                    });
                            }
                            #endregion
                            break;
                        case TabType.CW_VOLTAGE_UO:
                            #region sag swell events
                            TheSagSwellSetup = (CWSagSwellEventTabSetupSettings)TheSagSwellTab.GetSetupSettings();
                            TheEvents = TheSagSwellTab.GetSelectedEvents();

                            for (int i = 0; i < numCW; i++)
                            {
                                num = i + 1;
                                // The first threshold row is built from OverThresholdPercent and
                                // the second from UnderThresholdPercent. For example, a nominal of
                                // 230 with 110 % and 90 % gives "253.0 V" and "207.0 V".
                                double thresSag = TheSagSwellSetup.Nominal * TheSagSwellSetup.OverThresholdPercent / 100.0;
                                double thresSwell = TheSagSwellSetup.Nominal * TheSagSwellSetup.UnderThresholdPercent / 100.0;
                                unit = TheSagSwellSetup.NominalUnit;
                                if (num == 4)
                                {
                                    thresSag = TheSagSwellSetup.V4Nominal * TheSagSwellSetup.V4OverThresholdPercent / 100.0;
                                    thresSwell = TheSagSwellSetup.V4Nominal * TheSagSwellSetup.V4UnderThresholdPercent / 100.0;
                                    unit = TheSagSwellSetup.V4NominalUnit;
                                }

                                name[i] = string.Format("V{0}", num);
                                unitOverThres[i] = string.Format("{0:0.0} {1}", thresSag, unit);
                                unitUnderThres[i] = string.Format("{0:0.0} {1}", thresSwell, unit);
                            }
                            Maker.AddRow(name);
                            Maker.AddRow(unitOverThres);
                            // Sag/swell alone writes a second threshold row, so its header row
                            // sits one line lower than in the spike and inrush tables.
                            Maker.AddRow(unitUnderThres);
                            Maker.AddRow();

                            Maker.AddRow(new string[]
                                {
                                    "Number", "Date", "Time", fractionUnit, "Duration", "Type", "Magnitude", "Relative Magnitude"
                                });

                            foreach (CWEventRecord ThisEvent in TheEvents)
                            {
                                CWSagSwellEvent SagSwell = (CWSagSwellEvent)ThisEvent;
                                string formatDuration;
                                string formatType;
                                float Magnitude;
                                float RelativeMagnitude;

                                num = SagSwell.GetEventNumber();
                                time = SagSwell.GetEventTriggerTime();
                                // The record itself supplies the duration and type text; this
                                // method does not format them.
                                SagSwell.GetFormatted(out formatDuration, out formatType);

                                Magnitude = (float)Math.Round(SagSwell.GetMagnitude(vscale, v4scale), 1);
                                RelativeMagnitude = (float)Math.Round(SagSwell.GetRelativeMagnitude(vscale, v4scale), 1);

                                Maker.AddRow(new object[]
                                    {
                                        num, time.ToString("yyyy/MM/dd"), time.ToString("HH:mm:ss"), time.ToString(fractionFormat), formatDuration, formatType,
                                        Magnitude.ToString("0.0"), RelativeMagnitude.ToString("0.0")
                                    });
                            }
                            #endregion
                            break;
                        default:
                            // A tab type outside the three CW tabs cannot produce an event table.
                            throw new NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
                    }
                    break;
                default:
                    // Caption rows: tab name, Waveform or RMS, then a two-cell row with "Event #"
                    // and the configured event number.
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
            #endregion

            return Maker.GetRegion();
        }

        /// <summary>
        /// Builds the columns for one result. The configured event number must match an event in
        /// the tab: Array.Find returns null when none does, and the GetEventTriggerTime call on it
        /// then throws. entries.First() throws InvalidOperationException on an empty result before
        /// the tab type is even checked.
        /// </summary>
        public override CSVColumn[] GetColumnsForResult(Data.Result.DataResult TheResult, bool IsFirstResult, Details.CSVDetails TheDetails)
        {
            QuantityUUID code = TheResult.Code;
            Data.Result.DataResultEntry[] entries = TheResult.Entries;

            Data.Result.DataResultEntry first = entries.First();

            int EventStart = TheDetails.Configuration.GetEventStartSample();
            int EventNumber = TheDetails.Configuration.GetEventNum();
            CWEventRecord[] tsqEvent = null;

            if (code.TabType != TabType.CW_VOLTAGE_SPIKE && code.TabType != TabType.CW_CURRENT_INRUSH && code.TabType != TabType.CW_VOLTAGE_UO)
            {
                throw new ArgumentException("The tab type is incorrect.");
            }

            // These lookups use GetEvents, not the GetSelectedEvents used for the region, so the
            // configured event is searched among all of the tab's events.
            if (code.TabType == TabType.CW_VOLTAGE_SPIKE)
            {
                tsqEvent = TheDetails.CWSpike.GetEvents();
            }

            if (code.TabType == TabType.CW_CURRENT_INRUSH)
            {
                tsqEvent = TheDetails.CWInrush.GetEvents();
            }

            if (code.TabType == TabType.CW_VOLTAGE_UO)
            {
                tsqEvent = TheDetails.CWSagSwell.GetEvents();
            }

            DateTime dateTime = Array.Find<CWEventRecord>(tsqEvent, Value => Value.GetEventNumber() == EventNumber).GetEventTriggerTime();

            List<CSVColumn> columns = new List<CSVColumn>();

            #region add first
            // The sample, date, time and precise-time columns are added only for the first result,
            // so they appear once at the left of the export and not once per result.
            // fractionFactor stays 10 in both timestamp modes.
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
            // Each entry's channel number comes from the base GetNumber, and the builder is chosen
            // by the result's quantity code, not by each entry's own code. For example, a voltage
            // result with channel 3 hidden yields V1, V2 and V4.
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
                    case QUANTITY.INSTPOWER:
                        column = GetColumnForPower(num, resEntry, TheDetails);
                        break;
                    case QUANTITY.INSTPOWER_CH4:
                        column = GetColumnForPowerCH4(resEntry, TheDetails);
                        break;
                    // LL_VOLTAGE has no case here, so line-to-line results throw
                    // NotSupportedException in this producer.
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
