/*
 * Holds per-tab snapshots that are built entirely through constructors. TabSettings carries the
 * tab name, and the vector, RMS, IEC, wave and event classes derive from it. GraphTabSettings
 * holds the record, combo and measurement choices plus a MyGraphSettings, and it is embedded
 * rather than inherited. EventTabSettings hands its wave values to the WaveTabSettings constructor
 * and adds a parallel set of RMS lists. Every array, list and nested object is stored by
 * reference, not copied.
 */
using System;
using System.Collections.Generic;

namespace PowerView2.Settings
{
    [Serializable]
    public class TabSettings
    {
        public String TabName { get; set; }

        /// <summary>
        /// This is the only constructor, so each derived class must pass a name through base(name).
        /// </summary>
        public TabSettings(String name)
        {
            TabName = name;
        }
    }
    /// <summary>
    /// This class is not a TabSettings and has no name. The RMS, IEC and wave classes each hold
    /// one, and its public setters leave it open to change after construction.
    /// </summary>
    [Serializable]
    public class GraphTabSettings
    {
        public int SelectedRecord { get; set; }
        public int LeftComboIndex { get; set; }
        public int RightComboIndex { get; set; }
        /// <summary>
        /// The measurements are stored apart from the combo indices, and nothing here checks that
        /// an index and its measurement agree on either side.
        /// </summary>
        public QuantityUUID LeftMeasurement { get; set; }
        public QuantityUUID RightMeasurement { get; set; }
        public MyGraphSettings GraphSettings { get; set; }

        public GraphTabSettings(int selectedRecord, int leftComboIndex, int rightComboIndex, QuantityUUID leftMeasurement, QuantityUUID rightMeasurement, MyGraphSettings graphSettings)
        {
            SelectedRecord = selectedRecord;
            LeftComboIndex = leftComboIndex;
            RightComboIndex = rightComboIndex;
            LeftMeasurement = leftMeasurement;
            RightMeasurement = rightMeasurement;
            GraphSettings = graphSettings;
        }
    }
    [Serializable]
    public class VectorTabSettings : TabSettings
    {
        public int SelectedRecordNum { get; set; }
        public VectorGraphSettings VectorGraphSettings { get; set; }

        public VectorTabSettings(String name, int selectedRecordNum, VectorGraphSettings graphSettings)
            : base(name)
        {
            SelectedRecordNum = selectedRecordNum;
            VectorGraphSettings = graphSettings;
        }
    }
    [Serializable]
    public class RMSTabSettings : TabSettings
    {
        /// <summary>
        /// Private setters stop outside code from replacing these members. The arrays and nested
        /// settings are still shared with the caller, so edits to their contents reach this
        /// snapshot.
        /// </summary>
        public GraphTabSettings GraphTabSettings { get; private set; }
        
        public DataBoxInfo[] DataBoxes { get; private set; }
        
        public BubbleInfo[] Bubbles { get; private set; }

        public States.Organizers.DeltaTimeOrganizerState DeltaTimeOrganizerState { get; private set; }

        public RMSTabSettings(String name, GraphTabSettings graphTabSettings, DataBoxInfo[] dataBoxes, BubbleInfo[] bubbles, States.Organizers.DeltaTimeOrganizerState deltaTimeOrganizerState)
            : base(name)
        {
            GraphTabSettings = graphTabSettings;
            DataBoxes = dataBoxes;
            Bubbles = bubbles;
            DeltaTimeOrganizerState = deltaTimeOrganizerState;
        }
    }
    /// <summary>
    /// This class has the same members and constructor as RMSTabSettings but is a separate type.
    /// Neither derives from the other, so one cannot be cast to the other.
    /// </summary>
    [Serializable]
    public class IECTabSettings : TabSettings
    {
        public GraphTabSettings GraphTabSettings { get; private set; }

        public DataBoxInfo[] DataBoxes { get; private set; }
        
        public BubbleInfo[] Bubbles { get; private set; }

        public States.Organizers.DeltaTimeOrganizerState DeltaTimeOrganizerState { get; private set; }

        public IECTabSettings(String name, GraphTabSettings graphTabSettings, DataBoxInfo[] dataBoxes, BubbleInfo[] bubbles, States.Organizers.DeltaTimeOrganizerState deltaTimeOrganizerState)
            : base(name)
        {
            GraphTabSettings = graphTabSettings;
            DataBoxes = dataBoxes;
            Bubbles = bubbles;
            DeltaTimeOrganizerState = deltaTimeOrganizerState;
        }
    }
    [Serializable]
    public class WaveTabSettings : TabSettings
    {
        public GraphTabSettings GraphTabSettings { get; private set; }
        
        /// <summary>
        /// These are three parallel lists of per-entry state. The constructor does not check that
        /// they have equal Count.
        /// </summary>
        public List<DataBoxInfo[]> WaveDataBoxes { get; private set; }
        
        public List<BubbleInfo[]> WaveBubbles { get; private set; }

        public List<States.Organizers.DeltaTimeOrganizerState> WaveDeltaTimeOrganizerStates { get; private set; }

        public Boolean HertzChecked { get; private set; }

        public int NumHarmWave { get; private set; }

        public double StartHarmWave { get; private set; }

        public Boolean WantInterharmonics { get; private set; }
        
        public double MinHarm { get; private set; }
        
        public double MaxHarm { get; private set; }
        
        /// <summary>
        /// These are separate from the MinX and MaxX inside GraphTabSettings.GraphSettings, and
        /// nothing here keeps the two pairs in step.
        /// </summary>
        public double MinX { get; private set; }
        
