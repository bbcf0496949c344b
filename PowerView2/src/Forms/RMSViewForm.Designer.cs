using PowerView2.Controls;

namespace PowerView2.Forms
{
    partial class RMSViewForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.StartTimeMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.FinishTimeMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.SelectedRangeLabel = new System.Windows.Forms.Label();
            this.SelectedRangeToLabel = new System.Windows.Forms.Label();
            this.TotalStartTimeButton = new System.Windows.Forms.Button();
            this.TotalFinishTimeButton = new System.Windows.Forms.Button();
            this.RecordsSelectedLabel = new System.Windows.Forms.Label();
            this.RMSRecordsGroupBox = new System.Windows.Forms.GroupBox();
            this.TotalRecordRangeToLabel = new System.Windows.Forms.Label();
            this.TotalFinishRecordButton = new System.Windows.Forms.Button();
            this.TotalStartRecordButton = new System.Windows.Forms.Button();
            this.TotalRecordRangeLabel = new System.Windows.Forms.Label();
            this.SelectedRecordRangeToLabel = new System.Windows.Forms.Label();
            this.FinishRecordNumberTextBox = new NumberTextBox();
            this.SelectedRecordRangeLabel = new System.Windows.Forms.Label();
            this.StartRecordNumberTextBox = new NumberTextBox();
            this.IncludeWaveformCheckBox = new System.Windows.Forms.CheckBox();
            this.TotalRecordsButton = new System.Windows.Forms.Button();
            this.RecordsTotalLabel = new System.Windows.Forms.Label();
            this.TotalRangeLabel = new System.Windows.Forms.Label();
            this.TotalRangeToLabel = new System.Windows.Forms.Label();
            this.RecordsNumberTextBox = new NumberTextBox();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.DownloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.DownloadRemainingTimeLabel = new PowerView2.Controls.RemainingTimeLabel();
            this.RMSRecordsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // StartTimeMaskedTextBox
            // 
            this.StartTimeMaskedTextBox.Location = new System.Drawing.Point(151, 27);
            this.StartTimeMaskedTextBox.Mask = TimeMask;
            this.StartTimeMaskedTextBox.Name = "StartTimeMaskedTextBox";
            this.StartTimeMaskedTextBox.Size = new System.Drawing.Size(150, 20);
            this.StartTimeMaskedTextBox.TabIndex = 1;
            this.StartTimeMaskedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartTimeMaskedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartTimeMaskedTextBox_Validating);
            // 
            // FinishTimeMaskedTextBox
            // 
            this.FinishTimeMaskedTextBox.Location = new System.Drawing.Point(329, 27);
            this.FinishTimeMaskedTextBox.Mask = TimeMask;
            this.FinishTimeMaskedTextBox.Name = "FinishTimeMaskedTextBox";
            this.FinishTimeMaskedTextBox.Size = new System.Drawing.Size(150, 20);
            this.FinishTimeMaskedTextBox.TabIndex = 3;
            this.FinishTimeMaskedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishTimeMaskedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishTimeMaskedTextBox_Validating);
            // 
            // SelectedRangeLabel
            // 
            this.SelectedRangeLabel.AutoSize = true;
            this.SelectedRangeLabel.Location = new System.Drawing.Point(58, 30);
            this.SelectedRangeLabel.Name = "SelectedRangeLabel";
            this.SelectedRangeLabel.Size = new System.Drawing.Size(87, 13);
            this.SelectedRangeLabel.TabIndex = 0;
            this.SelectedRangeLabel.Text = "Selected Range:";
            // 
            // SelectedRangeToLabel
            // 
            this.SelectedRangeToLabel.AutoSize = true;
            this.SelectedRangeToLabel.Location = new System.Drawing.Point(307, 30);
            this.SelectedRangeToLabel.Name = "SelectedRangeToLabel";
            this.SelectedRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedRangeToLabel.TabIndex = 2;
            this.SelectedRangeToLabel.Text = "to";
            // 
            // TotalStartTimeButton
            // 
            this.TotalStartTimeButton.Location = new System.Drawing.Point(151, 55);
            this.TotalStartTimeButton.Name = "TotalStartTimeButton";
            this.TotalStartTimeButton.Size = new System.Drawing.Size(150, 23);
            this.TotalStartTimeButton.TabIndex = 7;
            this.TotalStartTimeButton.Text = TimeMask;
            this.TotalStartTimeButton.UseVisualStyleBackColor = true;
            this.TotalStartTimeButton.Click += new System.EventHandler(this.TotalStartTimeButton_Click);
            // 
            // TotalFinishTimeButton
            // 
            this.TotalFinishTimeButton.Location = new System.Drawing.Point(329, 55);
            this.TotalFinishTimeButton.Name = "TotalFinishTimeButton";
            this.TotalFinishTimeButton.Size = new System.Drawing.Size(150, 23);
            this.TotalFinishTimeButton.TabIndex = 9;
            this.TotalFinishTimeButton.Text = TimeMask;
            this.TotalFinishTimeButton.UseVisualStyleBackColor = true;
            this.TotalFinishTimeButton.Click += new System.EventHandler(this.TotalFinishTimeButton_Click);
            // 
            // RecordsSelectedLabel
            // 
            this.RecordsSelectedLabel.AutoSize = true;
            this.RecordsSelectedLabel.Location = new System.Drawing.Point(541, 30);
            this.RecordsSelectedLabel.Name = "RecordsSelectedLabel";
            this.RecordsSelectedLabel.Size = new System.Drawing.Size(47, 13);
            this.RecordsSelectedLabel.TabIndex = 5;
            this.RecordsSelectedLabel.Text = "Records";
            // 
            // RMSRecordsGroupBox
            // 
            this.RMSRecordsGroupBox.Controls.Add(this.TotalRecordRangeToLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalFinishRecordButton);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalStartRecordButton);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalRecordRangeLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.SelectedRecordRangeToLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.FinishRecordNumberTextBox);
            this.RMSRecordsGroupBox.Controls.Add(this.SelectedRecordRangeLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.StartRecordNumberTextBox);
            this.RMSRecordsGroupBox.Controls.Add(this.IncludeWaveformCheckBox);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalRecordsButton);
            this.RMSRecordsGroupBox.Controls.Add(this.RecordsTotalLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalRangeLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalRangeToLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.StartTimeMaskedTextBox);
            this.RMSRecordsGroupBox.Controls.Add(this.RecordsSelectedLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.FinishTimeMaskedTextBox);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalFinishTimeButton);
            this.RMSRecordsGroupBox.Controls.Add(this.SelectedRangeLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.TotalStartTimeButton);
            this.RMSRecordsGroupBox.Controls.Add(this.SelectedRangeToLabel);
            this.RMSRecordsGroupBox.Controls.Add(this.RecordsNumberTextBox);
            this.RMSRecordsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.RMSRecordsGroupBox.Name = "RMSRecordsGroupBox";
            this.RMSRecordsGroupBox.Size = new System.Drawing.Size(605, 200);
            this.RMSRecordsGroupBox.TabIndex = 0;
            this.RMSRecordsGroupBox.TabStop = false;
            this.RMSRecordsGroupBox.Text = "RMS Records";
            // 
            // TotalRecordRangeToLabel
            // 
            this.TotalRecordRangeToLabel.AutoSize = true;
            this.TotalRecordRangeToLabel.Location = new System.Drawing.Point(307, 120);
            this.TotalRecordRangeToLabel.Name = "TotalRecordRangeToLabel";
            this.TotalRecordRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalRecordRangeToLabel.TabIndex = 18;
            this.TotalRecordRangeToLabel.Text = "to";
            // 
            // TotalFinishRecordButton
            // 
            this.TotalFinishRecordButton.Location = new System.Drawing.Point(329, 115);
            this.TotalFinishRecordButton.Name = "TotalFinishRecordButton";
            this.TotalFinishRecordButton.Size = new System.Drawing.Size(50, 23);
            this.TotalFinishRecordButton.TabIndex = 19;
            this.TotalFinishRecordButton.Text = "0";
            this.TotalFinishRecordButton.UseVisualStyleBackColor = true;
            this.TotalFinishRecordButton.Click += new System.EventHandler(this.TotalFinishRecordButton_Click);
            // 
            // TotalStartRecordButton
            // 
            this.TotalStartRecordButton.Location = new System.Drawing.Point(251, 115);
            this.TotalStartRecordButton.Name = "TotalStartRecordButton";
            this.TotalStartRecordButton.Size = new System.Drawing.Size(50, 23);
            this.TotalStartRecordButton.TabIndex = 17;
            this.TotalStartRecordButton.Text = "0";
            this.TotalStartRecordButton.UseVisualStyleBackColor = true;
            this.TotalStartRecordButton.Click += new System.EventHandler(this.TotalStartRecordButton_Click);
            // 
            // TotalRecordRangeLabel
            // 
            this.TotalRecordRangeLabel.AutoSize = true;
            this.TotalRecordRangeLabel.Location = new System.Drawing.Point(38, 120);
            this.TotalRecordRangeLabel.Name = "TotalRecordRangeLabel";
            this.TotalRecordRangeLabel.Size = new System.Drawing.Size(107, 13);
            this.TotalRecordRangeLabel.TabIndex = 16;
            this.TotalRecordRangeLabel.Text = "Total Record Range:";
            // 
            // SelectedRecordRangeToLabel
            // 
            this.SelectedRecordRangeToLabel.AutoSize = true;
            this.SelectedRecordRangeToLabel.Location = new System.Drawing.Point(307, 90);
            this.SelectedRecordRangeToLabel.Name = "SelectedRecordRangeToLabel";
            this.SelectedRecordRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedRecordRangeToLabel.TabIndex = 14;
            this.SelectedRecordRangeToLabel.Text = "to";
            // 
            // FinishRecordNumberTextBox
            // 
            this.FinishRecordNumberTextBox.Location = new System.Drawing.Point(329, 87);
            this.FinishRecordNumberTextBox.Name = "FinishRecordNumberTextBox";
            this.FinishRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishRecordNumberTextBox.TabIndex = 15;
            this.FinishRecordNumberTextBox.Text = "0";
            this.FinishRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordNumberTextBox_Validating);
            // 
            // SelectedRecordRangeLabel
            // 
            this.SelectedRecordRangeLabel.AutoSize = true;
            this.SelectedRecordRangeLabel.Location = new System.Drawing.Point(20, 90);
            this.SelectedRecordRangeLabel.Name = "SelectedRecordRangeLabel";
            this.SelectedRecordRangeLabel.Size = new System.Drawing.Size(125, 13);
            this.SelectedRecordRangeLabel.TabIndex = 12;
            this.SelectedRecordRangeLabel.Text = "Selected Record Range:";
            // 
            // StartRecordNumberTextBox
            // 
            this.StartRecordNumberTextBox.Location = new System.Drawing.Point(251, 87);
            this.StartRecordNumberTextBox.Name = "StartRecordNumberTextBox";
            this.StartRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordNumberTextBox.TabIndex = 13;
            this.StartRecordNumberTextBox.Text = "0";
            this.StartRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordNumberTextBox_Validating);
            // 
            // IncludeWaveformCheckBox
            // 
            this.IncludeWaveformCheckBox.AutoSize = true;
            this.IncludeWaveformCheckBox.Location = new System.Drawing.Point(151, 165);
            this.IncludeWaveformCheckBox.Name = "IncludeWaveformCheckBox";
            this.IncludeWaveformCheckBox.Size = new System.Drawing.Size(161, 17);
            this.IncludeWaveformCheckBox.TabIndex = 20;
            this.IncludeWaveformCheckBox.Text = "Include waveform snapshots";
            this.IncludeWaveformCheckBox.UseVisualStyleBackColor = true;
            this.IncludeWaveformCheckBox.CheckedChanged += new System.EventHandler(this.IncludeWaveformCheckBox_CheckedChanged);
            // 
            // TotalRecordsButton
            // 
            this.TotalRecordsButton.Enabled = false;
            this.TotalRecordsButton.Location = new System.Drawing.Point(485, 55);
            this.TotalRecordsButton.Name = "TotalRecordsButton";
            this.TotalRecordsButton.Size = new System.Drawing.Size(50, 23);
            this.TotalRecordsButton.TabIndex = 10;
            this.TotalRecordsButton.Text = "0";
            this.TotalRecordsButton.UseVisualStyleBackColor = true;
            // 
            // RecordsTotalLabel
            // 
            this.RecordsTotalLabel.AutoSize = true;
            this.RecordsTotalLabel.Location = new System.Drawing.Point(541, 60);
            this.RecordsTotalLabel.Name = "RecordsTotalLabel";
            this.RecordsTotalLabel.Size = new System.Drawing.Size(47, 13);
            this.RecordsTotalLabel.TabIndex = 11;
            this.RecordsTotalLabel.Text = "Records";
            // 
            // TotalRangeLabel
            // 
            this.TotalRangeLabel.AutoSize = true;
            this.TotalRangeLabel.Location = new System.Drawing.Point(76, 60);
            this.TotalRangeLabel.Name = "TotalRangeLabel";
            this.TotalRangeLabel.Size = new System.Drawing.Size(69, 13);
            this.TotalRangeLabel.TabIndex = 6;
            this.TotalRangeLabel.Text = "Total Range:";
            // 
            // TotalRangeToLabel
            // 
            this.TotalRangeToLabel.AutoSize = true;
            this.TotalRangeToLabel.Location = new System.Drawing.Point(307, 60);
            this.TotalRangeToLabel.Name = "TotalRangeToLabel";
            this.TotalRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalRangeToLabel.TabIndex = 8;
            this.TotalRangeToLabel.Text = "to";
            // 
            // RecordsNumberTextBox
            // 
            this.RecordsNumberTextBox.Location = new System.Drawing.Point(485, 27);
            this.RecordsNumberTextBox.Name = "RecordsNumberTextBox";
            this.RecordsNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.RecordsNumberTextBox.TabIndex = 4;
            this.RecordsNumberTextBox.Text = "0";
            this.RecordsNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.RecordsNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.RecordsNumberTextBox_Validating);
            // 
            // DownloadButton
            // 
            this.DownloadButton.Location = new System.Drawing.Point(461, 230);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.Size = new System.Drawing.Size(75, 23);
            this.DownloadButton.TabIndex = 3;
            this.DownloadButton.Text = "Download";
            this.DownloadButton.UseVisualStyleBackColor = true;
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(542, 230);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // DownloadProgressBar
            // 
            this.DownloadProgressBar.Location = new System.Drawing.Point(12, 230);
            this.DownloadProgressBar.Name = "DownloadProgressBar";
            this.DownloadProgressBar.Size = new System.Drawing.Size(100, 23);
            this.DownloadProgressBar.TabIndex = 1;
            this.DownloadProgressBar.Visible = false;
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Enabled = true;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // DownloadRemainingTimeLabel
            // 
            this.DownloadRemainingTimeLabel.AutoSize = true;
            this.DownloadRemainingTimeLabel.Heading = "Time Remaining: ";
            this.DownloadRemainingTimeLabel.Location = new System.Drawing.Point(118, 235);
            this.DownloadRemainingTimeLabel.Name = "DownloadRemainingTimeLabel";
            this.DownloadRemainingTimeLabel.Size = new System.Drawing.Size(37, 13);
            this.DownloadRemainingTimeLabel.TabIndex = 2;
            this.DownloadRemainingTimeLabel.Text = "?????";
            this.DownloadRemainingTimeLabel.Visible = false;
            // 
            // RMSViewForm
            // 
            this.AcceptButton = this.DownloadButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(630, 265);
            this.Controls.Add(this.DownloadRemainingTimeLabel);
            this.Controls.Add(this.DownloadProgressBar);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.DownloadButton);
            this.Controls.Add(this.RMSRecordsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RMSViewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RMS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RMSViewForm_FormClosing);
            this.Load += new System.EventHandler(this.RMSViewForm_Load);
            this.RMSRecordsGroupBox.ResumeLayout(false);
            this.RMSRecordsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MaskedTextBox StartTimeMaskedTextBox;
        private System.Windows.Forms.MaskedTextBox FinishTimeMaskedTextBox;
        private System.Windows.Forms.Label SelectedRangeLabel;
        private System.Windows.Forms.Label SelectedRangeToLabel;
        private NumberTextBox RecordsNumberTextBox;
        private System.Windows.Forms.Button TotalStartTimeButton;
        private System.Windows.Forms.Button TotalFinishTimeButton;
        private System.Windows.Forms.Label RecordsSelectedLabel;
        private System.Windows.Forms.GroupBox RMSRecordsGroupBox;
        private System.Windows.Forms.Button TotalRecordsButton;
        private System.Windows.Forms.Label RecordsTotalLabel;
        private System.Windows.Forms.Label TotalRangeLabel;
        private System.Windows.Forms.Label TotalRangeToLabel;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.ProgressBar DownloadProgressBar;
        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.CheckBox IncludeWaveformCheckBox;
        private System.Windows.Forms.Label SelectedRecordRangeToLabel;
        private NumberTextBox FinishRecordNumberTextBox;
        private System.Windows.Forms.Label SelectedRecordRangeLabel;
        private NumberTextBox StartRecordNumberTextBox;
        private System.Windows.Forms.Label TotalRecordRangeLabel;
        private System.Windows.Forms.Label TotalRecordRangeToLabel;
        private System.Windows.Forms.Button TotalFinishRecordButton;
        private System.Windows.Forms.Button TotalStartRecordButton;
        private PowerView2.Controls.RemainingTimeLabel DownloadRemainingTimeLabel;
    }
}
