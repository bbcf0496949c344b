using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#region PQ Framework
using PQProFramework;
using PQProFramework.Helpers;
#endregion
#region Powerview
using PowerView2;
using PowerView2.Elements;
using PowerView2.Forms;
using PowerView2.Settings;
#endregion
#region Third-Party
using Gigasoft.ProEssentials.Enums;
#endregion

namespace PowerView2.Controls {
    /// <summary>
    /// Represents a graph of PQProGraph used to visualize 3D waveforms.
    /// </summary>
    public partial class _3DHarmonicsGraph : Gigasoft.ProEssentials.Pe3do {
        #region Constants
        /// <summary>
        /// Contains the default value for breaking a plotted waveform.
        /// </summary>
        public const double NoDataValue = -999;
        /// <summary>
        /// Indicates the format that the date-time on the X-Axis should follow.
        /// </summary>
        private const string DateTimeFormat = "MMM dd, yyyy HH:mm:ss";
        /// <summary>
        /// Indicates the identifier of the minimum in the current quantity's manual values.
        /// </summary>
        private const string MinimumIdentifier = "min";
        /// <summary>
        /// Indicates the identifier of the maximum in the current quantity's manual values.
        /// </summary>
        private const string MaximumIdentifier = "max";
        /// <summary>
        /// Indicates the default value a manual value will begin with.
        /// </summary>
        private const double DefaultManualValue = -9999;
        /// <summary>
        /// Contains the alpha a polygon should have.
        /// </summary>
        private const int PolygonAlpha = 128;
        /// <summary>
        /// Indicates the number of lines and ticks to be shown along the X-Axis.
        /// </summary>
        /// <remarks>Causes them to be evenly separated.</remarks>
        private const int NumberOfXAxisLinesAndTicks = 5;
        /// <summary>
        /// Indicates the maximum number of lines and ticks to be shown along the Z-Axis.
        /// </summary>
        /// <remarks>
        /// The Z-Axis may have more ticks and lines than set, however when this occurs they
        /// have the same value.
        /// </remarks>
        private const int MaximumNumberOfZAxisLinesAndTicks = 20;
        /// <summary>
        /// Indicates the graph property holding the Y-Data.
        /// </summary>
        private const int PE_DATA = 2140;
        /// <summary>
        /// Indicates the graph property holding the double precision X-Data.
        /// </summary>
        private const int PE_DATAxii = 3013;
        /// <summary>
        /// Indicates the graph property holding the double precision Z-Data.
        /// </summary>
        private const int PE_DATAzii = 4048;
        #endregion

