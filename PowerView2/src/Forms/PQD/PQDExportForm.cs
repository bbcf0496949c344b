/*
 * Presents a PQDIF export dialog, built on SaveSegmentForm, in which one export kind is picked
 * from trend, waveform, harmonics, events, calculated events and IEC, with a Setup button for four
 * of them. Four setup sub-forms live as long as the dialog. SetFile passes one file to all of
 * them, and each Setup button shows its sub-form modally. The Get methods read the results back
 * from those sub-forms. The caller enables and pre-checks options through the Set methods, shows
 * the dialog, then reads which radio button is checked and the matching sub-form settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Elements.PQD.Mode;

namespace PowerView2.Forms.PQD
{
    public class PQDExportForm : SaveSegmentForm
    {
        private IContainer components;

        private RadioButton TrendRadioButton;
        private RadioButton WaveformRadioButton;
        private RadioButton HarmonicsRadioButton;
        private Button HarmonicsSetupButton;
        private RadioButton EventsRadioButton;
        private RadioButton IECRadioButton;
        private Button IECSetupButton;
        private Button TrendSetupButton;
        private Button WaveformSetupButton;
        private RadioButton CalculatedEventsRadioButton;

        /// <summary>
        /// Created once with the form and reused. A modal form closed after ShowDialog is hidden
        /// rather than disposed, so its settings stay in place for the getters and for later
        /// openings.
        /// </summary>
        private PQDTrendForm MainPQDTrendForm = new PQDTrendForm();
        private PQDWaveformForm MainPQDWaveformForm = new PQDWaveformForm();
        private PQDHarmonicsForm MainPQDHarmonicsForm = new PQDHarmonicsForm();
        private PQDIECForm MainPQDIECForm = new PQDIECForm();

        public PQDExportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Supplies the file to every sub-form and shows the trend and waveform Setup buttons only
        /// when Constants.I4Mode.IsComboBoxEnabled returns true. SetTrendEnabled and
        /// SetWaveformEnabled also set those buttons' Visible, so whichever call runs last decides.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            bool I4Exists = false;
            I4Exists = Constants.I4Mode.IsComboBoxEnabled(TheFile, null);

            MainPQDTrendForm.SetFile(TheFile);
            MainPQDWaveformForm.SetFile(TheFile);
            MainPQDHarmonicsForm.SetFile(TheFile);
            MainPQDIECForm.SetFile(TheFile);
            TrendSetupButton.Visible = I4Exists;
            WaveformSetupButton.Visible = I4Exists;
        }

        /// <summary>
        /// Reads the trend sub-form's stored value directly, so it returns whatever that form holds
        /// even if its Setup dialog was never opened.
        /// </summary>
        public Constants.I4Mode GetTrendI4Mode()
        {
            return MainPQDTrendForm.Value;
        }

        public Constants.I4Mode GetWaveformI4Mode()
        {
            return MainPQDWaveformForm.Value;
        }

        public double[] GetHarmonics()
        {
            return MainPQDHarmonicsForm.GetHarmonics();
        }

        public Constants.HarmonicResolution GetHarmonicResolution()
        {
            return MainPQDHarmonicsForm.GetHarmonicResolution();
        }

        public Constants.HarmonicMode GetHarmonicMode()
        {
            return MainPQDHarmonicsForm.GetHarmonicMode();
        }

        public Constants.AggregationPeriod GetHarmonicAggregationPeriod()
        {
            return MainPQDHarmonicsForm.Period;
        }

        public Constants.I4Mode GetHarmonicI4Mode()
        {
            return MainPQDHarmonicsForm.I4;
        }

        public PQDIECExportMode GetIECExportMode()
        {
            return MainPQDIECForm.Value;
        }

        /// <summary>
        /// Visible follows Enabled, so disabling an option hides its radio button and Setup button
        /// instead of greying them out.
        /// </summary>
        public void SetTrendEnabled(bool Enabled)
        {
            TrendRadioButton.Enabled = Enabled;
            TrendRadioButton.Visible = TrendRadioButton.Enabled;
            TrendSetupButton.Visible = TrendRadioButton.Enabled;
        }

        public void SetWaveformEnabled(bool Enabled)
        {
            WaveformRadioButton.Enabled = Enabled;
            WaveformRadioButton.Visible = WaveformRadioButton.Enabled;
            WaveformSetupButton.Visible = WaveformRadioButton.Enabled;
        }

        public void SetHarmonicsEnabled(bool Enabled)
        {
            HarmonicsRadioButton.Enabled = Enabled;
            HarmonicsRadioButton.Visible = HarmonicsRadioButton.Enabled;
            HarmonicsSetupButton.Visible = HarmonicsRadioButton.Enabled;
        }

        /// <summary>
        /// Events and calculated events have no Setup button, so only the radio button is toggled.
        /// </summary>
        public void SetEventsEnabled(bool Enabled)
        {
            EventsRadioButton.Enabled = Enabled;
            EventsRadioButton.Visible = EventsRadioButton.Enabled;
        }

        public void SetCalculatedEventsEnabled(bool Enabled)
        {
            CalculatedEventsRadioButton.Enabled = Enabled;
            CalculatedEventsRadioButton.Visible = CalculatedEventsRadioButton.Enabled;
        }

        public void SetIECEnabled(bool Enabled)
        {
            IECRadioButton.Enabled = Enabled;
            IECRadioButton.Visible = IECRadioButton.Enabled;
            IECSetupButton.Visible = IECRadioButton.Enabled;
        }

        /// <summary>
        /// All radio buttons share the form as their container, so checking one unchecks the others
        /// and at most one of these Get methods returns true.
        /// </summary>
        public bool GetTrendChecked()
        {
            return TrendRadioButton.Checked;
        }

        public bool GetWaveformChecked()
        {
            return WaveformRadioButton.Checked;
        }

        public bool GetHarmonicsChecked()
        {
            return HarmonicsRadioButton.Checked;
        }

        public bool GetEventsChecked()
        {
            return EventsRadioButton.Checked;
        }

        public bool GetCalculatedEventsChecked()
        {
            return CalculatedEventsRadioButton.Checked;
        }

        public bool GetIECChecked()
        {
            return IECRadioButton.Checked;
        }

        public void SetTrendChecked(bool Checked)
        {
            TrendRadioButton.Checked = Checked;
        }

        public void SetWaveformChecked(bool Checked)
        {
            WaveformRadioButton.Checked = Checked;
        }

        public void SetHarmonicsChecked(bool Checked)
        {
            HarmonicsRadioButton.Checked = Checked;
        }

        public void SetEventsChecked(bool Checked)
        {
            EventsRadioButton.Checked = Checked;
        }

        public void SetCalculatedEventsChecked(bool Checked)
        {
            CalculatedEventsRadioButton.Checked = Checked;
        }

        public void SetIECChecked(bool Checked)
        {
            IECRadioButton.Checked = Checked;
        }

        /// <summary>
        /// Enables only the Setup button beside the checked radio button.
        /// CalculatedEventsRadioButton is not wired to this handler. Checking it still runs the
        /// handler through the CheckedChanged of the wired button it unchecks, which leaves every
        /// Setup button disabled.
        /// </summary>
        void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            TrendSetupButton.Enabled = TrendRadioButton.Checked;
            WaveformSetupButton.Enabled = WaveformRadioButton.Checked;
            HarmonicsSetupButton.Enabled = HarmonicsRadioButton.Checked;
            IECSetupButton.Enabled = IECRadioButton.Checked;
        }

        void TrendSetupButton_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked here; whatever the sub-form holds afterwards is
            // what the getters return.
            MainPQDTrendForm.ShowDialog();
        }

        void WaveformSetupButton_Click(object sender, EventArgs e)
        {
            MainPQDWaveformForm.ShowDialog();
        }

        void HarmonicsSetupButton_Click(object sender, EventArgs e)
        {
            MainPQDHarmonicsForm.ShowDialog();
        }

        void IECSetupButton_Click(object sender, EventArgs e)
        {
            MainPQDIECForm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the radio buttons out in one column at x=112, 23 pixels apart, with Setup buttons
        /// at x=203 beside trend, waveform, harmonics and IEC. It also moves the inherited okButton
        /// and cancelButton to the lower right. Each SetChildIndex call brings its control to the
        /// front of the z-order in turn.
        /// </summary>
        private void InitializeComponent()
        {
            this.TrendRadioButton = new System.Windows.Forms.RadioButton();
            this.WaveformRadioButton = new System.Windows.Forms.RadioButton();
            this.HarmonicsRadioButton = new System.Windows.Forms.RadioButton();
            this.HarmonicsSetupButton = new System.Windows.Forms.Button();
            this.EventsRadioButton = new System.Windows.Forms.RadioButton();
            this.IECRadioButton = new System.Windows.Forms.RadioButton();
            this.IECSetupButton = new System.Windows.Forms.Button();
            this.TrendSetupButton = new System.Windows.Forms.Button();
            this.WaveformSetupButton = new System.Windows.Forms.Button();
            this.CalculatedEventsRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(365, 336);
            this.okButton.TabIndex = 32;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(446, 336);
            this.cancelButton.TabIndex = 33;
            // 
            // TrendRadioButton
            // 
            this.TrendRadioButton.AutoSize = true;
            this.TrendRadioButton.Location = new System.Drawing.Point(112, 183);
            this.TrendRadioButton.Name = "TrendRadioButton";
            this.TrendRadioButton.Size = new System.Drawing.Size(53, 17);
            this.TrendRadioButton.TabIndex = 22;
            this.TrendRadioButton.Text = "Trend";
            this.TrendRadioButton.UseVisualStyleBackColor = true;
            this.TrendRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // WaveformRadioButton
            // 
            this.WaveformRadioButton.AutoSize = true;
            this.WaveformRadioButton.Location = new System.Drawing.Point(112, 206);
            this.WaveformRadioButton.Name = "WaveformRadioButton";
            this.WaveformRadioButton.Size = new System.Drawing.Size(74, 17);
            this.WaveformRadioButton.TabIndex = 24;
            this.WaveformRadioButton.Text = "Waveform";
            this.WaveformRadioButton.UseVisualStyleBackColor = true;
            this.WaveformRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // HarmonicsRadioButton
            // 
            this.HarmonicsRadioButton.AutoSize = true;
            this.HarmonicsRadioButton.Location = new System.Drawing.Point(112, 229);
            this.HarmonicsRadioButton.Name = "HarmonicsRadioButton";
            this.HarmonicsRadioButton.Size = new System.Drawing.Size(75, 17);
            this.HarmonicsRadioButton.TabIndex = 26;
            this.HarmonicsRadioButton.Text = "Harmonics";
            this.HarmonicsRadioButton.UseVisualStyleBackColor = true;
            this.HarmonicsRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // HarmonicsSetupButton
            // 
            this.HarmonicsSetupButton.Location = new System.Drawing.Point(203, 226);
            this.HarmonicsSetupButton.Name = "HarmonicsSetupButton";
            this.HarmonicsSetupButton.Size = new System.Drawing.Size(75, 23);
            this.HarmonicsSetupButton.TabIndex = 27;
            this.HarmonicsSetupButton.Text = "Setup";
            this.HarmonicsSetupButton.UseVisualStyleBackColor = true;
            this.HarmonicsSetupButton.Click += new System.EventHandler(this.HarmonicsSetupButton_Click);
            // 
            // EventsRadioButton
            // 
            this.EventsRadioButton.AutoSize = true;
            this.EventsRadioButton.Location = new System.Drawing.Point(112, 252);
            this.EventsRadioButton.Name = "EventsRadioButton";
            this.EventsRadioButton.Size = new System.Drawing.Size(58, 17);
            this.EventsRadioButton.TabIndex = 28;
            this.EventsRadioButton.TabStop = true;
            this.EventsRadioButton.Text = "Events";
            this.EventsRadioButton.UseVisualStyleBackColor = true;
            this.EventsRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // IECRadioButton
            // 
            this.IECRadioButton.AutoSize = true;
            this.IECRadioButton.Location = new System.Drawing.Point(112, 298);
            this.IECRadioButton.Name = "IECRadioButton";
            this.IECRadioButton.Size = new System.Drawing.Size(42, 17);
            this.IECRadioButton.TabIndex = 30;
            this.IECRadioButton.TabStop = true;
            this.IECRadioButton.Text = "IEC";
            this.IECRadioButton.UseVisualStyleBackColor = true;
            this.IECRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // IECSetupButton
            // 
            this.IECSetupButton.Location = new System.Drawing.Point(203, 295);
            this.IECSetupButton.Name = "IECSetupButton";
            this.IECSetupButton.Size = new System.Drawing.Size(75, 23);
            this.IECSetupButton.TabIndex = 31;
            this.IECSetupButton.Text = "Setup";
            this.IECSetupButton.UseVisualStyleBackColor = true;
            this.IECSetupButton.Click += new System.EventHandler(this.IECSetupButton_Click);
            // 
            // TrendSetupButton
            // 
            this.TrendSetupButton.Location = new System.Drawing.Point(203, 180);
            this.TrendSetupButton.Name = "TrendSetupButton";
            this.TrendSetupButton.Size = new System.Drawing.Size(75, 23);
            this.TrendSetupButton.TabIndex = 23;
            this.TrendSetupButton.Text = "Setup";
            this.TrendSetupButton.UseVisualStyleBackColor = true;
            this.TrendSetupButton.Click += new System.EventHandler(this.TrendSetupButton_Click);
            // 
            // WaveformSetupButton
            // 
            this.WaveformSetupButton.Location = new System.Drawing.Point(203, 203);
            this.WaveformSetupButton.Name = "WaveformSetupButton";
            this.WaveformSetupButton.Size = new System.Drawing.Size(75, 23);
            this.WaveformSetupButton.TabIndex = 25;
            this.WaveformSetupButton.Text = "Setup";
            this.WaveformSetupButton.UseVisualStyleBackColor = true;
            this.WaveformSetupButton.Click += new System.EventHandler(this.WaveformSetupButton_Click);
            // 
            // CalculatedEventsRadioButton
            // 
            this.CalculatedEventsRadioButton.AutoSize = true;
            this.CalculatedEventsRadioButton.Location = new System.Drawing.Point(112, 275);
            this.CalculatedEventsRadioButton.Name = "CalculatedEventsRadioButton";
            this.CalculatedEventsRadioButton.Size = new System.Drawing.Size(111, 17);
            this.CalculatedEventsRadioButton.TabIndex = 29;
            this.CalculatedEventsRadioButton.TabStop = true;
            this.CalculatedEventsRadioButton.Text = "Calculated Events";
            this.CalculatedEventsRadioButton.UseVisualStyleBackColor = true;
            // 
            // PQDExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 371);
            this.Controls.Add(this.CalculatedEventsRadioButton);
            this.Controls.Add(this.WaveformSetupButton);
            this.Controls.Add(this.TrendSetupButton);
            this.Controls.Add(this.IECSetupButton);
            this.Controls.Add(this.IECRadioButton);
            this.Controls.Add(this.EventsRadioButton);
            this.Controls.Add(this.HarmonicsSetupButton);
            this.Controls.Add(this.HarmonicsRadioButton);
            this.Controls.Add(this.WaveformRadioButton);
            this.Controls.Add(this.TrendRadioButton);
            this.Name = "PQDExportForm";
            this.Text = "PQDIF";
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.TrendRadioButton, 0);
            this.Controls.SetChildIndex(this.WaveformRadioButton, 0);
            this.Controls.SetChildIndex(this.HarmonicsRadioButton, 0);
            this.Controls.SetChildIndex(this.HarmonicsSetupButton, 0);
            this.Controls.SetChildIndex(this.EventsRadioButton, 0);
            this.Controls.SetChildIndex(this.IECRadioButton, 0);
            this.Controls.SetChildIndex(this.IECSetupButton, 0);
            this.Controls.SetChildIndex(this.TrendSetupButton, 0);
            this.Controls.SetChildIndex(this.WaveformSetupButton, 0);
            this.Controls.SetChildIndex(this.CalculatedEventsRadioButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
