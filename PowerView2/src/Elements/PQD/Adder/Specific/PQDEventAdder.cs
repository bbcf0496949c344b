/*
 * Turns the spike, inrush and over/under events of a TSQ file into PQD observations. Add gathers
 * the event records the export settings allow, builds a list of codes for each event type, and
 * creates one descriptor per code. Each descriptor is added to the data source before any
 * observation exists. Each event whose start lies inside the widened file time range then becomes
 * an observation, and every code of its type is read as wave data, formatted and attached with the
 * descriptor at the same position. Channel and series descriptors come from a code's quantity,
 * second qualifier and channel number.
 */
using PowerView2.Elements;
using PowerView2.Elements.Data;
using PowerView2.Elements.Data.Result;
using PowerView2.Elements.PQD.Data;
using PowerView2.Elements.PQD.Descriptor;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.EventRecords;
using PQD_Library.Elements.PQD;
using PQD_Library.Elements.PQD.Definition.Specific;
using PQD_Library.Elements.PQD.Record;
using PQD_Library.Elements.PQD.Record.Specific;
using PQProFramework.Data.Info.TSQ;
using System;
using System.Collections.Generic;
using System.Linq;
using static PQD_Library.Elements.PQD.PQDCreator;
using static PQD_Library.Elements.PQD.Record.Specific.PQDDataSource;
using static PQD_Library.Elements.PQD.Record.Specific.PQDMonitorSettings;
using static PQD_Library.Elements.PQD.Record.PQDRecord;
using static PowerView2.Elements.PQD.Descriptor.PQDSeriesDescriptor;
using static PowerView2.Elements.PQD.Data.PQDData;
using static PowerView2.Helpers.EventTypeHelper;
using Code = PowerView2.QuantityUUID;

namespace PowerView2.Elements.PQD.Adder.Specific
{
    /// <summary>
    /// Adds event data to a PQD record. The file given to the constructor is cast to TSQFile
    /// wherever event records are read, so any other file type throws InvalidCastException there.
    /// </summary>
    public class PQDEventAdder : PQDAdder
    {
        // Constructors
        public PQDEventAdder(FileBase TheFile) : base(TheFile) { }

        // Methods
        PQDSeriesDescriptor GetSeriesDescriptor(DataResultEntry TheEntry, bool Time)
        {
            // Builds one series descriptor for an entry. The second qualifier picks the value type
            // and QC, and the quantity picks QU and the nominal. When Time is set, QU, value type
            // and nominal are replaced with time-axis values, but QC is kept.
            Code Code = TheEntry.Code;

            // Get Channel Number
            int ChannelNumber = GetChannelNumber(TheEntry) - 1;

            // Get Voltage Nominals
            float[] VNominal = GetVNominals();

            // Get Value Type
            Guid ValueType = default(Guid);
            Guid QC = default(Guid);

            // Only WAVE and RMS are accepted; any other qualifier throws before a descriptor is
            // made.
            switch (Code.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE:
                    ValueType = Tags.ID_SERIES_VALUE_TYPE_VAL;
                    QC = Tags.ID_QC_INSTANTANEOUS;

                    break;
                case SECOND_QUALIFIER.RMS:
                    ValueType = Tags.ID_SERIES_VALUE_TYPE_AVG;
                    QC = Tags.ID_QC_RMS;

                    break;
                default:
                    throw new NotSupportedException($"Qualifier '{Code.SecondQualifier}' is not supported.");
            }

            // Check Quantity
            int QU;
            double? Nominal;

            // Only voltage carries a nominal; current and both instantaneous power quantities
            // leave it null, and both power codes share QU 9.
            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    QU = 6;
                    // The channel number is one-based, so channel 2 reads VNominal[1].
                    Nominal = VNominal[ChannelNumber];

                    break;
                case QUANTITY.CURRENT:
                    QU = 7;
                    Nominal = default(double?);

                    break;
                case QUANTITY.INSTPOWER_CH4:
                case QUANTITY.INSTPOWER:
                    QU = 9;
                    Nominal = default(double?);

                    break;
                default:
                    throw new NotSupportedException($"Quantity '{Code.Quantity}' is not supported.");
            }

