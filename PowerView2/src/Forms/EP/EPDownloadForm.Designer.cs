namespace PowerView2.Forms.EP
{
    partial class EPDownloadForm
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
            this.FileComboBox = new System.Windows.Forms.ComboBox();
            this.FileLabel = new System.Windows.Forms.Label();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.DownloadedGroupBox = new System.Windows.Forms.GroupBox();
            this.DownloadedLabel = new System.Windows.Forms.Label();
            this.DownloadedValueLabel = new System.Windows.Forms.Label();
            this.DownloadButton = new System.Windows.Forms.Button();
            this.FileSummaryGroupBox = new System.Windows.Forms.GroupBox();
            this.RecordsValueLabel = new System.Windows.Forms.Label();
            this.RecordsLabel = new System.Windows.Forms.Label();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.TSSSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SaveProgressBar = new System.Windows.Forms.ProgressBar();
            this.DownloadedGroupBox.SuspendLayout();
            this.FileSummaryGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FileComboBox
            // 
            this.FileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FileComboBox.FormattingEnabled = true;
            this.FileComboBox.Location = new System.Drawing.Point(52, 27);
            this.FileComboBox.Name = "FileComboBox";
            this.FileComboBox.Size = new System.Drawing.Size(200, 21);
            this.FileComboBox.TabIndex = 1;
            this.FileComboBox.SelectedIndexChanged += new System.EventHandler(this.FileComboBox_SelectedIndexChanged);
            // 
            // FileLabel
            // 
            this.FileLabel.AutoSize = true;
            this.FileLabel.Location = new System.Drawing.Point(20, 30);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Size = new System.Drawing.Size(26, 13);
            this.FileLabel.TabIndex = 0;
            this.FileLabel.Text = "File:";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(297, 200);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(216, 200);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // DownloadedGroupBox
            // 
            this.DownloadedGroupBox.Controls.Add(this.DownloadedLabel);
            this.DownloadedGroupBox.Controls.Add(this.DownloadedValueLabel);
            this.DownloadedGroupBox.Controls.Add(this.DownloadButton);
            this.DownloadedGroupBox.Location = new System.Drawing.Point(12, 113);
            this.DownloadedGroupBox.Name = "DownloadedGroupBox";
            this.DownloadedGroupBox.Size = new System.Drawing.Size(360, 75);
            this.DownloadedGroupBox.TabIndex = 1;
            this.DownloadedGroupBox.TabStop = false;
            this.DownloadedGroupBox.Text = "Downloaded - 0000/00/00 00:00:00.000 to 0000/00/00 00:00:00.000";
            // 
            // DownloadedLabel
            // 
            this.DownloadedLabel.AutoSize = true;
            this.DownloadedLabel.Location = new System.Drawing.Point(186, 35);
            this.DownloadedLabel.Name = "DownloadedLabel";
            this.DownloadedLabel.Size = new System.Drawing.Size(111, 13);
            this.DownloadedLabel.TabIndex = 2;
            this.DownloadedLabel.Text = "Records downloaded.";
            // 
            // DownloadedValueLabel
            // 
            this.DownloadedValueLabel.Location = new System.Drawing.Point(130, 30);
            this.DownloadedValueLabel.Name = "DownloadedValueLabel";
            this.DownloadedValueLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DownloadedValueLabel.Size = new System.Drawing.Size(50, 23);
            this.DownloadedValueLabel.TabIndex = 1;
            this.DownloadedValueLabel.Text = "0";
            this.DownloadedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DownloadButton
            // 
            this.DownloadButton.Location = new System.Drawing.Point(23, 30);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.Size = new System.Drawing.Size(100, 23);
            this.DownloadButton.TabIndex = 0;
            this.DownloadButton.Text = "Download";
            this.DownloadButton.UseVisualStyleBackColor = true;
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            // 
            // FileSummaryGroupBox
            // 
            this.FileSummaryGroupBox.Controls.Add(this.RecordsValueLabel);
            this.FileSummaryGroupBox.Controls.Add(this.RecordsLabel);
            this.FileSummaryGroupBox.Controls.Add(this.FileComboBox);
            this.FileSummaryGroupBox.Controls.Add(this.FileLabel);
            this.FileSummaryGroupBox.Location = new System.Drawing.Point(12, 12);
            this.FileSummaryGroupBox.Name = "FileSummaryGroupBox";
            this.FileSummaryGroupBox.Size = new System.Drawing.Size(360, 95);
            this.FileSummaryGroupBox.TabIndex = 0;
            this.FileSummaryGroupBox.TabStop = false;
            this.FileSummaryGroupBox.Text = "File Summary - 0000/00/00 00:00:00.000 to 0000/00/00 00:00:00.000";
            // 
            // RecordsValueLabel
            // 
            this.RecordsValueLabel.AutoSize = true;
            this.RecordsValueLabel.Location = new System.Drawing.Point(106, 60);
            this.RecordsValueLabel.Name = "RecordsValueLabel";
            this.RecordsValueLabel.Size = new System.Drawing.Size(13, 13);
            this.RecordsValueLabel.TabIndex = 3;
            this.RecordsValueLabel.Text = "0";
            // 
            // RecordsLabel
            // 
            this.RecordsLabel.AutoSize = true;
            this.RecordsLabel.Location = new System.Drawing.Point(50, 60);
            this.RecordsLabel.Name = "RecordsLabel";
            this.RecordsLabel.Size = new System.Drawing.Size(50, 13);
            this.RecordsLabel.TabIndex = 2;
            this.RecordsLabel.Text = "Records:";
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // SaveProgressBar
            // 
            this.SaveProgressBar.Location = new System.Drawing.Point(12, 200);
            this.SaveProgressBar.Name = "SaveProgressBar";
            this.SaveProgressBar.Size = new System.Drawing.Size(100, 23);
            this.SaveProgressBar.TabIndex = 4;
            this.SaveProgressBar.Visible = false;
            // 
            // EPDownloadForm
            // 
            this.AcceptButton = this.SaveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(385, 235);
            this.Controls.Add(this.SaveProgressBar);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.DownloadedGroupBox);
            this.Controls.Add(this.FileSummaryGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EPDownloadForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EPDownloadForm_FormClosing);
            this.Load += new System.EventHandler(this.EPDownloadForm_Load);
            this.DownloadedGroupBox.ResumeLayout(false);
            this.DownloadedGroupBox.PerformLayout();
            this.FileSummaryGroupBox.ResumeLayout(false);
            this.FileSummaryGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox FileComboBox;
        private System.Windows.Forms.Label FileLabel;
        
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.GroupBox DownloadedGroupBox;
        private System.Windows.Forms.Label DownloadedLabel;
        private System.Windows.Forms.Label DownloadedValueLabel;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.GroupBox FileSummaryGroupBox;
        private System.Windows.Forms.Label RecordsValueLabel;
        private System.Windows.Forms.Label RecordsLabel;
        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.SaveFileDialog TSSSaveFileDialog;
        private System.Windows.Forms.ProgressBar SaveProgressBar;
    }
}
