/*
 * A sag/swell event setup tab: the user picks channels V1–V4, a nominal value and unit for V1–V3
 * and one for V4, over and under thresholds as percentages of those nominals, and waveform and RMS
 * cycle counts. Each edit to a nominal, unit or percent recomputes the absolute threshold labels
 * from nominal × percent / 100. Clicking Update stores the form as SelectedSetupSettings and
 * raises Update with the absolute thresholds. SupplyEvents then fills the grid and calls
 * FinishCalculate, which pairs with the StartCalculate in UpdateButton_Click. PTRatio and
 * V4PTRatio are shared state: set them with SupplyPTRatio/SupplyV4PTRatio before
 * UpdateNominal/UpdateV4Nominal runs, since those divide by the stored ratio.
 */
using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Framework;
using PowerView2.Records.EventRecords;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Settings;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Extensions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.CWEvents
{
    public partial class CWSagSwellEventTabContent : CWEventTabContent
    {
        #region [ Members ]

        /// <summary>
        /// SupplyChannels loops from 1 through 4 and indexes its checkbox array with i - 1, so
        /// channel numbers here are 1-based.
        /// </summary>
        private const int FirstChannel = 1;
        private const int MaximumNumberOfChannels = 4;
        /// <summary>
        /// Starts at 0.0 until SupplyPTRatio runs; UpdateNominal divides the displayed nominal by
        /// this value before replacing it.
        /// </summary>
        private double PTRatio;
        private double V4PTRatio;
        /// <summary>
        /// Null until UpdateButton_Click or SetSetupSettings assigns it. UpdateNominal and
        /// UpdateV4Nominal replace it with a new instance rather than changing it, and
        /// GetSetupSettings returns it as is, null included.
        /// </summary>
        private CWSagSwellEventTabSetupSettings SelectedSetupSettings;

        #endregion

        #region [ Constructors ]

        public CWSagSwellEventTabContent()
        {
            // Must come before Initialize, which fills and configures the controls this creates.
            InitializeComponent();

            Initialize();
        }

        #endregion

        #region [ Properties ]

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Fills the two cycle combo boxes and selects each one's minimum, so both have a selection
        /// before the first Update click.
        /// </summary>
        private void Initialize()
        {
            const int WaveformCyclesMinimum = 6;
            const int WaveformCyclesMaximum = 600;
            const int WaveformCyclesMultiple = 10;
            const int RMSCyclesMinimum = 120;
            const int RMSCyclesMaximum = 3600;
            const int RMSCyclesMultiple = 10;

            // Keeps the first value plus every multiple of 10. Waveform cycles become 6, 10, 20,
            // …, 600 (61 items). For RMS, 120 is already a multiple, giving 120, 130, …, 3600 (349
            // items).
            int[] WaveformCyclesRange = Enumerable.Range(WaveformCyclesMinimum, WaveformCyclesMaximum - WaveformCyclesMinimum + 1)
                .Where((Value, Index) => Index == 0 || Value % WaveformCyclesMultiple == 0)
                .ToArray();
            
            int[] RMSCyclesRange = Enumerable.Range(RMSCyclesMinimum, RMSCyclesMaximum - RMSCyclesMinimum + 1)
                .Where((Value, Index) => Index == 0 || Value % RMSCyclesMultiple == 0)
                .ToArray();

            ResizeDataGridView();

            NominalNumberTextBox.SetSettings(true, false, 5);
            UnderThresholdPercentNumberTextBox.SetSettings(true, false, 8);
            OverThresholdPercentNumberTextBox.SetSettings(true, false, 8);

            V4NominalNumberTextBox.SetSettings(true, false, 5);
            V4UnderThresholdPercentNumberTextBox.SetSettings(true, false, 8);
            V4OverThresholdPercentNumberTextBox.SetSettings(true, false, 8);

            // AddRange takes object[], so the ints are boxed. UpdateButton_Click and
            // SetSetupSettings rely on the items being boxed ints when they cast SelectedItem or
            // assign an int to it.
            WaveformCyclesComboBox.Items.AddRange(WaveformCyclesRange.Cast<object>().ToArray());
            WaveformCyclesComboBox.SelectedItem = WaveformCyclesMinimum;

            RMSCyclesComboBox.Items.AddRange(RMSCyclesRange.Cast<object>().ToArray());
            RMSCyclesComboBox.SelectedItem = RMSCyclesMinimum;
        }

        /// <summary>
        /// Rewrites all four labels whichever input changed. For example, a nominal of 120 and an
        /// under percent of 90 give "108 V" when the unit label reads V.
        /// </summary>
        private void UpdateThresholdValues()
        {
            UnderThresholdValueLabel.Text = String.Format("{0} {1}", GetUnderThreshold(), NominalUnitLabel.Text);
            OverThresholdValueLabel.Text = String.Format("{0} {1}", GetOverThreshold(), NominalUnitLabel.Text);
            V4UnderThresholdValueLabel.Text = String.Format("{0} {1}", GetV4UnderThreshold(), V4NominalUnitLabel.Text);
            V4OverThresholdValueLabel.Text = String.Format("{0} {1}", GetV4OverThreshold(), V4NominalUnitLabel.Text);
        }
        
        /// <summary>
        /// Percent of the V1–V3 nominal. For example, 120 × 90 / 100 = 108. Both inputs are read
        /// fresh from the text boxes each call.
        /// </summary>
        private double GetUnderThreshold()
        {
            double Nominal = NominalNumberTextBox.getDouble();
            double Threshold = UnderThresholdPercentNumberTextBox.getDouble();

            return Nominal * Threshold / 100.0D;
        }

        /// <summary>
        /// Same formula as GetUnderThreshold with the over percent: 120 × 110 / 100 = 132.
        /// </summary>
        private double GetOverThreshold()
        {
            double Nominal = NominalNumberTextBox.getDouble();
            double Threshold = OverThresholdPercentNumberTextBox.getDouble();

            return Nominal * Threshold / 100.0D;
        }
        
        /// <summary>
        /// Uses the separate V4 nominal, so V4 thresholds can differ in size and unit from V1–V3.
        /// </summary>
        private double GetV4UnderThreshold()
        {
            double Nominal = V4NominalNumberTextBox.getDouble();
            double Threshold = V4UnderThresholdPercentNumberTextBox.getDouble();
            
            return Nominal * Threshold / 100.0D;
        }
        
        private double GetV4OverThreshold()
        {
            double Nominal = V4NominalNumberTextBox.getDouble();
            double Threshold = V4OverThresholdPercentNumberTextBox.getDouble();

            return Nominal * Threshold / 100.0D;
        }
        
        /// <summary>
        /// Raises Update only when a handler is attached; with no subscriber, an Update click
        /// stores settings but notifies nobody.
        /// </summary>
        protected virtual void OnUpdate(UpdateCWSagSwellsEventArgs e)
        {
            if (Update != null)
            {
                Update(this, e);
            }
        }

        /// <summary>
        /// Overwrites any user choice: every channel up to TheNumberOfChannels is enabled, shown
        /// and checked, and the rest are hidden and unchecked. With 3, V4's checkbox and all V4
        /// nominal/threshold controls are hidden. Values above 4 act like 4, and 0 hides every
        /// checkbox.
        /// </summary>
        public void SupplyChannels(int TheNumberOfChannels)
        {
            CheckBox[] CheckBoxes = new CheckBox[] { V1CheckBox, V2CheckBox, V3CheckBox, V4CheckBox };

            for (int i = FirstChannel; i <= MaximumNumberOfChannels; i++)
            {
                bool Visibility = (i <= TheNumberOfChannels);
                CheckBoxes[i - 1].Enabled = Visibility;
                CheckBoxes[i - 1].Visible = Visibility;
                CheckBoxes[i - 1].Checked = Visibility;
            }

            // The V4 controls follow the channel count only; they are not tied to whether
            // V4CheckBox is checked.
            V4NominalLabel.Visible = (TheNumberOfChannels >= 4);
            V4NominalNumberTextBox.Visible = (TheNumberOfChannels >= 4);
            V4NominalUnitLabel.Visible = (TheNumberOfChannels >= 4);
            V4UnderThresholdLabel.Visible = (TheNumberOfChannels >= 4);
            V4UnderThresholdPercentNumberTextBox.Visible = (TheNumberOfChannels >= 4);
            V4UnderThresholdPercentUnitLabel.Visible = (TheNumberOfChannels >= 4);
            V4UnderThresholdValueLabel.Visible = (TheNumberOfChannels >= 4);
            V4OverThresholdLabel.Visible = (TheNumberOfChannels >= 4);
            V4OverThresholdPercentNumberTextBox.Visible = (TheNumberOfChannels >= 4);
            V4OverThresholdPercentUnitLabel.Visible = (TheNumberOfChannels >= 4);
            V4OverThresholdValueLabel.Visible = (TheNumberOfChannels >= 4);
        }

        public void SupplyNominal(double TheNominal, string TheUnit)
        {
            // Setting Text fires the TextChanged handlers wired to these controls, so the
            // threshold labels refresh without an explicit call.
            NominalNumberTextBox.Text = TheNominal.ToString();
            NominalUnitLabel.Text = TheUnit;
        }

        public void SupplyUnderThresholdPercent(double TheUnderThresholdPercent)
        {
            UnderThresholdPercentNumberTextBox.Text = TheUnderThresholdPercent.ToString();
        }

        public void SupplyOverThresholdPercent(double TheOverThresholdPercent)
        {
            OverThresholdPercentNumberTextBox.Text = TheOverThresholdPercent.ToString();
        }

        /// <summary>
        /// Only stores the ratio. Displayed values are not rescaled; UpdateNominal does that and
        /// calls this in the middle of its conversion.
        /// </summary>
        public void SupplyPTRatio(double ThePTRatio)
        {
            PTRatio = ThePTRatio;
        }
        
        public void SupplyV4Nominal(double TheV4Nominal, string TheUnit)
        {
            V4NominalNumberTextBox.Text = TheV4Nominal.ToString();
            V4NominalUnitLabel.Text = TheUnit;
        }

        public void SupplyV4UnderThresholdPercent(double TheV4UnderThresholdPercent)
        {
            V4UnderThresholdPercentNumberTextBox.Text = TheV4UnderThresholdPercent.ToString();
        }

        public void SupplyV4OverThresholdPercent(double TheV4OverThresholdPercent)
        {
            V4OverThresholdPercentNumberTextBox.Text = TheV4OverThresholdPercent.ToString();
        }

        public void SupplyV4PTRatio(double TheV4PTRatio)
        {
            V4PTRatio = TheV4PTRatio;
        }
        
        /// <summary>
        /// Rescales the displayed nominal for a new PT ratio and unit. For example, 120 shown with
        /// stored ratio 1 and a non-kilo unit becomes 120 / 1 = 120; with new ratio 100 it becomes
        /// 12000; if Table.isKilo reports the new unit as kilo, it ends at 12. The percentages
        /// stay, so the absolute thresholds scale with the nominal.
        /// </summary>
        public void UpdateNominal(double ThePTRatio, string TheUnit)
        {
            double Nominal = NominalNumberTextBox.getDouble();
            string Unit = NominalUnitLabel.Text;

            // Convert [Secondary-Value] to [Primary-Value]
            Nominal /= PTRatio;

            // Convert [Kilo/Primary-Value] to [Primary-Value]
            if (Table.isKilo(Unit))
                Nominal *= 1000.0D;

            // Store the new PTRatio value.
            SupplyPTRatio(ThePTRatio);

            // Capture the new unit.
            Unit = TheUnit;

            // Convert [Primary-Value] to [Secondary-Value]
            Nominal *= PTRatio;

            // Convert [Kilo/Primary-Value] from [Primary-Value]
            if (Table.isKilo(Unit))
                Nominal /= 1000.0D;
            
            // Update setup settings.
            if (SelectedSetupSettings != null)
                SelectedSetupSettings = new CWSagSwellEventTabSetupSettings(
                    SelectedSetupSettings.Channels,
                    Nominal, Unit,
                    SelectedSetupSettings.UnderThresholdPercent,
                    SelectedSetupSettings.OverThresholdPercent,
                    SelectedSetupSettings.V4Nominal, SelectedSetupSettings.V4NominalUnit,
                    SelectedSetupSettings.V4UnderThresholdPercent,
                    SelectedSetupSettings.V4OverThresholdPercent,
                    SelectedSetupSettings.WaveformCycles,
                    SelectedSetupSettings.RMSCycles,
                    SelectedSetupSettings.StartTime,
                    SelectedSetupSettings.EndTime
                );

            // Update UI.
            SupplyNominal(Nominal, Unit);
        }

        /// <summary>
        /// Same conversion as UpdateNominal, applied to the V4 nominal, V4PTRatio and the V4 unit;
        /// V1–V3 values stay as stored.
        /// </summary>
        public void UpdateV4Nominal(double TheV4PTRatio, string TheV4Unit)
        {
            double V4Nominal = V4NominalNumberTextBox.getDouble();
            string V4Unit = V4NominalUnitLabel.Text;

            // Convert [Secondary-Value] to [Primary-Value]
            V4Nominal /= V4PTRatio;

            // Convert [Kilo/Primary-Value] to [Primary-Value]
            if (Table.isKilo(V4Unit))
                V4Nominal *= 1000.0D;

            // Store the new PTRatio value.
            SupplyV4PTRatio(TheV4PTRatio);

            // Capture the new unit.
            V4Unit = TheV4Unit;

            // Convert [Primary-Value] to [Secondary-Value]
            V4Nominal *= V4PTRatio;

            // Convert [Kilo/Primary-Value] from [Primary-Value]
            if (Table.isKilo(V4Unit))
                V4Nominal /= 1000.0D;
            
            // Update setup settings.
            if (SelectedSetupSettings != null)
                SelectedSetupSettings = new CWSagSwellEventTabSetupSettings(
                    SelectedSetupSettings.Channels,
                    SelectedSetupSettings.Nominal, SelectedSetupSettings.NominalUnit,
                    SelectedSetupSettings.UnderThresholdPercent,
                    SelectedSetupSettings.OverThresholdPercent,
                    V4Nominal, V4Unit,
                    SelectedSetupSettings.V4UnderThresholdPercent,
                    SelectedSetupSettings.V4OverThresholdPercent,
                    SelectedSetupSettings.WaveformCycles,
                    SelectedSetupSettings.RMSCycles,
                    SelectedSetupSettings.StartTime,
                    SelectedSetupSettings.EndTime
                );

            // Update UI.
            SupplyV4Nominal(V4Nominal, V4Unit);
        }
        
        /// <summary>
        /// If either array is null, builds eight defaults from the current form: over thresholds at
        /// indexes 0–3, then under thresholds at 4–7. Channels 1–3 share the main nominal, and
        /// indexes 3 and 7 use V4. Thresholds and ThresholdsUnits are assigned fields, so the
        /// defaults persist.
        /// </summary>
        public override void SupplyThresholds(double[] TheThresholds, string[] TheThresholdsUnits)
        {
            Thresholds = TheThresholds;
            ThresholdsUnits = TheThresholdsUnits;

            if (Thresholds == null || ThresholdsUnits == null)
            {
                Thresholds = new double[]
                {
                    GetOverThreshold(), GetOverThreshold(), GetOverThreshold(), GetV4OverThreshold(),
                    GetUnderThreshold(), GetUnderThreshold(), GetUnderThreshold(), GetV4UnderThreshold()
                };

                ThresholdsUnits = new string[]
                {
                    NominalUnitLabel.Text, NominalUnitLabel.Text, NominalUnitLabel.Text, V4NominalUnitLabel.Text,
                    NominalUnitLabel.Text, NominalUnitLabel.Text, NominalUnitLabel.Text, V4NominalUnitLabel.Text
                };
            }
            
            SupplyLimits(EventType.SagSwell, Thresholds, ThresholdsUnits);
        }
        
        public override void SupplyEvents(CWEventRecord[] TheEvents, bool HasGPSTimeStamps)
        {
            // The cast requires the open file to be a TSQFile; any other type throws
            // InvalidCastException here.
            TSQFile TSQFile = (TSQFile)PowerView2.Framework.AppContext.File;
            float VScale = TSQFile.GetVScale();
            float V4Scale = TSQFile.GetV4Scale();
            
            // Events is stored before the grid is cleared, and the foreach below casts each
            // element to CWSagSwellEvent, so every record must be of that type.
            Events = TheEvents;
            ClearDataGridView();
            
            string Characteristic;
            string Types;
            float Magnitude;
            float RelativeMagnitude;

            foreach (CWSagSwellEvent Event in Events)
            {
                Event.GetFormatted(out Characteristic, out Types);

                // Rounded to one decimal before the "0.0" formatting. For example, 117.46 becomes
                // 117.5 and is shown as "117.5".
                Magnitude = (float)Math.Round(Event.GetMagnitude(VScale, V4Scale), 1);
                RelativeMagnitude = (float)Math.Round(Event.GetRelativeMagnitude(VScale, V4Scale), 1);

                InsertDataGridViewRow(
                    Event.GetEventNumber(),
                    Event.GetEventTriggerTime().ToString(CWEventRecord.GetTimeFormat(HasGPSTimeStamps)),
                    Characteristic,
                    Types,
                    Magnitude.ToString("0.0"),
                    RelativeMagnitude.ToString("0.0"),
                    true
                );
            }

            // Rows are sorted and columns resized only after every row is inserted;
            // FinishCalculate closes the calculation that UpdateButton_Click opened with
            // StartCalculate.
            SortDataGridView();
            ResizeDataGridView();
            FinishCalculate();
        }

        public override CWEventTabSetupSettings GetSetupSettings()
        {
            return SelectedSetupSettings;
        }

        /// <summary>
        /// Returns a copy whose time window is the overlap of the stored window and the given one,
        /// converted with ToDaysOffset. For example, stored 10–20 and given 12–25 give 12–20.
        /// Returns null when nothing is selected and leaves SelectedSetupSettings unchanged.
        /// </summary>
        public override CWEventTabSetupSettings GetSetupSettings(DateTime StartTime, DateTime FinishTime)
        {
            CWSagSwellEventTabSetupSettings SetupSettings = null;

            if (SelectedSetupSettings != null)
            {
                SetupSettings = new CWSagSwellEventTabSetupSettings(
                    SelectedSetupSettings.Channels,
                    SelectedSetupSettings.Nominal, SelectedSetupSettings.NominalUnit,
                    SelectedSetupSettings.UnderThresholdPercent,
                    SelectedSetupSettings.OverThresholdPercent,
                    SelectedSetupSettings.V4Nominal, SelectedSetupSettings.V4NominalUnit,
                    SelectedSetupSettings.V4UnderThresholdPercent,
                    SelectedSetupSettings.V4OverThresholdPercent,
                    SelectedSetupSettings.WaveformCycles,
                    SelectedSetupSettings.RMSCycles,
                    Math.Max(SelectedSetupSettings.StartTime, StartTime.ToDaysOffset()),
                    Math.Min(SelectedSetupSettings.EndTime, FinishTime.ToDaysOffset())
                );
            }

            return SetupSettings;
        }

        /// <summary>
        /// A null argument clears SelectedSetupSettings but leaves the form as it was. An argument
        /// of another settings type throws on the cast.
        /// </summary>
        public override void SetSetupSettings(CWEventTabSetupSettings SetupSettings)
        {
            CheckBox[] CheckBoxes = new CheckBox[] { V1CheckBox, V2CheckBox, V3CheckBox, V4CheckBox };

            SelectedSetupSettings = (CWSagSwellEventTabSetupSettings)SetupSettings;

            if (SelectedSetupSettings != null)
            {
                foreach (CheckBox CheckBox in CheckBoxes)
                    CheckBox.Checked = false;

                // Channels are 1-based; a stored channel outside 1–4 would index past the checkbox
                // array.
                foreach (int Channel in SelectedSetupSettings.Channels)
                    CheckBoxes[Channel - 1].Checked = true;

                // The displayed unit wins: a stored nominal is converted into it. For example,
                // 13.8 in a kilo unit shown under a non-kilo label becomes 13800. Percentages need
                // no conversion.
                bool IsDisplayedInKilo = Table.isKilo(NominalUnitLabel.Text);
                bool IsSelectedInKilo = Table.isKilo(SelectedSetupSettings.NominalUnit);
                
                bool IsV4DisplayedInKilo = Table.isKilo(V4NominalUnitLabel.Text);
                bool IsV4SelectedInKilo = Table.isKilo(SelectedSetupSettings.V4NominalUnit);

                double Nominal = SelectedSetupSettings.Nominal;
                double UnderThresholdPercent = SelectedSetupSettings.UnderThresholdPercent;
                double OverThresholdPercent = SelectedSetupSettings.OverThresholdPercent;
                
                double V4Nominal = SelectedSetupSettings.V4Nominal;
                double V4UnderThresholdPercent = SelectedSetupSettings.V4UnderThresholdPercent;
                double V4OverThresholdPercent = SelectedSetupSettings.V4OverThresholdPercent;

                if (IsDisplayedInKilo && !IsSelectedInKilo)
                    Nominal /= 1000.0D;
                else if (!IsDisplayedInKilo && IsSelectedInKilo)
                    Nominal *= 1000.0D;
                    
                if (IsV4DisplayedInKilo && !IsV4SelectedInKilo)
                    V4Nominal /= 1000.0D;
                else if (!IsV4DisplayedInKilo && IsV4SelectedInKilo)
                    V4Nominal *= 1000.0D;

                // These assignments fire TextChanged, which refreshes the absolute threshold
                // labels.
                NominalNumberTextBox.Text = Nominal.ToString();
                UnderThresholdPercentNumberTextBox.Text = UnderThresholdPercent.ToString();
                OverThresholdPercentNumberTextBox.Text = OverThresholdPercent.ToString();

                V4NominalNumberTextBox.Text = V4Nominal.ToString();
                V4UnderThresholdPercentNumberTextBox.Text = V4UnderThresholdPercent.ToString();
                V4OverThresholdPercentNumberTextBox.Text = V4OverThresholdPercent.ToString();
                
                // Assigning a boxed int matches the boxed items added in Initialize by value.
                WaveformCyclesComboBox.SelectedItem = SelectedSetupSettings.WaveformCycles;
                RMSCyclesComboBox.SelectedItem = SelectedSetupSettings.RMSCycles;

                // The time range form is set first so UpdateTimeTrackers works from the restored
                // start and end.
                TimeRangeForm.SetTimeSpan(SelectedSetupSettings.StartTime, SelectedSetupSettings.EndTime, TotalXData);
                UpdateTimeTrackers();
            }
        }

        /// <summary>
        /// This and the seven handlers below all call UpdateThresholdValues, which recomputes all
        /// four threshold labels.
        /// </summary>
        private void NominalNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }

        private void NominalUnitLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }

        private void UnderThresholdPercentNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }

        private void OverThresholdPercentNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }
        
        private void V4NominalNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }

        private void V4NominalUnitLabel_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }

        private void V4UnderThresholdPercentNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }

        private void V4OverThresholdPercentNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateThresholdValues();
        }
        
        /// <summary>
        /// Snapshots the form into SelectedSetupSettings and raises Update. StartCalculate runs
        /// first; SupplyEvents later calls the matching FinishCalculate.
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            CheckBox[] CheckBoxes = new CheckBox[] { V1CheckBox, V2CheckBox, V3CheckBox, V4CheckBox };
            System.Collections.Generic.List<int> Channels = new System.Collections.Generic.List<int>();

            StartCalculate();

            // Collects the checked channels as 1-based numbers, e.g. V1 and V3 checked give [1,
            // 3]; hidden, unchecked boxes are skipped.
            for (int i = 1; i <= 4; i++)
            {
                if (CheckBoxes[i - 1].Checked)
                    Channels.Add(i);
            }

            double Nominal = NominalNumberTextBox.getDouble();
            double UnderThresholdPercent = UnderThresholdPercentNumberTextBox.getDouble();
            double OverThresholdPercent = OverThresholdPercentNumberTextBox.getDouble();

            double V4Nominal = V4NominalNumberTextBox.getDouble();
            double V4UnderThresholdPercent = V4UnderThresholdPercentNumberTextBox.getDouble();
            double V4OverThresholdPercent = V4OverThresholdPercentNumberTextBox.getDouble();

            // Unboxes the selected ints; this depends on Initialize having given each combo a
            // selection.
            int WaveformCycles = (int)WaveformCyclesComboBox.SelectedItem;
            int RMSCycles = (int)RMSCyclesComboBox.SelectedItem;

            // The record range is captured now, while the settings below keep the time window
            // through CurrentStartTime and CurrentEndTime.
            int SelectedStartRecord = CurrentStartRecord;
            int SelectedNumberOfRecords = CurrentNumberOfRecords;
            
            // The settings keep nominals, units and percentages, so SetSetupSettings can restore
            // the form later.
            SelectedSetupSettings = new CWSagSwellEventTabSetupSettings(
                Channels.ToArray(),
                Nominal, NominalUnitLabel.Text,
                UnderThresholdPercent,
                OverThresholdPercent,
                V4Nominal, V4NominalUnitLabel.Text,
                V4UnderThresholdPercent,
                V4OverThresholdPercent,
                WaveformCycles,
                RMSCycles,
                CurrentStartTime,
                CurrentEndTime
            );

            // The event carries absolute thresholds from the Get…Threshold methods rather than
            // percentages, with the channel list built above.
            OnUpdate(new UpdateCWSagSwellsEventArgs
                (Channels.ToArray(), GetUnderThreshold(), GetOverThreshold(), GetV4UnderThreshold(), GetV4OverThreshold(), WaveformCycles, RMSCycles, SelectedStartRecord, SelectedNumberOfRecords)
            );
        }

        #endregion

        #region [ Events ]

        /// <summary>
        /// Raised by OnUpdate when the Update button is clicked.
        /// </summary>
        public event UpdateCWSagSwellsEventHandler Update;

        #endregion
    }
}
