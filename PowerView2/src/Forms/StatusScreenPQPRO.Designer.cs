namespace PowerView2.Forms
{
    partial class StatusScreenPQPRO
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.InstrumentLabel = new System.Windows.Forms.Label();
            this.RecordingLabel = new System.Windows.Forms.Label();
            this.SetupLabel = new System.Windows.Forms.Label();
            this.ValuesLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.FormatButton = new System.Windows.Forms.Button();
            this.RecordButton = new System.Windows.Forms.Button();
            this.ClockButton = new System.Windows.Forms.Button();
            this.DelayDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.OptionsButton = new System.Windows.Forms.Button();
            this.WiFiButton = new System.Windows.Forms.Button();
            this.CalibrateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InstrumentLabel
            // 
            this.InstrumentLabel.Location = new System.Drawing.Point(10, 10);
            this.InstrumentLabel.Name = "InstrumentLabel";
            this.InstrumentLabel.Size = new System.Drawing.Size(600, 20);
            this.InstrumentLabel.Text = "Waiting for the instrument...";
            // 
            // RecordingLabel
            // 
            this.RecordingLabel.Location = new System.Drawing.Point(10, 35);
            this.RecordingLabel.Name = "RecordingLabel";
            this.RecordingLabel.Size = new System.Drawing.Size(270, 20);
            this.RecordingLabel.Text = "";
            // 
            // SetupLabel
            // 
            this.SetupLabel.Location = new System.Drawing.Point(10, 100);
            this.SetupLabel.Name = "SetupLabel";
            this.SetupLabel.Size = new System.Drawing.Size(420, 180);
            this.SetupLabel.Text = "";
            // 
            // ValuesLabel
            // 
            this.ValuesLabel.Location = new System.Drawing.Point(440, 100);
            this.ValuesLabel.Name = "ValuesLabel";
            this.ValuesLabel.Size = new System.Drawing.Size(420, 180);
            this.ValuesLabel.Text = "";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(10, 290);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(600, 20);
            this.StatusLabel.Text = "";
            // 
            // DownloadButton
            // 
            this.DownloadButton.Enabled = false;
            this.DownloadButton.Location = new System.Drawing.Point(10, 60);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.Size = new System.Drawing.Size(130, 25);
            this.DownloadButton.TabIndex = 0;
            this.DownloadButton.Text = "Download Files...";
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            // 
            // FormatButton
            // 
            this.FormatButton.Enabled = false;
            this.FormatButton.Location = new System.Drawing.Point(150, 60);
            this.FormatButton.Name = "FormatButton";
            this.FormatButton.Size = new System.Drawing.Size(130, 25);
            this.FormatButton.TabIndex = 1;
            this.FormatButton.Text = "Format SD Card...";
            this.FormatButton.Click += new System.EventHandler(this.FormatButton_Click);
            // 
            // RecordButton
            // 
            this.RecordButton.Enabled = false;
            this.RecordButton.Location = new System.Drawing.Point(290, 60);
            this.RecordButton.Name = "RecordButton";
            this.RecordButton.Size = new System.Drawing.Size(130, 25);
            this.RecordButton.TabIndex = 2;
            this.RecordButton.Text = "Start Recording";
            this.RecordButton.Click += new System.EventHandler(this.RecordButton_Click);
            // 
            // ClockButton
            // 
            this.ClockButton.Enabled = false;
            this.ClockButton.Location = new System.Drawing.Point(430, 60);
            this.ClockButton.Name = "ClockButton";
            this.ClockButton.Size = new System.Drawing.Size(130, 25);
            this.ClockButton.TabIndex = 3;
            this.ClockButton.Text = "Set Clock to PC Time";
            this.ClockButton.Click += new System.EventHandler(this.ClockButton_Click);
            // 
            // DelayDateTimePicker
            // 
            this.DelayDateTimePicker.Checked = false;
            this.DelayDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.DelayDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DelayDateTimePicker.Location = new System.Drawing.Point(290, 33);
            this.DelayDateTimePicker.Name = "DelayDateTimePicker";
            this.DelayDateTimePicker.ShowCheckBox = true;
            this.DelayDateTimePicker.Size = new System.Drawing.Size(160, 20);
            this.DelayDateTimePicker.TabIndex = 4;
            // 
            // OptionsButton
            // 
            this.OptionsButton.Enabled = false;
            this.OptionsButton.Location = new System.Drawing.Point(570, 60);
            this.OptionsButton.Name = "OptionsButton";
            this.OptionsButton.Size = new System.Drawing.Size(130, 25);
            this.OptionsButton.TabIndex = 5;
            this.OptionsButton.Text = "Options...";
            this.OptionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
            // 
            // WiFiButton
            // 
            this.WiFiButton.Enabled = false;
            this.WiFiButton.Location = new System.Drawing.Point(710, 60);
            this.WiFiButton.Name = "WiFiButton";
            this.WiFiButton.Size = new System.Drawing.Size(130, 25);
            this.WiFiButton.TabIndex = 6;
            this.WiFiButton.Text = "WiFi Settings...";
            this.WiFiButton.Click += new System.EventHandler(this.WiFiButton_Click);
            // 
            // CalibrateButton
            // 
            this.CalibrateButton.Enabled = false;
            this.CalibrateButton.Location = new System.Drawing.Point(710, 30);
            this.CalibrateButton.Name = "CalibrateButton";
            this.CalibrateButton.Size = new System.Drawing.Size(130, 25);
            this.CalibrateButton.TabIndex = 7;
            this.CalibrateButton.Text = "Calibrate...";
            this.CalibrateButton.Click += new System.EventHandler(this.CalibrateButton_Click);
            // 
            // StatusScreenPQPRO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.InstrumentLabel);
            this.Controls.Add(this.RecordingLabel);
            this.Controls.Add(this.SetupLabel);
            this.Controls.Add(this.ValuesLabel);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.DownloadButton);
            this.Controls.Add(this.FormatButton);
            this.Controls.Add(this.RecordButton);
            this.Controls.Add(this.ClockButton);
            this.Controls.Add(this.DelayDateTimePicker);
            this.Controls.Add(this.OptionsButton);
            this.Controls.Add(this.WiFiButton);
            this.Controls.Add(this.CalibrateButton);
            this.Name = "StatusScreenPQPRO";
            this.Size = new System.Drawing.Size(870, 320);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label InstrumentLabel;
        private System.Windows.Forms.Label RecordingLabel;
        private System.Windows.Forms.Label SetupLabel;
        private System.Windows.Forms.Label ValuesLabel;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.Button FormatButton;
        private System.Windows.Forms.Button RecordButton;
        private System.Windows.Forms.Button ClockButton;
        private System.Windows.Forms.DateTimePicker DelayDateTimePicker;
        private System.Windows.Forms.Button OptionsButton;
        private System.Windows.Forms.Button WiFiButton;
        private System.Windows.Forms.Button CalibrateButton;
    }
}
