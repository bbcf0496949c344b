/*
 * Writes the calculated events of a file into a PQD record. Add picks the quantities to export and
 * fetches each one's selected event records. For each quantity that has records, it builds one
 * PQDDescriptor from the first record and registers it with the data source. It then adds one
 * observation per event whose trigger time falls within the file's widened time span. Channel and
 * series descriptors come from per-quantity switch tables, and y values are scaled and cleaned
 * before they are attached. A quantity's descriptor must exist before its events are written,
 * because the event loop looks it up by quantity.
 */
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Data;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using PowerView2.Tabs;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Elements.PQD.Adder.Specific {
    public class PQDCalculatedEventAdder : PQDAdder {

        #region Constants

        /// <summary>
        /// Default list of quantities exported when the details do not restrict output to the shown
        /// quantity.
        /// </summary>
        private static readonly QUANTITY[] Quantities = CalculatedEventHelper.Quantities;

        #endregion

        #region Constructor

        public PQDCalculatedEventAdder(FileBase TheFile) : base(TheFile) {
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Supplies the prefix of each observation's name: UNBAL_V, for example, gives "VUB Event
        /// Data". Any quantity outside the twelve listed throws NotSupportedException.
        /// </summary>
        private string GetQuantityText(QUANTITY TheQuantity) {
            string text;

            if (TheQuantity == QUANTITY.THDV) {
                text = "THDV";
            }
            else if (TheQuantity == QUANTITY.THDI) {
                text = "THDI";
            }
            else if (TheQuantity == QUANTITY.WATTS) {
                text = "Watt";
            }
            else if (TheQuantity == QUANTITY.VA) {
                text = "VA";
            }
            else if (TheQuantity == QUANTITY.VAR) {
                text = "VAR";
            }
            else if (TheQuantity == QUANTITY.POWER_FACTOR) {
                text = "PF";
            }
            else if (TheQuantity == QUANTITY.WATTS_CH4) {
                text = "CH4 Watt";
            }
            else if (TheQuantity == QUANTITY.VA_CH4) {
                text = "CH4 VA";
            }
            else if (TheQuantity == QUANTITY.VAR_CH4) {
                text = "CH4 VAR";
            }
            else if (TheQuantity == QUANTITY.PF_CH4) {
                text = "CH4 PF";
            }
            else if (TheQuantity == QUANTITY.UNBAL_V) {
                text = "VUB";
            }
            else if (TheQuantity == QUANTITY.UNBAL_I) {
                text = "IUB";
            }
            else {
                throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", TheQuantity));
            }

            return text;
        }

        /// <summary>
        /// Returns the records selected for the quantity on the calculated events tab held by the
        /// details.
        /// </summary>
        private CalculatedEventRecord[] GetEventRecords(QUANTITY TheQuantity, 
            PQDCalculatedEventDetails TheCalculated) {
            return TheCalculated.Calculated.GetSelectedEventRecords(TheQuantity);
        }

        /// <summary>
        /// Both checks run before any formatting, so a code from another tab, or one whose quantity
        /// differs from the record's, throws ArgumentException. The record's y data is then wrapped
        /// in a request result, Check is raised once per call, and the formatter builds the
        /// DataResult from the file, the code and the record.
        /// </summary>
        private DataResult GetResult(QuantityUUID TheCode, CalculatedEventRecord TheEventRecord, 
            Action<int> Report) {
            if (TheCode.TabType != TabType.CALCULATED_EVENTS) {
                throw new ArgumentException("The tab type is incorrect.");
            }
            else if (TheCode.Quantity != TheEventRecord.Quantity) {
                throw new ArgumentException("The quantity does not match.");
            }

            ResultData rd = new ResultData(TheEventRecord.GetYData());
            DataRequestResult drr = new DataRequestResult() { Code = TheCode, Data = rd };
            {
                OnCheck(EventArgs.Empty);
            }
            
            return Formatter.FormatCalculatedEvent(File, TheCode, TheEventRecord, true,
                                                   false, drr.Data.YData, drr.RatedValue);
        }

        /// <summary>
        /// Maps the quantity to a unit code and a characteristic tag, and the entry's types to a
        /// value type. Minimum is tested before Maximum, and an entry with neither is treated as an
        /// average. When Time is set, all three fields are replaced by the time-series values, so
        /// the same entry can yield both the time axis and a value series.
        /// </summary>
        private PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, bool Time) {
            QuantityUUID code = TheEntry.Code;

            int qu;
            Guid type;
            Guid qc;

            PQDSeriesDescriptor descriptor = new PQDSeriesDescriptor();

            // Quantities of the same kind share codes: the CH4 power quantities map like their
            // system counterparts, and both unbalance quantities use the average-imbalance tag.
            switch (code.Quantity) {
                case QUANTITY.THDV:
                    qu = 19;
                    qc = PQDCreator.Tags.ID_QC_TOTAL_THD;

                    break;
                case QUANTITY.THDI:
                    qu = 19;
                    qc = PQDCreator.Tags.ID_QC_TOTAL_THD;

                    break;
                case QUANTITY.WATTS:
                    qu = 9;
                    qc = PQDCreator.Tags.ID_QC_P;

                    break;
                case QUANTITY.VA:
                    qu = 8;
                    qc = PQDCreator.Tags.ID_QC_S;

                    break;
                case QUANTITY.VAR:
                    qu = 10;
                    qc = PQDCreator.Tags.ID_QC_Q;

                    break;
                case QUANTITY.POWER_FACTOR:
                    qu = 0;
                    qc = PQDCreator.Tags.ID_QC_PF;

                    break;
                case QUANTITY.WATTS_CH4:
                    qu = 9;
                    qc = PQDCreator.Tags.ID_QC_P;

                    break;
                case QUANTITY.VA_CH4:
                    qu = 8;
                    qc = PQDCreator.Tags.ID_QC_S;

                    break;
                case QUANTITY.VAR_CH4:
                    qu = 10;
                    qc = PQDCreator.Tags.ID_QC_Q;

                    break;
                case QUANTITY.PF_CH4:
                    qu = 0;
                    qc = PQDCreator.Tags.ID_QC_PF;

                    break;
                case QUANTITY.UNBAL_V:
                    qu = 19;
                    qc = PQDCreator.Tags.ID_QC_AVG_IMBAL;

                    break;
                case QUANTITY.UNBAL_I:
                    qu = 19;
                    qc = PQDCreator.Tags.ID_QC_AVG_IMBAL;

                    break;
                default:
                    throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", code.Quantity));
            }

            if (TheEntry.Types.Contains(DataEntryType.Minimum)) {
                type = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_MIN;
            }
            else if (TheEntry.Types.Contains(DataEntryType.Maximum)) {
                type = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_MAX;
            }
            else {
                type = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_AVG;
            }

            descriptor.QU = qu;
            descriptor.ValueType = type;
            descriptor.QC = qc;

            if (Time) {
                descriptor.QU = 2;
                descriptor.ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_TIME;
                descriptor.QC = PQDCreator.Tags.ID_QC_INSTANTANEOUS;
            }

            return descriptor;
        }

        /// <summary>
        /// Builds the channel from the first entry only. Its channel number picks the phase from
        /// vPhases, iPhases or vaPhases at index channel minus one. For example, WATTS on channel 2
        /// gives "CH2 Watts" with vaPhases[1], while channel 4 of the four system power quantities
        /// is named "Total ...". The CH4 quantities use fixed names and phase 4, and the two
        /// unbalance quantities use phase 0.
        /// </summary>
        private PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries, 
            PQDCalculatedEventDetails TheCalculated) {
            DataResultEntry entry = TheEntries.First();
            QuantityUUID code = entry.Code;

            int channel = GetChannelNumber(entry);
            int index = channel - 1;

            int[] vPhases = GetVPhases();
            int[] iPhases = GetIPhases();
            int[] vaPhases = new int[] { 1, 2, 3, 13 };

            string name;
            int phase, qm;

            PQDChannelDescriptor descriptor = new PQDChannelDescriptor();

            switch (code.Quantity) {
                case QUANTITY.THDV:
                    name = string.Format("CH{0} THDV", channel);
                    phase = vPhases[index];
                    qm = PQDIF_Tags.ID_QM_VOLTAGE;

                    break;
                case QUANTITY.THDI:
                    name = string.Format("CH{0} THDI", channel);
                    phase = iPhases[index];
                    qm = PQDIF_Tags.ID_QM_CURRENT;

                    break;
                case QUANTITY.WATTS:
                    name = string.Format("CH{0} Watts", channel);
                    if (channel == 4) {
                        name = "Total Watts";
                    }
                    phase = vaPhases[index];
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.VA:
                    name = string.Format("CH{0} VA", channel);
                    if (channel == 4) {
                        name = "Total VA";
                    }
                    phase = vaPhases[index];
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.VAR:
                    name = string.Format("CH{0} VAR", channel);
                    if (channel == 4) {
                        name = "Total VAR";
                    }
                    phase = vaPhases[index];
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.POWER_FACTOR:
                    name = string.Format("CH{0} PF", channel);
                    if (channel == 4) {
                        name = "Total PF";
                    }
                    phase = vaPhases[index];
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.WATTS_CH4:
                    name = "CH4 Watts";
                    phase = 4;
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.VA_CH4:
                    name = "CH4 VA";
                    phase = 4;
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.VAR_CH4:
                    name = "CH4 VAR";
                    phase = 4;
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.PF_CH4:
                    name = "CH4 PF";
                    phase = 4;
                    qm = PQDIF_Tags.ID_QM_POWER;

                    break;
                case QUANTITY.UNBAL_V:
                    name = "Voltage Unbalance";
                    phase = 0;
                    qm = PQDIF_Tags.ID_QM_VOLTAGE;
                    break;
                case QUANTITY.UNBAL_I:
                    name = "Current Unbalance";
                    phase = 0;
                    qm = PQDIF_Tags.ID_QM_CURRENT;

                    break;
                default:
                    throw new NotSupportedException(string.Format("The quantity '{0}' is not supported.", code.Quantity));
            }

            descriptor.Name = name;
            descriptor.Phase = phase;
            descriptor.QM = qm;
            descriptor.QT = PQDCreator.Tags.ID_QT_VALUELOG;

            // The time series comes first, built from the first entry, followed by one value
            // series per entry in the given order; two entries therefore give three series.
            descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntries.First(), true));
            foreach (DataResultEntry TheEntry in TheEntries) {
                descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntry, false));
            }

            return descriptor;
        }

        /// <summary>
        /// Uses the first selected record of the quantity as a template, so it must only be called
        /// when at least one record exists, because First throws on an empty array. It passes a
        /// no-op report action, and hands GetChannelDescriptor to PQDDescriptor.Create as the
        /// callback that turns entries into a channel descriptor.
        /// </summary>
        private PQDDescriptor GetDescriptor(QuantityUUID TheCode, PQDCalculatedEventDetails TheCalculated) {
            CalculatedEventRecord r = GetEventRecords(TheCode.Quantity, TheCalculated).First();
            DataResult result = GetResult(TheCode, r, (int a) => { });

            return PQDDescriptor.Create(result, (PowerView2.Elements.Data.Result.DataResultEntry[] Entries) => {
                return GetChannelDescriptor(Entries, TheCalculated);
            });
        }

        /// <summary>
        /// Returns the same array it receives, so x values reach the data unchanged.
        /// </summary>
        private double[] GetXValues(double[] TheXData) {
            double[] xData = TheXData;

            return xData;
        }

        /// <summary>
        /// Multiplies the six power quantities (system and CH4 Watts, VA and VAR) by 1000 and
        /// leaves all others unscaled. Any sample equal to -999 becomes NullReplaceValue instead.
        /// For example, WATTS values {1.5, -999} give {1500, 0}, while THDV {2.1} stays {2.1}.
        /// </summary>
        private double[] GetYValues(double[] TheYData, QuantityUUID TheCode) {
            bool powerSystem = TheCode.Quantity == QUANTITY.WATTS || TheCode.Quantity == QUANTITY.VA ||
                TheCode.Quantity == QUANTITY.VAR;
            bool powerCh4 = (TheCode.Quantity == QUANTITY.WATTS_CH4 || TheCode.Quantity == QUANTITY.VA_CH4 ||
                TheCode.Quantity == QUANTITY.VAR_CH4);

            bool power = powerSystem || powerCh4;

            int Multiplier = power ? 1000 : 1;

            return TheYData.Select((double Value) => {
                return Value != -999d ? Value * Multiplier : NullReplaceValue;
            }).ToArray();
        }

        #endregion

        #region Overrides

        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, 
            PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, 
            ref PQDRecord TheRecord, Action<int> Report) {

            PQDCalculatedEventDetails calculatedDetails = TheDetails.CalculatedEvent;
            CalculatedEventsTab calculated = calculatedDetails.Calculated;

            // The window is widened by one approximate interval on each side. With a 60 s interval
            // and a start at 10:00:00, events triggered from 09:59:00 onward are kept.
            double approximateInterval = File.GetApproximateInterval();
            DateTime startDate = File.GetStartTime().Time.AddSeconds(-approximateInterval);
            DateTime endDate = File.GetEndTime().Time.AddSeconds(approximateInterval);

            QUANTITY[] quantities = Quantities;
            // Without a calculated events tab there are no events to write.
            if (calculatedDetails.Enabled && calculated != null) {
                // The shown quantity is read through the tab's Invoke, and the default list is
                // replaced by that single quantity.
                if (calculatedDetails.ShownQuantityOnly) {
                    QUANTITY shown = (QUANTITY)calculated.Invoke(new Func<QUANTITY>(calculated.GetShownQuantity));

                    quantities = new QUANTITY[] {
                        shown
                    };
                }

                // Every fetched record is collected, but a descriptor is built and added to the
                // data source only for quantities that have records. Listing a quantity twice
                // would make dictionary.Add throw.
                List<CalculatedEventRecord> records = new List<CalculatedEventRecord>();
                Dictionary<QUANTITY, PQDDescriptor> dictionary = new Dictionary<QUANTITY, PQDDescriptor>();
                foreach (QUANTITY Quantity in quantities) {
                    CalculatedEventRecord[] eventRecords = GetEventRecords(Quantity, calculatedDetails);

                    records.AddRange(eventRecords);
                    if (eventRecords.Length > 0) {
                        QuantityUUID code = new QuantityUUID(TabType.CALCULATED_EVENTS, Quantity);
                        PQDDescriptor descriptor = GetDescriptor(code, calculatedDetails);
                        descriptor.AddTo(TheDataSource);

                        dictionary.Add(Quantity, descriptor);
                    }
                }

                //Create the logs
                foreach (CalculatedEventRecord CalculatedEvt in records) {
                    // Records outside the widened window are skipped and get no observation.
                    DateTime timeTemp = CalculatedEvt.TriggerTime;
                    if (startDate <= timeTemp && timeTemp <= endDate) {
                        // The trigger time is passed for all three time arguments, and the
                        // observation starts with no channel definitions.
                        PQDObservation observation = TheCreator.AddObservation(
                            TheRecord, string.Format("{0} Event Data", GetQuantityText(CalculatedEvt.Quantity)),
                            timeTemp, timeTemp, 1, timeTemp, new PQDChannelDefinition[] { });
                        {
                            // Each new observation becomes the record argument of the next
                            // AddObservation call, and the caller receives the last one through
                            // the ref parameter.
                            TheRecord = observation;
                        }

                        QuantityUUID code = new QuantityUUID(TabType.CALCULATED_EVENTS, 
                            CalculatedEvt.Quantity);
                        // The lookup relies on the record's quantity being one it was fetched
                        // under; GetResult then checks that the code and the record agree.
                        PQDDescriptor descriptor = dictionary[code.Quantity];

                        DataResult result = GetResult(code, CalculatedEvt, Report);
                        // The data is built with the unchanged x mapping and the scaled y mapping,
                        // then attached to the observation against the quantity's descriptor.
                        PQD.Data.PQDData.Create(result, GetXValues, (double[] YData) => GetYValues(YData, code), null).AddTo(observation, descriptor);
                    }
                }
            }
        }

        #endregion

    }
}