            // Create descriptor object
            PQDSeriesDescriptor Descriptor = new PQDSeriesDescriptor();

            Descriptor.QU = QU;
            Descriptor.ValueType = ValueType;
            Descriptor.QC = QC;
            Descriptor.Nominal = Nominal;

            // The time series keeps the entry's QC, so a time series built from an RMS entry
            // carries the RMS QC.
            if (Time)
            {
                Descriptor.QU = 2;
                Descriptor.ValueType = Tags.ID_SERIES_VALUE_TYPE_TIME;
                Descriptor.Nominal = default(double?);
            }

            // Return
            return Descriptor;
        }
        /// <summary>
        /// Builds a channel descriptor from entries that share one channel. Name, phase, QM and QT
        /// come from the first entry only. The series list starts with a time series made from that
        /// entry, followed by one value series per entry. An empty array makes First throw.
        /// </summary>
        PQDChannelDescriptor GetChannelDescriptor(DataResultEntry[] TheEntries)
        {
            DataResultEntry FirstEntry = TheEntries.First();
            Code Code = FirstEntry.Code;
            int ChannelNumber = GetChannelNumber(FirstEntry);
            int ChannelIndex = ChannelNumber - 1;

            // Get Name
            string Name;

            switch (Code.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE:
                    Name = "Waveform";

                    break;
                case SECOND_QUALIFIER.RMS:
                    Name = "RMS";

                    break;
                default:
                    throw new NotSupportedException($"Qualifier '{Code.SecondQualifier}' is not supported.");
            }

            // Get Phase and Quantity
            string ChannelName;

            int Phase;
            int QM;

            int[] VPhases = GetVPhases();
            int[] IPhases = GetIPhases();
            int[] WPhases = { 1, 2, 3, 13 };

            // For example, voltage wave data on channel 2 from the spike tab gives "CH2 Spike
            // Voltage Waveform". TabTypeToName holds only the three event tab types, so any other
            // TabType throws KeyNotFoundException here.
            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    ChannelName = $"CH{ChannelNumber} {TabTypeToName[Code.TabType]} Voltage {Name}";
                    // Phases are looked up by zero-based channel index in the file's phase tables.
                    Phase = VPhases[ChannelIndex];
                    QM = 1;

                    break;
                case QUANTITY.CURRENT:
                    ChannelName = $"CH{ChannelNumber} {TabTypeToName[Code.TabType]} Current {Name}";
                    Phase = IPhases[ChannelIndex];
                    QM = 2;

                    break;
                case QUANTITY.INSTPOWER:
                    ChannelName = $"CH{ChannelNumber} Instantaneous Power";

                    // For INSTPOWER, channel 4 is named as the total and takes WPhases[3], which
                    // is 13; channels 1 to 3 take phases 1 to 3.
                    if (ChannelNumber == 4)
                        ChannelName = "Total Instantaneous Power";

                    Phase = WPhases[ChannelIndex];
                    QM = 3;

                    break;
                // INSTPOWER_CH4 always gets this fixed name and phase 4, whatever its channel
                // number.
                case QUANTITY.INSTPOWER_CH4:
                    ChannelName = "CH4 Instantaneous Power";
                    Phase = 4;
                    QM = 3;

                    break;
                default:
                    throw new NotSupportedException($"Quantity '{Code.Quantity}' is not supported.");
            }

            // Get QT
            Guid QT = default(Guid);

            // QT follows the same qualifier split as the name: waveform for WAVE, phasor for RMS.
            switch (Code.SecondQualifier)
            {
                case SECOND_QUALIFIER.WAVE:
                    QT = Tags.ID_QT_WAVEFORM;

                    break;
                case SECOND_QUALIFIER.RMS:
                    QT = Tags.ID_QT_PHASOR;

                    break;
                default:
                    throw new NotSupportedException($"Qualifier '{Code.SecondQualifier}' is not supported.");
            }

            // Create descriptor
            PQDChannelDescriptor Descriptor = new PQDChannelDescriptor();

            Descriptor.Name = ChannelName;
            Descriptor.Phase = Phase;
            Descriptor.QM = QM;
            Descriptor.QT = QT;

