/*
 * Windows Forms tab for setting up spike detection on voltage channels V1 to V4. The host pushes
 * the channel count, nominals, threshold percentages and PT ratios in through the Supply and
 * Update methods, and every change to a nominal, unit or percentage redraws the computed threshold
 * labels. A click on Update stores the inputs in SelectedSetupSettings, starts a calculation and
 * raises Update. The host later hands spike records back through SupplyEvents, which fills the
 * grid and ends the calculation. SelectedSetupSettings is the state that the Update click,
 * SetSetupSettings and the two nominal rescale methods share, and GetSetupSettings reads it back.
 * Each rescale divides by the ratio supplied last, so the matching ratio has to be supplied before
 * the first rescale.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Records.EventRecords;
using PowerView2.Settings;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Extensions;
using System.Collections.Generic;
using PowerView2.Records.EventRecords.Spike;
using System;
using System.Linq;





namespace PowerView2.Controls.CWEvents
{
    /// <summary>
    /// This tab sets up spike detection. It turns a nominal and a percentage into absolute
    /// thresholds, with separate values for V4, and reports them through Update.
    /// </summary>
    public class CWSpikeEventTabContent : CWEventTabContent
    {
        /// <summary>
        /// These bounds drive the loop in SupplyChannels. Channel numbers run from 1, so channel n
        /// sits at array index n - 1 in every checkbox array in this class.
        /// </summary>
        private const int FirstChannel = 1;
        private const int MaximumNumberOfChannels = 4;

        /// <summary>
        /// Raised only through OnUpdate, which UpdateButton_Click calls once per click.
        /// </summary>
        public event UpdateCWSpikesEventHandler Update;

        /// <summary>
        /// The main-channel ratio that UpdateNominal divides out and multiplies back in. As a
        /// double field it starts at 0 until SupplyPTRatio or UpdateNominal assigns it.
        /// </summary>
        private double PTRatio;
        /// <summary>
        /// The fourth-channel counterpart of PTRatio, used only by UpdateV4Nominal.
        /// </summary>
        private double V4PTRatio;

        /// <summary>
        /// Holds the settings captured by the last Update click or SetSetupSettings call. It is
        /// null before either has run, and GetSetupSettings then returns null.
        /// </summary>
        private CWSpikeEventTabSetupSettings SelectedSetupSettings;

        /// <summary>
        /// InitializeComponent has to run first, because Initialize sets up the combo box, text
        /// boxes and grid columns that it creates.
        /// </summary>
        public CWSpikeEventTabContent()
        {
            InitializeComponent();
            Initialize();
        }





        /// <summary>
        /// Runs once, from the constructor. The grid changes rely on the columns the base class has
        /// already created.
        /// </summary>
        private void Initialize()
        {
            int firstWaveformCycles = 2;
            int lastWaveformCycles = 10;
            // The spike list shows only the event number, the time and the flag, so the columns
            // the base class supplies for duration and magnitude are removed here.
            ModifyStartTimeHeaderText("Time");
            RemoveDurationColumn();
            RemoveMagnitudeColumn();
            RemoveRelativeMagnitudeColumn();
            ResizeDataGridView();
            // The main and V4 boxes get matching settings, so the paired inputs accept the same
            // kind of number.
            NominalNumberTextBox.SetSettings(true, false, 5);
            ThresholdPercentNumberTextBox.SetSettings(true, false, 8);
            V4NominalNumberTextBox.SetSettings(true, false, 5);
            V4ThresholdPercentNumberTextBox.SetSettings(true, false, 8);
            // Fills the list with the values 2 through 10 inclusive, which is 10 - 2 + 1 = 9
            // entries. The items are boxed ints, so SelectedItem has to be set and read as int for
            // the match and the cast in UpdateButton_Click to work.
            WaveformCyclesComboBox.Items.AddRange(Enumerable.Range(firstWaveformCycles, lastWaveformCycles - firstWaveformCycles + 1).
                Cast<object>().ToArray());
            WaveformCyclesComboBox.SelectedItem = firstWaveformCycles;
        }
        /// <summary>
        /// Called by all six TextChanged handlers. While SetSetupSettings writes the boxes one at a
        /// time, the labels briefly combine a new nominal with the old percentage until the next
        /// write refreshes them.
        /// </summary>
        private void UpdateThresholdValues()
        {
            ThresholdValueLabel.Text = string.Format("{0} {1}", GetThreshold(), NominalUnitLabel.Text);
            V4ThresholdValueLabel.Text = string.Format("{0} {1}", GetV4Threshold(), V4NominalUnitLabel.Text);
        }
        /// <summary>
        /// Reads both boxes at call time and caches nothing. Update clicks and SupplyThresholds
        /// therefore always use the text currently shown.
        /// </summary>
        private double GetThreshold()
        {
            double nominal = NominalNumberTextBox.getDouble();
            double thresholdPercent = ThresholdPercentNumberTextBox.getDouble();
            // The percentage is applied to the nominal. For example, 120 V at 110 % gives 132 V,
            // shown in the nominal's unit.
            return nominal * thresholdPercent / 100.0;
        }
        /// <summary>
        /// Same formula on the V4 boxes. For example, 240 at 105 % gives 252.
        /// </summary>
        private double GetV4Threshold()
        {
            double v4Nominal = V4NominalNumberTextBox.getDouble();
            double v4ThresholdPercent = V4ThresholdPercentNumberTextBox.getDouble();
            return v4Nominal * v4ThresholdPercent / 100.0;
        }





        /// <summary>
        /// Subscribers are invoked only when at least one is attached. The method is virtual, so a
        /// derived tab can add work around raising the event.
        /// </summary>
        protected virtual void OnUpdate(UpdateCWSpikesEventArgs e)
        {
            if (Update != null)
                Update(this, e);
        }





        /// <summary>
        /// Example: TheNumberOfChannels = 3 shows and checks V1 to V3, and hides and unchecks V4
        /// along with its nominal and threshold inputs. A value of 0 or below hides all four
        /// checkboxes, and any value above 4 acts like 4.
        /// </summary>
        public void SupplyChannels(int TheNumberOfChannels)
        {
            CheckBox[] channels = { V1CheckBox, V2CheckBox, V3CheckBox, V4CheckBox };
            // Channels above TheNumberOfChannels are hidden, disabled and unchecked. The rest are
            // shown, enabled and checked, so each supply call resets the user's selection.
            for (int channel = FirstChannel, index = 0; channel <= MaximumNumberOfChannels; channel++, index++)
            {
                bool channelVisible = channel <= TheNumberOfChannels;
                channels[index].Enabled = channelVisible;
                channels[index].Visible = channelVisible;
                channels[index].Checked = channelVisible;
            }
            // The V4 nominal and threshold inputs appear only when a fourth channel exists. Their
            // values are still read and sent on Update even when they are hidden.
            V4NominalLabel.Visible = TheNumberOfChannels >= 4;
            V4NominalNumberTextBox.Visible = TheNumberOfChannels >= 4;
            V4NominalUnitLabel.Visible = TheNumberOfChannels >= 4;
            V4ThresholdLabel.Visible = TheNumberOfChannels >= 4;
            V4ThresholdPercentNumberTextBox.Visible = TheNumberOfChannels >= 4;
            V4ThresholdPercentUnitLabel.Visible = TheNumberOfChannels >= 4;
            V4ThresholdValueLabel.Visible = TheNumberOfChannels >= 4;
        }
        /// <summary>
        /// Writing the Text property raises TextChanged on the box, and on the unit label when the
        /// unit differs, so the threshold labels refresh without a separate call.
        /// </summary>
        public void SupplyNominal(double TheNominal, string TheUnit)
        {
            NominalNumberTextBox.Text = TheNominal.ToString();
            NominalUnitLabel.Text = TheUnit;
        }
        public void SupplyThresholdPercent(double TheThresholdPercent)
        {
            ThresholdPercentNumberTextBox.Text = TheThresholdPercent.ToString();
        }
        /// <summary>
        /// Only stores the ratio. The displayed nominal is not rescaled here; UpdateNominal does
        /// that.
        /// </summary>
        public void SupplyPTRatio(double ThePTRatio)
        {
            this.PTRatio = ThePTRatio;
        }
        public void SupplyV4Nominal(double TheV4Nominal, string TheUnit)
        {
            V4NominalNumberTextBox.Text = TheV4Nominal.ToString();
            V4NominalUnitLabel.Text = TheUnit;
        }
        public void SupplyV4ThresholdPercent(double TheV4ThresholdPercent)
        {
            V4ThresholdPercentNumberTextBox.Text = TheV4ThresholdPercent.ToString();
        }
        /// <summary>
        /// Only stores the V4 ratio, with no change to the displayed V4 nominal.
        /// </summary>
        public void SupplyV4PTRatio(double TheV4PTRatio)
        {
            this.V4PTRatio = TheV4PTRatio;
        }
        /// <summary>
        /// Going through the unscaled value lets a change of ratio and a change of unit be applied
        /// in one call. Only the nominal moves; the percentage stays as it was, so the absolute
        /// threshold scales in step with the nominal.
        /// </summary>
        public void UpdateNominal(double ThePTRatio, string TheUnit)
        {
            double nominalV = NominalNumberTextBox.getDouble();
            string nominalUnit = NominalUnitLabel.Text;
            // Converts the displayed nominal back to the unscaled value using the ratio in force
            // before the change. For example, 13.8 kV with ratio 120 gives 13.8 / 120 * 1000 = 115
            // V. SupplyPTRatio must run after this step, or the new ratio would be used on both
            // sides.
            nominalV /= PTRatio;
            if (Table.isKilo(nominalUnit))
                nominalV *= 1000;
            SupplyPTRatio(ThePTRatio);
            nominalUnit = TheUnit;
            // Rescales the unscaled value with the newly supplied ratio and unit. For example, 115
            // V with ratio 60 and unit kV gives 115 * 60 / 1000 = 6.9 kV.
            nominalV *= PTRatio;
            if (Table.isKilo(nominalUnit))
                nominalV /= 1000;
            // SelectedSetupSettings is rebuilt only when it exists. The text box is updated in
            // either case.
            if (SelectedSetupSettings != null)
                SelectedSetupSettings = new CWSpikeEventTabSetupSettings(SelectedSetupSettings.Channels, nominalV, nominalUnit, SelectedSetupSettings.ThresholdPercent, SelectedSetupSettings.V4Nominal, SelectedSetupSettings.V4NominalUnit, SelectedSetupSettings.V4ThresholdPercent, SelectedSetupSettings.WaveformCycles, SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime);
            SupplyNominal(nominalV, nominalUnit);
        }
        /// <summary>
        /// Example: 0.24 kV with old ratio 2 gives 0.24 / 2 * 1000 = 120 V. Then a new ratio of 1
        /// with unit V gives 120 * 1 = 120 V.
        /// </summary>
        public void UpdateV4Nominal(double TheV4PTRatio, string TheV4Unit)
        {
            double v4NominalV = V4NominalNumberTextBox.getDouble();
            string v4NominalUnit = V4NominalUnitLabel.Text;
            // This is the same two-step conversion as UpdateNominal, using V4PTRatio for the
            // fourth channel. Dividing by the old ratio has to happen before SupplyV4PTRatio
            // replaces it.
            v4NominalV /= V4PTRatio;
            if (Table.isKilo(v4NominalUnit))
                v4NominalV *= 1000;
            SupplyV4PTRatio(TheV4PTRatio);
            v4NominalUnit = TheV4Unit;
            v4NominalV *= V4PTRatio;
            if (Table.isKilo(v4NominalUnit))
                v4NominalV /= 1000;
            // This rebuild keeps every field except V4Nominal and V4NominalUnit, so the
            // main-channel nominal stays in its stored form.
            if (SelectedSetupSettings != null)
                SelectedSetupSettings = new CWSpikeEventTabSetupSettings(SelectedSetupSettings.Channels, SelectedSetupSettings.Nominal, SelectedSetupSettings.NominalUnit, SelectedSetupSettings.ThresholdPercent, v4NominalV, v4NominalUnit, SelectedSetupSettings.V4ThresholdPercent, SelectedSetupSettings.WaveformCycles, SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime);
            SupplyV4Nominal(v4NominalV, v4NominalUnit);
        }
		/// <summary>
		/// Overrides the base hook and keeps the arrays on the inherited Thresholds and
		/// ThresholdsUnits fields before passing them to SupplyLimits.
		/// </summary>
		public override void SupplyThresholds(double[] TheThresholds, string[] TheThresholdsUnits)
		{
			this.Thresholds = TheThresholds;
			this.ThresholdsUnits = TheThresholdsUnits;
			// When either array is missing, both arrays are rebuilt from the current text boxes,
			// so the limits always get a matching pair. Index 0 is for the main channels and index
			// 1 is for V4.
			if (Thresholds == null || ThresholdsUnits == null)
			{
				Thresholds = new double[] { GetThreshold(), GetV4Threshold() };
				ThresholdsUnits = new string[] { NominalUnitLabel.Text, V4NominalUnitLabel.Text };
			}
			SupplyLimits(EventType.Spike, Thresholds, ThresholdsUnits);
		}
        /// <summary>
        /// Events is replaced before the grid is cleared. A null array reaches the foreach and
        /// throws NullReferenceException after the rows are already gone.
        /// </summary>
        public override void SupplyEvents(CWEventRecord[] TheEvents, bool HasGPSTimeStamps)
        {
            this.Events = TheEvents;
            ClearDataGridView();
            // Each record is cast to CWSpikeEvent, so a record of any other type throws
            // InvalidCastException. The row values follow the column order left after Initialize
            // removed the duration and magnitude columns.
            foreach (CWSpikeEvent theEvent in Events)
            {
                InsertDataGridViewRow(new object[]
                {
                    theEvent.GetEventNumber(),
                    theEvent.GetEventTriggerTime().ToString(
                        CWEventRecord.GetTimeFormat(HasGPSTimeStamps)),
                    theEvent.Flag,
                    true
                });
            }
            // Rows are sorted after insertion, so the grid order comes from the base sort, not
            // from the order of the array.
            SortDataGridView();
            ResizeDataGridView();
            // Closes the StartCalculate begun by the Update click, once the rows have been
            // inserted.
            FinishCalculate();
        }
		/// <summary>
		/// Returns the stored object itself, with no copy and no clipping of its time range.
		/// </summary>
		public override CWEventTabSetupSettings GetSetupSettings()
		{
			return SelectedSetupSettings;
		}
        /// <summary>
        /// Returns a new object whose time range is the overlap of the stored range and the given
        /// one, with both ends converted by ToDaysOffset. For example, stored 10.0 to 20.0 and
        /// given 12.0 to 25.0 gives 12.0 to 20.0. The stored settings are left unchanged.
        /// </summary>
        public override CWEventTabSetupSettings GetSetupSettings(DateTime StartTime, DateTime FinishTime)
        {
            CWSpikeEventTabSetupSettings settings = null;
            if (SelectedSetupSettings != null)
            {
                settings = new CWSpikeEventTabSetupSettings(
                    SelectedSetupSettings.Channels,
                    SelectedSetupSettings.Nominal,
                    SelectedSetupSettings.NominalUnit,
                    SelectedSetupSettings.ThresholdPercent,
                    SelectedSetupSettings.V4Nominal,
                    SelectedSetupSettings.V4NominalUnit,
                    SelectedSetupSettings.V4ThresholdPercent,
                    SelectedSetupSettings.WaveformCycles,
                    Math.Max(SelectedSetupSettings.StartTime, StartTime.ToDaysOffset()),
                    Math.Min(SelectedSetupSettings.EndTime, FinishTime.ToDaysOffset()));
            }
            return settings;
        }
        /// <summary>
        /// Loads saved settings into the controls. Every checkbox is cleared first, so only the
        /// channels listed in the saved settings end up checked.
        /// </summary>
        public override void SetSetupSettings(CWEventTabSetupSettings SetupSettings)
        {
            CheckBox[] channels = { V1CheckBox, V2CheckBox, V3CheckBox, V4CheckBox };
            // This cast throws InvalidCastException for settings of another event type. A null
            // argument passes and leaves every control untouched.
            SelectedSetupSettings = (CWSpikeEventTabSetupSettings)SetupSettings;
            if (SelectedSetupSettings != null)
            {
                foreach (CheckBox channel in channels)
                    channel.Checked = false;
                // Channel numbers are 1-based, so channel 1 maps to index 0. A saved number
                // outside 1..4 throws IndexOutOfRangeException.
                foreach (int channel in SelectedSetupSettings.Channels)
                    channels[channel - 1].Checked = true;
                // The unit labels are never changed here. The saved nominals are converted into
                // whatever unit is already displayed, while SelectedSetupSettings keeps the saved
                // unit.
                bool existingNominalKilo = Table.isKilo(NominalUnitLabel.Text);
                bool selectedNominalKilo = Table.isKilo(SelectedSetupSettings.NominalUnit);
                bool existingV4NominalKilo = Table.isKilo(V4NominalUnitLabel.Text);
                bool selectedV4NominalKilo = Table.isKilo(SelectedSetupSettings.V4NominalUnit);
                double nominal = SelectedSetupSettings.Nominal;
                double thresholdPercent = SelectedSetupSettings.ThresholdPercent;
                double v4Nominal = SelectedSetupSettings.V4Nominal;
                double v4ThresholdPercent = SelectedSetupSettings.V4ThresholdPercent;
                // The stored nominal is rescaled only when exactly one of the existing and saved
                // units is a kilo unit. For example, a saved 0.12 kV read into a V label becomes
                // 120.
                if (existingNominalKilo && !selectedNominalKilo)
                    nominal /= 1000.0;
                else if (!existingNominalKilo && selectedNominalKilo)
                    nominal *= 1000.0;
                if (existingV4NominalKilo && !selectedV4NominalKilo)
                    v4Nominal /= 1000.0;
                else if (!existingV4NominalKilo && selectedV4NominalKilo)
                    v4Nominal *= 1000.0;
                NominalNumberTextBox.Text = nominal.ToString();
                ThresholdPercentNumberTextBox.Text = thresholdPercent.ToString();
                V4NominalNumberTextBox.Text = v4Nominal.ToString();
                V4ThresholdPercentNumberTextBox.Text = v4ThresholdPercent.ToString();
                // The saved cycle count is a boxed int, which matches the int items that
                // Initialize added.
                WaveformCyclesComboBox.SelectedItem = SelectedSetupSettings.WaveformCycles;
                // The time span is applied to TimeRangeForm against TotalXData before
                // UpdateTimeTrackers runs.
                TimeRangeForm.SetTimeSpan(SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime, TotalXData);
                UpdateTimeTrackers();

            }
        }

        /// <summary>
        /// This handler and the five after it are wired to TextChanged in InitializeComponent. Each
        /// one only refreshes the two threshold labels.
        /// </summary>
        private void NominalNumberTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateThresholdValues();
        }
        private void NominalUnitLabel_TextChanged(object sender, System.EventArgs e)
        {
            UpdateThresholdValues();
        }
        private void ThresholdPercentNumberTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateThresholdValues();
        }
        private void V4NominalNumberTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateThresholdValues();
        }
        private void V4NominalUnitLabel_TextChanged(object sender, System.EventArgs e)
        {
            UpdateThresholdValues();
        }
        private void V4ThresholdPercentNumberTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateThresholdValues();
        }
        /// <summary>
        /// Reads every input at click time. The percentages are stored in the settings, while the
        /// event carries the absolute thresholds.
        /// </summary>
        private void UpdateButton_Click(object sender, System.EventArgs e)
        {
            CheckBox[] channels = { V1CheckBox, V2CheckBox, V3CheckBox, V4CheckBox };
            List<int> selectedChannels = new List<int>();
            // StartCalculate runs before the event is raised. It is balanced by FinishCalculate
            // when SupplyEvents delivers the results.
            StartCalculate();
            // Channel numbers 1 to 4 are collected in ascending order from the checked boxes, so
            // unchecked or hidden channels never appear in the list.
            for (int channel = 1; channel <= 4; channel++)
            {
                if (channels[channel - 1].Checked)
                    selectedChannels.Add(channel);
            }
            double nominal = NominalNumberTextBox.getDouble();
            double thresholdPercent = ThresholdPercentNumberTextBox.getDouble();
            double v4Nominal = V4NominalNumberTextBox.getDouble();
            double v4ThresholdPercent = V4ThresholdPercentNumberTextBox.getDouble();
            // The combo box holds boxed ints and Initialize selects 2, so the unboxing cast finds
            // an int once the control has been initialized.
            int waveformCycles = (int)WaveformCyclesComboBox.SelectedItem;
            // The record window comes from the base class's current view and is sent unchanged
            // with the event.
            int startRow = CurrentStartRecord;
            int numberOfRows = CurrentNumberOfRecords;
            // The settings are saved before OnUpdate runs, so GetSetupSettings reflects this
            // request even if no handler is attached.
            SelectedSetupSettings = new CWSpikeEventTabSetupSettings(selectedChannels.ToArray(), nominal, NominalUnitLabel.Text, thresholdPercent, v4Nominal, V4NominalUnitLabel.Text, v4ThresholdPercent, waveformCycles, CurrentStartTime, CurrentEndTime);
            // The handler receives absolute thresholds, not percentages, along with the current
            // record window. An empty channel list is still sent.
            OnUpdate(new UpdateCWSpikesEventArgs(selectedChannels.ToArray(), GetThreshold(), GetV4Threshold(), waveformCycles, startRow, numberOfRows));
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and only when one
        /// exists. The base class disposes afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the twenty controls declared at the end of the class and places them in the
        /// inherited SetupGroupBox. It moves the base-class time-range and button controls for this
        /// tab's layout. It also hooks the six TextChanged handlers and the UpdateButton click, so
        /// the threshold labels and the Update event depend on the wiring here.
        /// </summary>
        private void InitializeComponent()
        {
            this.V1CheckBox = new System.Windows.Forms.CheckBox();
            this.V2CheckBox = new System.Windows.Forms.CheckBox();
            this.V3CheckBox = new System.Windows.Forms.CheckBox();
            this.V4CheckBox = new System.Windows.Forms.CheckBox();
            this.ThresholdLabel = new System.Windows.Forms.Label();
            this.WaveformCyclesLabel = new System.Windows.Forms.Label();
            this.WaveformCyclesComboBox = new System.Windows.Forms.ComboBox();
            this.V4ThresholdLabel = new System.Windows.Forms.Label();
            this.NominalUnitLabel = new System.Windows.Forms.Label();
            this.NominalNumberTextBox = new NumberTextBox();
            this.NominalLabel = new System.Windows.Forms.Label();
            this.ThresholdPercentNumberTextBox = new NumberTextBox();
            this.V4ThresholdPercentNumberTextBox = new NumberTextBox();
            this.ThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.V4ThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.ThresholdValueLabel = new System.Windows.Forms.Label();
            this.V4ThresholdValueLabel = new System.Windows.Forms.Label();
            this.V4NominalUnitLabel = new System.Windows.Forms.Label();
            this.V4NominalNumberTextBox = new NumberTextBox();
            this.V4NominalLabel = new System.Windows.Forms.Label();
            this.SetupGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeRangeForm
            // 
            this.TimeRangeForm.Location = new System.Drawing.Point(125, 125);
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.V4NominalUnitLabel);
            this.SetupGroupBox.Controls.Add(this.V4NominalNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.V4NominalLabel);
            this.SetupGroupBox.Controls.Add(this.V4ThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.ThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.V4ThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.ThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.V4ThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.ThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.NominalUnitLabel);
            this.SetupGroupBox.Controls.Add(this.NominalNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.NominalLabel);
            this.SetupGroupBox.Controls.Add(this.V4ThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.WaveformCyclesComboBox);
            this.SetupGroupBox.Controls.Add(this.WaveformCyclesLabel);
            this.SetupGroupBox.Controls.Add(this.ThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.V4CheckBox);
            this.SetupGroupBox.Controls.Add(this.V3CheckBox);
            this.SetupGroupBox.Controls.Add(this.V2CheckBox);
            this.SetupGroupBox.Controls.Add(this.V1CheckBox);
            this.SetupGroupBox.Size = new System.Drawing.Size(470, 190);
            this.SetupGroupBox.Controls.SetChildIndex(this.TimeRangeButton, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.StartTimeLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.FinishTimeLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.TimeRangeToLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V1CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V2CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V3CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.ThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.WaveformCyclesLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.WaveformCyclesComboBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4ThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.ThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4ThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.ThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4ThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.ThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4ThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4NominalLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4NominalNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4NominalUnitLabel, 0);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(157, 0);
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(238, 0);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(266, 326);
            this.ButtonPanel.Size = new System.Drawing.Size(470, 23);
            // 
            // ProgressMessageLabel
            // 
            this.ProgressMessageLabel.Location = new System.Drawing.Point(266, 352);
            this.ProgressMessageLabel.Size = new System.Drawing.Size(470, 50);
            // 
            // TimeRangeToLabel
            // 
            this.TimeRangeToLabel.Location = new System.Drawing.Point(280, 150);
            this.TimeRangeToLabel.TabIndex = 22;
            // 
            // FinishTimeLabel
            // 
            this.FinishTimeLabel.Location = new System.Drawing.Point(302, 150);
            this.FinishTimeLabel.TabIndex = 23;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(139, 150);
            this.StartTimeLabel.TabIndex = 21;
            // 
            // TimeRangeButton
            // 
            this.TimeRangeButton.Location = new System.Drawing.Point(33, 145);
            this.TimeRangeButton.TabIndex = 20;
            // 
            // V1CheckBox
            // 
            this.V1CheckBox.AutoSize = true;
            this.V1CheckBox.Location = new System.Drawing.Point(148, 29);
            this.V1CheckBox.Name = "V1CheckBox";
            this.V1CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V1CheckBox.TabIndex = 0;
            this.V1CheckBox.Text = "V1";
            this.V1CheckBox.UseVisualStyleBackColor = true;
            // 
            // V2CheckBox
            // 
            this.V2CheckBox.AutoSize = true;
            this.V2CheckBox.Location = new System.Drawing.Point(193, 29);
            this.V2CheckBox.Name = "V2CheckBox";
            this.V2CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V2CheckBox.TabIndex = 1;
            this.V2CheckBox.Text = "V2";
            this.V2CheckBox.UseVisualStyleBackColor = true;
            // 
            // V3CheckBox
            // 
            this.V3CheckBox.AutoSize = true;
            this.V3CheckBox.Location = new System.Drawing.Point(238, 29);
            this.V3CheckBox.Name = "V3CheckBox";
            this.V3CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V3CheckBox.TabIndex = 2;
            this.V3CheckBox.Text = "V3";
            this.V3CheckBox.UseVisualStyleBackColor = true;
            // 
            // V4CheckBox
            // 
            this.V4CheckBox.AutoSize = true;
            this.V4CheckBox.Location = new System.Drawing.Point(283, 29);
            this.V4CheckBox.Name = "V4CheckBox";
            this.V4CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V4CheckBox.TabIndex = 3;
            this.V4CheckBox.Text = "V4";
            this.V4CheckBox.UseVisualStyleBackColor = true;
            // 
            // ThresholdLabel
            // 
            this.ThresholdLabel.AutoSize = true;
            this.ThresholdLabel.Location = new System.Drawing.Point(20, 90);
            this.ThresholdLabel.Name = "ThresholdLabel";
            this.ThresholdLabel.Size = new System.Drawing.Size(57, 13);
            this.ThresholdLabel.TabIndex = 7;
            this.ThresholdLabel.Text = "Threshold:";
            // 
            // WaveformCyclesLabel
            // 
            this.WaveformCyclesLabel.AutoSize = true;
            this.WaveformCyclesLabel.Location = new System.Drawing.Point(161, 120);
            this.WaveformCyclesLabel.Name = "WaveformCyclesLabel";
            this.WaveformCyclesLabel.Size = new System.Drawing.Size(93, 13);
            this.WaveformCyclesLabel.TabIndex = 18;
            this.WaveformCyclesLabel.Text = "Waveform Cycles:";
            // 
            // WaveformCyclesComboBox
            // 
            this.WaveformCyclesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WaveformCyclesComboBox.FormattingEnabled = true;
            this.WaveformCyclesComboBox.Location = new System.Drawing.Point(260, 117);
            this.WaveformCyclesComboBox.Name = "WaveformCyclesComboBox";
            this.WaveformCyclesComboBox.Size = new System.Drawing.Size(50, 21);
            this.WaveformCyclesComboBox.TabIndex = 19;
            // 
            // V4ThresholdLabel
            // 
            this.V4ThresholdLabel.AutoSize = true;
            this.V4ThresholdLabel.Location = new System.Drawing.Point(240, 90);
            this.V4ThresholdLabel.Name = "V4ThresholdLabel";
            this.V4ThresholdLabel.Size = new System.Drawing.Size(73, 13);
            this.V4ThresholdLabel.TabIndex = 14;
            this.V4ThresholdLabel.Text = "V4 Threshold:";
            // 
            // NominalUnitLabel
            // 
            this.NominalUnitLabel.AutoSize = true;
            this.NominalUnitLabel.Location = new System.Drawing.Point(139, 60);
            this.NominalUnitLabel.Name = "NominalUnitLabel";
            this.NominalUnitLabel.Size = new System.Drawing.Size(14, 13);
            this.NominalUnitLabel.TabIndex = 6;
            this.NominalUnitLabel.Text = "V";
            this.NominalUnitLabel.TextChanged += new System.EventHandler(this.NominalUnitLabel_TextChanged);
            // 
            // NominalNumberTextBox
            // 
            this.NominalNumberTextBox.Location = new System.Drawing.Point(83, 57);
            this.NominalNumberTextBox.Name = "NominalNumberTextBox";
            this.NominalNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.NominalNumberTextBox.TabIndex = 5;
            this.NominalNumberTextBox.TextChanged += new System.EventHandler(this.NominalNumberTextBox_TextChanged);
            // 
            // NominalLabel
            // 
            this.NominalLabel.AutoSize = true;
            this.NominalLabel.Location = new System.Drawing.Point(29, 60);
            this.NominalLabel.Name = "NominalLabel";
            this.NominalLabel.Size = new System.Drawing.Size(48, 13);
            this.NominalLabel.TabIndex = 4;
            this.NominalLabel.Text = "Nominal:";
            // 
            // ThresholdPercentNumberTextBox
            // 
            this.ThresholdPercentNumberTextBox.Location = new System.Drawing.Point(83, 87);
            this.ThresholdPercentNumberTextBox.Name = "ThresholdPercentNumberTextBox";
            this.ThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.ThresholdPercentNumberTextBox.TabIndex = 8;
            this.ThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.ThresholdPercentNumberTextBox_TextChanged);
            // 
            // V4ThresholdPercentNumberTextBox
            // 
            this.V4ThresholdPercentNumberTextBox.Location = new System.Drawing.Point(319, 87);
            this.V4ThresholdPercentNumberTextBox.Name = "V4ThresholdPercentNumberTextBox";
            this.V4ThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.V4ThresholdPercentNumberTextBox.TabIndex = 15;
            this.V4ThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.V4ThresholdPercentNumberTextBox_TextChanged);
            // 
            // ThresholdPercentUnitLabel
            // 
            this.ThresholdPercentUnitLabel.AutoSize = true;
            this.ThresholdPercentUnitLabel.Location = new System.Drawing.Point(139, 90);
            this.ThresholdPercentUnitLabel.Name = "ThresholdPercentUnitLabel";
            this.ThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.ThresholdPercentUnitLabel.TabIndex = 9;
            this.ThresholdPercentUnitLabel.Text = "%";
            // 
            // V4ThresholdPercentUnitLabel
            // 
            this.V4ThresholdPercentUnitLabel.AutoSize = true;
            this.V4ThresholdPercentUnitLabel.Location = new System.Drawing.Point(375, 90);
            this.V4ThresholdPercentUnitLabel.Name = "V4ThresholdPercentUnitLabel";
            this.V4ThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.V4ThresholdPercentUnitLabel.TabIndex = 16;
            this.V4ThresholdPercentUnitLabel.Text = "%";
            // 
            // ThresholdValueLabel
            // 
            this.ThresholdValueLabel.AutoSize = true;
            this.ThresholdValueLabel.Location = new System.Drawing.Point(160, 90);
            this.ThresholdValueLabel.Name = "ThresholdValueLabel";
            this.ThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.ThresholdValueLabel.TabIndex = 10;
            this.ThresholdValueLabel.Text = "?";
            // 
            // V4ThresholdValueLabel
            // 
            this.V4ThresholdValueLabel.AutoSize = true;
            this.V4ThresholdValueLabel.Location = new System.Drawing.Point(396, 90);
            this.V4ThresholdValueLabel.Name = "V4ThresholdValueLabel";
            this.V4ThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.V4ThresholdValueLabel.TabIndex = 17;
            this.V4ThresholdValueLabel.Text = "?";
            // 
            // V4NominalUnitLabel
            // 
            this.V4NominalUnitLabel.AutoSize = true;
            this.V4NominalUnitLabel.Location = new System.Drawing.Point(375, 60);
            this.V4NominalUnitLabel.Name = "V4NominalUnitLabel";
            this.V4NominalUnitLabel.Size = new System.Drawing.Size(14, 13);
            this.V4NominalUnitLabel.TabIndex = 13;
            this.V4NominalUnitLabel.Text = "V";
            this.V4NominalUnitLabel.TextChanged += new System.EventHandler(this.V4NominalUnitLabel_TextChanged);
            // 
            // V4NominalNumberTextBox
            // 
            this.V4NominalNumberTextBox.Location = new System.Drawing.Point(319, 57);
            this.V4NominalNumberTextBox.Name = "V4NominalNumberTextBox";
            this.V4NominalNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.V4NominalNumberTextBox.TabIndex = 12;
            this.V4NominalNumberTextBox.TextChanged += new System.EventHandler(this.V4NominalNumberTextBox_TextChanged);
            // 
            // V4NominalLabel
            // 
            this.V4NominalLabel.AutoSize = true;
            this.V4NominalLabel.Location = new System.Drawing.Point(249, 60);
            this.V4NominalLabel.Name = "V4NominalLabel";
            this.V4NominalLabel.Size = new System.Drawing.Size(64, 13);
            this.V4NominalLabel.TabIndex = 11;
            this.V4NominalLabel.Text = "V4 Nominal:";
            // 
            // CWSpikeEventTabContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CWSpikeEventTabContent";
            this.Size = new System.Drawing.Size(854, 444);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }






        #region Controls

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The V1 to V4 checkboxes matter to the logic only through the arrays built in
        /// SupplyChannels, SetSetupSettings and UpdateButton_Click, which index them by channel
        /// minus one.
        /// </summary>
        private System.Windows.Forms.CheckBox V4CheckBox;
        private System.Windows.Forms.CheckBox V3CheckBox;
        private System.Windows.Forms.CheckBox V2CheckBox;
        private System.Windows.Forms.CheckBox V1CheckBox;
        private System.Windows.Forms.Label ThresholdLabel;
        private System.Windows.Forms.ComboBox WaveformCyclesComboBox;
        private System.Windows.Forms.Label WaveformCyclesLabel;
        private System.Windows.Forms.Label V4ThresholdLabel;
        private System.Windows.Forms.Label NominalUnitLabel;
        private NumberTextBox NominalNumberTextBox;
        private System.Windows.Forms.Label NominalLabel;
        private NumberTextBox V4ThresholdPercentNumberTextBox;
        private NumberTextBox ThresholdPercentNumberTextBox;
        private System.Windows.Forms.Label V4ThresholdPercentUnitLabel;
        private System.Windows.Forms.Label ThresholdPercentUnitLabel;
        /// <summary>
        /// Both value labels start as "?" and show a computed threshold only after the first
        /// TextChanged refresh.
        /// </summary>
        private System.Windows.Forms.Label V4ThresholdValueLabel;
        private System.Windows.Forms.Label ThresholdValueLabel;
        private System.Windows.Forms.Label V4NominalUnitLabel;
        private NumberTextBox V4NominalNumberTextBox;
        private System.Windows.Forms.Label V4NominalLabel;

        #endregion
    }
}
