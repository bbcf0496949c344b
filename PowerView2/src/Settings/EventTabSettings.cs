/*
 * Immutable, serializable snapshots of event tab state: setup values for spike and sag/swell event
 * searches, the state of a CW event tab, and the state of a calculated events tab with one entry
 * per quantity. Every property has a private setter and is filled only by its constructor, which
 * stores arguments as given, so arrays are shared with the caller rather than copied. The two tab
 * classes forward graph layout, data boxes, bubbles, delta-time states and the X range to
 * WaveTabSettings.
 */
using System;
using System.Collections.Generic;
using PowerView2.Elements;
using PowerView2.Events.Arguments;
using PowerView2.Records.EventRecords;
using PowerView2.States.Organizers;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Settings
{
    /// <summary>
    /// Serializable so the runtime formatter can persist it; every type it references must also be
    /// serializable for that to succeed.
    /// </summary>
    [Serializable]
    public class CWSpikeEventTabSetupSettings : CWEventTabSetupSettings
    {
        /// <summary>
        /// Holds the caller's array itself; changing that array later changes these settings too.
        /// </summary>
        public int[] Channels { get; private set; }
        public double Nominal { get; private set; }
        public string NominalUnit { get; private set; }
        public double ThresholdPercent { get; private set; }
        /// <summary>
        /// The fourth voltage channel has its own nominal, unit and threshold, separate from the
        /// main channels' values above.
        /// </summary>
        public double V4Nominal { get; private set; }
        public string V4NominalUnit { get; private set; }
        public double V4ThresholdPercent { get; private set; }
        public int WaveformCycles { get; private set; }
        public double StartTime { get; private set; }
        public double EndTime { get; private set; }

        public CWSpikeEventTabSetupSettings(int[] TheChannels, double TheNominal, string TheNominalUnit, double TheThresholdPercent, double TheV4Nominal, string TheV4NominalUnit, double TheV4ThresholdPercent, int TheWaveformCycles, double TheStartTime, double TheEndTime)
        {
            Channels = TheChannels;
            Nominal = TheNominal;
            NominalUnit = TheNominalUnit;
            ThresholdPercent = TheThresholdPercent;
            V4Nominal = TheV4Nominal;
            V4NominalUnit = TheV4NominalUnit;
            V4ThresholdPercent = TheV4ThresholdPercent;
            WaveformCycles = TheWaveformCycles;
            StartTime = TheStartTime;
            EndTime = TheEndTime;
        }
    }

    [Serializable]
    public class CWSagSwellEventTabSetupSettings : CWEventTabSetupSettings
    {
        public int[] Channels { get; private set; }
        public double Nominal { get; private set; }
        public string NominalUnit { get; private set; }
        /// <summary>
        /// Sag/swell setup keeps separate under and over thresholds, whereas the spike setup has a
        /// single one.
        /// </summary>
        public double UnderThresholdPercent { get; private set; }
        public double OverThresholdPercent { get; private set; }
        public double V4Nominal { get; private set; }
        public string V4NominalUnit { get; private set; }
        /// <summary>
        /// The fourth voltage repeats the under/over pair with its own nominal and unit.
        /// </summary>
        public double V4UnderThresholdPercent { get; private set; }
        public double V4OverThresholdPercent { get; private set; }
        public int WaveformCycles { get; private set; }
        /// <summary>
        /// Unlike the spike setup, an RMS cycle count is kept alongside the waveform cycle count.
        /// </summary>
        public int RMSCycles { get; private set; }
        public double StartTime { get; private set; }
        public double EndTime { get; private set; }

        public CWSagSwellEventTabSetupSettings(int[] TheChannels, double TheNominal, string TheNominalUnit, double TheUnderThresholdPercent, double TheOverThresholdPercent, double TheV4Nominal, string TheV4NominalUnit, double TheV4UnderThresholdPercent, double TheV4OverThresholdPercent, int TheWaveformCycles, int TheRMSCycles, double TheStartTime, double TheEndTime)
        {
            Channels = TheChannels;
            Nominal = TheNominal;
            NominalUnit = TheNominalUnit;
            UnderThresholdPercent = TheUnderThresholdPercent;
            OverThresholdPercent = TheOverThresholdPercent;
            V4Nominal = TheV4Nominal;
            V4NominalUnit = TheV4NominalUnit;
            V4UnderThresholdPercent = TheV4UnderThresholdPercent;
            V4OverThresholdPercent = TheV4OverThresholdPercent;
            WaveformCycles = TheWaveformCycles;
            RMSCycles = TheRMSCycles;
            StartTime = TheStartTime;
            EndTime = TheEndTime;
        }
    }

    [Serializable]
    public class CWEventTabSettings : WaveTabSettings
    {
        public EventType Type { get; private set; }
        public bool GraphEnabled { get; private set; }
        public CWEventTab.DisplayMode GraphDisplayMode { get; private set; }
        /// <summary>
        /// Thresholds and ThresholdsUnits are stored independently; nothing here checks that their
        /// lengths match.
        /// </summary>
        public double[] Thresholds { get; private set; }
        public string[] ThresholdsUnits { get; private set; }
        public SummarizedCWEventRecord[] Events { get; private set; }
        /// <summary>
        /// Typed as the base setup class, so it can hold either the spike or the sag/swell setup
        /// above.
        /// </summary>
        public CWEventTabSetupSettings SetupSettings { get; private set; }

        /// <summary>
        /// The six fixed arguments between the delta-time states and MinimumX are the same in both
        /// constructors here; only the name, graph tab settings, data boxes, bubbles, delta-time
        /// states and X range come from the caller.
        /// </summary>
        public CWEventTabSettings(string TheName, EventType TheType, bool TheGraphEnabled, CWEventTab.DisplayMode TheGraphDisplayMode, double[] TheThresholds, string[] TheThresholdsUnits, SummarizedCWEventRecord[] TheEvents, CWEventTabSetupSettings TheSetupSettings, GraphTabSettings TheGraphTabSettings, List<DataBoxInfo[]> TheDataBoxes, List<BubbleInfo[]> TheBubbles, List<DeltaTimeOrganizerState> TheDeltaTimeOrganizerStates, double MinimumX, double MaximumX) : base(TheName, TheGraphTabSettings, TheDataBoxes, TheBubbles, TheDeltaTimeOrganizerStates, false, 0, 0.0, false, 0.0, 0.0, MinimumX, MaximumX)
            {
            Type = TheType;
            GraphEnabled = TheGraphEnabled;
            GraphDisplayMode = TheGraphDisplayMode;
            Thresholds = TheThresholds;
            ThresholdsUnits = TheThresholdsUnits;
            Events = TheEvents;
            SetupSettings = TheSetupSettings;
        }
    }

    [Serializable]
    public class CalculatedEventsTabSettings : WaveTabSettings
    {
        public QUANTITY ShownQuantity { get; private set; }
        public QUANTITY GraphedQuantity { get; private set; }
        public bool GraphEnabled { get; private set; }
        /// <summary>
        /// One entry per quantity, each carrying its threshold unit, its update arguments and its
        /// summarized records.
        /// </summary>
        public QuantitySettings[] Quantities { get; private set; }

        /// <summary>
        /// Passes the base class the same fixed values as CWEventTabSettings, so the two tabs
        /// differ only in the fields set below.
        /// </summary>
        public CalculatedEventsTabSettings(string TheName, QUANTITY TheShownQuantity, QUANTITY TheGraphedQuantity, bool IsGraphEnabled, QuantitySettings[] TheQuantities, GraphTabSettings TheGraphTabSettings, List<DataBoxInfo[]> TheDataBoxes, List<BubbleInfo[]> TheBubbles, List<DeltaTimeOrganizerState> TheDeltaTimeOrganizerStates, double MinimumX, double MaximumX) : base(TheName, TheGraphTabSettings, TheDataBoxes, TheBubbles, TheDeltaTimeOrganizerStates, false, 0, 0.0, false, 0.0, 0.0, MinimumX, MaximumX)
        {
            ShownQuantity = TheShownQuantity;
            GraphedQuantity = TheGraphedQuantity;
            GraphEnabled = IsGraphEnabled;
            Quantities = TheQuantities;
        }

        /// <summary>
        /// Nested so each quantity's records travel with the tab; marked serializable like its
        /// parent so it can be written as part of it.
        /// </summary>
        [Serializable]
        public class QuantitySettings
        {
            public string ThresholdUnit { get; private set; }
            public UpdateCalculatedEventsEventArgs Arguments { get; private set; }
            public SummarizedCalculatedEventRecord[] EventRecords { get; private set; }

            public QuantitySettings(string TheThresholdUnit, UpdateCalculatedEventsEventArgs TheArguments, SummarizedCalculatedEventRecord[] TheEventRecords)
            {
                ThresholdUnit = TheThresholdUnit;
                Arguments = TheArguments;
                EventRecords = TheEventRecords;
            }
        }
    }
}
