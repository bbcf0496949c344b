/*
 * Shows one record's voltage, current and line-to-line phasors on a VectorGraph that takes the
 * place of the base tab's chart. Moving to a record calls GoToRecord, which clears m_GraphIsReady
 * and asks the file for vector data asynchronously. The callback is marshalled back with Invoke to
 * FileRequestComplete, which sets the graph maxima from file-wide AC minimum/maximum values, fills
 * in the phasors and record time, and sets the ready flag again. Saved settings and templates
 * restore the tab name, graph settings and selected record, with the record clamped to the track
 * bar maximum.
 */
namespace PowerView2
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Gigasoft.ProEssentials.Enums;
    using PowerView2.Controls;
    using PowerView2.Framework;
    using AppContext = PowerView2.Framework.AppContext;
    using PowerView2.Helpers;
    using PowerView2.Settings;
    
    public class VectorTab : MyTab
    {
        /// <summary>
        /// Created in Init, so every member that uses it needs Init to have run first.
        /// </summary>
        private VectorGraph pepsi;
        protected Label time;
        /// <summary>
        /// Chosen once in the constructor and applied by SetVectors to the record time; the
        /// milliseconds variant adds three fractional-second digits.
        /// </summary>
        private string format;
        private VectorOptionsGroupBox optionsGroup;
        /// <summary>
        /// Passed on every data request; true only while the option box is checked and the file is
        /// continuous with GPS time stamps.
        /// </summary>
        private bool m_UseZeroRefAngle;

        public VectorTab(string text, bool milliseconds, MainWindow parent) : base(parent, true, false)
        {
            this.Text = text;
            if (milliseconds)
            {
                format = "yyyy/MM/dd HH:mm:ss.fff";
            }
            else
            {
                format = "yyyy/MM/dd HH:mm:ss";
            }
        }

        public override TabType GetTabType()
        {
            return TabType.VECTOR;
        }

        protected override void Init()
        {
            // Starts at 600x600, roughly centred; VectorTab_SizeChanged later refits it to the
            // tab.
            pepsi = new VectorGraph(this);
            pepsi.TabStop = false;
            pepsi.Size = new Size(600, 600);
            pepsi.Location = new Point((this.Width / 2) - 300, 200);
            pepsi.Init(true, m_ConnectionType);
            this.Controls.Add(pepsi);

            // The base chart is removed and disposed, and this graph takes its place.
            this.Controls.Remove(pesgo1);
            pesgo1.Dispose();

            leftCombo.Visible = false;
            rightCombo.Visible = false;
            zoomIt.Visible = false;
            unZoom.Visible = false;
            databox.Visible = false;
            pointer.Visible = false;
            textButton.Visible = false;
            deltaT.Visible = false;
            play.Visible = true;
            SizeChanged += new EventHandler(VectorTab_SizeChanged);

            time = new Label();
            time.Location = new Point(1100, 20);
            this.Controls.Add(time);

            time.Text = "";
            time.Width = 150;

            numLabel.Text = PowerView2.Properties.Resources.Record + " #";
            numLabel.Visible = true;
            this.BackColor = Color.Lime;

            optionsGroup = new VectorOptionsGroupBox(chked =>
            {
                // Recomputed on every toggle, so checking the box on a file without continuous
                // GPS-stamped data still leaves the flag false; RefreshData then refetches with
                // the new setting.
                m_UseZeroRefAngle = chked && AppContext.File.IsContinuous() && AppContext.File.HasGPSTimeStamps;
                RefreshData();
            });
            this.Controls.Add(optionsGroup);
            optionsGroup.Location = HarmonicTypeGroupBox.Location;

            fileLabel.BackColor = Color.LightGray;
            PostInit(AppContext.File.GetNumRecord(), AppContext.File.GetNumVChan(), AppContext.File.GetNumIChan(), AppContext.File.GetNumRecord());
            // The graph gets at most three voltage and three current channels, e.g. a file with
            // four voltage channels shows three.
            pepsi.SetChannels(Math.Min(numVChan, 3), Math.Min(numIChan, 3), AppContext.File.GetVUsedDescriptor(), AppContext.File.GetIUsedDescriptor(), logger, m_ConnectionType);
            SetTrackBarRecordNumber(0, true);
            
            // The zero-reference option is shown only when the flag in the callback above could
            // become true.
            optionsGroup.Visible = AppContext.File.IsContinuous() && AppContext.File.HasGPSTimeStamps;
        }

        protected void RequestData(int record, ChannelInfo[] vectorChannels)
        {
            // Invoke moves completion onto the control's thread, since FileRequestComplete updates
            // labels and the graph.
            AppContext.File.GetVectorDataAsync(record, vectorChannels, m_UseZeroRefAngle, this, result =>
            {
                Invoke(new Action(() =>
                {
                    FileRequestComplete(result);
                }));
            }, null);
        }

        private void FileRequestComplete(DataRequestResult result)
        {
            // Assumes the vector request always returns VectorResultData in Data.
            var data = (VectorResultData)result.Data;
            var time = AppContext.File.GetRecordTime(result.RecordNum).Time;

            var precisionTable = AppContext.File.GetPrecisionTable();
            var unitV = precisionTable.GetUnit("V");
            var unitI = precisionTable.GetUnit("A");

            // The maxima come from file-wide AC voltage and current queries that take no record
            // number.
            SetMaxes();
            SetVectors(data, time, unitV, unitI);

            // Only set back to true here, after GoToRecord cleared it.
            m_GraphIsReady = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Paints the band below the track bar in the graph's background colour, and the file
            // label is matched to it.
            e.Graphics.FillRectangle(new SolidBrush(pepsi.PeColor.GraphBackground), 0, tb.Location.Y + tb.Height + 5, this.Width, fileLabel.Location.Y - 5);

            fileLabel.BackColor = pepsi.PeColor.GraphBackground;
        }

        void VectorTab_SizeChanged(Object sender, EventArgs e)
        {
            // Example: Height 800, track bar at Y 10 with height 45 gives 800 - 60 = 740; the
            // graph gets height 666 at Y 75, and 75 + 666 = 741 fits, so no clamp applies.
            var adjustedHeight = this.Height - (tb.Location.Y + tb.Height + 5);
            pepsi.Size = new Size(this.Width, (int)(adjustedHeight * .9));
            pepsi.Location = new Point((this.Width - pepsi.Width) / 2, tb.Location.Y + tb.Height + 20);
            if (pepsi.Location.Y + pepsi.Height > this.Height)
            {
                pepsi.Height = this.Height - pepsi.Location.Y - 5;
            }
        }

        public override void UserWantsChangeAxis(int axis)
        {
            pepsi.UserWantsToChangeScaling();
        }

        public override void UserWantsChangeSettings()
        {
            pepsi.UserWantsToChangeSettings();
        }

        /// <summary>
        /// Walks the channel enum in its declared order, keeping a separate counter per type, so
        /// the nth matching voltage, current or line-to-line channel takes the nth entry of its
        /// data array. Magnitudes share one array: voltages first, then currents from numV, then
        /// line-to-line from numV + numI; with numV = 3, the second current goes to mags[4].
        /// </summary>
        public virtual void SetVectors(VectorResultData data, DateTime date, String unitV, String unitI)
        {
            time.Text = date.ToString(format);
            int numV = pepsi.GetNumV();
            int numI = pepsi.GetNumI();
            int numVLL = pepsi.GetNumVLL();
            Single[] vAngles = new Single[numV], iAngles = new Single[numI], llVAngles = new float[numVLL];
            Single[] mags = new Single[numV + numI + numVLL];
            ChannelInfo[] channels = pepsi.GetChannels();

            int vAngleInd = 0, iAngleInd = 0, llVAngleInd = 0;

            foreach (var channel in EnumHelper.GetEnumValues<PQProFramework.Data.Info.Channel>())
            {
                if (channels.Any(c => c.Channel == channel && c.Type == ChannelType.V))
                {
                    vAngles[vAngleInd] = data.VoltageAngles[vAngleInd];
                    mags[vAngleInd] = data.VoltageMags[vAngleInd];
                    vAngleInd++;
                }
                if (channels.Any(c => c.Channel == channel && c.Type == ChannelType.I))
                {
                    iAngles[iAngleInd] = data.CurrentAngles[iAngleInd];
                    mags[iAngleInd + numV] = data.CurrentMags[iAngleInd];
                    iAngleInd++;
                }
                if (channels.Any(c => c.Channel == channel && c.Type == ChannelType.LL))
                {
                    llVAngles[llVAngleInd] = data.LLVoltageAngles[llVAngleInd];
                    mags[numV + numI + llVAngleInd] = data.LLVoltageMags[llVAngleInd];
                    llVAngleInd++;
                }
            }

            pepsi.setVectors(vAngles, iAngles, llVAngles, mags, unitV, unitI);
        }

        public void SetMaxes()
        {
            double voltageMin;
            double voltageMax;
            AppContext.File.GetMinMaxes(new QuantityUUID(QUANTITY.VOLTAGE, QUALIFIER.AC), out voltageMin, out voltageMax);
            double currentMin;
            double currentMax;
            AppContext.File.GetMinMaxes(new QuantityUUID(QUANTITY.CURRENT, QUALIFIER.AC), out currentMin, out currentMax);
            pepsi.SetMaximum(voltageMax, currentMax);
        }

        public VectorTabSettings GetSettings()
        {
            // The track bar value is saved as the selected record.
            return new VectorTabSettings(Text, tb.Value, pepsi.GetSettings());
        }

        public void SetSettings(VectorTabSettings settings)
        {
            Text = settings.TabName;
            pepsi.SetSettings(settings.VectorGraphSettings);
            int record = settings.SelectedRecordNum;
            // A record equal to the current value leaves the track bar untouched; one above
            // Maximum is clamped, e.g. 120 with Maximum 99 sets 99.
            if (tb.Value != record && record <= tb.Maximum)
            {
                tb.Value = record;
            }
            else if (record > tb.Maximum)
            {
                tb.Value = tb.Maximum;
            }
        }

        /// <summary>
        /// Applies a template with exactly the same steps as SetSettings.
        /// </summary>
        public void SetTemplate(VectorTabSettings settings)
        {
            Text = settings.TabName;
            pepsi.SetSettings(settings.VectorGraphSettings);
            int record = settings.SelectedRecordNum;
            if (tb.Value != record && record <= tb.Maximum)
            {
                tb.Value = record;
            }
            else if (record > tb.Maximum)
            {
                tb.Value = tb.Maximum;
            }
        }

        public override void SetGraphSettings()
        {
            // Waits for any pending record load before changing the grid and vector setup, then
            // refetches the current record.
            WaitForGraphToBeReady();
            pepsi.SetGraphSettings(Preferences.GetGridSettings());
            pepsi.SetVectorConfiguration();
            UpdateGraph();
        }

        public override string GetBMPRMessage()
        {
            return string.Format("{0}          {1}   Record #{2}", Text, fileLabel.Text, tb.Value);
        }

        public override Bitmap GetBMP()
        {
            // Margin in pixels between the caption and the bitmap's bottom-right corner.
            const int boundary = 5;

            var bitmap = new Bitmap( pepsi.Width, pepsi.Height );
            pepsi.DrawToBitmap( bitmap, pepsi.ClientRectangle );
            using (var g = Graphics.FromImage(bitmap))
            using (var font = GetBMPMessageFont())
            {
                var msg = GetBMPRMessage();

                var size = g.MeasureString(msg, font);
                // Places the measured caption in the bottom-right corner, inset by the margin on
                // both axes.
                var offset = new PointF(bitmap.Width - size.Width - boundary, bitmap.Height - size.Height - boundary);
                g.DrawString(msg, font, Brushes.Black, offset);
            }

            return bitmap;
        }

        public void UpdateGraph()
        {
            RefreshData();
        }

        /// <summary>
        /// The ready flag is cleared before the request so waiters block until FileRequestComplete
        /// runs.
        /// </summary>
        protected override void GoToRecord(int recordNumber)
        {
            m_GraphIsReady = false;
            RequestData(recordNumber, pepsi.GetChannels());
        }

        /// <summary>
        /// These base-tab notifications for harmonics, hertz, measurements and available
        /// measurements do nothing on this tab.
        /// </summary>
        protected override void HarmonicsModifierChanged()
        {
            
        }

        protected override void HertzCheckChanged()
        {
            
        }

        public override void SetAvailableMeasurements()
        {
        }

        public override void Renew()
        {
            // Starts a refetch, then blocks until the new record has been applied.
            UpdateGraph();
            WaitForGraphToBeReady();
        }

        protected override void MeasurementChanged(bool rightSide)
        {

        }
    }
}