        public double MaxX { get; private set; }

        /// <summary>
        /// startHarmWave, minHarm, maxHarm, minX and maxX are adjacent doubles. Swapping two of
        /// them still compiles and stores the values in the wrong properties.
        /// </summary>
        public WaveTabSettings(String name, GraphTabSettings graphTabSettings, List<DataBoxInfo[]> waveDataBoxes, List<BubbleInfo[]> waveBubbles, List<States.Organizers.DeltaTimeOrganizerState> waveDeltaTimeOrganizerStates, Boolean hertzChecked, int numHarmWave, double startHarmWave, Boolean wantInterharmonics, double minHarm, double maxHarm, double minX, double maxX)
            : base(name)
        {
            GraphTabSettings = graphTabSettings;
            WaveDataBoxes = waveDataBoxes;
            WaveBubbles = waveBubbles;
            WaveDeltaTimeOrganizerStates = waveDeltaTimeOrganizerStates;

            HertzChecked = hertzChecked;
            NumHarmWave = numHarmWave;
            StartHarmWave = startHarmWave;
            WantInterharmonics = wantInterharmonics;
            MinHarm = minHarm;
            MaxHarm = maxHarm;
            MinX = minX;
            MaxX = maxX;
        }
    }
    [Serializable]
    public class EventTabSettings : WaveTabSettings
    {        
        public PQProFramework.Data.Info.TSQ.EventType EventType { get; private set; }

        public Boolean ShowingGraph { get; private set; }
        
        public Boolean RMSMode { get; private set; }
        
        /// <summary>
        /// These form a second set of three lists beside the inherited wave lists. As with those,
        /// equal counts are not checked.
        /// </summary>
        public List<DataBoxInfo[]> RMSDataBoxes { get; private set; }
        
        public List<BubbleInfo[]> RMSBubbles { get; private set; }

        public List<States.Organizers.DeltaTimeOrganizerState> RMSDeltaTimeOrganizerStates { get; private set; }

        /// <summary>
        /// The parameter order differs from the base. eventType, showingGraph and rmsMode come
        /// first, and the RMS lists sit between the wave lists and hertzChecked.
        /// </summary>
        public EventTabSettings(String name, PQProFramework.Data.Info.TSQ.EventType eventType, Boolean showingGraph, Boolean rmsMode, GraphTabSettings graphTabSettings, List<DataBoxInfo[]> waveDataBoxes, List<BubbleInfo[]> waveBubbles, List<States.Organizers.DeltaTimeOrganizerState> waveDeltaTimeOrganizerStates, List<DataBoxInfo[]> rmsDataBoxes, List<BubbleInfo[]> rmsBubbles, List<States.Organizers.DeltaTimeOrganizerState> rmsDeltaTimeOrganizerStates, Boolean hertzChecked, int numHarmWave, double startHarmWave, Boolean wantInterharmonics, double minHarm, double maxHarm, double minX, double maxX)
            : base(name, graphTabSettings, waveDataBoxes, waveBubbles, waveDeltaTimeOrganizerStates, hertzChecked, numHarmWave, startHarmWave, wantInterharmonics, minHarm, maxHarm, minX, maxX)
        {
            EventType = eventType;
            ShowingGraph = showingGraph;
            RMSMode = rmsMode;
            RMSDataBoxes = rmsDataBoxes;
            RMSBubbles = rmsBubbles;
            RMSDeltaTimeOrganizerStates = rmsDeltaTimeOrganizerStates;
        }
    }

    #region Complex Wave Event Settings

    /// <summary>
    /// This class has no members. It only gives the complex wave setup classes a shared base type.
    /// </summary>
    [Serializable]
    public class CWEventTabSetupSettings { }

    [Serializable]
    public class CWInrushEventTabSetupSettings : CWEventTabSetupSettings
    {
        public int[] Channels { get; private set; }
        public double Nominal { get; private set; }
        public String NominalUnit { get; private set; }
        /// <summary>
        /// The I4 values form their own nominal, unit and percent set, kept apart from Nominal,
        /// NominalUnit and OverThresholdPercent.
        /// </summary>
        public double OverThresholdPercent { get; private set; }
        public double I4Nominal { get; private set; }
        public String I4NominalUnit { get; private set; }
        public double I4OverThresholdPercent { get; private set; }
        public int WaveformCycles { get; private set; }
        public int RMSCycles { get; private set; }
        public double StartTime { get; private set; }
        public double EndTime { get; private set; }

        /// <summary>
        /// Every argument is assigned as given. Channels keeps the caller's array, and nothing
        /// requires StartTime to be below EndTime or the cycle counts to be positive.
        /// </summary>
        public CWInrushEventTabSetupSettings(int[] TheChannels, double TheNominal, String TheNominalUnit, double TheOverThresholdPercent, double TheI4Nominal, String TheI4NominalUnit, double TheI4OverThresholdPercent, int TheWaveformCycles, int TheRMSCycles, double TheStartTime, double TheEndTime)
        {       
            Channels = TheChannels;
            Nominal = TheNominal;
            NominalUnit = TheNominalUnit;
            OverThresholdPercent = TheOverThresholdPercent;
            I4Nominal = TheI4Nominal;
            I4NominalUnit = TheI4NominalUnit;
            I4OverThresholdPercent = TheI4OverThresholdPercent;
            WaveformCycles = TheWaveformCycles;
            RMSCycles = TheRMSCycles;
            StartTime = TheStartTime;
            EndTime = TheEndTime;
        }
    }

    #endregion
}
