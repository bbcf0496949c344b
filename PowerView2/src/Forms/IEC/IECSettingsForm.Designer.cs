namespace PowerView2.Forms.IEC
{
    partial class IECSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MeasurementsGroupBox = new System.Windows.Forms.GroupBox();
            this.FlagsCheckBox = new System.Windows.Forms.CheckBox();
            this.FrequencyCheckBox = new System.Windows.Forms.CheckBox();
            this.VMagnitudeCheckBox = new System.Windows.Forms.CheckBox();
            this.FlickerCheckBox = new System.Windows.Forms.CheckBox();
            this.VUnbalanceCheckBox = new System.Windows.Forms.CheckBox();
            this.VTHDCheckBox = new System.Windows.Forms.CheckBox();
            this.VHarmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.VInterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.RVCCheckBox = new System.Windows.Forms.CheckBox();
            this.MSVCheckBox = new System.Windows.Forms.CheckBox();
            this.IMagnitudeCheckBox = new System.Windows.Forms.CheckBox();
            this.IUnbalanceCheckBox = new System.Windows.Forms.CheckBox();
            this.IHarmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.IInterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.ITHDCheckBox = new System.Windows.Forms.CheckBox();
            this.SettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.UdinLabel = new System.Windows.Forms.Label();
            this.UdinTextBox = new PowerView2.NumberTextBox();
            this.DipLabel = new System.Windows.Forms.Label();
            this.DipTextBox = new PowerView2.NumberTextBox();
            this.SwellLabel = new System.Windows.Forms.Label();
            this.SwellTextBox = new PowerView2.NumberTextBox();
            this.HysteresisLabel = new System.Windows.Forms.Label();
            this.HysteresisTextBox = new PowerView2.NumberTextBox();
            this.InterruptLabel = new System.Windows.Forms.Label();
            this.InterruptTextBox = new PowerView2.NumberTextBox();
            this.InterruptHysteresisLabel = new System.Windows.Forms.Label();
            this.InterruptHysteresisTextBox = new PowerView2.NumberTextBox();
            this.RVCThresholdLabel = new System.Windows.Forms.Label();
            this.RVCThresholdTextBox = new PowerView2.NumberTextBox();
            this.RVCHysteresisLabel = new System.Windows.Forms.Label();
            this.RVCHysteresisTextBox = new PowerView2.NumberTextBox();
            this.MSVThresholdLabel = new System.Windows.Forms.Label();
            this.MSVThresholdTextBox = new PowerView2.NumberTextBox();
            this.MSVFrequencyLabel = new System.Windows.Forms.Label();
            this.MSVFrequencyTextBox = new PowerView2.NumberTextBox();
            this.MSVLengthLabel = new System.Windows.Forms.Label();
            this.MSVLengthTextBox = new PowerView2.NumberTextBox();
            this.HarmonicsButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.MeasurementsGroupBox.SuspendLayout();
            this.SettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MeasurementsGroupBox
            // 
            this.MeasurementsGroupBox.Controls.Add(this.FlagsCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.FrequencyCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.VMagnitudeCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.FlickerCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.VUnbalanceCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.VTHDCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.VHarmonicsCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.VInterharmonicsCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.RVCCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.MSVCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.IMagnitudeCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.IUnbalanceCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.IHarmonicsCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.IInterharmonicsCheckBox);
            this.MeasurementsGroupBox.Controls.Add(this.ITHDCheckBox);
            this.MeasurementsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.MeasurementsGroupBox.Name = "MeasurementsGroupBox";
            this.MeasurementsGroupBox.Size = new System.Drawing.Size(230, 355);
            this.MeasurementsGroupBox.TabIndex = 0;
            this.MeasurementsGroupBox.TabStop = false;
            this.MeasurementsGroupBox.Text = "Measurements";
            // 
            // FlagsCheckBox
            // 
            this.FlagsCheckBox.AutoSize = true;
            this.FlagsCheckBox.Location = new System.Drawing.Point(10, 20);
            this.FlagsCheckBox.Name = "FlagsCheckBox";
            this.FlagsCheckBox.TabIndex = 0;
            this.FlagsCheckBox.Text = "Flags (dips, swells, interruptions)";
            // 
            // FrequencyCheckBox
            // 
            this.FrequencyCheckBox.AutoSize = true;
            this.FrequencyCheckBox.Location = new System.Drawing.Point(10, 42);
            this.FrequencyCheckBox.Name = "FrequencyCheckBox";
            this.FrequencyCheckBox.TabIndex = 1;
            this.FrequencyCheckBox.Text = "Power frequency";
            // 
            // VMagnitudeCheckBox
            // 
            this.VMagnitudeCheckBox.AutoSize = true;
            this.VMagnitudeCheckBox.Location = new System.Drawing.Point(10, 64);
            this.VMagnitudeCheckBox.Name = "VMagnitudeCheckBox";
            this.VMagnitudeCheckBox.TabIndex = 2;
            this.VMagnitudeCheckBox.Text = "Voltage magnitude";
            // 
            // FlickerCheckBox
            // 
            this.FlickerCheckBox.AutoSize = true;
            this.FlickerCheckBox.Location = new System.Drawing.Point(10, 86);
            this.FlickerCheckBox.Name = "FlickerCheckBox";
            this.FlickerCheckBox.TabIndex = 3;
            this.FlickerCheckBox.Text = "Flicker";
            // 
            // VUnbalanceCheckBox
            // 
            this.VUnbalanceCheckBox.AutoSize = true;
            this.VUnbalanceCheckBox.Location = new System.Drawing.Point(10, 108);
            this.VUnbalanceCheckBox.Name = "VUnbalanceCheckBox";
            this.VUnbalanceCheckBox.TabIndex = 4;
            this.VUnbalanceCheckBox.Text = "Voltage unbalance";
            // 
            // VTHDCheckBox
            // 
            this.VTHDCheckBox.AutoSize = true;
            this.VTHDCheckBox.Location = new System.Drawing.Point(10, 130);
            this.VTHDCheckBox.Name = "VTHDCheckBox";
            this.VTHDCheckBox.TabIndex = 5;
            this.VTHDCheckBox.Text = "Voltage THD";
            // 
            // VHarmonicsCheckBox
            // 
            this.VHarmonicsCheckBox.AutoSize = true;
            this.VHarmonicsCheckBox.Location = new System.Drawing.Point(10, 152);
            this.VHarmonicsCheckBox.Name = "VHarmonicsCheckBox";
            this.VHarmonicsCheckBox.TabIndex = 6;
            this.VHarmonicsCheckBox.Text = "Voltage harmonics";
            // 
            // VInterharmonicsCheckBox
            // 
            this.VInterharmonicsCheckBox.AutoSize = true;
            this.VInterharmonicsCheckBox.Location = new System.Drawing.Point(10, 174);
            this.VInterharmonicsCheckBox.Name = "VInterharmonicsCheckBox";
            this.VInterharmonicsCheckBox.TabIndex = 7;
            this.VInterharmonicsCheckBox.Text = "Voltage interharmonics";
            // 
            // RVCCheckBox
            // 
            this.RVCCheckBox.AutoSize = true;
            this.RVCCheckBox.Location = new System.Drawing.Point(10, 196);
            this.RVCCheckBox.Name = "RVCCheckBox";
            this.RVCCheckBox.TabIndex = 8;
            this.RVCCheckBox.Text = "Rapid voltage changes";
            // 
            // MSVCheckBox
            // 
            this.MSVCheckBox.AutoSize = true;
            this.MSVCheckBox.Location = new System.Drawing.Point(10, 218);
            this.MSVCheckBox.Name = "MSVCheckBox";
            this.MSVCheckBox.TabIndex = 9;
            this.MSVCheckBox.Text = "Mains signalling voltage";
            // 
            // IMagnitudeCheckBox
            // 
            this.IMagnitudeCheckBox.AutoSize = true;
            this.IMagnitudeCheckBox.Location = new System.Drawing.Point(10, 240);
            this.IMagnitudeCheckBox.Name = "IMagnitudeCheckBox";
            this.IMagnitudeCheckBox.TabIndex = 10;
            this.IMagnitudeCheckBox.Text = "Current magnitude";
            // 
            // IUnbalanceCheckBox
            // 
            this.IUnbalanceCheckBox.AutoSize = true;
            this.IUnbalanceCheckBox.Location = new System.Drawing.Point(10, 262);
            this.IUnbalanceCheckBox.Name = "IUnbalanceCheckBox";
            this.IUnbalanceCheckBox.TabIndex = 11;
            this.IUnbalanceCheckBox.Text = "Current unbalance";
            // 
            // IHarmonicsCheckBox
            // 
            this.IHarmonicsCheckBox.AutoSize = true;
            this.IHarmonicsCheckBox.Location = new System.Drawing.Point(10, 284);
            this.IHarmonicsCheckBox.Name = "IHarmonicsCheckBox";
            this.IHarmonicsCheckBox.TabIndex = 12;
            this.IHarmonicsCheckBox.Text = "Current harmonics";
            // 
            // IInterharmonicsCheckBox
            // 
            this.IInterharmonicsCheckBox.AutoSize = true;
            this.IInterharmonicsCheckBox.Location = new System.Drawing.Point(10, 306);
            this.IInterharmonicsCheckBox.Name = "IInterharmonicsCheckBox";
            this.IInterharmonicsCheckBox.TabIndex = 13;
            this.IInterharmonicsCheckBox.Text = "Current interharmonics";
            // 
            // ITHDCheckBox
            // 
            this.ITHDCheckBox.AutoSize = true;
            this.ITHDCheckBox.Location = new System.Drawing.Point(10, 328);
            this.ITHDCheckBox.Name = "ITHDCheckBox";
            this.ITHDCheckBox.TabIndex = 14;
            this.ITHDCheckBox.Text = "Current THD";
            // 
            // SettingsGroupBox
            // 
            this.SettingsGroupBox.Controls.Add(this.UdinLabel);
            this.SettingsGroupBox.Controls.Add(this.UdinTextBox);
            this.SettingsGroupBox.Controls.Add(this.DipLabel);
            this.SettingsGroupBox.Controls.Add(this.DipTextBox);
            this.SettingsGroupBox.Controls.Add(this.SwellLabel);
            this.SettingsGroupBox.Controls.Add(this.SwellTextBox);
            this.SettingsGroupBox.Controls.Add(this.HysteresisLabel);
            this.SettingsGroupBox.Controls.Add(this.HysteresisTextBox);
            this.SettingsGroupBox.Controls.Add(this.InterruptLabel);
            this.SettingsGroupBox.Controls.Add(this.InterruptTextBox);
            this.SettingsGroupBox.Controls.Add(this.InterruptHysteresisLabel);
            this.SettingsGroupBox.Controls.Add(this.InterruptHysteresisTextBox);
            this.SettingsGroupBox.Controls.Add(this.RVCThresholdLabel);
            this.SettingsGroupBox.Controls.Add(this.RVCThresholdTextBox);
            this.SettingsGroupBox.Controls.Add(this.RVCHysteresisLabel);
            this.SettingsGroupBox.Controls.Add(this.RVCHysteresisTextBox);
            this.SettingsGroupBox.Controls.Add(this.MSVThresholdLabel);
            this.SettingsGroupBox.Controls.Add(this.MSVThresholdTextBox);
            this.SettingsGroupBox.Controls.Add(this.MSVFrequencyLabel);
            this.SettingsGroupBox.Controls.Add(this.MSVFrequencyTextBox);
            this.SettingsGroupBox.Controls.Add(this.MSVLengthLabel);
            this.SettingsGroupBox.Controls.Add(this.MSVLengthTextBox);
            this.SettingsGroupBox.Controls.Add(this.HarmonicsButton);
            this.SettingsGroupBox.Location = new System.Drawing.Point(250, 12);
            this.SettingsGroupBox.Name = "SettingsGroupBox";
            this.SettingsGroupBox.Size = new System.Drawing.Size(290, 355);
            this.SettingsGroupBox.TabIndex = 1;
            this.SettingsGroupBox.TabStop = false;
            this.SettingsGroupBox.Text = "Settings";
            // 
            // UdinLabel
            // 
            this.UdinLabel.AutoSize = true;
            this.UdinLabel.Location = new System.Drawing.Point(10, 23);
            this.UdinLabel.Name = "UdinLabel";
            this.UdinLabel.Text = "Udin (V):";
            // 
            // UdinTextBox
            // 
            this.UdinTextBox.Location = new System.Drawing.Point(200, 20);
            this.UdinTextBox.Name = "UdinTextBox";
            this.UdinTextBox.Size = new System.Drawing.Size(75, 20);
            this.UdinTextBox.TabIndex = 0;
            // 
            // DipLabel
            // 
            this.DipLabel.AutoSize = true;
            this.DipLabel.Location = new System.Drawing.Point(10, 49);
            this.DipLabel.Name = "DipLabel";
            this.DipLabel.Text = "Dip threshold (% Udin):";
            // 
            // DipTextBox
            // 
            this.DipTextBox.Location = new System.Drawing.Point(200, 46);
            this.DipTextBox.Name = "DipTextBox";
            this.DipTextBox.Size = new System.Drawing.Size(75, 20);
            this.DipTextBox.TabIndex = 1;
            // 
            // SwellLabel
            // 
            this.SwellLabel.AutoSize = true;
            this.SwellLabel.Location = new System.Drawing.Point(10, 75);
            this.SwellLabel.Name = "SwellLabel";
            this.SwellLabel.Text = "Swell threshold (% Udin):";
            // 
            // SwellTextBox
            // 
            this.SwellTextBox.Location = new System.Drawing.Point(200, 72);
            this.SwellTextBox.Name = "SwellTextBox";
            this.SwellTextBox.Size = new System.Drawing.Size(75, 20);
            this.SwellTextBox.TabIndex = 2;
            // 
            // HysteresisLabel
            // 
            this.HysteresisLabel.AutoSize = true;
            this.HysteresisLabel.Location = new System.Drawing.Point(10, 101);
            this.HysteresisLabel.Name = "HysteresisLabel";
            this.HysteresisLabel.Text = "Dip/swell hysteresis (% Udin):";
            // 
            // HysteresisTextBox
            // 
            this.HysteresisTextBox.Location = new System.Drawing.Point(200, 98);
            this.HysteresisTextBox.Name = "HysteresisTextBox";
            this.HysteresisTextBox.Size = new System.Drawing.Size(75, 20);
            this.HysteresisTextBox.TabIndex = 3;
            // 
            // InterruptLabel
            // 
            this.InterruptLabel.AutoSize = true;
            this.InterruptLabel.Location = new System.Drawing.Point(10, 127);
            this.InterruptLabel.Name = "InterruptLabel";
            this.InterruptLabel.Text = "Interruption threshold (% Udin):";
            // 
            // InterruptTextBox
            // 
            this.InterruptTextBox.Location = new System.Drawing.Point(200, 124);
            this.InterruptTextBox.Name = "InterruptTextBox";
            this.InterruptTextBox.Size = new System.Drawing.Size(75, 20);
            this.InterruptTextBox.TabIndex = 4;
            // 
            // InterruptHysteresisLabel
            // 
            this.InterruptHysteresisLabel.AutoSize = true;
            this.InterruptHysteresisLabel.Location = new System.Drawing.Point(10, 153);
            this.InterruptHysteresisLabel.Name = "InterruptHysteresisLabel";
            this.InterruptHysteresisLabel.Text = "Interruption hysteresis (% Udin):";
            // 
            // InterruptHysteresisTextBox
            // 
            this.InterruptHysteresisTextBox.Location = new System.Drawing.Point(200, 150);
            this.InterruptHysteresisTextBox.Name = "InterruptHysteresisTextBox";
            this.InterruptHysteresisTextBox.Size = new System.Drawing.Size(75, 20);
            this.InterruptHysteresisTextBox.TabIndex = 5;
            // 
            // RVCThresholdLabel
            // 
            this.RVCThresholdLabel.AutoSize = true;
            this.RVCThresholdLabel.Location = new System.Drawing.Point(10, 179);
            this.RVCThresholdLabel.Name = "RVCThresholdLabel";
            this.RVCThresholdLabel.Text = "RVC threshold (% Udin):";
            // 
            // RVCThresholdTextBox
            // 
            this.RVCThresholdTextBox.Location = new System.Drawing.Point(200, 176);
            this.RVCThresholdTextBox.Name = "RVCThresholdTextBox";
            this.RVCThresholdTextBox.Size = new System.Drawing.Size(75, 20);
            this.RVCThresholdTextBox.TabIndex = 6;
            // 
            // RVCHysteresisLabel
            // 
            this.RVCHysteresisLabel.AutoSize = true;
            this.RVCHysteresisLabel.Location = new System.Drawing.Point(10, 205);
            this.RVCHysteresisLabel.Name = "RVCHysteresisLabel";
            this.RVCHysteresisLabel.Text = "RVC hysteresis (% Udin):";
            // 
            // RVCHysteresisTextBox
            // 
            this.RVCHysteresisTextBox.Location = new System.Drawing.Point(200, 202);
            this.RVCHysteresisTextBox.Name = "RVCHysteresisTextBox";
            this.RVCHysteresisTextBox.Size = new System.Drawing.Size(75, 20);
            this.RVCHysteresisTextBox.TabIndex = 7;
            // 
            // MSVThresholdLabel
            // 
            this.MSVThresholdLabel.AutoSize = true;
            this.MSVThresholdLabel.Location = new System.Drawing.Point(10, 231);
            this.MSVThresholdLabel.Name = "MSVThresholdLabel";
            this.MSVThresholdLabel.Text = "Signalling threshold (% Udin):";
            // 
            // MSVThresholdTextBox
            // 
            this.MSVThresholdTextBox.Location = new System.Drawing.Point(200, 228);
            this.MSVThresholdTextBox.Name = "MSVThresholdTextBox";
            this.MSVThresholdTextBox.Size = new System.Drawing.Size(75, 20);
            this.MSVThresholdTextBox.TabIndex = 8;
            // 
            // MSVFrequencyLabel
            // 
            this.MSVFrequencyLabel.AutoSize = true;
            this.MSVFrequencyLabel.Location = new System.Drawing.Point(10, 257);
            this.MSVFrequencyLabel.Name = "MSVFrequencyLabel";
            this.MSVFrequencyLabel.Text = "Signalling frequency (Hz):";
            // 
            // MSVFrequencyTextBox
            // 
            this.MSVFrequencyTextBox.Location = new System.Drawing.Point(200, 254);
            this.MSVFrequencyTextBox.Name = "MSVFrequencyTextBox";
            this.MSVFrequencyTextBox.Size = new System.Drawing.Size(75, 20);
            this.MSVFrequencyTextBox.TabIndex = 9;
            // 
            // MSVLengthLabel
            // 
            this.MSVLengthLabel.AutoSize = true;
            this.MSVLengthLabel.Location = new System.Drawing.Point(10, 283);
            this.MSVLengthLabel.Name = "MSVLengthLabel";
            this.MSVLengthLabel.Text = "Signalling recording length (s):";
            // 
            // MSVLengthTextBox
            // 
            this.MSVLengthTextBox.Location = new System.Drawing.Point(200, 280);
            this.MSVLengthTextBox.Name = "MSVLengthTextBox";
            this.MSVLengthTextBox.Size = new System.Drawing.Size(75, 20);
            this.MSVLengthTextBox.TabIndex = 10;
            // 
            // HarmonicsButton
            // 
            this.HarmonicsButton.Location = new System.Drawing.Point(10, 306);
            this.HarmonicsButton.Name = "HarmonicsButton";
            this.HarmonicsButton.Size = new System.Drawing.Size(140, 23);
            this.HarmonicsButton.TabIndex = 11;
            this.HarmonicsButton.Text = "Harmonic orders...";
            this.HarmonicsButton.Click += new System.EventHandler(this.HarmonicsButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(384, 375);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(465, 375);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            // 
            // IECSettingsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(552, 410);
            this.Controls.Add(this.MeasurementsGroupBox);
            this.Controls.Add(this.SettingsGroupBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.QuitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IECSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IEC 61000-4-30 Settings";
            this.MeasurementsGroupBox.ResumeLayout(false);
            this.MeasurementsGroupBox.PerformLayout();
            this.SettingsGroupBox.ResumeLayout(false);
            this.SettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox MeasurementsGroupBox;
        private System.Windows.Forms.CheckBox FlagsCheckBox;
        private System.Windows.Forms.CheckBox FrequencyCheckBox;
        private System.Windows.Forms.CheckBox VMagnitudeCheckBox;
        private System.Windows.Forms.CheckBox FlickerCheckBox;
        private System.Windows.Forms.CheckBox VUnbalanceCheckBox;
        private System.Windows.Forms.CheckBox VTHDCheckBox;
        private System.Windows.Forms.CheckBox VHarmonicsCheckBox;
        private System.Windows.Forms.CheckBox VInterharmonicsCheckBox;
        private System.Windows.Forms.CheckBox RVCCheckBox;
        private System.Windows.Forms.CheckBox MSVCheckBox;
        private System.Windows.Forms.CheckBox IMagnitudeCheckBox;
        private System.Windows.Forms.CheckBox IUnbalanceCheckBox;
        private System.Windows.Forms.CheckBox IHarmonicsCheckBox;
        private System.Windows.Forms.CheckBox IInterharmonicsCheckBox;
        private System.Windows.Forms.CheckBox ITHDCheckBox;
        private System.Windows.Forms.GroupBox SettingsGroupBox;
        private System.Windows.Forms.Label UdinLabel;
        private PowerView2.NumberTextBox UdinTextBox;
        private System.Windows.Forms.Label DipLabel;
        private PowerView2.NumberTextBox DipTextBox;
        private System.Windows.Forms.Label SwellLabel;
        private PowerView2.NumberTextBox SwellTextBox;
        private System.Windows.Forms.Label HysteresisLabel;
        private PowerView2.NumberTextBox HysteresisTextBox;
        private System.Windows.Forms.Label InterruptLabel;
        private PowerView2.NumberTextBox InterruptTextBox;
        private System.Windows.Forms.Label InterruptHysteresisLabel;
        private PowerView2.NumberTextBox InterruptHysteresisTextBox;
        private System.Windows.Forms.Label RVCThresholdLabel;
        private PowerView2.NumberTextBox RVCThresholdTextBox;
        private System.Windows.Forms.Label RVCHysteresisLabel;
        private PowerView2.NumberTextBox RVCHysteresisTextBox;
        private System.Windows.Forms.Label MSVThresholdLabel;
        private PowerView2.NumberTextBox MSVThresholdTextBox;
        private System.Windows.Forms.Label MSVFrequencyLabel;
        private PowerView2.NumberTextBox MSVFrequencyTextBox;
        private System.Windows.Forms.Label MSVLengthLabel;
        private PowerView2.NumberTextBox MSVLengthTextBox;
        private System.Windows.Forms.Button HarmonicsButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
