namespace PowerView2.Controls.EP
{
    partial class EPDeviceDisplay
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl MainTabControl;
        private System.Windows.Forms.TabPage StatusTabPage;
        private System.Windows.Forms.TabPage TrendTabPage;
        private System.Windows.Forms.TabPage WaveformTabPage;
        private System.Windows.Forms.Button SnapshotButton;
        private EPStatusDisplay MainEPStatusDisplay;
        private EPTrendDisplay MainEPTrendDisplay;
        private EPWaveformDisplay MainEPWaveformDisplay;
        private System.Windows.Forms.Timer UpdateTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.StatusTabPage = new System.Windows.Forms.TabPage();
            this.MainEPStatusDisplay = new EPStatusDisplay();
            this.TrendTabPage = new System.Windows.Forms.TabPage();
            this.MainEPTrendDisplay = new EPTrendDisplay();
            this.WaveformTabPage = new System.Windows.Forms.TabPage();
            this.MainEPWaveformDisplay = new EPWaveformDisplay();
            this.SnapshotButton = new System.Windows.Forms.Button();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.MainTabControl.SuspendLayout();
            this.StatusTabPage.SuspendLayout();
            this.TrendTabPage.SuspendLayout();
            this.WaveformTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTabControl.Controls.Add(this.StatusTabPage);
            this.MainTabControl.Controls.Add(this.TrendTabPage);
            this.MainTabControl.Controls.Add(this.WaveformTabPage);
            this.MainTabControl.Location = new System.Drawing.Point(3, 26);
            this.MainTabControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(997, 421);
            this.MainTabControl.TabIndex = 1;
            this.MainTabControl.SelectedIndexChanged += new System.EventHandler(this.MainTabControl_SelectedIndexChanged);
            // 
            // StatusTabPage
            // 
            this.StatusTabPage.BackColor = System.Drawing.Color.DarkGray;
            this.StatusTabPage.Controls.Add(this.MainEPStatusDisplay);
            this.StatusTabPage.Location = new System.Drawing.Point(4, 22);
            this.StatusTabPage.Name = "StatusTabPage";
            this.StatusTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.StatusTabPage.Size = new System.Drawing.Size(989, 395);
            this.StatusTabPage.TabIndex = 0;
            this.StatusTabPage.Text = "Status";
            // 
            // MainEPStatusDisplay
            // 
            this.MainEPStatusDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainEPStatusDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainEPStatusDisplay.Location = new System.Drawing.Point(3, 3);
            this.MainEPStatusDisplay.Name = "MainEPStatusDisplay";
            this.MainEPStatusDisplay.Size = new System.Drawing.Size(983, 389);
            this.MainEPStatusDisplay.TabIndex = 0;
            this.MainEPStatusDisplay.ToggleRecordingClick += new System.EventHandler<EPStatusDisplay.ToggleRecordingEventArgs>(this.MainEPStatusDisplay_ToggleRecordingClick);
            this.MainEPStatusDisplay.FormatCardClick += new System.EventHandler(this.MainEPStatusDisplay_FormatCardClick);
            this.MainEPStatusDisplay.DownloadDataClick += new System.EventHandler<EPStatusDisplay.DownloadDataEventArgs>(this.MainEPStatusDisplay_DownloadDataClick);
            this.MainEPStatusDisplay.DownloadHeaderRequest += new System.EventHandler<PowerView2.Forms.EP.EPDownloadForm.DownloadHeaderEventArgs>(this.MainEPStatusDisplay_DownloadHeaderRequest);
            this.MainEPStatusDisplay.DownloadRecordsRequest += new System.EventHandler<PowerView2.Forms.EP.EPRecordForm.DownloadRecordsEventArgs>(this.MainEPStatusDisplay_DownloadRecordsRequest);
            this.MainEPStatusDisplay.OpenFileRequest += new System.EventHandler<PowerView2.Forms.EP.EPDownloadForm.OpenFileEventArgs>(this.MainEPStatusDisplay_OpenFileRequest);
            this.MainEPStatusDisplay.UpdateEPSDTimeClick += new System.EventHandler(this.MainEPStatusDisplay_UpdateEPSDTimeClick);
            this.MainEPStatusDisplay.ChangeClick += new System.EventHandler(this.MainEPStatusDisplay_ChangeClick);
            // 
            // TrendTabPage
            // 
            this.TrendTabPage.BackColor = System.Drawing.Color.DarkGray;
            this.TrendTabPage.Controls.Add(this.MainEPTrendDisplay);
            this.TrendTabPage.Location = new System.Drawing.Point(4, 22);
            this.TrendTabPage.Name = "TrendTabPage";
            this.TrendTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TrendTabPage.Size = new System.Drawing.Size(989, 395);
            this.TrendTabPage.TabIndex = 1;
            this.TrendTabPage.Text = "Trend";
            // 
            // MainEPTrendDisplay
            // 
            this.MainEPTrendDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainEPTrendDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainEPTrendDisplay.Location = new System.Drawing.Point(3, 3);
            this.MainEPTrendDisplay.Name = "MainEPTrendDisplay";
            this.MainEPTrendDisplay.Size = new System.Drawing.Size(983, 389);
            this.MainEPTrendDisplay.TabIndex = 0;
            // 
            // WaveformTabPage
            // 
            this.WaveformTabPage.BackColor = System.Drawing.Color.DarkGray;
            this.WaveformTabPage.Controls.Add(this.MainEPWaveformDisplay);
            this.WaveformTabPage.Location = new System.Drawing.Point(4, 22);
            this.WaveformTabPage.Name = "WaveformTabPage";
            this.WaveformTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.WaveformTabPage.Size = new System.Drawing.Size(989, 395);
            this.WaveformTabPage.TabIndex = 2;
            this.WaveformTabPage.Text = "Waveform";
            // 
            // MainEPWaveformDisplay
            // 
            this.MainEPWaveformDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainEPWaveformDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainEPWaveformDisplay.Location = new System.Drawing.Point(3, 3);
            this.MainEPWaveformDisplay.Name = "MainEPWaveformDisplay";
            this.MainEPWaveformDisplay.Size = new System.Drawing.Size(983, 389);
            this.MainEPWaveformDisplay.TabIndex = 0;
            // 
            // SnapshotButton
            // 
            this.SnapshotButton.Location = new System.Drawing.Point(12, 3);
            this.SnapshotButton.Name = "SnapshotButton";
            this.SnapshotButton.Size = new System.Drawing.Size(20, 20);
            this.SnapshotButton.TabIndex = 0;
            this.SnapshotButton.UseVisualStyleBackColor = true;
            this.SnapshotButton.Click += new System.EventHandler(this.SnapshotButton_Click);
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // EPDeviceDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.SnapshotButton);
            this.Controls.Add(this.MainTabControl);
            this.Name = "EPDeviceDisplay";
            this.Size = new System.Drawing.Size(1000, 450);
            this.MainTabControl.ResumeLayout(false);
            this.StatusTabPage.ResumeLayout(false);
            this.TrendTabPage.ResumeLayout(false);
            this.WaveformTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
