using PowerView2.Controls.TextBoxes;

namespace PowerView2.Forms.EP
{
    partial class EPRecordForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.QuitButton = new System.Windows.Forms.Button();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.RecordsGroupBox = new System.Windows.Forms.GroupBox();
            this.WaveformsCheckBox = new System.Windows.Forms.CheckBox();
            this.FinishTimeDateTimeTextBox = new DateTimeTextBox();
            this.StartTimeDateTimeTextBox = new DateTimeTextBox();
            this.TotalRecordRangeToLabel = new System.Windows.Forms.Label();
            this.TotalFinishRecordButton = new System.Windows.Forms.Button();
            this.TotalStartRecordButton = new System.Windows.Forms.Button();
            this.TotalRecordRangeLabel = new System.Windows.Forms.Label();
            this.SelectedRecordRangeToLabel = new System.Windows.Forms.Label();
            this.FinishRecordNumberTextBox = new NumberTextBox();
            this.SelectedRecordRangeLabel = new System.Windows.Forms.Label();
            this.StartRecordNumberTextBox = new NumberTextBox();
            this.TotalRecordsButton = new System.Windows.Forms.Button();
            this.RecordsTotalLabel = new System.Windows.Forms.Label();
            this.TotalRangeLabel = new System.Windows.Forms.Label();
            this.TotalRangeToLabel = new System.Windows.Forms.Label();
            this.RecordsSelectedLabel = new System.Windows.Forms.Label();
            this.TotalFinishTimeButton = new System.Windows.Forms.Button();
            this.SelectedRangeLabel = new System.Windows.Forms.Label();
            this.TotalStartTimeButton = new System.Windows.Forms.Button();
            this.SelectedRangeToLabel = new System.Windows.Forms.Label();
            this.RecordsNumberTextBox = new NumberTextBox();
            this.DownloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.DownloadRemainingTimeLabel = new Controls.RemainingTimeLabel();
            this.RecordsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // QuitButton
            // 
            this.QuitButton.Location = new System.Drawing.Point(542, 230);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            this.QuitButton.Click += new System.EventHandler(this.QuitButton_Click);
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
            // RecordsGroupBox
            // 
            this.RecordsGroupBox.Controls.Add(this.WaveformsCheckBox);
            this.RecordsGroupBox.Controls.Add(this.FinishTimeDateTimeTextBox);
            this.RecordsGroupBox.Controls.Add(this.StartTimeDateTimeTextBox);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordRangeToLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalFinishRecordButton);
            this.RecordsGroupBox.Controls.Add(this.TotalStartRecordButton);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordRangeLabel);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordRangeToLabel);
            this.RecordsGroupBox.Controls.Add(this.FinishRecordNumberTextBox);
            this.RecordsGroupBox.Controls.Add(this.SelectedRecordRangeLabel);
            this.RecordsGroupBox.Controls.Add(this.StartRecordNumberTextBox);
            this.RecordsGroupBox.Controls.Add(this.TotalRecordsButton);
            this.RecordsGroupBox.Controls.Add(this.RecordsTotalLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalRangeLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalRangeToLabel);
            this.RecordsGroupBox.Controls.Add(this.RecordsSelectedLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalFinishTimeButton);
            this.RecordsGroupBox.Controls.Add(this.SelectedRangeLabel);
            this.RecordsGroupBox.Controls.Add(this.TotalStartTimeButton);
            this.RecordsGroupBox.Controls.Add(this.SelectedRangeToLabel);
            this.RecordsGroupBox.Controls.Add(this.RecordsNumberTextBox);
            this.RecordsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.RecordsGroupBox.Name = "RecordsGroupBox";
            this.RecordsGroupBox.Size = new System.Drawing.Size(605, 200);
            this.RecordsGroupBox.TabIndex = 0;
            this.RecordsGroupBox.TabStop = false;
            this.RecordsGroupBox.Text = "Records";
            // 
            // WaveformsCheckBox
            // 
            this.WaveformsCheckBox.AutoSize = true;
            this.WaveformsCheckBox.Location = new System.Drawing.Point(151, 165);
            this.WaveformsCheckBox.Name = "WaveformsCheckBox";
            this.WaveformsCheckBox.Size = new System.Drawing.Size(161, 17);
            this.WaveformsCheckBox.TabIndex = 20;
            this.WaveformsCheckBox.Text = "Include waveform snapshots";
            this.WaveformsCheckBox.UseVisualStyleBackColor = true;
            // 
            // FinishTimeDateTimeTextBox
            // 
            this.FinishTimeDateTimeTextBox.Location = new System.Drawing.Point(329, 27);
            this.FinishTimeDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.FinishTimeDateTimeTextBox.Name = "FinishTimeDateTimeTextBox";
            this.FinishTimeDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.FinishTimeDateTimeTextBox.TabIndex = 3;
            this.FinishTimeDateTimeTextBox.Text = "00010101000000000";
            this.FinishTimeDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishTimeDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.FinishTimeDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishTimeDateTimeTextBox_Validating);
            // 
            // StartTimeDateTimeTextBox
            // 
            this.StartTimeDateTimeTextBox.Location = new System.Drawing.Point(151, 27);
            this.StartTimeDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.StartTimeDateTimeTextBox.Name = "StartTimeDateTimeTextBox";
            this.StartTimeDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.StartTimeDateTimeTextBox.TabIndex = 1;
            this.StartTimeDateTimeTextBox.Text = "00010101000000000";
            this.StartTimeDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartTimeDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.StartTimeDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartTimeDateTimeTextBox_Validating);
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
            // RecordsSelectedLabel
            // 
            this.RecordsSelectedLabel.AutoSize = true;
            this.RecordsSelectedLabel.Location = new System.Drawing.Point(541, 30);
            this.RecordsSelectedLabel.Name = "RecordsSelectedLabel";
            this.RecordsSelectedLabel.Size = new System.Drawing.Size(47, 13);
            this.RecordsSelectedLabel.TabIndex = 5;
            this.RecordsSelectedLabel.Text = "Records";
            // 
            // TotalFinishTimeButton
            // 
            this.TotalFinishTimeButton.Location = new System.Drawing.Point(329, 55);
            this.TotalFinishTimeButton.Name = "TotalFinishTimeButton";
            this.TotalFinishTimeButton.Size = new System.Drawing.Size(150, 23);
            this.TotalFinishTimeButton.TabIndex = 9;
            this.TotalFinishTimeButton.Text = "0000/00/00 00:00:00.000";
            this.TotalFinishTimeButton.UseVisualStyleBackColor = true;
            this.TotalFinishTimeButton.Click += new System.EventHandler(this.TotalFinishTimeButton_Click);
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
            // TotalStartTimeButton
            // 
            this.TotalStartTimeButton.Location = new System.Drawing.Point(151, 55);
            this.TotalStartTimeButton.Name = "TotalStartTimeButton";
            this.TotalStartTimeButton.Size = new System.Drawing.Size(150, 23);
            this.TotalStartTimeButton.TabIndex = 7;
            this.TotalStartTimeButton.Text = "0000/00/00 00:00:00.000";
            this.TotalStartTimeButton.UseVisualStyleBackColor = true;
            this.TotalStartTimeButton.Click += new System.EventHandler(this.TotalStartTimeButton_Click);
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
            // DownloadProgressBar
            // 
            this.DownloadProgressBar.Location = new System.Drawing.Point(12, 230);
            this.DownloadProgressBar.Name = "DownloadProgressBar";
            this.DownloadProgressBar.Size = new System.Drawing.Size(100, 23);
            this.DownloadProgressBar.TabIndex = 1;
            // 
            // UpdateTimer
            // 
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
            // EPRecordForm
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
            this.Controls.Add(this.RecordsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EPRecordForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EPRecordForm_FormClosing);
            this.Load += new System.EventHandler(this.EPRecordForm_Load);
            this.RecordsGroupBox.ResumeLayout(false);
            this.RecordsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.GroupBox RecordsGroupBox;
        private System.Windows.Forms.Label TotalRecordRangeToLabel;
        private System.Windows.Forms.Button TotalFinishRecordButton;
        private System.Windows.Forms.Button TotalStartRecordButton;
        private System.Windows.Forms.Label TotalRecordRangeLabel;
        private System.Windows.Forms.Label SelectedRecordRangeToLabel;
        private NumberTextBox FinishRecordNumberTextBox;
        private System.Windows.Forms.Label SelectedRecordRangeLabel;
        private NumberTextBox StartRecordNumberTextBox;
        private System.Windows.Forms.Button TotalRecordsButton;
        private System.Windows.Forms.Label RecordsTotalLabel;
        private System.Windows.Forms.Label TotalRangeLabel;
        private System.Windows.Forms.Label TotalRangeToLabel;
        private System.Windows.Forms.Label RecordsSelectedLabel;
        private System.Windows.Forms.Button TotalFinishTimeButton;
        private System.Windows.Forms.Label SelectedRangeLabel;
        private System.Windows.Forms.Button TotalStartTimeButton;
        private System.Windows.Forms.Label SelectedRangeToLabel;
        private NumberTextBox RecordsNumberTextBox;
        private DateTimeTextBox FinishTimeDateTimeTextBox;
        private DateTimeTextBox StartTimeDateTimeTextBox;
        private System.Windows.Forms.ProgressBar DownloadProgressBar;
        private System.Windows.Forms.Timer UpdateTimer;
        private Controls.RemainingTimeLabel DownloadRemainingTimeLabel;
        private System.Windows.Forms.CheckBox WaveformsCheckBox;

    }
}
