using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using static PowerView2.MyGraph;
using PQProFramework.Data.Info.TSQ;
using PowerView2.EventRecords;
using PowerView2.Files;
using PowerView2.Helpers;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Forms;
using PowerView2.Controls.CWEvents;
using PowerView2.Constants;
using PowerView2.Settings;
using PowerView2.States.Organizers;

namespace PowerView2
{
    public abstract partial class EventTab : MyTab
    {
        /// <summary>
        /// Raises when the Next button is clicked.
        /// </summary>
        public delegate void clickNext(object sender, EventArgs e);

        protected System.Windows.Forms.DataGridView dataGridView1;
        protected System.Windows.Forms.DataGridViewButtonColumn Number;
        protected System.Windows.Forms.DataGridViewTextBoxColumn StartTime;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Duration;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Type;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Magnitude;
        protected System.Windows.Forms.DataGridViewTextBoxColumn relMag;
        protected System.Windows.Forms.DataGridViewCheckBoxColumn Export;
        private System.Windows.Forms.Button RMSButton;
        private System.Windows.Forms.Label eventList = new System.Windows.Forms.Label();
        private Button back;
        protected EventLimits limits;
        private bool durUp = true;
        private bool numUp = true;
        private Button AdvancedButton;

        protected DataBoxInfo[][] waveBoxes;
        protected DataBoxInfo[][] rmsBoxes;
        protected BubbleInfo[][] waveBubbles;
        protected BubbleInfo[][] rmsBubbles;
        protected DeltaTimeOrganizerState[] WaveDeltaTimeOrganizerStates;
        protected DeltaTimeOrganizerState[] RMSDeltaTimeOrganizerStates;
        private double[] xdata;
        private Button multiEventButton = new Button(); //multi-select
        private int channelToShow;
        private bool multiEvent;
        bool defaultChannels = true;
        #region GraphControl
        private bool m_ShowingGraph;
        protected double m_NumWavesInRecord;
        private bool m_RMSMode;
        #endregion

        #region MyTab Overrides & Stuff
        protected override void Init()
        {
            //hide this so it doesn't interfere with data subsets
            pesgo1.UseChannelSelections = false;
            pesgo1.PeData.DateTimeMode = false;

            dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Number = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Duration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Magnitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Export = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.relMag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DataGridViewCellStyle centerStyle = new DataGridViewCellStyle();
            centerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number,
            this.StartTime,
            this.Duration,
            this.Type,
            this.Magnitude,
            this.relMag,
            this.Export});
            this.dataGridView1.Location = new System.Drawing.Point(120, 130);
            this.dataGridView1.Size = new System.Drawing.Size(810, 468);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.TabIndex = 60;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.Controls.Add(this.dataGridView1);

            //Number
            this.Number.DefaultCellStyle = centerStyle;
            this.Number.HeaderCell.Style = centerStyle;
            this.Number.HeaderText = "Number";
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            this.Number.Width = 55;

            //Export
            this.Export.DefaultCellStyle = centerStyle;
            this.Export.HeaderCell.Style = centerStyle;
            this.Export.HeaderText = "Export";
            this.Export.Name = "Export";
            this.Export.Width = 65;

            //Start Time
            this.StartTime.DefaultCellStyle = centerStyle;
            this.StartTime.HeaderCell.Style = centerStyle;
            this.StartTime.HeaderText = "Start Time";
            this.StartTime.Name = "StartTime";
            this.StartTime.ReadOnly = true;
            this.StartTime.Width = 125;

            //Duration
            this.Duration.DefaultCellStyle = centerStyle;
            this.Duration.HeaderCell.Style = centerStyle;
            this.Duration.HeaderText = "Duration";
            this.Duration.Name = "Duration";
            this.Duration.ReadOnly = true;

            //Type
            this.Type.DefaultCellStyle = centerStyle;
            this.Type.HeaderCell.Style = centerStyle;
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;

            //Magnitude
            this.Magnitude.DefaultCellStyle = centerStyle;
            this.Magnitude.HeaderCell.Style = centerStyle;
            this.Magnitude.HeaderText = "Magnitude";
            this.Magnitude.Name = "Magnitude";
            this.Magnitude.ReadOnly = true;
            this.Magnitude.ValueType = typeof(double);

            //Relative Magnitude
            this.relMag.DefaultCellStyle = centerStyle;
            this.relMag.HeaderCell.Style = centerStyle;
            this.relMag.HeaderText = "Relative Magnitude";
            this.relMag.Name = "Relative Magnitude";
            this.relMag.ReadOnly = true;

            Duration.SortMode = DataGridViewColumnSortMode.Programmatic;
            Number.SortMode = DataGridViewColumnSortMode.Programmatic;

            //Back Button
            back = new Button();
            back.TabIndex = 50;
            back.Location = new System.Drawing.Point(textButton.Location.X, textButton.Location.Y + databox.Height + 3);
            back.Text = "Table";
            Controls.Add(back);
            back.Click += back_Click;
            back.Visible = false;

            SetAvailableMeasurements();
            leftCombo.SelectedIndex = 0;
            rightCombo.SelectedIndex = 1;

            //Hidden
            pesgo1.Visible = false;
            rightCombo.Visible = false;
            numLabel.Visible = false;

            leftCombo.Visible = false;

            //Multi-event view button
            multiEventButton.Location = new System.Drawing.Point(dataGridView1.Location.X + dataGridView1.Width - multiEventButton.Width,
                dataGridView1.Location.Y + dataGridView1.Height + 10);
            multiEventButton.TabStop = false;
            multiEventButton.Text = "View Checked Events";
            multiEventButton.Size = new System.Drawing.Size(150, 30);
            Controls.Add(multiEventButton);
            multiEventButton.Click += multiEvent_Click;
            multiEventButton.Visible = false;

            // Hidden buttons.
            zoomIt.Visible = false;
            unZoom.Visible = false;
            databox.Visible = false;
            pointer.Visible = false;
            deltaT.Visible = false;
            textButton.Visible = false;

            //data grid drag & drop box
            dataGridView1.AllowDrop = true;
            dataGridView1.DragEnter += dataGridView1_DragEnter;
            dataGridView1.DragDrop += dataGridView1_DragDrop;

            dataGridView1.Visible = true;

            //RMS Button
            RMSButton = new Button();
            RMSButton.TabIndex = 51;
            RMSButton.Location = new System.Drawing.Point(back.Location.X, back.Location.Y + back.Height + 3);
            RMSButton.Text = "RMS";
            Controls.Add(RMSButton);
            RMSButton.Visible = false;
            RMSButton.Click += RMSButton_Click;
            RMSButton.BringToFront();

            // Advanced Button
            AdvancedButton = new Button();
            AdvancedButton.TabIndex = 61;
            AdvancedButton.Location = Point.Empty;
            AdvancedButton.Text = "Advanced";
            AdvancedButton.UseVisualStyleBackColor = true;
            AdvancedButton.Click += new EventHandler(AdvancedButton_Click);

            Controls.Add(AdvancedButton);

            dataGridView1.BackgroundColor = Color.LightGray;

            // Enable buttons
            zoomIt.Enabled = true;
            pointer.Enabled = true;
            databox.Enabled = true;
            textButton.Enabled = true;

