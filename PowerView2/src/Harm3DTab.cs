/*
 * Shows the harmonic spectrum of one measured quantity as a 3D surface over record time and
 * harmonic order. The graph's change events and the saved settings update the Current* fields, and
 * then RequestLeftSideData asks the file for harmonic data asynchronously. When the data arrives
 * it is passed back to the UI thread to FileRequestComplete and then UpdateGraph, which rebuilds
 * the X, Z and Y grids and calls Graph.DrawGraph. IgnoreRequests holds back requests while
 * SetSettings changes many values, so that only one request is sent at the end.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Controls;
using PowerView2.Forms;
using PowerView2.Framework;
using PowerView2.Settings;
using PQProFramework.Extensions;
using static System.Math;

namespace PowerView2
{
    /// <summary>
    /// A Tab class for the 3D PQDif file harmonics spectrum
    /// </summary>
    public class Harm3DTab : MyTab
    {
        private static readonly Color GraphSnapshotDescriptionColour = Color.Black;
        /// <summary>
        /// Moves the snapshot description 20 pixels left of the bitmap's bottom-right corner, with
        /// no vertical shift.
        /// </summary>
        private static readonly Point GraphSnapshotDescriptionShift = new Point(-20, 0);
        /// <summary>
        /// Pixel margins that Init uses to place the selector and the graph inside the starting 512
        /// by 512 tab.
        /// </summary>
        private const int TopMargin = 100;
        private const int BottomMargin = 35;
        private const int LeftMargin = 35;
        private const int RightMargin = 35;

        /// <summary>
        /// Sits above the graph; its element requests are passed on to Graph.HandleElementRequest.
        /// </summary>
        private _3DHarmonicsSelectionControl Selector;
        private _3DHarmonicsGraph Graph;
        /// <summary>
        /// Channel 4 is handled separately: it picks Unit4 or GetUnit4, and a flag for it is passed
        /// to SetCurrentMagnitudes.
        /// </summary>
        private int CurrentHarmonicChannel;
        /// <summary>
        /// One-based: Init sets it to 1, and ChangeXData skips CurrentStartRecord - 1 times.
        /// </summary>
        private int CurrentStartRecord;
        private int CurrentNumberOfRecords;
        /// <summary>
        /// Harmonic range in harmonic orders, split into CurrentNumberOfWaves steps per order (see
        /// CalculateNumberOfHarmonics).
        /// </summary>
        private double CurrentMinimumHarmonic;
        private double CurrentMaximumHarmonic;
        private int CurrentNumberOfWaves;
        /// <summary>
        /// Multiplier for Z values: 1 for harmonic numbers, or the rounded fundamental frequency
        /// for Hz.
        /// </summary>
        private int CurrentZDataSpacing;
        private string CurrentZDataLabel;
        /// <summary>
        /// X and Z are flat grids of harmonic rows by record columns, stored row by row, so the
        /// entry for a row and a record is at row * records + record.
        /// </summary>
        private double[] XData;
        private double[] ZData;
        private float[] YData;
        /// <summary>
        /// Set only during SetSettings, so that control changes made there send no data requests.
        /// </summary>
        private bool IgnoreRequests;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="TheText">Tab text description</param>
        public Harm3DTab(string TheText, MainWindow TheParent) : base(TheParent, true, false)
        {
            Text = TheText; //tab text

        }

        //==============================================================================

        private int CalculateNumberOfHarmonics()
        {
            // Counts the harmonic rows, with both ends included. With 2 waves and a range of 0 to
            // 10 this gives 0 and 20, so 21 rows; with 1 wave and a range of 1 to 10 it gives 10
            // rows. Round uses banker's rounding at midpoints.
            int MinimumHarmonicNumbers = (int)Round(CurrentNumberOfWaves * CurrentMinimumHarmonic);
            int MaximumHarmonicNumbers = (int)Round(CurrentNumberOfWaves * CurrentMaximumHarmonic);
            return MaximumHarmonicNumbers - MinimumHarmonicNumbers + 1;
        }

        //==============================================================================

        private void RequestHarmonicsData(QuantityUUID Quantity,
                                          int HarmonicChannel,
                                          int StartRecord,
                                          int NumberOfRecords,
                                          double MinimumHarmonic,
                                          double MaximumHarmonic,
                                          int NumberOfWaves)
        {
            // Dropped requests are not queued; SetSettings sends one request itself after clearing
            // the flag.
            if (IgnoreRequests)
                return;

            // Stays false until UpdateGraph has drawn the new data.
            m_GraphIsReady = false;
            MainWindow.StartProgress(true, false);
            // The completion callback runs through Invoke, so FileRequestComplete and the drawing
            // run on the control's UI thread. Progress goes straight to MainWindow.
            AppContext.File.Get3DHarmonicsDataAsync(Quantity, HarmonicChannel, StartRecord, NumberOfRecords, MinimumHarmonic, MaximumHarmonic, NumberOfWaves, this,
                Result => Invoke(new System.Action(() => FileRequestComplete(Result, false))),
                Progress => MainWindow.UpdateProgress(Progress));
        }

        private void FileRequestComplete(DataRequestResult Result, bool Right)
        {
            // Ends the progress that RequestHarmonicsData started, for cancelled results too. A
            // cancelled result leaves the graph and lastOKLeft unchanged.
            MainWindow.EndProgress();
            if (Result is CancelledDataRequestResult)
                return;

            // Records the combo index as the last left selection that returned data.
            lastOKLeft = leftCombo.SelectedIndex;
            UpdateGraph(Result);
        }

        private void RequestLeftSideData()
        {
            UpdateHarmonicsModifier();

            // Always uses the left measurement, because the right side is not supported here (see
            // MeasurementChanged).
            RequestHarmonicsData(LeftMeasurement, CurrentHarmonicChannel, CurrentStartRecord, CurrentNumberOfRecords, CurrentMinimumHarmonic, CurrentMaximumHarmonic, CurrentNumberOfWaves);
        }

        //==============================================================================

        private int DetermineFrequency()
        {
            // For example, a frequency of 59.94 becomes 60.
            return (int)Round(m_Freq);
        }

        private void DetermineZDataSpacingAndLabel()
        {
            // If neither button is checked, the spacing and label keep their earlier values.
            if (harmonics.Checked)
            {
                CurrentZDataSpacing = 1;
                CurrentZDataLabel = "Harmonic Number";
            }
            else if (hertz.Checked)
            {
                // For example, harmonic 3 at 50 Hz gives a Z value of 150.
                CurrentZDataSpacing = DetermineFrequency();
                CurrentZDataLabel = "Hz";
            }
        }

        private void SetMinimumAndMaximumMagnitudes(QuantityUUID Quantity, float RatedValue, string Unit)
        {
            GetAxisMinMaxValues(Quantity, out double MinimumMagnitude, out double MaximumMagnitude);

            //Adjust the zero magnitude if it is too small. Should be 10% of the nominal value
            float NewZeroMag = RatedValue * 0.1f;
            // Only the maximum is raised. For example, with a rated value of 230 and a data
            // maximum of 5, the axis maximum becomes 23.
            if (MaximumMagnitude < NewZeroMag)
                MaximumMagnitude = NewZeroMag;

            Graph.SetCurrentMagnitudes(Quantity, Unit, CurrentHarmonicChannel == 4, MinimumMagnitude, MaximumMagnitude);
        }

        private void ChangeXData()
        {
            //Spans the whole time period although the interpolated contour always starts from 0
            int InterpolatedHarmonics = CalculateNumberOfHarmonics();
            // Takes the times of the selected records only. For example, start 5 and count 3 take
            // zero-based entries 4 to 6.
            double[] RecordTimes = AppContext.File.GetRecordTimesAsDaysOffsets().Skip(CurrentStartRecord - 1).Take(CurrentNumberOfRecords).ToArray();
            int RecordLength = RecordTimes.Length;
            XData = new double[InterpolatedHarmonics * RecordLength];

            // Each harmonic row gets the same time values. For example, 3 rows and 4 records give
            // 12 entries, the 4 times repeated.
            for (int Harmonic = 0; Harmonic < InterpolatedHarmonics; Harmonic++)
                System.Array.Copy(RecordTimes, 0, XData, Harmonic * RecordLength, RecordLength);
        }

        private void ChangeZData()
        {
            int InterpolatedHarmonics = CalculateNumberOfHarmonics();
            // Must run first, so that the spacing used below matches the radio buttons.
            DetermineZDataSpacingAndLabel();
            ZData = new double[InterpolatedHarmonics * CurrentNumberOfRecords];
            int j = 0;

            for (int Harmonic = 0; Harmonic < InterpolatedHarmonics; Harmonic++)
            {
                for (int Time = 0; Time < CurrentNumberOfRecords; Time++)
                {
                    // With a minimum of 2, 4 waves and a spacing of 1, the rows are 2.0, 2.25, 2.5
                    // and so on. In Hz at 50, the same rows are 100, 112.5, 125.
                    double FractionalNumberOfHarmonics = (double)Harmonic / (double)CurrentNumberOfWaves;
                    // Every record in a row gets the same Z value, so the harmonic axis changes
                    // only between rows.
                    ZData[j] = (CurrentMinimumHarmonic + FractionalNumberOfHarmonics) * CurrentZDataSpacing;
                    j++;
                }
            }
        }

        private void ChangeYData(float[] TheYData)
        {
            // Keeps the array from the result as it is; no copy is made.
            YData = TheYData;
        }

        //==============================================================================
        //Update the graph
        private void UpdateGraph(DataRequestResult Result)
        {
            var Unit = CurrentHarmonicChannel == 4 ? Result.Unit4 : Result.Unit;

            // X and Z come from the Current* fields and Y from the result. The magnitudes are set
            // before DrawGraph, which takes all three grids.
            ChangeXData();
            ChangeZData();
            ChangeYData(Result.Data.YData);

            SetMinimumAndMaximumMagnitudes(Result.Code, Result.RatedValue, Unit);
            Graph.DrawGraph(CurrentHarmonicChannel, CurrentNumberOfRecords, CalculateNumberOfHarmonics(), LeftMeasurement, CurrentZDataSpacing, CurrentZDataLabel, Unit, XData, ZData, YData);
            m_GraphIsReady = true;
        }

        //==============================================================================
        //Set the Harmonics Modifier radio buttons to the correct value
        private void SetHarmonicsModifier(SECOND_QUALIFIER TheHarmonicsModifier)
        {
            // Any other qualifier leaves the radio buttons as they are.
            switch (TheHarmonicsModifier)
            {
                case SECOND_QUALIFIER.MAGNITUDE:
                    mag.Checked = true;
                    break;
                case SECOND_QUALIFIER.PERCENT_FUN:
                    fun.Checked = true;
                    break;
                case SECOND_QUALIFIER.PERCENT_RMS:
                    rms.Checked = true;
                    break;
            }
        }

        //Set the Harmonics Numbers/Frequency Values radio buttons to the correct value
        private void SetHarmonicsNumbersOrFrequencyValues(bool HarmonicNumbers)
        {
            if (HarmonicNumbers)
                harmonics.Checked = true;
            else
                hertz.Checked = true;
        }

        //==============================================================================
        //Support function for GraphSnapshot
        private Bitmap GenerateGraphSnapshot()
        {
            // The bitmap has the graph's size, and DrawToBitmap renders the graph control into it.
            // The caller owns the returned bitmap.
            Bitmap TheBMP = new Bitmap(Graph.Size.Width, Graph.Size.Height);

            Graph.DrawToBitmap(TheBMP, new Rectangle(Point.Empty, Graph.Size));

            //Write tab and file description at bottom right corner
            using (Graphics BMPGraph = Graphics.FromImage(TheBMP))
            {
                string DescriptionString = Text + "          " + fileLabel.Text;
                Brush TextBrush = new SolidBrush(GraphSnapshotDescriptionColour);
                Font TextFont = fileLabel.Font;
                SizeF TextSize = BMPGraph.MeasureString(DescriptionString, TextFont);
                StringFormat StrFormat = new StringFormat();
                StrFormat.Alignment = StringAlignment.Near;
                // Right-aligns the text by subtracting its measured width from the bitmap width,
                // then applies the shift. The bottom of the text sits on the bitmap's bottom edge.
                BMPGraph.DrawString(DescriptionString, TextFont, TextBrush, new PointF(TheBMP.Width - TextSize.Width + GraphSnapshotDescriptionShift.X, TheBMP.Height - TextSize.Height + GraphSnapshotDescriptionShift.Y), StrFormat);
            }

            return TheBMP;
        }

        //==============================================================================

        /// <summary>
        /// Get the settings of the 3D harmonics tab
        /// </summary>
        /// <remarks>
        /// <paramref name="TheStartRecord"/>, <paramref name="TheNumberOfRecords"/>, <paramref name="TheStartTime"/> and <paramref name="TheEndTime"/>
        /// are provided when saving the settings at the end of a step.
        /// <para/>
        /// We want to save the settings at a particular point of time instead of the current time.
        /// In the remote client software, the data is requested for the current tab only.
        /// If it were not these parameters, then while the previous tab is being processed,
        /// as soon as the current tab got its data, the tab changing request will immediately take place,
        /// and the previous tab's settings will then be wrongly saved.
        /// </remarks>
        public Harm3DTabSettings GetSettings(int TheStartRecord = 0, int TheNumberOfRecords = 0, double TheStartTime = -999d, double TheEndTime = -999d)
        {
            _3DHarmonicsTimesSettings TimesSettings;

            // No need to check TheStartTime and TheEndTime if TheStartRecord and TheNumberOfRecords evaluate to true
            //   because they all are provided together as long as anyone of them is.
            if (TheStartRecord == 0 || TheNumberOfRecords == 0 || TheStartTime == -999d || TheEndTime == -999d)
            {
                TimesSettings = Graph.GetTimesSettings();
            }
            else
            {
                TimesSettings = new _3DHarmonicsTimesSettings(TheStartTime, TheEndTime, TheStartRecord, TheNumberOfRecords);
            }

            return new Harm3DTabSettings(Text,
                                         leftCombo.SelectedIndex,
                                         HarmonicsModifier,
                                         harmonics.Checked,
                                         Graph.GetGraphSettings(),
                                         Graph.GetChannelsSettings(),
                                         Graph.GetColoursSettings(),
                                         TimesSettings,
                                         Graph.GetHarmonicsSettings(),
                                         Graph.GetMagnitudesSettings());

        }

        /// <summary>
        /// Set the 3D harmonics tab's settings
        /// </summary>
        public void SetSettings(Harm3DTabSettings TheSettings)
        {
            var CurrentUnit = TheSettings.ChannelsSettings.Channel != 4 ? AppContext.File.GetPrecisionTable().GetUnit(TheSettings.MagnitudesSettings.Unit) : AppContext.File.GetPrecisionTable().GetUnit4(TheSettings.MagnitudesSettings.Unit);

            WaitForGraphToBeReady();

            // Setting the combo index and the radio buttons below may start change handlers that
            // call RequestLeftSideData. With this flag set, those calls return at once.
            IgnoreRequests = true;

            Text = TheSettings.TabName;
            leftCombo.SelectedIndex = TheSettings.SelectedQuantityIndex;

            SetHarmonicsModifier(TheSettings.HarmonicsModifier);
            SetHarmonicsNumbersOrFrequencyValues(TheSettings.HarmonicNumbers);

            Graph.SetGraphSettings(TheSettings.GraphSettings);
            Graph.SetChannelsSettings(TheSettings.ChannelsSettings);
            Graph.SetColoursSettings(TheSettings.ColoursSettings);
            Graph.SetTimesSettings(TheSettings.TimesSettings);
            Graph.SetHarmonicsSettings(TheSettings.HarmonicsSettings);
            Graph.SetMagnitudesSettings(TheSettings.MagnitudesSettings);

            // Copied straight from the settings, so that the single request at the end uses the
            // restored range and channel.
            CurrentHarmonicChannel = TheSettings.ChannelsSettings.Channel;
            CurrentStartRecord = TheSettings.TimesSettings.StartRecord;
            CurrentNumberOfRecords = TheSettings.TimesSettings.NumberOfRecords;
            CurrentMinimumHarmonic = TheSettings.HarmonicsSettings.MinimumHarmonic;
            CurrentMaximumHarmonic = TheSettings.HarmonicsSettings.MaximumHarmonic;
            CurrentNumberOfWaves = TheSettings.HarmonicsSettings.NumberOfWaves;

            IgnoreRequests = false;

            // The one data request for all restored settings.
            RequestLeftSideData();
        }


        //==============================================================================
        /// <summary>
        /// Gets the type of this tab
        /// </summary>
        public override TabType GetTabType()
        {
            return TabType.HARM_3D;
        }
        //==============================================================================
        /// <summary>
        /// Handle a request from the selection control
        /// </summary>
        public void HandleElementRequest(_3DHarmonicsSelected SelectedElement)
        {
            Graph.HandleElementRequest(SelectedElement);
        }

        //==============================================================================
        // Initialization of the 3D harmonics control
        protected override void Init()
        {
            // Hides the base tab's playback, zoom and chart controls; the 3D graph takes the place
            // of pesgo1.
            zoomIt.Hide();
            unZoom.Hide();
            databox.Hide();
            textButton.Hide();
            pointer.Hide();
            deltaT.Hide();
            next.Hide();
            pause.Hide();
            prev.Hide();
            play.Hide();
            reverse.Hide();
            rightCombo.Hide();
            pesgo1.Hide();

            // Fixed starting size for the layout below. After that, the anchors handle resizing.
            Width = 512;
            Height = 512;
            UpdateFrequency(0);

            CurrentStartRecord = 1;
            // Starts with every record in the file.
            CurrentNumberOfRecords = AppContext.File.GetNumRecord();
            CurrentMinimumHarmonic = 0;
            // Highest harmonic is half the samples per cycle, with a cap of 10. This uses integer
            // division, so 128 samples give 64, capped to 10, and 16 samples give 8.
            CurrentMaximumHarmonic = Min(AppContext.File.GetNumSamplesPerCycle() / 2, 10);
            CurrentNumberOfWaves = 1;

            Selector = new _3DHarmonicsSelectionControl();
            // Centres the selector between the side margins. At width 512 this is 35 + 442 / 2 -
            // Selector.Width / 2, which is 256 minus half the selector width.
            Selector.Location = new Point(LeftMargin + (Width - LeftMargin - RightMargin) / 2 - Selector.Width / 2, TopMargin);
            Selector.Anchor = AnchorStyles.Top;
            Selector.ElementRequested += Selector_ElementRequested;
            Controls.Add(Selector);

            Graph = new _3DHarmonicsGraph();
            // Puts the graph just below the selector and fills the rest of the tab inside the
            // margins; at width 512 it is 442 wide.
            Graph.Location = new Point(LeftMargin, Selector.Height + Selector.Location.Y);
            Graph.Size = new Size(Width - Graph.Location.X - RightMargin, Height - Graph.Location.Y - BottomMargin);
            Graph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Graph.AllowDrop = true;
            // Drag and drop on the graph is passed to the handlers for the hidden base chart.
            Graph.DragEnter += Graph_DragEnter;
            Graph.DragDrop += Graph_DragDrop;
            Graph.Click += Graph_Click;
            Graph.RequestedChannelsChange += Graph_RequestedChannelsChange;
            Graph.RequestedTimesChange += Graph_RequestedTimesChange;
            Graph.RequestedHarmonicsChange += Graph_RequestedHarmonicsChange;
            Graph.RequestedMagnitudesChange += Graph_RequestedMagnitudesChange;

            Graph.AllowSelectionForm = false;

            // Channel numbers are one-based: 1 to NumVChan for voltage and 1 to NumIChan for
            // current.
            Graph.SetTotalChannels(Enumerable.Range(1, AppContext.File.GetNumVChan()).ToArray(), Enumerable.Range(1, AppContext.File.GetNumIChan()).ToArray());
            Graph.SetTotalColours(0, AppContext.File.GetNumSamplesPerCycle() / 2);
            Graph.SetTotalTimes(AppContext.File.GetRecordTimesAsDaysOffsets(), AppContext.File.GetInterval());
            Graph.SetTotalHarmonics(AppContext.File.NumWavesPerRecord(), AppContext.File.IsContinuous(), AppContext.File.GetNumberOfRealRecords(), AppContext.File.GetNumSamplesPerCycle(), DetermineFrequency());
            Graph.SetTotalMagnitudes(AppContext.File.GetPrecisionTable());

            // Zero-based first and last selected records. Start 1 and count 100 give indices 0 and
            // 99.
            Graph.SetCurrentTimes(AppContext.File.GetRecordTime(CurrentStartRecord - 1).Time.ToDaysOffset(), AppContext.File.GetRecordTime(CurrentStartRecord + CurrentNumberOfRecords - 2).Time.ToDaysOffset());
            Graph.SetCurrentHarmonics(0, CurrentNumberOfWaves, CurrentMinimumHarmonic, CurrentMaximumHarmonic);

            Controls.Add(Graph);

            HarmonicTypeGroupBox.Visible = true;
            HarmonicUnitTypeGroupBox.Visible = true;

            PostInit(AppContext.File.GetNumRecord(), AppContext.File.GetNumVChan(), AppContext.File.GetNumIChan(), 1);
        }

        //==============================================================================
        //GoToRecord is not needed, since all players are turned off and all
        //threads are stopped
        protected override void GoToRecord(int recordNumber)
        {
        }

        //==============================================================================

        protected override void MeasurementChanged(bool rightSide)
        {
            // Changing the quantity resets the channel to 1 and resets the colour settings before
            // new data is requested.
            var Quantity = rightSide ? RightMeasurement : LeftMeasurement;
            CurrentHarmonicChannel = 1;
            Graph.SetCurrentChannels(Quantity.Quantity, CurrentHarmonicChannel);
            Graph.SetCurrentColours();
            if (!rightSide)
                RequestLeftSideData();
            else
                throw new System.NotSupportedException();
        }

        protected override void HarmonicsModifierChanged()
        {
            // A different modifier needs new data from the file.
            RequestLeftSideData();
        }

        protected override void HertzCheckChanged()
        {
            // Switching between harmonic numbers and Hz only rescales Z. No new data is requested.
            ChangeZData(); //re-compute Z data
            Graph.ChangeZData(ZData, CurrentZDataSpacing, CurrentZDataLabel);
        }

        public override Bitmap GetBMP()
        {
            return GenerateGraphSnapshot();
        }

        //==============================================================================
        // Fill the quantity combo with the available harmonics measurements
        public override void SetAvailableMeasurements()
        {
            // Voltage harmonics are always listed. Current harmonics are listed only if the file
            // has current channels.
            LeftComboIndexMap = new MeasurementComboIndexMap(GetTabType());
            LeftComboIndexMap.AddMeasurement(CODE_SHORT_FORM.VH);
            if (numIChan > 0)
            {
                LeftComboIndexMap.AddMeasurement(CODE_SHORT_FORM.IH);
            }
            leftCombo.Items.Clear();
            leftCombo.Items.AddRange(LeftComboIndexMap.GetComboBoxItems());
        }

        public override void Renew()
        {
            MakeWantData(false);
            MakeWantData(true);
            // Called after both MakeWantData calls, as SetSettings also does before it changes
            // anything.
            WaitForGraphToBeReady();
        }

        private void Selector_ElementRequested(object Sender, ElementRequestedEventArgs EventArguments)
        {
            HandleElementRequest(EventArguments.SelectedElement);
        }

        private void Graph_DragEnter(object sender, DragEventArgs e)
        {
            pesgo1_DragEnter(sender, e);
        }

        private void Graph_DragDrop(object sender, DragEventArgs e)
        {
            pesgo1_DragDrop(sender, e);
        }

        private void Graph_Click(object sender, System.EventArgs e)
        {
            // Gives the graph focus when it is clicked.
            Graph.Select();
        }

        private void Graph_RequestedChannelsChange(object Sender, RequestedChannelsChangeEventArgs EventArguments)
        {
            // Each Graph_Requested* handler stores the new value and then requests fresh data.
            CurrentHarmonicChannel = EventArguments.HarmonicChannel;
            RequestLeftSideData();
        }

        private void Graph_RequestedTimesChange(object Sender, RequestedTimesChangeEventArgs EventArguments)
        {
            // The start record is one-based, as ChangeXData expects.
            CurrentStartRecord = EventArguments.StartRecord;
            CurrentNumberOfRecords = EventArguments.NumberOfRecords;
            RequestLeftSideData();
        }

        private void Graph_RequestedHarmonicsChange(object Sender, RequestedHarmonicsChangeEventArgs EventArguments)
        {
            // All three values change together, because CalculateNumberOfHarmonics and the Z grid
            // depend on all of them.
            CurrentMinimumHarmonic = EventArguments.MinimumHarmonic;
            CurrentMaximumHarmonic = EventArguments.MaximumHarmonic;
            CurrentNumberOfWaves = EventArguments.NumberOfWaves;
            RequestLeftSideData();
        }

        private void Graph_RequestedMagnitudesChange(object Sender, RequestedMagnitudesChangeEventArgs EventArguments)
        {

            // Looks up the unit in the precision table for the requested unit, using GetUnit4 for
            // channel 4, and compares the two.
            var CurrentUnit = !EventArguments.Channel4 ? AppContext.File.GetPrecisionTable().GetUnit(EventArguments.Unit) : AppContext.File.GetPrecisionTable().GetUnit4(EventArguments.Unit);
            // True when the requested unit differs from the unit the precision table returns.
            var WantUnitChange = (EventArguments.Unit != CurrentUnit);

            if (WantUnitChange)
            {
                // For a unit change, the change is raised first, and then new data is requested so
                // the values come in the new unit.
                FireWantsUnitChange(this, new UnitChangeArgs(EventArguments.Unit, EventArguments.Channel4, false));
                RequestLeftSideData();
            }
            else
            {
                // Same unit: only the Y axis is changed, and no data is requested.
                Graph.ChangeYAxis();
            }
        }
    }
}