            // Fill
            Descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(TheEntries.First(), true));

            // Value series follow the time series in entry order, so series i+1 belongs to entry
            // i.
            foreach (DataResultEntry Entry in TheEntries)
                Descriptor.SeriesDescriptors.Add(GetSeriesDescriptor(Entry, false));

            // Return
            return Descriptor;
        }
        /// <summary>
        /// Returns the event records of one tab type to export. The result is an empty array when
        /// the matching export flag is off or the file holds no such events. When the event
        /// settings hold a tab for that type, that tab's selected events replace the full list read
        /// from the file.
        /// </summary>
        EventRecord[] GetEventRecords(TabType TheTabType, PQDEventDetails TheEvent)
        {
            TSQFile File = (TSQFile)this.File;

            bool Spike = TheEvent.ExportSpikes;
            bool Inrush = TheEvent.ExportInrushes;
            bool SagSwell = TheEvent.ExportSagSwells;

            var SpikeTab = TheEvent.Spike;
            var InrushTab = TheEvent.Inrush;
            var SagSwellTab = TheEvent.SagSwell;

            // Starts empty so that a disabled or empty event type yields no records rather than
            // null.
            EventRecord[] EventRecords = { };

            switch (TheTabType)
            {
                case TabType.VOLTAGE_SPIKE:
                    if (Spike && File.NumSpikeEvents() > 0)
                    {
                        EventRecords = File.GetSpikeEvents().ToArray();

                        if (SpikeTab != null)
                            EventRecords = SpikeTab.GetSelectedEvents();
                    }
                    
                    break;
                case TabType.CURRENT_INRUSH:
                    if (Inrush && File.NumRushEvents() > 0)
                    {
                        EventRecords = File.GetInrushEvents().ToArray();

                        if (InrushTab != null)
                            EventRecords = InrushTab.GetSelectedEvents();
                    }

                    break;
                case TabType.VOLTAGE_UO:
                    if (SagSwell && File.NumSagSwellEvents() > 0)
                    {
                        EventRecords = File.GetSagSwellEvents().ToArray();

                        if (SagSwellTab != null)
                            EventRecords = SagSwellTab.GetSelectedEvents();
                    }

                    break;
                default:
                    throw new NotSupportedException($"Tab type '{TheTabType}' is not supported.");
            }

            return EventRecords;
        }
        /// <summary>
        /// Collects the codes mapped for a tab type, once for wave data and once for RMS, and
        /// labels each code with the qualifier it was mapped under. It then drops line-to-line
        /// voltage, energy and harmonic codes. If the tab type has no records to export, the result
        /// is empty, because the last filter condition is false for every code.
        /// </summary>
        Code[] GetEventCodes(TabType TheTabType, PQDEventDetails TheEvent)
        {
            // Collect & Modify
            SECOND_QUALIFIER[] Qs = { SECOND_QUALIFIER.WAVE, SECOND_QUALIFIER.RMS };
            List<Code> Codes;
            List<Code> Data = new List<Code>();

            foreach (SECOND_QUALIFIER Q in Qs)
            {
                // Spikes are mapped for wave data only.
                if (TheTabType == TabType.VOLTAGE_SPIKE && Q == SECOND_QUALIFIER.RMS)
                    continue;

                // The boolean asks the map for its RMS codes.
                Codes = EventTab.GetMap(File, TheTabType, Q == SECOND_QUALIFIER.RMS).Codes;

                foreach (Code Code in Codes)
                    Code.SecondQualifier = Q;

                // Each code object the map returned has had its SecondQualifier set before it is
                // added. Descriptor building and naming later switch on that qualifier.
                Data.AddRange(Codes);
            }

            // Filter
            return Data.Where(Code => 

                // Make sure it isn't a line to line code
                Code.Quantity != QUANTITY.LL_VOLTAGE &&

                // Make sure it isn't an energy code
                Code.Qualifier != QUALIFIER.ENERGY &&

                // Make sure it isn't a harmonic code
                Code.Qualifier != QUALIFIER.HARMONICS &&

                // Make sure there are observations
                GetEventRecords(TheTabType, TheEvent).Length > 0

            ).ToArray();
        }
        /// <summary>
        /// Builds a descriptor for a code from the formatted data of the record at index 0 for the
        /// code's event type. That result and GetChannelDescriptor are passed to
        /// PQDDescriptor.Create, and progress reports are discarded here.
        /// </summary>
        PQDDescriptor GetDescriptor(Code TheCode)
        {
            TSQFile File = (TSQFile)this.File;

            // Get event record
            EventType EventType = TabTypeToEventType(TheCode.TabType);
            EventRecord EventRecord = File.GetEventRecord(EventType, 0);

            // Get result
            return PQDDescriptor.Create(this.GetResult(TheCode, EventRecord, (a) => { }), GetChannelDescriptor);
        }

        /// <summary>
        /// Reads wave data for one code and event record, then formats it as event data using the
        /// rated value the read returns. Event numbers are treated as one-based, so event 5 is read
        /// at index 4.
        /// </summary>
        DataResult GetResult(Code TheCode, EventRecord TheEventRecord, Action<int> Report)
        {
            DataRequestResult DataRequestResult;
            DataResult Result;

            switch (TheCode.TabType)
            {
                case TabType.VOLTAGE_SPIKE:
                case TabType.VOLTAGE_UO:
                case TabType.CURRENT_INRUSH:
                    DataRequestResult = File
                        .GetWaveData(TheCode, TheEventRecord.GetEventNumber() - 1, Constants.I4Mode.Default, null, Report);

                    // OnCheck is raised after every read, both while building descriptors and
                    // while filling observations.
                    OnCheck(EventArgs.Empty);

                    Result = Formatter.FormatEvent(File, TheCode, TheEventRecord, null, false, DataRequestResult.Data.YData, DataRequestResult.RatedValue);

                    break;
                default:
                    throw new NotSupportedException($"Tab type '{TheCode.TabType}' is not supported.");
            }

            return Result;
        }
        /// <summary>
        /// Passes X data through unchanged to match the X transform that Create takes.
        /// </summary>
        double[] GetXValues(double[] TheXData)
        {
            return TheXData;
        }
        /// <summary>
        /// Values equal to -999 become 0. Other values are multiplied by 1000 when the code's
        /// qualifier is POWER, so 1.5 becomes 1500, and are left as they are otherwise.
        /// </summary>
        double[] GetYValues(double[] TheYData, Code TheCode)
        {
            bool Energy = TheCode.Qualifier == QUALIFIER.POWER;
            int Multiplier = Energy ? 1000 : 1;

            return TheYData.Select((Value) =>

                Value != -999d ?
                Value * Multiplier :
                0

            ).ToArray();
        }
        /// <summary>
        /// Does nothing when events are disabled. TheRecord is replaced by each new observation, so
        /// each observation is created from the one before it and the caller receives the last one.
        /// </summary>
        public override void Add(PQDCreator TheCreator, PQDDataSource TheDataSource, PQDMonitorSettings TheMonitorSettings, PQDDetails TheDetails, ref PQDRecord TheRecord, Action<int> Report)
        {
            PQDEventDetails Event = TheDetails.Event;

            // Setup time range
            double Interval = File.GetApproximateInterval();

            // The window is widened by one approximate interval on each side. With a 1 second
            // interval and a file from 10:00:00 to 11:00:00, events starting from 09:59:59 to
            // 11:00:01 inclusive are kept.
            DateTime Start = File.GetStartTime().Time.AddSeconds(-Interval);
            DateTime End = File.GetEndTime().Time.AddSeconds(Interval);

            // Get events
            List<EventRecord> EventRecords = new List<EventRecord>();

            if (Event.Enabled)
            {
                // Records are gathered as spikes, then inrushes, then over/under events, and
                // observations are created in that order.
                EventRecords.AddRange(GetEventRecords(TabType.VOLTAGE_SPIKE, Event));
                EventRecords.AddRange(GetEventRecords(TabType.CURRENT_INRUSH, Event));
                EventRecords.AddRange(GetEventRecords(TabType.VOLTAGE_UO, Event));

                // Collect codes
                Dictionary<EventType, Code[]> Codes = new Dictionary<EventType, Code[]>();

                // Codes are keyed by event type so that each record can find the codes of its own
                // type.
                Codes[EventType.Spike] = GetEventCodes(TabType.VOLTAGE_SPIKE, Event);
                Codes[EventType.Inrush] = GetEventCodes(TabType.CURRENT_INRUSH, Event);
                Codes[EventType.SagSwell] = GetEventCodes(TabType.VOLTAGE_UO, Event);

                // Descriptor collection
                Dictionary<EventType, List<PQDDescriptor>> Descriptors = new Dictionary<EventType, List<PQDDescriptor>>();

                // Add data resources
                foreach (var KeyValue in Codes)
                {
                    EventType Type = KeyValue.Key;
                    Code[] TheCodes = KeyValue.Value;

                    // Add descriptors
                    for (int i = 0; i < TheCodes.Length; i++)
                    {
                        Code Code = TheCodes[i];

                        // Get descriptor
                        PQDDescriptor Descriptor = GetDescriptor(Code);
                        // Every descriptor is added to the data source before any observation is
                        // filled. This happens even when no event of that type falls inside the
                        // window.
                        Descriptor.AddTo(TheDataSource);

                        // Collect
                        if (!Descriptors.ContainsKey(Type))
                            Descriptors.Add(Type, new List<PQDDescriptor>());

                        // Descriptors are appended in code order, so Descriptors[Type][i] pairs
                        // with Codes[Type][i] in the fill loop below.
                        Descriptors[Type].Add(Descriptor);
                    }
                }

                // Fill the observations
                foreach (var EventRecord in EventRecords)
                {
                    EventType EventType = EventRecord.GetEventType();

                    DateTime EventTime = EventRecord.GetStartTime().Time;

                    // Events starting outside the widened window are skipped and produce no
                    // observation.
                    if (Start <= EventTime && EventTime <= End)
                    {
                        // The observation uses the event start time for all three times and an
                        // empty channel definition list. Its name is the event type name plus "
                        // Data", for example "Spike Data".
                        PQDObservation Observation = TheCreator.AddObservation(TheRecord,
                            string.Format("{0} Data", EventTypeToName[EventType]),
                            EventTime,
                            EventTime,
                            1,
                            EventTime,
                            new PQDChannelDefinition[] { });

                        // Assign new record
                        TheRecord = Observation;

                        // Fill data
                        Code[] TheCodes = Codes[EventType];
                        List<PQDDescriptor> TheDescriptors = Descriptors[EventType];

                        for (int i = 0; i < TheCodes.Length; i++)
                        {
                            Code Code = TheCodes[i];
                            PQDDescriptor Descriptor = TheDescriptors[i];

                            // Data is read again for each event, this time with the caller's
                            // progress callback. Y values are scaled by GetYValues before the
                            // result is attached with the matching descriptor.
                            DataResult Result = GetResult(Code, EventRecord, Report);

                            // Add data
                            Create(Result, GetXValues, (YData) => GetYValues(YData, Code), default(double?))
                                .AddTo(Observation, Descriptor);
                        }
                    }
                }
            }
        }

        // References
        private static Dictionary<TabType, string> TabTypeToName = new Dictionary<TabType, string>() {
            { TabType.VOLTAGE_SPIKE, "Spike" },
            { TabType.CURRENT_INRUSH, "Inrush" },
            { TabType.VOLTAGE_UO, "Over/Under" }
        };
        /// <summary>
        /// Built from TabTypeToName, which works because static field initializers run in textual
        /// order and TabTypeToName is declared first. Declaring it after this one would read a null
        /// dictionary during type initialization.
        /// </summary>
        private static Dictionary<EventType, string> EventTypeToName = new Dictionary<EventType, string>() {
            { EventType.Spike, TabTypeToName[TabType.VOLTAGE_SPIKE] },
            { EventType.Inrush, TabTypeToName[TabType.CURRENT_INRUSH] },
            { EventType.SagSwell, TabTypeToName[TabType.VOLTAGE_UO] }
        };
    }
}
