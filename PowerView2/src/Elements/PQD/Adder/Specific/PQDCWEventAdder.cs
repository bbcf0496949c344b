using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Data;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.EventRecords;
using PowerView2.Records.EventRecords;
using PowerView2.Settings;
using PowerView2.Tabs.CWEvents;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using PQProFramework.Data.Info.TSQ;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Elements.PQD.Adder.Specific
{
    /// <summary>
    /// Adds PQDCWEvent data to the PQD source.
    /// </summary>
    public class PQDCWEventAdder : PQDAdder
    {
        private static Dictionary<SECOND_QUALIFIER, CWEventTab.DisplayMode> SQToDM = new Dictionary<SECOND_QUALIFIER, CWEventTab.DisplayMode>()
        {
            { SECOND_QUALIFIER.WAVE, CWEventTab.DisplayMode.Waveform },
            { SECOND_QUALIFIER.RMS,  CWEventTab.DisplayMode.RMS}
        };
        /// <summary>
        /// These names appear in channel names and in observation titles.
        /// </summary>
        private static Dictionary<TabType, string> TabTypeToName = new Dictionary<TabType, string>()
        {
            { TabType.CW_VOLTAGE_SPIKE, "Spike" },
            { TabType.CW_CURRENT_INRUSH, "Inrush" },
            { TabType.CW_VOLTAGE_UO, "Over/Under" }
        };
        /// <summary>
        /// The observation names reuse the tab names, so an event type and its tab are always
        /// labeled alike.
        /// </summary>
        private static Dictionary<PQProFramework.Data.Info.TSQ.EventType, string> EventTypeToName = new Dictionary<PQProFramework.Data.Info.TSQ.EventType, string>()
        {
            { EventType.Spike, TabTypeToName[TabType.CW_VOLTAGE_SPIKE] },
            { EventType.Inrush, TabTypeToName[TabType.CW_CURRENT_INRUSH] },
            { EventType.SagSwell, TabTypeToName[TabType.CW_VOLTAGE_UO] }
        };
        
        /// <summary>
        /// Constructs a new instance with the provided source file.
        /// </summary>
        /// <param name="TheFile">The source file for which this adder will supply data.</param>
        public PQDCWEventAdder(FileBase TheFile) : base(TheFile) { }
        
        /// <summary>
        /// Returns the nominal value in the measurement units based upon the specified quantity.
        /// </summary>
        /// <param name="TheCode">The code that represents the measurement to use.</param>
        /// <param name="TheCWEvent">The details of the CWEvent classifier.</param>
        /// <param name="TheChannelNumber">The channel number.</param>
        /// <param name="TheNominal">The nominal  value of the measurement units based upon the 
        /// provided code.</param>
        private void GetNominal(QuantityUUID TheCode, PQDCWEventDetails TheCWEvent, int TheChannelNumber, out double? TheNominal)
        {
            CWSpikeEventTab Spike = TheCWEvent.Spike;
            CWInrushEventTab Inrush = TheCWEvent.Inrush;
            CWSagSwellEventTab SagSwell = TheCWEvent.SagSwell;
            
            TheNominal = null;
            
            switch (TheCode.TabType)
            {
                case TabType.CW_VOLTAGE_SPIKE:
                    CWSpikeEventTabSetupSettings SpikeSetupSettings;

                    // Spike nominals apply only to voltage; other quantities keep a null nominal.
                    if (TheCode.Quantity != QUANTITY.VOLTAGE)
                    {
                        return;
                    }
                    
                    SpikeSetupSettings = (CWSpikeEventTabSetupSettings)Spike.GetSetupSettings();

                    TheNominal = SpikeSetupSettings.Nominal;

                    string nominalUnit = SpikeSetupSettings.NominalUnit;

                    // Channel 4 uses its own nominal
                    if (TheChannelNumber == 4)
                    {
                        TheNominal = SpikeSetupSettings.V4Nominal;
                        nominalUnit = SpikeSetupSettings.V4NominalUnit;
                    }

                    // A nominal given in kilovolts is converted to volts, e.g. 13.8 kV becomes
                    // 13800 V. Any other unit string is passed through unchanged.
                    if (nominalUnit == "kV")
                    {
                        TheNominal = TheNominal * 1000;
                        nominalUnit = "V";
                    }

                    break;
                case TabType.CW_CURRENT_INRUSH:
                    CWInrushEventTabSetupSettings InrushSetupSettings;

                    // Inrush nominals apply only to current; other quantities keep a null nominal.
                    if (TheCode.Quantity != QUANTITY.CURRENT)
                    {
                        return;
                    }
                    
                    InrushSetupSettings = (CWInrushEventTabSetupSettings)Inrush.GetSetupSettings();

                    TheNominal = InrushSetupSettings.Nominal;

                    string nominalUnitInrush = InrushSetupSettings.NominalUnit;

                    // Channel 4 uses its own nominal
                    if (TheChannelNumber == 4)
                    {
                        TheNominal = InrushSetupSettings.I4Nominal;
                        nominalUnitInrush = InrushSetupSettings.I4NominalUnit;
                    }

                    // A nominal given in kiloamps is converted to amps, e.g. 1.5 kA becomes 1500
                    // A.
                    if (nominalUnitInrush == "kA")
                    {
                        TheNominal = TheNominal * 1000;
                        nominalUnitInrush = "A";
                    }
                    break;
                case TabType.CW_VOLTAGE_UO:
                    CWSagSwellEventTabSetupSettings SagSwellSetupSettings;

                    // Over/under nominals apply only to voltage; other quantities keep a null
                    // nominal.
                    if (TheCode.Quantity != QUANTITY.VOLTAGE)
                    {
                        return;
                    }

                    SagSwellSetupSettings = (CWSagSwellEventTabSetupSettings)SagSwell.GetSetupSettings();

                    TheNominal = SagSwellSetupSettings.Nominal;

                    string nominalUnitUnderOver = SagSwellSetupSettings.NominalUnit;

                    // As on the other tabs, channel 4 takes its own nominal and unit in place of
                    // the shared ones.
                    if (TheChannelNumber == 4)
                    {
                        TheNominal = SagSwellSetupSettings.V4Nominal;
                        nominalUnitUnderOver = SagSwellSetupSettings.V4NominalUnit;
                    }

                    if (nominalUnitUnderOver == "kV")
                    {
                        TheNominal = TheNominal * 1000;
                        nominalUnitUnderOver = "V";
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));
            }
        }
        
        /// <summary>
        /// Returns the series descriptor based upon the provided data request result entry.
        /// </summary>
        /// <param name="TheEntry">The entry on which to base the descriptor.</param>
        /// <param name="TheCWEvent">The details of the CWEvent classifier.</param>
        /// <param name="Time">A flag that is true indicating that the time signal should be returned; otherwise, false.</param>
        /// <returns>The series descriptor for the provided entry and specified component type.</returns>
        private PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, PQDCWEventDetails TheCWEvent, bool Time)
        {
            QuantityUUID Code = TheEntry.Code;
            int ChannelNumber = GetChannelNumber(TheEntry);
            int QU;
            Guid ValueType;
            Guid QC;
            double? Nominal;
            PQDSeriesDescriptor Result = new PQDSeriesDescriptor();

            // Waveform data is stored as instantaneous values and RMS data as averages; any other
            // qualifier is rejected.
            switch (Code.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE:
                    ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_VAL;
                    QC = PQDCreator.Tags.ID_QC_INSTANTANEOUS;
                    break;
                case SECOND_QUALIFIER.RMS:
                    ValueType = PQDCreator.Tags.ID_SERIES_VALUE_TYPE_AVG;
                    QC = PQDCreator.Tags.ID_QC_RMS;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.", Code.SecondQualifier));
            }
            
            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    QU = 6;
                    break;
                case QUANTITY.CURRENT:
                    QU = 7;
                    break;
                case QUANTITY.INSTPOWER:
                case QUANTITY.INSTPOWER_CH4:
                    QU = 9;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", Code.Quantity));
            }
            // The nominal stays null for quantities other than the tab's own, such as current on a
            // voltage tab or any power quantity.
            GetNominal(Code, TheCWEvent, ChannelNumber, out Nominal);
            
            Result.QU = QU;
            Result.ValueType = ValueType;
            Result.QC = QC;
            Result.Nominal = Nominal;

            // A time series reuses the quality characteristic of its value series but takes a time
            // quantity unit and value type, and has no nominal.
            if (Time)
            {
                Result.QU = 2;
                Result.ValueType = PQD_Library.Elements.PQD.PQDCreator.Tags.ID_SERIES_VALUE_TYPE_TIME;
                Result.Nominal = null;
            }
            
            return Result;
        }
        
        /// <summary>
        /// Returns the channel descriptor based upon the provided data request result entries.
        /// </summary>
        /// <param name="TheEntries">The entry on which to base the descriptor.</param>
        /// <param name="TheCWEvent">The details of the CWEvent classifier.</param>
        /// <returns>The channel descriptor for the provided entry and specified component type.</returns>
        private PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries, PQDCWEventDetails TheCWEvent)
        {
            DataResultEntry FirstEntry = TheEntries.First();
            QuantityUUID Code = FirstEntry.Code;
            int ChannelNumber = GetChannelNumber(FirstEntry);
            // Channel numbers are 1-based, while the phase arrays are indexed from 0.
            int ChannelIndex = ChannelNumber - 1;
            int[] VPhases = GetVPhases();
            int[] IPhases = GetIPhases();
            // Power phases are fixed per channel index, so this lookup assumes channel numbers 1
            // to 4.
            int[] PPhases = new int[] { 1, 2, 3, 13};
            string Name;
            string QMString;
            int Phase;
            int QM;
            Guid QT;
            PQDChannelDescriptor Result = new PQDChannelDescriptor();

            switch (Code.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE:
                    QMString = "Waveform";
                    QT = PQDCreator.Tags.ID_QT_WAVEFORM;
                    break;
                case SECOND_QUALIFIER.RMS:
                    QMString = "RMS";
                    QT = PQDCreator.Tags.ID_QT_PHASOR;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.", Code.SecondQualifier));
            }

            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    // TabTypeToName has entries for the three event tabs only; any other tab type
                    // throws KeyNotFoundException here.
                    Name = String.Format("CH{0} {1} Voltage {2}", ChannelNumber, TabTypeToName[Code.TabType], QMString);
                    Phase = VPhases[ChannelIndex];
                    QM = 1;
                    break;
                case QUANTITY.CURRENT:
                    Name = String.Format("CH{0} {1} Current {2}", ChannelNumber, TabTypeToName[Code.TabType], QMString);
                    Phase = IPhases[ChannelIndex];
                    QM = 2;
                    break;
                case QUANTITY.INSTPOWER:
                    Name = String.Format("CH{0} Instantaneous Power", ChannelNumber);
                    
                    // On the INSTPOWER quantity, channel 4 carries the total power, and its name
                    // says so.
                    if (ChannelNumber == 4)
                    {
                        Name = String.Format("Total Instantaneous Power");
                    }                    
                    
                    Phase = PPhases[ChannelIndex];
                    QM = 3;
                    break;
                // Power measured on channel 4 itself has a separate quantity and is always named
                // and phased as channel 4.
                case QUANTITY.INSTPOWER_CH4:
                    Name = "CH4 Instantaneous Power";
                    
                    Phase = 4;
                    QM = 3;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", Code.Quantity));
            }
            
            Result.Name = Name;
            Result.Phase = Phase;
            Result.QM = QM;
            Result.QT = QT;
            
            // The time series always comes first in the channel, followed by one value series per
            // entry, in entry order.
            Result.SeriesDescriptors.Add
            (
                GetSeriesDescriptor(TheEntries.First(), TheCWEvent, true)
            );

            foreach (DataResultEntry Entry in TheEntries)
            {
                Result.SeriesDescriptors.Add
                (
                    GetSeriesDescriptor(Entry, TheCWEvent, false)
                );
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the cw event records for the provided details.
        /// </summary>
        /// <param name="TheTabType">The tab type.</param>
        /// <param name="TheCWEvent">The details of the CWEvent classifier.</param>
        /// <returns>The cw event records for the provided observation and index.</returns> 
        private CWEventRecord[] GetCWEventRecords(TabType TheTabType, PQDCWEventDetails TheCWEvent)
        {
            // A tab that is null contributes no events instead of failing.
            CWSpikeEventTab Spike = TheCWEvent.Spike;
            CWInrushEventTab Inrush = TheCWEvent.Inrush;
            CWSagSwellEventTab SagSwell = TheCWEvent.SagSwell;
            // The result starts empty, so a missing tab yields an empty array and not null.
            CWEventRecord[] Result = new CWEventRecord[0];
            
            switch (TheTabType)
            {
                case TabType.CW_VOLTAGE_SPIKE:
                    if (Spike != null)
                    {
                        Result = Spike.GetSelectedEvents();
                    }
                    break;
                case TabType.CW_CURRENT_INRUSH:
                    if (Inrush != null)
                    {
                        Result = Inrush.GetSelectedEvents();
                    }
                    break;
                case TabType.CW_VOLTAGE_UO:
                    if (SagSwell != null)
                    {
                        Result = SagSwell.GetSelectedEvents();
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheTabType));
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the event codes for the provided tab type.
        /// </summary>
        /// <param name="TheTabType">The tab type from which the codes are determined.</param>
        /// <param name="TheCWEvent">The details of the CWEvent classifier.</param>
        /// <returns>The event codes for the provided tab type.</returns>
        private QuantityUUID[] GetEventCodes(TabType TheTabType, PQDCWEventDetails TheCWEvent)
        {
            SECOND_QUALIFIER[] SecondQualifiers = new SECOND_QUALIFIER[] { SECOND_QUALIFIER.WAVE, SECOND_QUALIFIER.RMS };
            List<QuantityUUID> Codes;
            List<QuantityUUID> Result = new List<QuantityUUID>();
            
            foreach (SECOND_QUALIFIER SecondQualifier in SecondQualifiers)
            {
                // Spike events are exported as waveforms only; no RMS codes are requested for that
                // tab.
                if (TheTabType == TabType.CW_VOLTAGE_SPIKE && (SecondQualifier == SECOND_QUALIFIER.RMS))
                {
                    continue;
                }

                // SQToDM maps only WAVE and RMS, the two qualifiers in the list above.
                Codes = CWEventTab.GetMap(File, TheTabType, SQToDM[SecondQualifier]).Codes;
                foreach (QuantityUUID Code in Codes)
                {
                    // The codes returned by the map are changed in place to carry the current
                    // qualifier, which later selects the series type and channel naming.
                    Code.SecondQualifier = SecondQualifier;
                }
                Result.AddRange(Codes);
            }

            // exclude line-to-line voltage, energy and harmonics codes, and all codes when there are no selected events
            return Result.Where(Code => (!(Code.Quantity == QUANTITY.LL_VOLTAGE) && !(Code.Qualifier == QUALIFIER.ENERGY) && !(Code.Qualifier == QUALIFIER.HARMONICS))
                                                          && GetCWEventRecords(TheTabType, TheCWEvent).Length != 0).ToArray();
        }

        /// <summary>
        /// Returns the descriptor for the provided code and cw event.
        /// </summary>
        /// <param name="TheCode">The code for which the descriptor will be constructed.</param>
        /// <param name="TheCWEvent">The details of the CWEvent classifier.</param>
        /// <returns>The descriptor for the provided code and cw event.</returns>
        private PQDDescriptor GetDescriptor(QuantityUUID TheCode, PQDCWEventDetails TheCWEvent)
        {
            CWSpikeEventTab Spike = TheCWEvent.Spike;
            CWInrushEventTab Inrush = TheCWEvent.Inrush;
            CWSagSwellEventTab SagSwell = TheCWEvent.SagSwell;
            // First() throws on an empty sequence, so this method must only be called for codes
            // that GetEventCodes returned, and those exist only when the tab has at least one
            // selected event.
            CWEventRecord TheCWEventRecord = GetCWEventRecords(TheCode.TabType, TheCWEvent).First();
            
            // The descriptor's layout comes from the first selected event's result; later events
            // reuse it through the index pairing in Add, so every event of a type is expected to
            // produce entries of the same shape.
            return PQDDescriptor.Create(GetResult(TheCode, TheCWEventRecord, delegate { }),
                                                (Entries) => { return GetChannelDescriptor(Entries, TheCWEvent); });
        }
        
        /// <summary>
        /// Returns the data request result for the specified code
        /// </summary>
        /// <param name="TheCode">The code.</param>
        /// <param name="TheCWEventRecord">The event record.</param>
        /// <param name="Report">The action that reports the current process count.</param>
        /// <returns>The data request result for the specified code.</returns>
        private DataResult GetResult(QuantityUUID TheCode, CWEventRecord TheCWEventRecord, Action<int> Report)
        {
            DataResult Result;
     
            switch (TheCode.TabType)
            {
                case TabType.CW_VOLTAGE_SPIKE:
                case TabType.CW_CURRENT_INRUSH:
                case TabType.CW_VOLTAGE_UO:
                    DataRequestResult DataRequestResult = TheCWEventRecord.GetRequestResult(TheCode);
                    // OnCheck is raised once per requested result, before the result is formatted.
                    OnCheck(EventArgs.Empty);
                    // The Y data and rated value are read from the event's own request result for
                    // this code.
                    Result = Formatter.FormatEvent(File, TheCode, TheCWEventRecord, null, false, DataRequestResult.Data.YData, DataRequestResult.RatedValue);
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TheCode.TabType));
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the transformation of the provided X values.
        /// </summary>
        /// <param name="TheXData">The input X values.</param>
        /// <returns>The transformation of the provided X values.</returns>
        private double[] GetXValues(double[] TheXData)
        {
            // X values are passed through unchanged.
            return TheXData;
        }
        
        /// <summary>
        /// Returns the transformation of the provided Y values.
        /// </summary>
        /// <param name="TheYData">The input Y values.</param>
        /// <param name="TheCode">The code with which the transformation will be found.</param>
        /// <returns>The transformation of the provided Y values.</returns>
        private double[] GetYValues(double[] TheYData, QuantityUUID TheCode)
        {
            bool MeasurementTypeIsPower = TheCode.Qualifier == QUALIFIER.POWER;
            int Multiplier = MeasurementTypeIsPower ? 1000 : 1;
            // -999 marks a missing sample and is written as 0. Power values are multiplied by
            // 1000, e.g. 2.5 becomes 2500; all other values pass through unchanged.
            return TheYData.Select(Value => -999d != Value ? (Value * Multiplier) : 0).ToArray();
        }
        
        /// <summary>
        /// Adds the PQD cw event data to the specified PQD source and record.
        /// </summary>
        /// <param name="TheCreator">The PQD record to which the data will be added.</param>
        /// <param name="TheDataSource">The PQD data source to be created.</param>
        /// <param name="TheMonitorSettings">The PQD monitor settings to be created.</param>
        /// <param name="TheDetails">The details for the adder.</param>
        /// <param name="TheRecord">The PQD record to be updated.</param>
        /// <param name="Report">The action that reports the current process count.</param>
        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, ref PQDRecord TheRecord, Action<int> Report)
        {
            PQDCWEventDetails TheCWEvent = TheDetails.CWEvent;
           
            double ApproximateInterval = File.GetApproximateInterval();
            // The start is moved one approximate interval earlier and the end one later, so an
            // event triggered right at a boundary still falls inside the window.
            DateTime Start = File.GetStartTime().Time.AddSeconds(-ApproximateInterval);
            DateTime End = File.GetEndTime().Time.AddSeconds(ApproximateInterval);
            
            CWSpikeEventTab Spike = TheCWEvent.Spike;
            CWInrushEventTab Inrush = TheCWEvent.Inrush;
            CWSagSwellEventTab SagSwell = TheCWEvent.SagSwell;
            
            List<CWEventRecord> Records = new List<CWEventRecord>();
            QuantityUUID[] Codes;
            Dictionary<PQProFramework.Data.Info.TSQ.EventType, QuantityUUID[]> Events = new Dictionary<PQProFramework.Data.Info.TSQ.EventType, QuantityUUID[]>();
            Dictionary<PQProFramework.Data.Info.TSQ.EventType, List<PQDDescriptor>> Descriptors = new Dictionary<PQProFramework.Data.Info.TSQ.EventType, List<PQDDescriptor>>();

            // When CW event export is disabled, nothing is added to the data source or the record.
            if (TheCWEvent.Enabled)
            {
                // Records are handled in tab order: spike, then inrush, then over/under, with each
                // tab's selected order kept within it.
                Records.AddRange(GetCWEventRecords(TabType.CW_VOLTAGE_SPIKE, TheCWEvent));
                Records.AddRange(GetCWEventRecords(TabType.CW_CURRENT_INRUSH, TheCWEvent));
                Records.AddRange(GetCWEventRecords(TabType.CW_VOLTAGE_UO, TheCWEvent));
                
                Events[EventType.Spike] =   GetEventCodes(TabType.CW_VOLTAGE_SPIKE, TheCWEvent);
                Events[EventType.Inrush] =  GetEventCodes(TabType.CW_CURRENT_INRUSH, TheCWEvent);
                Events[EventType.SagSwell] = GetEventCodes(TabType.CW_VOLTAGE_UO, TheCWEvent);

                foreach (var Event in Events)
                {
                    PQProFramework.Data.Info.TSQ.EventType Type = Event.Key;
                    QuantityUUID[] EventCodes = Event.Value;
                         
                    foreach (QuantityUUID Code in EventCodes)
                    {
                        // Each descriptor is added to the data source once per code, before any
                        // observation refers to it.
                        PQDDescriptor Descriptor = GetDescriptor(Code, TheCWEvent);
                        Descriptor.AddTo(TheDataSource);
                        
                        if (!Descriptors.ContainsKey(Type))
                        {
                            Descriptors.Add(Type, new List<PQDDescriptor>());
                        }
                        Descriptors[Type].Add(Descriptor);
                    }
                }

                foreach (CWEventRecord TheCWEventRecord in Records)
                {
                    PQProFramework.Data.Info.TSQ.EventType Type = TheCWEventRecord.GetEventType();
                    DateTime Timestamp = TheCWEventRecord.GetEventTriggerTime();
                        
                    // Events outside the recording window, widened by one approximate interval on
                    // each side, are skipped and produce no observation.
                    if (Start <= Timestamp && Timestamp <= End)
                    {                        
                        // create the observation
                        PQDObservation TheObservation = TheCreator.AddObservation
                        (
                            TheRecord,
                            string.Format("{0} Data", EventTypeToName[Type]),
                            Timestamp,
                            Timestamp,
                            1,
                            Timestamp,
                            new PQDChannelDefinition[0]
                        );
                        // Each new observation becomes the current record, so the next observation
                        // is added after it and the caller receives the last one through the ref
                        // parameter.
                        TheRecord = TheObservation;
                        
                        // Events holds a key for all three event types whenever export is enabled,
                        // so this lookup only fails if a record reports some other event type.
                        Codes = Events[Type];
    
                        // create and add data values to each descriptor
                        List<PQDDescriptor> EventDescriptors = Descriptors[Type];
                        int Index = 0;

                        foreach (QuantityUUID Code in Codes)
                        {
                            // Descriptors[Type] was filled in the same order as Events[Type], so
                            // the running index pairs each code with its own descriptor;
                            // reordering either loop would attach data to the wrong series.
                            PQDDescriptor Descriptor = EventDescriptors[Index];
                            DataResult TheResult = GetResult(Code, TheCWEventRecord, Report);

                            PQDData.Create
                            (
                                TheResult,
                                GetXValues,
                                (YData) => { return GetYValues(YData, Code); }
                            )
                            .AddTo(TheObservation, Descriptor);
                            
                            Index += 1;
                        }
                        
                    }
                }
            }
        }
    }
}