            pesgo1.harmChange += new HarmonicsChanged(pesgo1_harmChange);
            HarmonicsModifier = SECOND_QUALIFIER.MAGNITUDE;

            //handler for resizing dataGridView1
            dataGridView1.SizeChanged += dataGridView1_SizeChanged;

            eventList.Location = new Point(snapshot.Location.X + snapshot.Width + 10, snapshot.Location.Y);
            Controls.Add(eventList);
            eventList.Visible = false;
            eventList.AutoSize = true;

            SetLimits(((TSQFile)AppContext.File).GetEventLimits(GetEventType()));
            textButton.BackgroundImage = Properties.ImageResources.text_bubble;
            databox.BackgroundImage = Properties.ImageResources.databox;
            pointer.BackgroundImage = Properties.ImageResources.pointer;
            deltaT.BackgroundImage = Properties.Resources.delta_t;
            zoomIt.BackgroundImage = Properties.ImageResources.zoomin;
            snapshot.BackgroundImage = Properties.ImageResources.capture;
            pqdif.BackgroundImage = Properties.Resources.pqdif;

            zoomIt.Enabled = true;
            databox.Enabled = true;
            pointer.Enabled = true;
            textButton.Enabled = true;
            snapshot.Enabled = true;
            deltaT.Enabled = true;
            pqdif.Enabled = true;