        #region Fields
        #region Forms
        /// <summary>
        /// Contains the form used to select one of this graph's elements.
        /// </summary>
        private _3DHarmonicsSelectionForm SelectionForm = new _3DHarmonicsSelectionForm();
        /// <summary>
        /// Contains the form used to change the harmonic channel number.
        /// </summary>
        private _3DHarmonicsChannelsForm ChannelsForm = new _3DHarmonicsChannelsForm();
        /// <summary>
        /// Contains the form used to change the subset colours.
        /// </summary>
        private _3DHarmonicsColoursForm ColoursForm = new _3DHarmonicsColoursForm();
        /// <summary>
        /// Contains the form used to zoom in along the X-Axis.
        /// </summary>
        private RegularXAxisForm TimesForm = new RegularXAxisForm();
        /// <summary>
        /// Contains the form used to zoom in along the Z-Axis.
        /// </summary>
        private RegularHarmonicXAxisForm HarmonicsForm;
        /// <summary>
        /// Contains the form used to set information about the graph's Y-Axis.
        /// </summary>
        private YAxisSettings MagnitudesForm = new YAxisSettings();
        #endregion
        #region Variables
        /// <summary>
        /// Contains the channels whose measurement is a voltage.
        /// </summary>
        private int[] VoltageChannels;
        /// <summary>
        /// Contains the channels whose measurement is a current.
        /// </summary>
        private int[] CurrentChannels;
        /// <summary>
        /// Contains the times that should be plotted along the graph's X-Axis.
        /// </summary>
        private double[] TotalXData;
        /// <summary>
        /// Contains the current minimum time of the X-Axis.
        /// </summary>
        private double CurrentStartTime;
        /// <summary>
        /// Contains the current maximum time of the X-Axis.
        /// </summary>
        private double CurrentEndTime;
        /// <summary>
        /// Contains the current starting record of the X-Axis.
        /// </summary>
        private int CurrentStartRecord;
        /// <summary>
        /// Contains the current number of records displayed on the X-Axis.
        /// </summary>
        private int CurrentNumberOfRecords;
        /// <summary>
        /// Contains the total number of waves per record.
        /// </summary>
        private double TotalWavesPerRecord;
        /// <summary>
        /// Determines whether or not the original waveform has continuous waves.
        /// </summary>
        private bool ContinuousWaveform;
        /// <summary>
        /// Contains the total number of records with actual data in the original waveform.
        /// </summary>
        private int NumberOfNonDummyRecords;
        /// <summary>
        /// Contains the number of samples per cycle for any cycle in the original waveform.
        /// </summary>
        private int NumberOfSamplesPerCycle;
        /// <summary>
        /// Contains the frequency of the original waveform.
        /// </summary>
        private int Frequency;
        /// <summary>
        /// Contains the current smallest wave to be plotted along the Z-Axis.
        /// </summary>
        private double CurrentStartWave;
        /// <summary>
        /// Contains the current number of waves to be plotted along the Z-Axis.
        /// </summary>
        private int CurrentNumberOfWaves;
        /// <summary>
        /// Contains the current minimum harmonic displayed by the Z-Axis.
        /// </summary>
        private double CurrentMinimumHarmonic;
        /// <summary>
        /// Contains the current maximum harmonic displayed by the Z-Axis.
        /// </summary>
        private double CurrentMaximumHarmonic;
        /// <summary>
        /// Determines whether or not the Z-Axis is currently using harmonic numbers.
        /// </summary>
        private bool UsingHarmonicNumbers;
        /// <summary>
        /// Determines whether or not the Z-Axis is currently using frequency values.
        /// </summary>
        private bool UsingFrequencyValues;
        /// <summary>
        /// Contains the PrecisionTable storing the unit details about all possible Y-Axis magnitude units.
        /// </summary>
        private PrecisionTable MagnitudesPrecisionTable;
        /// <summary>
        /// Contains the UUID of the magnitude quantity currently being visualized on the Y-Axis.
        /// </summary>
        private QuantityUUID CurrentQuantity;
        /// <summary>
        /// Contains the unit of the magnitude currently being visualized on the Y-Axis.
        /// </summary>
        private string CurrentUnit;
        /// <summary>
        /// Determines whether or not the current channel was bracketed as channel 4.
        /// </summary>
        private bool CurrentChannel4;
        /// <summary>
        /// Contains the current manual minimum magnitude on the Y-Axis.
        /// </summary>
        private double CurrentMinimumY;
        /// <summary>
        /// Contains the current manual maximum magnitude on the Y-Axis.
        /// </summary>
        private double CurrentMaximumY;
        #endregion
        #region Bool Accessors
        /// <summary>
        /// Determines whether or not a right-click opens the selection form.
        /// </summary>
        public bool AllowSelectionForm
        {
            get
            {
                return _AllowSelectionForm;
            }

            set
            {
                _AllowSelectionForm = value;
            }
        }
        /// <summary>
        /// Determines whether or not a right-click opens the selection form.
        /// </summary>
        private bool _AllowSelectionForm = true;
        #endregion
        #region Dictionaries
        /// <summary>
        /// Contains the current manual values used for each quantity.
        /// </summary>
        private Dictionary<string, double> CurrentManualValues = new Dictionary<string, double>();
        #endregion
        #region Colors
        /// <summary>
        /// Contains the color to be used as the polygon borders.
        /// </summary>
        private static readonly Color PolygonBorderColour = Color.Black;
        #endregion
        #endregion
        #region Events
        /// <summary>
        /// Raised after the channel dialog closes with OK and carries the harmonic channel then
        /// selected in that dialog.
        /// </summary>
        public event RequestedChannelsChangeEventHandler RequestedChannelsChange;
        /// <summary>
        /// Raised after the time dialog closes with OK, once the current start and end times and
        /// record range have been updated from it.
        /// </summary>
        public event RequestedTimesChangeEventHandler RequestedTimesChange;
        /// <summary>
        /// Raised after the harmonic dialog closes with OK, once the harmonic range has been
        /// snapped to the wave resolution.
        /// </summary>
        public event RequestedHarmonicsChangeEventHandler RequestedHarmonicsChange;
        /// <summary>
        /// Raised after the scaling dialog closes with OK; this class stores nothing from the
        /// dialog before raising it.
        /// </summary>
        public event RequestedMagnitudesChangeEventHandler RequestedMagnitudesChange;
        #endregion
        #region Constructor
        public _3DHarmonicsGraph()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion
        #region Methods
        #region Initialization
        /// <summary>
        /// Performs configurations and initializations to prepare this graph for use.
        /// </summary>
        private void Initialize()
        {
            #region Graph Colours
            PeColor.GraphBackground = Color.LightGray;
            #endregion
            #region Data
            #region Null Data
            // Values equal to NoDataValue break the plotted line instead of being drawn, on every
            // axis.
            PeData.NullDataValue = NoDataValue;
            PeData.NullDataValueX = NoDataValue;
            PeData.NullDataValueZ = NoDataValue;
            #endregion
            // The data is set later as double-precision X and Z arrays through PEvsetW, so these
            // flags must stay on for those arrays to be used.
            PeData.UsingXDataii = true;
            PeData.UsingZDataii = true;
            // Every axis range is set by hand in DrawGraph, ChangeZData and ChangeYAxis, so
            // automatic scaling is turned off.
            PeData.AutoScaleData = false;
            #endregion
            #region Plot
            // The graph starts empty; DrawGraph sets the real subset and point counts before any
            // data is written.
            PeData.Subsets = 0;
            PeData.Points = 0;
            PePlot.PolyMode = PolyMode.Scatter;
            PePlot.Method = ThreeDGraphPlottingMethod.Three;
            PePlot.Option.ShowBoundingBox = ShowBoundingBox.Behind;
            PePlot.Option.SurfacePolygonBorders = true;
            PePlot.Option.DegreePrompting = false;
            #endregion
            #region Configuration
            PeConfigure.RenderEngine = RenderEngine.Direct2D;
            PeConfigure.PrepareImages = true;
            PeConfigure.AntiAliasGraphics = true;
            PeConfigure.AntiAliasText = true;
            #endregion
            #region User Interface
            #region General UI (Mouse Dragging, etc.)
            PeUserInterface.Scrollbar.MouseDraggingX = true;
            PeUserInterface.Scrollbar.MouseDraggingY = true;
            PeUserInterface.RotationDetail = RotationDetail.FullDetail;
            #endregion
            #region Freemium Mode
            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Style = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Color = false;
            #endregion
            #region Output Menu
            PeUserInterface.Menu.Show = false;
            #endregion
            PeUserInterface.Scrollbar.ViewingHeight = 0;
            PeUserInterface.Scrollbar.DegreeOfRotation = 180;
            #endregion
            #region Text
            #region Blank Strings
            PeString.SubTitle = string.Empty;
            PeString.XAxisLabel = string.Empty;
            PeString.YAxisLabel = string.Empty;
            PeString.ZAxisLabel = string.Empty;
            #endregion
            // -1 as the first entry keeps every subset out of the legend.
            PeLegend.SubsetsToLegend[0] = -1;
            #endregion
            #region Grid
            PeGrid.Option.ShowXAxis = ShowAxis.AnnotationOnly;
            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlZ = ManualScaleControl.MinMax;
            // Z-Axis ticks and lines use the spacing from CalculateZAxisLineAndTick rather than
            // the built-in spacing.
            PeGrid.Configure.ManualZAxisTicknLine = true;
            #endregion
            #region Annotations
            PeAnnotation.Line.XAxisShow = true;
            // The blank string reserves room under the plot for the date-time annotation text
            // placed along the X-Axis.
            PeAnnotation.Line.BottomMargin = new string(' ', 65);
            #endregion
            #region Forms
            ChannelsForm.Text = "Channel";
            ColoursForm.Text = "Colour";
            TimesForm.Text = "Time Interval";
            MagnitudesForm.Text = "Scaling";
            #endregion
        }
        #endregion
        private void DetermineHarmonicNumbersOrFrequencyValues(int ZDataSpacing)
        {
            // A spacing of 1 means the Z-Axis shows harmonic numbers; any other spacing means it
            // shows frequency values.
            UsingHarmonicNumbers = ZDataSpacing == 1;
            UsingFrequencyValues = !UsingHarmonicNumbers;
        }
        /// <summary>
        /// Builds a label such as "V2 Harm 3.000", with no prefix when the quantity is neither
        /// voltage nor current.
        /// </summary>
        private string GenerateSubsetLabel(QuantityUUID Measurement, int HarmonicChannel, float HarmonicNumber)
        {
            string Abbreviation = string.Empty;

            switch (Measurement.Quantity)
            {
                case QUANTITY.VOLTAGE:
                    Abbreviation = "V";
                    break;
                case QUANTITY.CURRENT:
                    Abbreviation = "I";
                    break;
            }

            return string.Format("{0}{1} Harm {2:F3}", Abbreviation, HarmonicChannel, HarmonicNumber);
        }
        private void ChangeSubsetColours(bool RefreshGraph)
        {
            // The colour form is given the current channel and harmonic range first, so the
            // colours it hands back match the range on display.
            ColoursForm.SetCurrentHarmonics(ChannelsForm.HarmonicChannel, CurrentMinimumHarmonic, CurrentMaximumHarmonic);
            #region The First Color
            // Subset 0 always takes the translucent border colour; coloured harmonics start at
            // subset 1.
            PeColor.SubsetColors[0] = Color.FromArgb(PolygonAlpha, PolygonBorderColour);
            #endregion
            #region The Rest of the Colours
            // The callback's count is zero-based, so it is offset by one to skip subset 0.
            ColoursForm.ProcessCurrentColouredHarmonics((ColouredHarmonic CurrentColouredHarmonic, int AmountProcessed) => {
                PeColor.SubsetColors[AmountProcessed + 1] = Color.FromArgb(PolygonAlpha, 
                    CurrentColouredHarmonic.Colour);
            });
            #endregion

            if (RefreshGraph)
            {
                Refresh();
            }
        }
        /// <summary>
        /// Places NumberOfXAxisLinesAndTicks evenly spaced date labels across the current manual X
        /// range, with both ends included. With 5 lines the step is 0.25, so lines fall at 0%, 25%,
        /// 50%, 75% and 100% of the range.
        /// </summary>
        private void ConfigureXAxisAnnotations()
        {
            double CurrentMinimumX = PeGrid.Configure.ManualMinX;
            double CurrentMaximumX = PeGrid.Configure.ManualMaxX;
            double XIncrement = 1.0 / (NumberOfXAxisLinesAndTicks - 1);

            PeAnnotation.Line.XAxis.Clear();
            for (int x = 0; x < NumberOfXAxisLinesAndTicks; x++)
            {
                double CurrentX = CurrentMinimumX + (x * XIncrement * (CurrentMaximumX - CurrentMinimumX));
                // X values are day offsets, so each one is turned back into a date for its label.
                DateTime CorrespondingDate = TimeHelper.FromDaysOffset(CurrentX);

                PeAnnotation.Line.XAxis[x] = CurrentX;
                PeAnnotation.Line.XAxisType[x] = LineAnnotationType.MediumThickSolid;
                PeAnnotation.Line.XAxisColor[x] = Color.Gray;
                PeAnnotation.Line.XAxisText[x] = CorrespondingDate.ToString(DateTimeFormat);
            }
        }
        /// <summary>
        /// Manual values are keyed by the quantity's text followed by "min" or "max". A key that
        /// has never been stored gives DefaultManualValue.
        /// </summary>
        private double GetManualValue(QuantityUUID Quantity, string Identifier)
        {
            string ManualValueKey = Quantity.ToString() + Identifier;
            double ManualValue = DefaultManualValue;

            if (CurrentManualValues.ContainsKey(ManualValueKey))
            {
                ManualValue = CurrentManualValues[ManualValueKey];
            }

            return ManualValue;
        }
        private void SetManualValue(QuantityUUID Quantity, string Identifier, double ManualValue)
        {
            string ManualValueKey = Quantity.ToString() + Identifier;
            if (CurrentManualValues.ContainsKey(ManualValueKey))
            {
                CurrentManualValues[ManualValueKey] = ManualValue;
            }
            else
            {
                CurrentManualValues.Add(ManualValueKey, ManualValue);
            }
        }
        /// <summary>
        /// Takes the form's automatic limits when the quantity is in auto mode, otherwise the
        /// stored manual limits. Those fall back to DefaultManualValue if none were ever set.
        /// </summary>
        private void DetermineCurrentYValues(QuantityUUID Quantity)
        {
            if (MagnitudesForm.GetQuantityAuto(Quantity))
            {
                CurrentMinimumY = MagnitudesForm.autoMin;
                CurrentMaximumY = MagnitudesForm.autoMax;
            }
            else
            {
                CurrentMinimumY = GetManualValue(Quantity, MinimumIdentifier);
                CurrentMaximumY = GetManualValue(Quantity, MaximumIdentifier);
            }
        }
        /// <summary>
        /// Calculates the spacing of the lines and ticks along the Z-Axis.
        /// </summary>
        private double CalculateZAxisLineAndTick(int ZDataSpacing)
        {
            int CurrentFloorMinimum = (int) Math.Round(CurrentNumberOfWaves * CurrentMinimumHarmonic);
            int CurrentFloorMaximum = (int) Math.Round(CurrentNumberOfWaves * CurrentMaximumHarmonic);
            int CurrentNumberOfTotalFrequencies = CurrentFloorMaximum - CurrentFloorMinimum + 1;
            int CurrentNumberOfFrequenciesInterval = (int) Math.Ceiling(CurrentNumberOfTotalFrequencies /
                (double) MaximumNumberOfZAxisLinesAndTicks);
            return ZDataSpacing * (1.0 / CurrentNumberOfWaves) * CurrentNumberOfFrequenciesInterval;
        }
        /// <summary>
        /// Processes the Y-Data to be used.
        /// </summary>
        /// <remarks>
        /// Every value equal to the default data gap value is replaced with zero.
        /// </remarks>
        /// <param name="YData">Contains the Y-Data that contains the Gigasoft's default data gap value, and needs
        /// to be processed.</param>
        /// <returns>Processed Y-Data in which the data gap values are zero.</returns>
        private float [] ProcessYData(float [] YData)
        {
            // Gaps are drawn as zero magnitude rather than as breaks in the surface.
            return (from Value in YData
                    select Value == NoDataValue ? 0 : Value).ToArray();
        }
        private void HandleChannelsRequest()
        {
            if (ChannelsForm.ShowDialog() == DialogResult.OK)
            {
                OnRequestedChannelsChange();
            }
        }
        private void HandleColoursRequest()
        {
            ColoursForm.SetCurrentHarmonics(ChannelsForm.HarmonicChannel, CurrentMinimumHarmonic, CurrentMaximumHarmonic);
            if (ColoursForm.ShowDialog() == DialogResult.OK)
            {
                ChangeSubsetColours(true);
            }
        }
        private void HandleTimesRequest()
        {
            TimesForm.SetTimeSpan(CurrentStartTime, CurrentEndTime, TotalXData);
            if (TimesForm.ShowPopUpForm() == DialogResult.OK)
            {
                OnRequestedTimesChange();
            }
        }
        private void HandleHarmonicsRequest()
        {
            #region Configuring the Form
            double CurrentStartHarmonicsForm = 0;
            double CurrentEndHarmonicsForm = 0;

            switch (UsingHarmonicNumbers)
            {
                case true:
                    CurrentStartHarmonicsForm = CurrentMinimumHarmonic;
                    CurrentEndHarmonicsForm = CurrentMaximumHarmonic;
                    break;
                case false:
                    if (UsingFrequencyValues)
                    {
                        CurrentStartHarmonicsForm = CurrentMinimumHarmonic * Frequency;
                        CurrentEndHarmonicsForm = CurrentMaximumHarmonic * Frequency;
                    }
                    break;
            }

            // A fresh harmonic form is built on every request and disposed afterwards.
            // OnRequestedHarmonicsChange reads it while it is still alive.
            HarmonicsForm = new RegularHarmonicXAxisForm();
            HarmonicsForm.SetInitial(CurrentStartHarmonicsForm, CurrentEndHarmonicsForm, UsingHarmonicNumbers, TotalWavesPerRecord,
                ContinuousWaveform, 0, NumberOfNonDummyRecords, NumberOfSamplesPerCycle, Frequency, false, null);
            HarmonicsForm.SetWaves(CurrentStartWave, CurrentNumberOfWaves, false);
            HarmonicsForm.Text = "Harm Interval";
            #endregion
            if (HarmonicsForm.ShowDialog() == DialogResult.OK)
            {
                OnRequestedHarmonicsChange();
            }

            // HarmonicsForm is only non-null while this request runs.
            HarmonicsForm.Dispose();
            HarmonicsForm = null;
        }
        private void HandleMagnitudesRequest()
        {
            // The stored manual limits are passed as well as the limits now on the axis, so the
            // form can show both. Precision comes from the channel-4 table when the current
            // channel was bracketed as channel 4.
            MagnitudesForm.SetMinMax(PeGrid.Configure.ManualMinY, PeGrid.Configure.ManualMaxY, 
                GetManualValue(CurrentQuantity, MinimumIdentifier), GetManualValue(CurrentQuantity, MaximumIdentifier),
                (CurrentChannel4 ? MagnitudesPrecisionTable.GetPrec4(CurrentUnit) : MagnitudesPrecisionTable.GetPrec(CurrentUnit)), CurrentQuantity);
            if (MagnitudesForm.ShowPopUpForm() == DialogResult.OK)
            {
                OnRequestedMagnitudesChange();
            }
        }
        protected void OnRequestedMagnitudesChange()
        {
            if (RequestedMagnitudesChange != null)
            {
                RequestedMagnitudesChange(this, new RequestedMagnitudesChangeEventArgs(CurrentUnit, CurrentChannel4));
            }
        }
        protected void OnRequestedChannelsChange()
        {
            if (RequestedChannelsChange != null)
            {
                RequestedChannelsChange(this, new RequestedChannelsChangeEventArgs(ChannelsForm.HarmonicChannel));
            }
        }
        protected void OnRequestedTimesChange()
        {
            if (RequestedTimesChange != null)
            {
                // The time state is only updated while a handler is attached; without one the
                // dialog result is dropped.
                CurrentStartTime = TimesForm.GetStart(false);
                CurrentEndTime = TimesForm.GetEnd(false);
                // The form's start record is zero-based; the event and stored state use a
                // one-based start record.
                CurrentStartRecord = TimesForm.GetStartRecord() + 1;
                CurrentNumberOfRecords = TimesForm.GetNumRecord();
                RequestedTimesChange(this, new RequestedTimesChangeEventArgs(CurrentStartRecord, CurrentNumberOfRecords));
            }
        }
        protected void OnRequestedHarmonicsChange()
        {
            // Keeps the old wave count so the coloured harmonic channels can be rebuilt if the
            // count changes.
            int CurrentFloorDifference = CurrentNumberOfWaves;

            if (RequestedHarmonicsChange != null)
            {
                #region Obtaining the New Values
                CurrentNumberOfWaves = HarmonicsForm.GetNumWave();
                switch (UsingHarmonicNumbers)
                {
                    case true:
                        // Each bin is 1/waves of a harmonic wide. The minimum is rounded up and
                        // the maximum rounded down to whole bins, so the range stays inside what
                        // was asked for. For example, with 4 waves a start of 2.1 becomes
                        // ceil(8.4)/4 = 2.25.
                        CurrentMinimumHarmonic = Math.Ceiling(HarmonicsForm.GetStartHarm() * CurrentNumberOfWaves) / CurrentNumberOfWaves;
                        CurrentMaximumHarmonic = Math.Floor(HarmonicsForm.GetEndHarm() * CurrentNumberOfWaves) / CurrentNumberOfWaves;
                        break;
                    case false:
                        if (UsingFrequencyValues)
                        {
                            // Frequency entries are divided by the fundamental to give harmonic
                            // numbers, then snapped to bins the same way.
                            CurrentMinimumHarmonic = Math.Ceiling(HarmonicsForm.GetStartHarm() / Frequency * CurrentNumberOfWaves) / CurrentNumberOfWaves;
                            CurrentMaximumHarmonic = Math.Floor(HarmonicsForm.GetEndHarm() / Frequency * CurrentNumberOfWaves) / CurrentNumberOfWaves;
                        }
                        break;
                }
                #endregion
                #region Recreate Harmonic Channels (If Required)
                if (CurrentNumberOfWaves != CurrentFloorDifference)
                {
                    SetCurrentColours();
                }
                #endregion
                RequestedHarmonicsChange(this, new RequestedHarmonicsChangeEventArgs(CurrentStartWave, CurrentNumberOfWaves, 
                    CurrentMinimumHarmonic, CurrentMaximumHarmonic));
            }
        }
        #region Set Data/Period
        #region Totals
        public void SetTotalChannels(int [] TheVoltageChannels, int [] TheCurrentChannels)
        {
            VoltageChannels = TheVoltageChannels;
            CurrentChannels = TheCurrentChannels;
        }
        public void SetTotalColours(int TheAbsoluteMinimumHarmonic, int TheAbsoluteMaximumHarmonic)
        {
            ColoursForm.SetAbsoluteHarmonics(TheAbsoluteMinimumHarmonic, TheAbsoluteMaximumHarmonic);
        }
        public void SetTotalTimes(double [] TheTimes, double TheInterval)
        {
            TotalXData = TheTimes;
            // TheTimes must hold at least one value, because First and Last throw on an empty
            // array.
            TimesForm.SetOriginal(TheTimes.First(), TheTimes.Last(), true, TheInterval);
        }
        public void SetTotalHarmonics(double TheTotalWavesPerRecord, bool TheContinuousWaveform, int TheNumberOfNonDummyRecords,
            int TheNumberOfSamplesPerCycle, int TheFrequency)
        {
            TotalWavesPerRecord = TheTotalWavesPerRecord;
            ContinuousWaveform = TheContinuousWaveform;
            NumberOfNonDummyRecords = TheNumberOfNonDummyRecords;
            NumberOfSamplesPerCycle = TheNumberOfSamplesPerCycle;
            Frequency = TheFrequency;
        }
        public void SetTotalMagnitudes(PrecisionTable TheMagnitudesPrecisionTable)
        {
            MagnitudesPrecisionTable = TheMagnitudesPrecisionTable;
        }
        #endregion
        /// <summary>
        /// Voltage and current each have their own channel list, which SetTotalChannels must have
        /// supplied beforehand. For any other quantity the list is left unchanged.
        /// </summary>
        public void SetCurrentChannels(QUANTITY TheCurrentQuantity, int TheCurrentHarmonicChannel)
        {
            switch (TheCurrentQuantity)
            {
                case QUANTITY.VOLTAGE:
                    ChannelsForm.SetHarmonicChannels(VoltageChannels);
                    break;
                case QUANTITY.CURRENT:
                    ChannelsForm.SetHarmonicChannels(CurrentChannels);
                    break;
            }
            ChannelsForm.HarmonicChannel = TheCurrentHarmonicChannel;
        }
        public void SetCurrentColours()
        {
            ColoursForm.CreateColouredHarmonicChannels(CurrentNumberOfWaves);
        }
        public void SetCurrentTimes(double TheCurrentStartTime, double TheCurrentEndTime)
        {
            CurrentStartTime = TheCurrentStartTime;
            CurrentEndTime = TheCurrentEndTime;
            // The stored start record is made one-based to match OnRequestedTimesChange.
            TimesForm.SetTimeSpan(CurrentStartTime, CurrentEndTime, TotalXData);
            CurrentStartRecord = TimesForm.GetStartRecord() + 1;
            CurrentNumberOfRecords = TimesForm.GetNumRecord();
        }
        public void SetCurrentHarmonics(double TheCurrentStartWave, int TheCurrentNumberOfWaves, double TheCurrentMinimumHarmonic,
            double TheCurrentMaximumHarmonic)
        {
            CurrentStartWave = TheCurrentStartWave;
            CurrentNumberOfWaves = TheCurrentNumberOfWaves;
            CurrentMinimumHarmonic = TheCurrentMinimumHarmonic;
            CurrentMaximumHarmonic = TheCurrentMaximumHarmonic;
        }
        /// <summary>
        /// Stores the quantity and unit now shown on the Y-Axis and hands the automatic limits to
        /// the scaling form; DrawGraph then takes them unless the quantity is set to manual.
        /// </summary>
        public void SetCurrentMagnitudes(QuantityUUID TheCurrentQuantity, string TheCurrentUnit, bool TheCurrentChannel4,
            double TheMinimumMagnitude, double TheMaximumMagnitude)
        {
            CurrentQuantity = TheCurrentQuantity;
            CurrentUnit = TheCurrentUnit;
            CurrentChannel4 = TheCurrentChannel4;
            MagnitudesForm.setAutoMinMax(TheMinimumMagnitude, TheMaximumMagnitude);
        }
        #endregion
        #region Data Graphing
        /// <summary>
        /// XData, ZData and YData must be non-empty, since Min and Max throw on empty arrays. Their
        /// lengths are passed straight to the chart as given.
        /// </summary>
        public void DrawGraph(int HarmonicChannel, int NumberOfRecords, int NumberOfHarmonics, QuantityUUID Measurement, 
            int ZDataSpacing, string ZDataLabel, string YDataUnit, 
            double[] XData, double[] ZData, float[] YData)
        {
            DetermineHarmonicNumbersOrFrequencyValues(ZDataSpacing);
            // The vertical limits are looked up for Measurement here, but ChangeYAxis and
            // GetMagnitudesSettings use CurrentQuantity instead.
            DetermineCurrentYValues(Measurement);
            #region Processing Labels Ready for Display
            string YDataLabel = string.Format("{0} ({1})",
                Measurement,
                YDataUnit);
            ColoursForm.SetHarmonicSpacingAndLabel(ZDataSpacing, ZDataLabel);
            #endregion
            #region Set/label Axis Descriptions
            PeString.XAxisLabel = "Time";
            PeString.ZAxisLabel = ZDataLabel;
            PeString.YAxisLabel = YDataLabel;
            #endregion
            #region Configure the Plot
            PeData.Subsets = NumberOfHarmonics;
            PeData.Points = NumberOfRecords;
            PeGrid.Configure.ManualMinX = XData.Min();
            PeGrid.Configure.ManualMaxX = XData.Max();
            PeGrid.Configure.ManualMinZ = ZData.Min();
            PeGrid.Configure.ManualMaxZ = ZData.Max();
            PeGrid.Configure.ManualMinY = CurrentMinimumY;
            PeGrid.Configure.ManualMaxY = CurrentMaximumY;
            PeGrid.Configure.ManualZAxisTick = CalculateZAxisLineAndTick(ZDataSpacing);
            PeGrid.Configure.ManualZAxisLine = CalculateZAxisLineAndTick(ZDataSpacing);
            ConfigureXAxisAnnotations();
            #endregion
            #region Setting the Subset Colours
            // Colours are set without a redraw here, because Refresh at the end of this method
            // redraws everything once.
            ChangeSubsetColours(false);
            #endregion

            #region Setting Data
            // Data goes in through the raw property IDs, with X and Z first and then Y with gaps
            // replaced by zero.
            Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, PE_DATAxii, XData, XData.Length);
            Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, PE_DATAzii, ZData, ZData.Length);
            Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, PE_DATA, ProcessYData(YData), YData.Length);
            #endregion

            Refresh();
        }
        /// <summary>
        /// Replaces only the Z data, for example when switching between harmonic numbers and
        /// frequency values. Subset count, colours and the X and Y data stay as they were.
        /// </summary>
        public void ChangeZData(double[] ZData, int ZDataSpacing, string ZDataLabel)
        {
            DetermineHarmonicNumbersOrFrequencyValues(ZDataSpacing);
            ColoursForm.SetHarmonicSpacingAndLabel(ZDataSpacing, ZDataLabel);
            PeString.ZAxisLabel = ZDataLabel;
            PeGrid.Configure.ManualMinZ = ZData.Min();
            PeGrid.Configure.ManualMaxZ = ZData.Max();
            PeGrid.Configure.ManualZAxisTick = CalculateZAxisLineAndTick(ZDataSpacing);
            PeGrid.Configure.ManualZAxisLine = CalculateZAxisLineAndTick(ZDataSpacing);
            Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, PE_DATAzii, ZData, ZData.Length);
            Refresh();
        }
        public void ChangeYAxis()
        {
            DetermineCurrentYValues(CurrentQuantity);
            PeGrid.Configure.ManualMinY = CurrentMinimumY;
            PeGrid.Configure.ManualMaxY = CurrentMaximumY;
            Refresh();
        }
        #endregion
        #region Get/Set Settings
        #region Get Settings
        public _3DHarmonicsGraphSettings GetGraphSettings()
        {
            return new _3DHarmonicsGraphSettings(PeUserInterface.Scrollbar.ViewingHeight,
                PeUserInterface.Scrollbar.DegreeOfRotation);
        }
        public _3DHarmonicsChannelsSettings GetChannelsSettings()
        {
            return new _3DHarmonicsChannelsSettings(ChannelsForm.HarmonicChannel);
        }
        public _3DHarmonicsColoursSettings GetColoursSettings()
        {
            return new _3DHarmonicsColoursSettings(ColoursForm.ColouredHarmonicChannels);
        }
        public _3DHarmonicsTimesSettings GetTimesSettings()
        {
            return new _3DHarmonicsTimesSettings(CurrentStartTime, CurrentEndTime,
                CurrentStartRecord, CurrentNumberOfRecords);
        }
        public _3DHarmonicsHarmonicsSettings GetHarmonicsSettings()
        {
            return new _3DHarmonicsHarmonicsSettings(CurrentStartWave, CurrentNumberOfWaves,
                CurrentMinimumHarmonic, CurrentMaximumHarmonic);
        }
        public _3DHarmonicsMagnitudesSettings GetMagnitudesSettings()
        {
            return new _3DHarmonicsMagnitudesSettings(CurrentQuantity, MagnitudesForm.GetQuantityAuto(CurrentQuantity),
                CurrentMinimumY, CurrentMaximumY, CurrentUnit);
        }
        #endregion
        #region Set Settings
        public void SetGraphSettings(_3DHarmonicsGraphSettings TheGraphSettings)
        {
            PeUserInterface.Scrollbar.ViewingHeight = TheGraphSettings.ViewingHeight;
            PeUserInterface.Scrollbar.DegreeOfRotation = TheGraphSettings.DegreeOfRotation;
        }
        public void SetChannelsSettings(_3DHarmonicsChannelsSettings TheChannelsSettings)
        {
            ChannelsForm.HarmonicChannel = TheChannelsSettings.Channel;
        }
        public void SetColoursSettings(_3DHarmonicsColoursSettings TheColoursSettings)
        {
            ColoursForm.ColouredHarmonicChannels = TheColoursSettings.ColouredHarmonicChannels;
        }
        public void SetTimesSettings(_3DHarmonicsTimesSettings TheTimesSettings)
        {
            CurrentStartTime = TheTimesSettings.StartTime;
            CurrentEndTime = TheTimesSettings.EndTime;
            CurrentStartRecord = TheTimesSettings.StartRecord;
            CurrentNumberOfRecords = TheTimesSettings.NumberOfRecords;
        }
        public void SetHarmonicsSettings(_3DHarmonicsHarmonicsSettings TheHarmonicsSettings)
        {
            CurrentStartWave = TheHarmonicsSettings.StartWave;
            CurrentNumberOfWaves = TheHarmonicsSettings.NumberOfWaves;
            CurrentMinimumHarmonic = TheHarmonicsSettings.MinimumHarmonic;
            CurrentMaximumHarmonic = TheHarmonicsSettings.MaximumHarmonic;
        }
        public void SetMagnitudesSettings(_3DHarmonicsMagnitudesSettings TheMagnitudesSettings)
        {
            // Only manual scaling is restored. An automatic setting leaves the form's mode and the
            // stored values unchanged.
            if (!TheMagnitudesSettings.Auto)
            {
                MagnitudesForm.SetToManual(TheMagnitudesSettings.Quantity);
                SetManualValue(TheMagnitudesSettings.Quantity, MinimumIdentifier, TheMagnitudesSettings.MinimumY);
                SetManualValue(TheMagnitudesSettings.Quantity, MaximumIdentifier, TheMagnitudesSettings.MaximumY);
            }
        }
        #endregion
        #endregion
        #region Element Request
        public void HandleElementRequest(_3DHarmonicsSelected SelectedElement)
        {
            switch (SelectedElement)
            {
                case _3DHarmonicsSelected.Channels:
                    HandleChannelsRequest();
                    break;
                case _3DHarmonicsSelected.Colours:
                    HandleColoursRequest();
                    break;
                case _3DHarmonicsSelected.Times:
                    HandleTimesRequest();
                    break;
                case _3DHarmonicsSelected.Harmonics:
                    HandleHarmonicsRequest();
                    break;
                case _3DHarmonicsSelected.Magnitudes:
                    HandleMagnitudesRequest();
                    break;
            }
        }
        #endregion
        #endregion
        #region Events
        #region Control Events
        /// <summary>
        /// Opens the graph's selection form if the mouse was right-clicked.
        /// </summary>
        /// <param name="e">All mouse related information.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {

            // The base handler always runs after any dialog, so the chart's own mouse handling is
            // kept.
            if (_AllowSelectionForm && e.Button == MouseButtons.Right)
            {
                if (SelectionForm.ShowDialog() == DialogResult.OK)
                {
                    HandleElementRequest(SelectionForm.SelectedElement);
                }
            }
            base.OnMouseDown(e);
        }
        #endregion
        #endregion
    }
}