            // Now get the event type from the file.
            samplesPerCycle = ((TSQFile)AppContext.File).GetNumEventSamples(GetEventType());
            numVChan = AppContext.File.GetNumVChan();
            numIChan = AppContext.File.GetNumIChan();
        }

        /// <summary>
        /// This function will both initialize the limits displayed on the left side of the graph
        /// and manage it afterwards. It will essentially override SetLimits in MyTab with one additional
        /// argument because of the complexity of the limits on this tab.
        /// </summary>
        /// <param name="limitArray">The array of limits this tab will use.</param>
        public void SetLimits(double[] limitArray)
        {
            if (limits == null)
            {
                limits = new EventLimits();
                limits.TabStop = false;
                limits.BackColor = Color.White;
                limits.Location = new Point(dataGridView1.Location.X, 40);
                Controls.Add(limits);
                limits.BringToFront();
            }

            limits.SetValues(GetEventType(), limitArray);
        }

        #region Event Handlers

        protected override void OnSizeChanged(EventArgs e)
        {
            dataGridView1.Height = Height - dataGridView1.Location.Y - 10;

            base.OnSizeChanged(e);
        }
        protected override void MeasurementChanged(bool rightSide)
        {
            if (LeftMeasurement != null && RightMeasurement != null)
            {
                bool leftIsHarm = LeftMeasurement.Qualifier == QUALIFIER.HARMONICS;
                bool rightIsHarm = RightMeasurement.Qualifier == QUALIFIER.HARMONICS;

                bool noneOfTheQuantitiesAreHarmonics = !leftIsHarm && !rightIsHarm;

                SetDeltaTimeEnabled(noneOfTheQuantitiesAreHarmonics);
                SetCSVEnabled(noneOfTheQuantitiesAreHarmonics);
            }

            LeftMeasurement = LeftComboIndexMap.GetMeasurement(leftCombo.SelectedIndex);
            RightMeasurement = RightComboIndexMap.GetMeasurement(rightCombo.SelectedIndex);

            #region Update Waveform vs RMS selection
            if (m_RMSMode)
            {
                LeftMeasurement.SecondQualifier = SECOND_QUALIFIER.RMS;
                RightMeasurement.SecondQualifier = SECOND_QUALIFIER.RMS;
            }
            else
            {
                if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS)
                {
                    LeftMeasurement.SecondQualifier = SECOND_QUALIFIER.WAVE;
                }
                if (RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                {
                    RightMeasurement.SecondQualifier = SECOND_QUALIFIER.WAVE;
                }
            }
            #endregion

            if (ShowingGraph) // then we need to deal with quantities
            {
                if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                {
                    //gets the current record number from the row
                    //that is being shown on the graph.
                    int eventNumber = Convert.ToInt16(dataGridView1.Rows[tb.Value - 1].Cells[0].Value) - 1;

                    if (!rightSide)
                    {
                        RequestData(LeftMeasurement, eventNumber, false);
                    }
                    else
                    {
                        RequestData(RightMeasurement, eventNumber, true);
                    }
                }
                else //like this harm changed does basically the same as RequestData to set up data
                {
                    UpdateHarmonicsModifier();
                    pesgo1_harmChange(this, new HarmonicsChangeArgs(0, 0, 0));
                }
            }
        }

        /// <summary>
        /// Request data from the file asynchronously. This makes the UI much more
        /// responsive while the data is being read in.
        /// </summary>
        protected void RequestData(QuantityUUID quantity, int eventNumber, bool rightSide)
        {
            MainWindow.StartProgress(false, false); // Start progress bar WITHOUT Cancel button
            AppContext.File.GetWaveDataAsync(quantity, eventNumber, this, result => Invoke(new Action(() => FileRequestComplete(result, rightSide))));
        }

        /// <summary>
        /// Request harmonics data from the file asynchronously. This makes the UI much 
        /// more responsive while the data is being read in.
        /// </summary>
        protected void RequestHarmonicsData(QuantityUUID quantity, double startCycle, int numWaves, double minHarm, double maxHarm, bool wantInterharmonics, bool showDC, bool rightSide)
        {
            MainWindow.StartProgress(true, false); // Start progress bar WITH Cancel button.
            AppContext.File.GetEventHarmonicsDataAsync(quantity, Convert.ToInt16(dataGridView1.Rows[tb.Value - 1].Cells[0].Value) - 1, startCycle, numWaves, minHarm, maxHarm, wantInterharmonics, showDC, this, result => Invoke(new Action(() => FileRequestComplete(result, rightSide))), null);
        }

        protected override void ModifyCSVDetails(ReportDetails TheDetails)
        {
            if (ShowingGraph)
            {
                TheDetails.EventNumber = tb.Value;
            }
            else
            {
                TheDetails.subs.Clear();
                TheDetails.subs.Add(new QuantityUUID(GetTabType(), QUANTITY.EVENTS));
            }
        }

        protected override void IsPlayingChanged(bool IsPlaying)
        {
            back.Enabled = !IsPlaying;
        }

        private void FileRequestComplete(DataRequestResult result, bool right)
        {
            try
            {
                // Only stop progress if there aren't any more requests in the queue for this tab.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(this)) { MainWindow.EndProgress(); }

                // If the request was cancelled.
                if (result is CancelledDataRequestResult)
                {
                    RevertToLastMeasurementSelection(right);
                    return; // Then don't do anything.
                }

                SetAxisMinMaxes();

                // This is more of a bug fix, but it's so that min/max values won't be set and then changed over and over.
                if (AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor)) { MakeWait(); }

                ChangeYData(result.Data.YData, result.Code, right, result.Unit, result.Unit4, ((TSQFile)AppContext.File).GetNumEventSamples(GetEventType()));
                Cursor = Cursors.Default;

                if (result.Code.Qualifier == QUALIFIER.HARMONICS)
                {
                    SetHarmAngles(AppContext.File.GetHarmAngles(), right);
                }

                // This has to be set after the ChangeYData.
                if (!AppContext.File.QueueContainsMoreRequestsForTab(result.Requestor)) { pesgo1.DoNotSetTrendConfiguration = false; }
            }
            catch (Exception ex)
            {
                ErrorForm.Show(ex);
            }
        }

        protected override void GetAxisMinMaxValues(QuantityUUID originalMeasurement, out double min, out double max)
        {
            QuantityUUID measurement = new QuantityUUID(originalMeasurement.Quantity, originalMeasurement.Qualifier, originalMeasurement.SecondQualifier);

            if (measurement.Qualifier != QUALIFIER.POWER)
            {
                if (measurement.Qualifier != QUALIFIER.HARMONICS || measurement.SecondQualifier == SECOND_QUALIFIER.MAGNITUDE)
                {
                    measurement.Qualifier = QUALIFIER.AC;
                }
            }

            if (measurement.Quantity == QUANTITY.LL_VOLTAGE) { measurement.Quantity = QUANTITY.VOLTAGE; }

            AppContext.File.GetMinMaxes(measurement, out min, out max);
            if (originalMeasurement.Qualifier != QUALIFIER.POWER && originalMeasurement.Qualifier != QUALIFIER.HARMONICS && originalMeasurement.SecondQualifier != SECOND_QUALIFIER.RMS)
            {
                min = max * -2;
                max = max * 2;
            }
        }

        #region MultiEvent
        //button for multi-event view.
        private void dataGridView1_SizeChanged(object sender, EventArgs e)
        {
            multiEventButton.Location = new System.Drawing.Point(dataGridView1.Location.X + dataGridView1.Width - multiEventButton.Width,
                dataGridView1.Location.Y + dataGridView1.Height + 10);
        }

        private void multiEvent_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #endregion

        protected override void HarmonicsModifierChanged()
        {
            HarmonicsChangeArgs hc = new HarmonicsChangeArgs(pesgo1.numHarmWave, pesgo1.startHarmWave, m_NumWavesInRecord);
            pesgo1_harmChange(pesgo1, hc);
        }

        protected override void HertzCheckChanged()
        {
            UpdateFrequency((Convert.ToDateTime(dataGridView1["StartTime", m_ActiveRecordNum].Value)));

            int frequency = (int)Math.Round(m_Freq);
            if (hertz.Checked)
            {
                pesgo1.PeString.XAxisLabel = "Hz";

                pesgo1.barOffset = (float)(m_Freq / 2);

                for (int i = 0; i < xdata.Length; i++)
                {
                    xdata[i] *= frequency;
                }

                if (pesgo1.maxHarm > 0)
                {
                    pesgo1.minHarm *= frequency;
                    pesgo1.maxHarm *= frequency;
                }
                else
                {
                    pesgo1.minHarm = xdata[0];
                    pesgo1.maxHarm = xdata.Last();
                }

                if (pesgo1.PeGrid.Zoom.Mode)
                {
                    pesgo1.PeGrid.Zoom.MinX *= frequency;
                    pesgo1.PeGrid.Zoom.MaxX *= frequency;
                }
            }
            else
            {
                pesgo1.PeString.XAxisLabel = Properties.Resources.HarmNumber;

                pesgo1.barOffset = (float)(0.5);

                for (int i = 0; i < xdata.Length; i++)
                {
                    xdata[i] /= frequency;
                }

                pesgo1.maxHarm /= frequency;
                pesgo1.minHarm /= frequency;

                if (pesgo1.PeGrid.Zoom.Mode)
                {
                    pesgo1.PeGrid.Zoom.MinX /= frequency;
                    pesgo1.PeGrid.Zoom.MaxX /= frequency;
                }
            }
            pesgo1.SetXAxisPrecision();
            pesgo1.changeXData(xdata);
        }

        private void pesgo1_harmChange(object sender, HarmonicsChangeArgs hc)
        {
            bool leftIsHarm = LeftMeasurement != null && LeftMeasurement.Qualifier == QUALIFIER.HARMONICS;
            bool rightIsHarm = RightMeasurement != null && RightMeasurement.Qualifier == QUALIFIER.HARMONICS;

            if (leftIsHarm || rightIsHarm)
            {
                //gets the current record number from the row
                //that is being shown on the graph.
                int eventNumber = Convert.ToInt16(dataGridView1.Rows[tb.Value - 1].Cells[0].Value) - 1;

                //sets harmonics modifiers
                double minHarm = pesgo1.minHarm;
                double maxHarm = pesgo1.maxHarm;

                if (hertz.Checked == true)
                {
                    minHarm = pesgo1.minHarm / m_Freq;
                    maxHarm = pesgo1.maxHarm / m_Freq;
                }

                minHarm = 0;

                if (leftIsHarm && !rightIsHarm)
                {
                    m_Wait = true;
                    RequestHarmonicsData(LeftMeasurement, pesgo1.startHarmWave, pesgo1.numHarmWave, minHarm, maxHarm, pesgo1.wantInterharmonics, pesgo1.dcHarm, false/*left side*/);
                    RequestData(RightMeasurement, eventNumber, true/*right side*/);
                }
                else if (!leftIsHarm && rightIsHarm)
                {
                    m_Wait = true;
                    RequestData(LeftMeasurement, eventNumber, false/*left side*/);
                    RequestHarmonicsData(RightMeasurement, pesgo1.startHarmWave, pesgo1.numHarmWave, minHarm, maxHarm, pesgo1.wantInterharmonics, pesgo1.dcHarm, true/*right side*/);
                }
                else if (rightIsHarm && leftIsHarm)
                {
                    m_Wait = true;
                    RequestHarmonicsData(LeftMeasurement, pesgo1.startHarmWave, pesgo1.numHarmWave, minHarm, maxHarm, pesgo1.wantInterharmonics, pesgo1.dcHarm, false/*left side*/);
                    RequestHarmonicsData(RightMeasurement, pesgo1.startHarmWave, pesgo1.numHarmWave, minHarm, maxHarm, pesgo1.wantInterharmonics, pesgo1.dcHarm, true/*right side*/);
                }
            }
        }

        private void RMSButton_Click(object sender, System.EventArgs e)
        {
            if (!multiEvent)
            {
                if (m_RMSMode)
                {
                    SwitchToWaveGraph();
                }
                else
                {
                    SwitchToRMSGraph();
                }

                RemoveAllBubblesAndDataboxesOnScreen();
                LoadGraphData(m_ActiveRecordNum);
                Unzoom();
            }
        }

        #region Advanced
        private void AdvancedButton_Click(object sender, EventArgs e)
        {
            MainAdvancedForm.ShowDialog();
        }

        private void MainAdvancedForm_CheckAll(object sender, EventArgs e) // CheckAll
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Cells[Export.Name].Value = true;
                row.Visible = true;
            }
        }

        private void MainAdvancedForm_UncheckAll(object sender, EventArgs e) // UncheckAll
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Cells[Export.Name].Value = false;
            }
        }

        private void MainAdvancedForm_UncheckDuplicate(object sender, EventArgs e) // UncheckDuplicate
        {
            HashSet<int> UniqueEventNumbers = new HashSet<int>(EventHelper.GetUniqueEvents(GetEvents()).Select(Event => Event.GetEventNumber()));

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                DataGridViewCell cell = row.Cells[Number.Name];
                DataGridViewCell colorCell = row.Cells[Export.Name];
                int eventNumber = (int)cell.Value;
                if ((bool)colorCell.Value)
                {
                    colorCell.Value = UniqueEventNumbers.Contains(eventNumber);
                }
            }
        }

        private void MainAdvancedForm_ShowUnchecked(object sender, EventArgs e) // ShowUnchecked
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (!(bool)(row.Cells[Export.Name].Value))
                {
                    row.Visible = true;
                }
            }
        }

        private void MainAdvancedForm_HideUnchecked(object sender, EventArgs e) // HideUnchecked
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (!(bool)(row.Cells[Export.Name].Value))
                {
                    row.Visible = false;
                }
            }
        }
        #endregion
        #endregion

        #region Drag Drop
        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            OnEventDragDrop(e);
        }

        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            bool valid = true;
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null)
            {
                foreach (string file in files)
                {
                    if (ExtensionHelper.GetExtension(file) != "TSQ")
                    {
                        valid = false;
                    }
                }
            }

            if (e.Data.GetDataPresent(DataFormats.FileDrop) && valid)
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        #endregion

        //back to event table view
        private void back_Click(object sender, EventArgs e)
        {
            pesgo1.PeFunction.UndoZoom();
            multiEvent = false;
            SwitchToTable();

            while (bubbles.Count > 0)
            {
                // Remove the bubbles when going back to the table view.
                bubble_Closed(bubbles[bubbles.Count - 1], EventArgs.Empty);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Number.HeaderCell.SortGlyphDirection = SortOrder.None;
            if (dataGridView1.Columns.Contains(Duration))
            {
                Duration.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            //Click a button on grid
            if (e.RowIndex >= 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex] == Number)
                {
                    int row = (int)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    GoToEvent(row - 1);
                }
            }
            else
            {
                //Sort data by Number
                if (dataGridView1.Columns[e.ColumnIndex].HeaderText == Properties.Resources.Number)
                {
                    if (numUp)
                    {
                        dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);
                        Number.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Descending);
                        Number.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    numUp = !numUp;
                }
                    //Sort data by Duration
                else if (dataGridView1.Columns[e.ColumnIndex].HeaderText == Properties.Resources.Duration)
                {
                    if (durUp)
                    {
                        Duration.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        Duration.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    durUp = !durUp;
                }
            }
        }

        private void LoadGraphData(int eventNumber)
        {
            pesgo1.ResetMinMaxTimes();

            // This values have to be max values, because the actual values will be set in the harmchange data.
            if (pesgo1.startHarmWave == -1)
            {
                pesgo1.startHarmWave = 0;
                pesgo1.numHarmWave = 1;
                pesgo1.minHarm = 0;
                pesgo1.maxHarm = samplesPerCycle / 2;
            }
            UpdateFrequency((Convert.ToDateTime(dataGridView1[1, eventNumber].Value)));

            if (m_RMSMode)
            {
                pesgo1.SetTime(Convert.ToDateTime(dataGridView1.Rows[eventNumber].Cells["StartTime"].Value), DateTime.Now, 0, samplesPerCycle, true, true);

                m_Wait = true;
                RequestData(LeftMeasurement, eventNumber, false/*left side*/);
                RequestData(RightMeasurement, eventNumber, true/*right side*/);

                if (defaultChannels)
                {
                    if (GetTabType() == TabType.CURRENT_INRUSH)
                    {
                        if (dataGridView1.Rows[eventNumber].Cells["Type"].Value.ToString()[0].ToString() != "?")
                        {
                            channelToShow = Convert.ToInt16(dataGridView1.Rows[eventNumber].Cells["Type"].Value.ToString()[1].ToString());
                        }
                        else
                        {
                            channelToShow = -1;
                        }
                    }
                    else
                    {
                        channelToShow = Convert.ToInt16(dataGridView1.Rows[eventNumber].Cells["Type"].Value.ToString()[1].ToString());
                    }

                    //If the requested channel is greater than the amount we've got in this file
                    if (GetTabType() == TabType.CURRENT_INRUSH && channelToShow > numIChan)
                    {
                        channelToShow = numIChan;
                    }
                    else if (GetTabType() != TabType.CURRENT_INRUSH && channelToShow > numVChan)
                    {
                        channelToShow = numVChan;
                    }
                }
            }
            else
            {
                pesgo1.SetTime(Convert.ToDateTime(dataGridView1.Rows[eventNumber].Cells["StartTime"].Value), DateTime.Now, m_NumWavesInRecord, samplesPerCycle, true, true);

                if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                {
                    m_Wait = true;
                    RequestData(LeftMeasurement, eventNumber, false/*left side*/);
                    RequestData(RightMeasurement, eventNumber, true/*right side*/);
                }
                else
                {
                    pesgo1_harmChange(pesgo1, new HarmonicsChangeArgs(0,0,0));
                }
            }

            if (defaultChannels)
            {
                if (GetTabType() == TabType.CURRENT_INRUSH)
                {
                    if (dataGridView1.Rows[eventNumber].Cells["Type"].Value.ToString()[0].ToString() != "?")
                    {
                        channelToShow = Convert.ToInt16(dataGridView1.Rows[eventNumber].Cells["Type"].Value.ToString()[1].ToString());
                    }
                    else
                    {
                        channelToShow = -1;
                    }
                }
                else
                {
                    channelToShow = Convert.ToInt16(dataGridView1.Rows[eventNumber].Cells["Type"].Value.ToString()[1].ToString());
                }

                //If the requested channel is greater than the amount we've got in this file
                if (GetTabType() == TabType.CURRENT_INRUSH && channelToShow > numIChan)
                {
                    channelToShow = numIChan;
                }
                else if (GetTabType() != TabType.CURRENT_INRUSH && channelToShow > numVChan)
                {
                    channelToShow = numVChan;
                }
            }
        }

        public override void Fix()
        {
            int tempWidth = dataGridView1.Height;

            dataGridView1.Height++;
            dataGridView1.Height = tempWidth;
        }

        public override bool IsEventShowingTable()
        {
            return !ShowingGraph;
        }

        /// <summary>
        /// This function gets the second qualifier for the first measurement, because in the cases
        /// where the event tabs show both Waveform and RMS, the first measurement will always be at
        /// index 0 and thus easier to retrieve than the rightdown combo.
        /// </summary>
        public override SECOND_QUALIFIER GetEventQualifier()
        {
            return LeftMeasurement.SecondQualifier;
        }

        /// <summary>
        /// The index of the sample that marks the start of the event (0 if the event starts before the start of the given waveform).
        /// This can be paired with GetEventFinishSampleNumber to see what portion of the data is the event.
        /// </summary>
        public override int GetEventStartSampleNumber()
        {
            return pesgo1.GetEventStartSampleNumber();
        }

        /// <summary>
        /// The index of the sample that marks the end of the event (end of the waveform if the event ends after the end of the given waveform).
        /// This can be paired with GetEventStartSampleNumber to see what portion of the data is the event.
        /// </summary>
        public override int GetEventFinishSampleNumber()
        {
            return pesgo1.GetEventFinishSampleNumber();
        }

        #region Next / Prev functionality

        public override void MakeWantData(bool right)
        {
            if (ShowingGraph)
            {
                MeasurementChanged(right);
            }
        }

        #endregion

        private void UpdateGraph()
        {
            pesgo1.SetFreqInterval(m_Freq);
            float[] tempYData = new float[yRData.Length + yLData.Length];
            Array.Copy(yLData, tempYData, yLData.Length);
            Array.Copy(yRData, 0, tempYData, yLData.Length, yRData.Length);

            int numSamples = tempYData.Length / (leftSubsets.Length + rightSubsets.Length);

            string[] subsets = new string[rightSubsets.Length + leftSubsets.Length];
            Array.Copy(leftSubsets, subsets, leftSubsets.Length);
            Array.Copy(rightSubsets, 0, subsets, leftSubsets.Length, rightSubsets.Length);

            if (channelToShow < 1
                || channelToShow > 4
                || channelToShow > leftSubsets.Length
                || channelToShow > rightSubsets.Length)
            {
                channelToShow = -1;
            }

            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                if (hertz.Checked)
                {
                    pesgo1.PeString.XAxisLabel = "Hz";
                }
                else
                {
                    pesgo1.PeString.XAxisLabel = "Harmonic Number";
                }
            }
            else
            {
                pesgo1.PeString.XAxisLabel = "Seconds";
            }

            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS && LeftMeasurement.Text.EndsWith("Harmonics"))
            {
                if (mag.Checked && !LeftMeasurement.Text.Contains("Magnitudes"))
                {
                    LeftMeasurement.Text += " Magnitudes";
                }
                else if (fun.Checked && !LeftMeasurement.Text.Contains("Fundamental"))
                {
                    LeftMeasurement.Text += " % of Fundamental";
                }
                else if (rms.Checked && !LeftMeasurement.Text.Contains("RMS"))
                {
                    LeftMeasurement.Text += " % of RMS";
                }
            }

            if (RightMeasurement.Qualifier == QUALIFIER.HARMONICS && RightMeasurement.Text.EndsWith("Harmonics"))
            {
                if (mag.Checked && !RightMeasurement.Text.Contains("Magnitudes"))
                {
                    RightMeasurement.Text += " Magnitudes";
                }
                else if (fun.Checked && !RightMeasurement.Text.Contains("Fundamental"))
                {
                    RightMeasurement.Text += " % of Fundamental";
                }
                else if (rms.Checked && !RightMeasurement.Text.Contains("RMS"))
                {
                    RightMeasurement.Text += " % of RMS";
                }
            }

            pesgo1.SetTimeStampVisible(true);
            pesgo1.drawGraph(numSamples, tempYData, xdata, unitL, unit4L, unitR, unit4R, LeftMeasurement, RightMeasurement, subsets, rightSubsets.Length, GetTabType(), channelToShow);
            SetCurrentRecordBubblesAndDataBoxes();
            pesgo1.Invalidate();
            subsets = null;
            tempYData = null;
            m_GraphIsReady = true;
        }

        public int GetSamplesPerCycle()
        {
            return samplesPerCycle;
        }

        /// <summary>
        /// Change the x-axis time data. The data that is used to change x-axis (xdata)
        /// time values is based on the values and user settings in data.
        /// </summary>
        public void ChangeXData()
        {
            int nominalFreq = AppContext.File.GetNominalFrequency();

            if ((!m_Wait && yLData.Length != 0) || multiEvent)
            {
                int numSamplesPerSide = samplesPerCycle / 2;

                UpdateFrequency((Convert.ToDateTime(dataGridView1.Rows[m_ActiveRecordNum].Cells["StartTime"].Value)));

                int numSamplesPerWaveL = yLData.Length / leftSubsets.Length;
                int numSamplesPerWaveR = 0;
                if (rightSubsets.Length != 0)
                {
                    numSamplesPerWaveR = yRData.Length / rightSubsets.Length;
                }

                // If both axis are NOT imported from the file the the graph time axis data will be set.
                if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                {
                    EventRecord currentEvent = ((TSQFile)AppContext.File).GetEventRecord(GetEventType(), m_ActiveRecordNum);
                    if (LeftMeasurement.SecondQualifier == SECOND_QUALIFIER.RMS)
                    {
                        xdata = currentEvent.GetRMSSampleTimes();
                    }
                    else
                    {
                        xdata = currentEvent.GetWaveformSampleTimes();
                    }
                }
                else if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS)
                {
                    yLData = yLData.Where(Y => Y != -999).ToArray();

                    int numSamples = yLData.Length / (leftSubsets.Length);

                    if ((RightMeasurement.Quantity == QUANTITY.NONE) || RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
                    {
                       HarmonicAxisHelper.CalculateForSoloScenario(samplesPerCycle, nominalFreq, yLData, leftSubsets.Length, pesgo1.numHarmWave, pesgo1.wantInterharmonics, hertz.Checked, out xdata);
                    }
                    else
                    {
                        HarmonicAxisHelper.CalculateForMixedScenario(samplesPerCycle, nominalFreq, yLData, yRData, leftSubsets.Length, rightSubsets.Length, pesgo1.startHarmWave, pesgo1.numHarmWave, pesgo1.wantInterharmonics, hertz.Checked, out xdata, out yLData, out yRData);
                    }
                }
                else if (RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
                {
                    yRData = yRData.Where(Y => Y != -999).ToArray();

                    int numSamples = yRData.Length / (rightSubsets.Length);

                    HarmonicAxisHelper.CalculateForMixedScenario(samplesPerCycle, nominalFreq, yRData, yLData, rightSubsets.Length, leftSubsets.Length, pesgo1.startHarmWave, pesgo1.numHarmWave, pesgo1.wantInterharmonics, hertz.Checked, out xdata, out yRData, out yLData);
                }

                if (RightMeasurement.Quantity != QUANTITY.NONE)
                {
                    double[] tempx = new double[xdata.Length * (leftSubsets.Length + rightSubsets.Length)];
                    for (int j = 0; j < (leftSubsets.Length + rightSubsets.Length); j++)
                        Array.Copy(xdata, 0, tempx, xdata.Length * j, xdata.Length);
                    xdata = tempx;
                    tempx = null;
                }
                else
                {
                    double[] tempx = new double[xdata.Length * leftSubsets.Length];
                    for (int j = 0; j < leftSubsets.Length; j++)
                        Array.Copy(xdata, 0, tempx, xdata.Length * j, xdata.Length);
                    xdata = tempx;
                    tempx = null;
                }

                xRData = null;
                xLData = null;
            }
        }

        bool is999(float f)
        {
            return f == -999f;
        }

        /// <summary>
        /// Method to change the values of the left or right subset data arrays and subset arrays.
        /// The call specified by this function must be done if the YData
        /// is to be displayed on the PE Control.
        /// </summary>
        /// <param name="dataY">
        /// Specified data (Y) values.
        /// </param>
        /// <param name="type">
        /// The type of data the data values represent.
        /// </param>
        public void ChangeYData(float[] dataY, QuantityUUID type, bool right, string unit, string unit4, int numSamplesPerCycle)
        {
            samplesPerCycle = numSamplesPerCycle;

            bool changeSetups;
            QuantityUUID newMeasurementToShow; // which measurement was changed to cause this? left or right
            Constants.I4Mode I4mode;
            if (right)
            {
                newMeasurementToShow = RightMeasurement;
                lastOKRight = rightCombo.SelectedIndex;
                changeSetups = rightSubsets != null && rightSubsets.Length != 0;
                changeSetups = changeSetups && (RightMeasurement.Qualifier == QUALIFIER.HARMONICS) ^ rightSubsets[0].Contains("Harm");
                yRData = dataY;
                I4mode = rightI4Mode;
            }
            else
            {
                newMeasurementToShow = LeftMeasurement;
                lastOKLeft = leftCombo.SelectedIndex;
                changeSetups = leftSubsets != null && ((LeftMeasurement.Qualifier == QUALIFIER.HARMONICS) ^ leftSubsets[0].Contains("Harm"));
                yLData = dataY;
                I4mode = leftI4Mode;
            }


            string graphLabel = GraphHelper.GetGraphLabelWave(newMeasurementToShow);

            int lowestSubsetNumber;
            int highestSubsetNumber;
            string[] subsets = GraphHelper.GetSubsetsWave(newMeasurementToShow, numVChan, numIChan, m_ConnectionType, I4mode, Constants.I4Mode.IsComboBoxEnabled(AppContext.File, newMeasurementToShow), out lowestSubsetNumber, out highestSubsetNumber);
            pesgo1.setSubsL(right, lowestSubsetNumber, highestSubsetNumber, graphLabel);

            if (right)
            {
                rightSubsets = subsets;
                unitR = unit;
                unit4R = unit4;
            }
            else
            {
                leftSubsets = subsets;
                unitL = unit;
                unit4L = unit4;
            }


            if (LeftMeasurement.Qualifier == QUALIFIER.HARMONICS || RightMeasurement.Qualifier == QUALIFIER.HARMONICS)
            {
                HarmonicTypeGroupBox.Visible = true;
                HarmonicUnitTypeGroupBox.Visible = true;
            }
            else
            {
                HarmonicTypeGroupBox.Visible = false;
                HarmonicUnitTypeGroupBox.Visible = false;
            }

            if ((yLData != null && yRData != null) && (!m_Wait && !multiEvent))
            {
                if (changeSetups /*can't unzoom H* and more quantities at the same time*/ && HarmonicUnitTypeGroupBox.Visible == false /* can't unzoom H* and H*Vals at the same time */)
                {
                    //gets the current record number from the row
                    //that is being shown on the graph.
                    int eventNumber = Convert.ToInt16(dataGridView1.Rows[tb.Value - 1].Cells[0].Value) - 1;

                    //when harmonics is on the other side, get the other side
                    //we can't get this side because the graph isn't accurate anymore
                    if (!right)
                    {
                        RequestData(RightMeasurement, eventNumber, true/*right side*/);
                    }
                    else
                    {
                        RequestData(LeftMeasurement, eventNumber, false/*left side*/);
                    }
                }
                else
                {
                    ChangeXData();
                    UpdateGraph();
                    channelToShow = -1;
                }
            }
            else if (multiEvent && right)
            {
                ChangeXData(); // This is for multievent views.
            }

            m_Wait = false;
        }

        #region Database Saves

        private List<DataBoxInfo[]> GetWaveDataBoxes(DateTime start, DateTime end, double interval)
        {
            string TimeString = "StartTime";

            if (dataGridView1.Columns.Contains("Time"))
            {
                TimeString = "Time";
            }

            List<DataBoxInfo[]> samples = new List<DataBoxInfo[]>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (Convert.ToDateTime(dataGridView1[TimeString, i].Value) >= start.AddSeconds(-interval) && Convert.ToDateTime(dataGridView1[TimeString, i].Value) <= end.AddSeconds(interval))
                {
                    if (waveBoxes.Length > i)
                    {
                        samples.Add(waveBoxes[i]);
                    }
                    else
                    {
                        samples.Add(new DataBoxInfo[0]);
                    }
                }
            }
            return samples;
        }

        private List<DataBoxInfo[]> GetRMSDataBoxes(DateTime start, DateTime end, double interval)
        {
            string TimeString = "StartTime";

            if (dataGridView1.Columns.Contains("Time"))
            {
                TimeString = "Time";
            }

            List<DataBoxInfo[]> samples = new List<DataBoxInfo[]>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (Convert.ToDateTime(dataGridView1[TimeString, i].Value) >= start.AddSeconds(-interval) && Convert.ToDateTime(dataGridView1[TimeString, i].Value) <= end.AddSeconds(interval))
                {
                    if (rmsBoxes.Length > i)
                    {
                        samples.Add(rmsBoxes[i]);
                    }
                    else
                    {
                        samples.Add(new DataBoxInfo[0]);
                    }
                }
            }
            return samples;
        }

        private List<BubbleInfo[]> GetWaveBubbles(DateTime start, DateTime end, double interval)
        {
            string TimeString = "StartTime";

            if (dataGridView1.Columns.Contains("Time"))
            {
                TimeString = "Time";
            }

            List<BubbleInfo[]> samples = new List<BubbleInfo[]>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (Convert.ToDateTime(dataGridView1[TimeString, i].Value) >= start.AddSeconds(-interval) && Convert.ToDateTime(dataGridView1[TimeString, i].Value) <= end.AddSeconds(interval))
                {
                    if (waveBubbles.Length > i)
                    {
                        samples.Add(waveBubbles[i]);
                    }
                    else
                    {
                        samples.Add(new BubbleInfo[0]);
                    }
                }
            }
            return samples;
        }

        private List<BubbleInfo[]> GetRMSBubbles(DateTime start, DateTime end, double interval)
        {
            string TimeString = "StartTime";

            if (dataGridView1.Columns.Contains("Time"))
            {
                TimeString = "Time";
            }

            List<BubbleInfo[]> samples = new List<BubbleInfo[]>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (Convert.ToDateTime(dataGridView1[TimeString, i].Value) >= start.AddSeconds(-interval) && Convert.ToDateTime(dataGridView1[TimeString, i].Value) <= end.AddSeconds(interval))
                {
                    if (rmsBubbles.Length > i)
                    {
                        samples.Add(rmsBubbles[i]);
                    }
                    else
                    {
                        samples.Add(new BubbleInfo[0]);
                    }
                }
            }
            return samples;
        }

        private List<DeltaTimeOrganizerState> GetWaveDeltaTimeOrganizerStates(DateTime start, DateTime end, double interval)
        {
            string TimeString = "StartTime";

            if (dataGridView1.Columns.Contains("Time"))
            {
                TimeString = "Time";
            }

            List<DeltaTimeOrganizerState> samples = new List<DeltaTimeOrganizerState>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (Convert.ToDateTime(dataGridView1[TimeString, i].Value) >= start.AddSeconds(-interval) && Convert.ToDateTime(dataGridView1[TimeString, i].Value) <= end.AddSeconds(interval))
                {
                    if (WaveDeltaTimeOrganizerStates.Length > i)
                    {
                        samples.Add(WaveDeltaTimeOrganizerStates[i]);
                    }
                    else
                    {
                        samples.Add(null);
                    }
                }
            }
            return samples;
        }

        private List<DeltaTimeOrganizerState> GetRMSDeltaTimeOrganizerStates(DateTime start, DateTime end, double interval)
        {
            string TimeString = "StartTime";

            if (dataGridView1.Columns.Contains("Time"))
            {
                TimeString = "Time";
            }

            List<DeltaTimeOrganizerState> samples = new List<DeltaTimeOrganizerState>();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (Convert.ToDateTime(dataGridView1[TimeString, i].Value) >= start.AddSeconds(-interval) && Convert.ToDateTime(dataGridView1[TimeString, i].Value) <= end.AddSeconds(interval))
                {
                    if (RMSDeltaTimeOrganizerStates.Length > i)
                    {
                        samples.Add(RMSDeltaTimeOrganizerStates[i]);
                    }
                    else
                    {
                        samples.Add(null);
                    }
                }
            }
            return samples;
        }
        #endregion
        public EventRecord[] GetEvents()
        {
            TabType TabType = GetTabType();
            TSQFile file = (TSQFile)AppContext.File;
            EventRecord[] events;
            switch(TabType)
            {
                case TabType.VOLTAGE_SPIKE:
                    events = file.GetSpikeEvents().ToArray();
                    break;
                case TabType.CURRENT_INRUSH:
                    events = file.GetInrushEvents().ToArray();
                    break;
                case TabType.VOLTAGE_UO:
                    events = file.GetSagSwellEvents().ToArray();
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tab type '{0}' is not supported.", TabType));
            }
            return events;
        }

        public EventRecord[] GetSelectedEvents()
        {
            HashSet<int> SelectedEventNumbers = new HashSet<int>();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                DataGridViewCell cell = row.Cells[Number.Name];
                DataGridViewCell colorCell = row.Cells[Export.Name];
                int eventNumber = (int)cell.Value;
                if ((bool)colorCell.Value)
                {
                    SelectedEventNumbers.Add(eventNumber);
                }
            }
            EventRecord[] Events = GetEvents();
            EventRecord[] SelectedEvents = Events.Where(Event => SelectedEventNumbers.Contains(Event.GetEventNumber())).ToArray();
            return SelectedEvents;
        }

        public EventTabSettings GetSettings(int startRecord, int endRecord, DateTime start, DateTime end, double interval)
        {
            SaveCurrentRecordBubblesAndDataBoxes();

            return new EventTabSettings(Text, GetEventType(), ShowingGraph, m_RMSMode, GetGraphTabSettings(startRecord, endRecord, pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX), GetWaveDataBoxes(start, end, interval), GetWaveBubbles(start, end, interval), GetWaveDeltaTimeOrganizerStates(start, end, interval), GetRMSDataBoxes(start, end, interval), GetRMSBubbles(start, end, interval), GetRMSDeltaTimeOrganizerStates(start, end, interval), hertz.Checked, pesgo1.numHarmWave, pesgo1.startHarmWave, pesgo1.wantInterharmonics, pesgo1.minHarm, pesgo1.maxHarm, pesgo1.PeGrid.Configure.ManualMinX, pesgo1.PeGrid.Configure.ManualMaxX);
        }

        public void SetSettings(EventTabSettings settings)
        {
            Text = settings.TabName;

            if (settings.ShowingGraph)
            {
                GoToEvent(settings.GraphTabSettings.SelectedRecord, settings.RMSMode ? false : true);

                WaitForGraphToBeReady();
                SetGraphTabSettings(settings.GraphTabSettings);
            }
            else
            {
                m_GraphIsReady = true;
            }
            // Do this first because the deltas will need to be added to the bubbles in a second.
            if ((LeftMeasurement != null &&
                LeftMeasurement.Qualifier == QUALIFIER.HARMONICS) ||

                (RightMeasurement != null &&
                RightMeasurement.Qualifier == QUALIFIER.HARMONICS))
            {
                hertz.Checked = settings.HertzChecked;
                pesgo1.numHarmWave = settings.NumHarmWave;
                pesgo1.startHarmWave = settings.StartHarmWave;

                pesgo1.wantInterharmonics = settings.WantInterharmonics;

                HarmonicsChangeArgs hca = new HarmonicsChangeArgs(pesgo1.numHarmWave, pesgo1.startHarmWave, m_NumWavesInRecord);

                pesgo1.minHarm = settings.MinHarm;
                pesgo1.maxHarm = settings.MaxHarm;

                pesgo1_harmChange(pesgo1, hca);

                pesgo1.PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                pesgo1.minHarm = settings.MinHarm;
                pesgo1.maxHarm = settings.MaxHarm;
                pesgo1.PeGrid.Configure.ManualMinX = settings.MinHarm;
                pesgo1.PeGrid.Configure.ManualMaxX = settings.MaxHarm;

                pesgo1.ResetHarmXAxis();
            }

            rmsBoxes = settings.RMSDataBoxes.ToArray();
            waveBoxes = settings.WaveDataBoxes.ToArray();
            rmsBubbles = settings.RMSBubbles.ToArray();
            waveBubbles = settings.WaveBubbles.ToArray();
            RMSDeltaTimeOrganizerStates = settings.RMSDeltaTimeOrganizerStates.ToArray();
            WaveDeltaTimeOrganizerStates = settings.WaveDeltaTimeOrganizerStates.ToArray();
            SetCurrentRecordBubblesAndDataBoxes();
        }

        #region Overriding Methods

        /// <summary>
        /// A method that resizes the data grid in events and transients based on the information in the cells
        /// of the grid. If there are 1,000 rows and the numbers go past the right side of the panel, this
        /// will shrink all cells so the numbers fit, and then the limits will resize to the width of
        /// dataGridView1.
        /// </summary>
        protected void resizeDataGrid()
        {
            // It's impossible to tell when a column has resized, and AutoResizeColumns
            // does internally call Invalidate(), so this will repaint the grid so
            // the visibility icons are handled appropriately.
            DataGridView view = dataGridView1;
            view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            view.Invalidate();

            int i = 0;
            foreach (DataGridViewColumn dgvc in view.Columns)
            {
                i += dgvc.Width;
            }
            view.Width = i + 20;
            limits.Width = view.Width;

            AdvancedButton.Location = new Point(dataGridView1.Location.X + dataGridView1.Width + dataGridView1.Margin.Right + AdvancedButton.Margin.Left, dataGridView1.Location.Y);
        }

        public override void DeleteSavedBubblesAndDataboxes()
        {
            base.DeleteSavedBubblesAndDataboxes();
            if (waveBoxes != null)
            {
                for (int i = 0; i < waveBoxes.Length; i++)
                {
                    waveBoxes[i] = new DataBoxInfo[0];
                }
            }
            if (rmsBoxes != null)
            {
                for (int i = 0; i < rmsBoxes.Length; i++)
                {
                    rmsBoxes[i] = new DataBoxInfo[0];
                }
            }
            if (waveBubbles != null)
            {
                for (int i = 0; i < waveBubbles.Length; i++)
                {
                    waveBubbles[i] = new BubbleInfo[0];
                }
            }
            if (rmsBubbles != null)
            {
                for (int i = 0; i < rmsBubbles.Length; i++)
                {
                    rmsBubbles[i] = new BubbleInfo[0];
                }
            }
            if (WaveDeltaTimeOrganizerStates != null)
            {
                for (int i = 0; i < WaveDeltaTimeOrganizerStates.Length; i++)
                {
                    WaveDeltaTimeOrganizerStates[i] = null;
                }
            }
            if (RMSDeltaTimeOrganizerStates != null)
            {
                for (int i = 0; i < RMSDeltaTimeOrganizerStates.Length; i++)
                {
                    RMSDeltaTimeOrganizerStates[i] = null;
                }
            }
        }
        public override string GetBMPLMessage()
        {
            return "# " + dataGridView1["Number", m_ActiveRecordNum].Value + " " + dataGridView1["StartTime", m_ActiveRecordNum].Value + " " + dataGridView1["Type", m_ActiveRecordNum].Value;
        }
        public override string GetBMPRMessage()
        {
            string message = base.GetBMPRMessage();
            if (!ShowingGraph)
            {
                message = fileLabel.Text;
            }
            return message;
        }
        public override Bitmap GetBMP()
        {
            Point limitsLocation = limits.Location;
            Size size = new Size(dataGridView1.Width, dataGridView1.Bottom - limits.Top);
            int borderOffset = 5;

            string message;
            SizeF size2;
            PointF messageLocation;
            Bitmap BMP = new Bitmap(this.Width, this.Height);

            if (ShowingGraph)
            {
                pesgo1.SetTimeStampVisible(false);
                Refresh();
                BMP = base.GetBMP();
                pesgo1.SetTimeStampVisible(true);
            }
            else
            {
                this.DrawToBitmap(BMP, ClientRectangle);
                Bitmap limitsBMP = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(limitsBMP))
                {
                    g.DrawImage(BMP, new Rectangle(Point.Empty, size), new Rectangle(limitsLocation, size), GraphicsUnit.Pixel);
                    using (Font font = GetBMPMessageFont())
                    {
                        message = GetBMPRMessage();
                        size2 = g.MeasureString(message, font);
                        messageLocation = new PointF(limitsBMP.Width - size2.Width - borderOffset, limitsBMP.Height - size2.Height - borderOffset);
                        g.DrawString(message, font, Brushes.Black, messageLocation);
                    }
                }
                BMP = limitsBMP;
            }

            return BMP;
        }

        public void SetHarmAngles(float[] angles, bool right)
        {
            pesgo1.SetHarmAngles(angles, right);
        }

        #endregion

        /// <summary>
        /// This function will save the bubbles for the current record for retrieval later.
        /// </summary>
        protected void SaveCurrentRecordBubblesAndDataBoxes()
        {
            if (ShowingGraph)
            {
                if (m_RMSMode)
                {
                    rmsBubbles[m_ActiveRecordNum] = GetBubbles();

                    if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                    {
                        rmsBoxes[m_ActiveRecordNum] = GetDataBoxes();
                    }
                    RMSDeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();
                }
                else
                {
                    waveBubbles[m_ActiveRecordNum] = GetBubbles();
                    if (LeftMeasurement.Qualifier != QUALIFIER.HARMONICS && RightMeasurement.Qualifier != QUALIFIER.HARMONICS)
                    {
                        waveBoxes[m_ActiveRecordNum] = GetDataBoxes();
                    }
                    WaveDeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();
                }
            }
        }

        protected void SetCurrentRecordBubblesAndDataBoxes()
        {
            if (m_RMSMode)
            {
                //show the bubbles on the current record if there are any.
                if (rmsBoxes[m_ActiveRecordNum] != null)
                {
                    SetDataBoxes(rmsBoxes[m_ActiveRecordNum]);
                }
                if (rmsBubbles[m_ActiveRecordNum] != null)
                {
                    SetBubbles(rmsBubbles[m_ActiveRecordNum]);
                }
                if (RMSDeltaTimeOrganizerStates[m_ActiveRecordNum] != null)
                {
                    SetDeltaTimeOrganizerState(RMSDeltaTimeOrganizerStates[m_ActiveRecordNum]);
                }
            }
            else
            {
                if (waveBoxes[m_ActiveRecordNum] != null)
                {
                    SetDataBoxes(waveBoxes[m_ActiveRecordNum]);
                }
                if (waveBubbles[m_ActiveRecordNum] != null)
                {
                    SetBubbles(waveBubbles[m_ActiveRecordNum]);
                }
                if (WaveDeltaTimeOrganizerStates[m_ActiveRecordNum] != null)
                {
                    SetDeltaTimeOrganizerState(WaveDeltaTimeOrganizerStates[m_ActiveRecordNum]);
                }
            }
        }

        #region Next / Prev functionality
        protected override void GoToRecord(int recordNumber)
        {
            SaveCurrentRecordBubblesAndDataBoxes();
            RemoveAllBubblesAndDataboxesOnScreen();
            yLData = null;
            yRData = null;
            m_ActiveRecordNum = recordNumber;
            LoadGraphData(recordNumber);
        }

        protected override void Prev(bool singleStep)
        {
            pesgo1.DoNotSetSubsetLabels = true;
            defaultChannels = false;
            base.Prev(singleStep);
            defaultChannels = true;
        }

        protected override void Next(bool singleStep)
        {
            pesgo1.DoNotSetSubsetLabels = true;
            defaultChannels = false;
            base.Next(singleStep);
            defaultChannels = true;
        }
        #endregion

        public void GoToEvent(int eventNumber, bool Waveform = true)
        {
            if(!ShowingGraph)
            {
                if (Waveform)
                {
                    SwitchToWaveGraph();
                }
                else
                {
                    SwitchToRMSGraph();
                }
            }

            SetTrackBarRecordNumber(eventNumber, true);
        }

        #region Load GUI & Load File
        public override void SetAvailableMeasurements()
        {
            LeftComboIndexMap = GetMap(AppContext.File, GetTabType(), m_RMSMode);
            RightComboIndexMap = new MeasurementComboIndexMap(LeftComboIndexMap);
            RightComboIndexMap.AddMeasurement(CODE_SHORT_FORM.NONE);

            leftCombo.Items.Clear();
            leftCombo.Items.AddRange(LeftComboIndexMap.GetComboBoxItems());

            rightCombo.Items.Clear();
            rightCombo.Items.AddRange(RightComboIndexMap.GetComboBoxItems());
        }

        public static MeasurementComboIndexMap GetMap(FileBase TheFile, TabType TheTabType, bool RMSMode)
        {
            int numVChan = TheFile.GetNumVChan();
            int numIChan = TheFile.GetNumIChan();
            PQProFramework.Data.Info.ConnectionType ConnectionType = TheFile.HeadersInfoBase.ConnectionType;
            MeasurementComboIndexMap map = new MeasurementComboIndexMap(TheTabType);
            map.AddMeasurement(CODE_SHORT_FORM.V);
            map.AddMeasurement(CODE_SHORT_FORM.I);
            if (!RMSMode)
            {
                map.AddMeasurement(CODE_SHORT_FORM.VH);
                map.AddMeasurement(CODE_SHORT_FORM.IH);
                if (VLLHelper.HasVLL(numVChan, ConnectionType))
                {
                    map.AddMeasurement(CODE_SHORT_FORM.VLL);
                }
                if (ConnectionType != PQProFramework.Data.Info.ConnectionType._3P4W)
                {
                    if (numVChan > 0 && numIChan > 0)
                    {
                        map.AddMeasurement(CODE_SHORT_FORM.INSTPOWER);
                    }
                    if (numVChan >= 4 && numIChan >= 4)
                    {
                        map.AddMeasurement(CODE_SHORT_FORM.INSTPOWER4);
                    }
                }
            }
            return map;
        }
        #endregion
    }
}
