namespace PowerView2.Forms.Bluetooth
{
    partial class BTSampleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label TotalSampleRangeToLabel;
        private System.Windows.Forms.Button TotalFinishSampleButton;
        private System.Windows.Forms.Button TotalStartSampleButton;
        private System.Windows.Forms.Label TotalSampleRangeLabel;
        private System.Windows.Forms.Label SelectedSampleRangeToLabel;
        private NumberTextBox FinishSampleNumberTextBox;
        private System.Windows.Forms.Label SelectedSampleRangeLabel;
        private NumberTextBox StartSampleNumberTextBox;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.GroupBox SamplesGroupBox;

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
            this.TotalSampleRangeToLabel = new System.Windows.Forms.Label();
            this.TotalFinishSampleButton = new System.Windows.Forms.Button();
            this.TotalStartSampleButton = new System.Windows.Forms.Button();
            this.TotalSampleRangeLabel = new System.Windows.Forms.Label();
            this.SelectedSampleRangeToLabel = new System.Windows.Forms.Label();
            this.FinishSampleNumberTextBox = new PowerView2.NumberTextBox();
            this.SelectedSampleRangeLabel = new System.Windows.Forms.Label();
            this.StartSampleNumberTextBox = new PowerView2.NumberTextBox();
            this.QuitButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SamplesGroupBox = new System.Windows.Forms.GroupBox();
            this.SamplesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TotalSampleRangeToLabel
            // 
            this.TotalSampleRangeToLabel.AutoSize = true;
            this.TotalSampleRangeToLabel.Location = new System.Drawing.Point(207, 60);
            this.TotalSampleRangeToLabel.Name = "TotalSampleRangeToLabel";
            this.TotalSampleRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalSampleRangeToLabel.TabIndex = 6;
            this.TotalSampleRangeToLabel.Text = "to";
            // 
            // TotalFinishSampleButton
            // 
            this.TotalFinishSampleButton.Location = new System.Drawing.Point(229, 55);
            this.TotalFinishSampleButton.Name = "TotalFinishSampleButton";
            this.TotalFinishSampleButton.Size = new System.Drawing.Size(50, 23);
            this.TotalFinishSampleButton.TabIndex = 7;
            this.TotalFinishSampleButton.Text = "0";
            this.TotalFinishSampleButton.UseVisualStyleBackColor = true;
            this.TotalFinishSampleButton.Click += new System.EventHandler(this.TotalFinishSampleButton_Click);
            // 
            // TotalStartSampleButton
            // 
            this.TotalStartSampleButton.Location = new System.Drawing.Point(151, 55);
            this.TotalStartSampleButton.Name = "TotalStartSampleButton";
            this.TotalStartSampleButton.Size = new System.Drawing.Size(50, 23);
            this.TotalStartSampleButton.TabIndex = 5;
            this.TotalStartSampleButton.Text = "0";
            this.TotalStartSampleButton.UseVisualStyleBackColor = true;
            this.TotalStartSampleButton.Click += new System.EventHandler(this.TotalStartSampleButton_Click);
            // 
            // TotalSampleRangeLabel
            // 
            this.TotalSampleRangeLabel.AutoSize = true;
            this.TotalSampleRangeLabel.Location = new System.Drawing.Point(38, 60);
            this.TotalSampleRangeLabel.Name = "TotalSampleRangeLabel";
            this.TotalSampleRangeLabel.Size = new System.Drawing.Size(107, 13);
            this.TotalSampleRangeLabel.TabIndex = 4;
            this.TotalSampleRangeLabel.Text = "Total Sample Range:";
            // 
            // SelectedSampleRangeToLabel
            // 
            this.SelectedSampleRangeToLabel.AutoSize = true;
            this.SelectedSampleRangeToLabel.Location = new System.Drawing.Point(207, 30);
            this.SelectedSampleRangeToLabel.Name = "SelectedSampleRangeToLabel";
            this.SelectedSampleRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedSampleRangeToLabel.TabIndex = 2;
            this.SelectedSampleRangeToLabel.Text = "to";
            // 
            // FinishSampleNumberTextBox
            // 
            this.FinishSampleNumberTextBox.Location = new System.Drawing.Point(229, 27);
            this.FinishSampleNumberTextBox.Name = "FinishSampleNumberTextBox";
            this.FinishSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishSampleNumberTextBox.TabIndex = 3;
            this.FinishSampleNumberTextBox.Text = "0";
            this.FinishSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishSampleNumberTextBox_Validating);
            // 
            // SelectedSampleRangeLabel
            // 
            this.SelectedSampleRangeLabel.AutoSize = true;
            this.SelectedSampleRangeLabel.Location = new System.Drawing.Point(20, 30);
            this.SelectedSampleRangeLabel.Name = "SelectedSampleRangeLabel";
            this.SelectedSampleRangeLabel.Size = new System.Drawing.Size(125, 13);
            this.SelectedSampleRangeLabel.TabIndex = 0;
            this.SelectedSampleRangeLabel.Text = "Selected Sample Range:";
            // 
            // StartSampleNumberTextBox
            // 
            this.StartSampleNumberTextBox.Location = new System.Drawing.Point(151, 27);
            this.StartSampleNumberTextBox.Name = "StartSampleNumberTextBox";
            this.StartSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartSampleNumberTextBox.TabIndex = 1;
            this.StartSampleNumberTextBox.Text = "0";
            this.StartSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartSampleNumberTextBox_Validating);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(237, 120);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(156, 120);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // SamplesGroupBox
            // 
            this.SamplesGroupBox.Controls.Add(this.TotalSampleRangeToLabel);
            this.SamplesGroupBox.Controls.Add(this.TotalFinishSampleButton);
            this.SamplesGroupBox.Controls.Add(this.TotalStartSampleButton);
            this.SamplesGroupBox.Controls.Add(this.TotalSampleRangeLabel);
            this.SamplesGroupBox.Controls.Add(this.SelectedSampleRangeToLabel);
            this.SamplesGroupBox.Controls.Add(this.FinishSampleNumberTextBox);
            this.SamplesGroupBox.Controls.Add(this.SelectedSampleRangeLabel);
            this.SamplesGroupBox.Controls.Add(this.StartSampleNumberTextBox);
            this.SamplesGroupBox.Location = new System.Drawing.Point(12, 12);
            this.SamplesGroupBox.Name = "SamplesGroupBox";
            this.SamplesGroupBox.Size = new System.Drawing.Size(300, 95);
            this.SamplesGroupBox.TabIndex = 0;
            this.SamplesGroupBox.TabStop = false;
            this.SamplesGroupBox.Text = "Samples";
            // 
            // BTSampleForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(325, 155);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.SamplesGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SampleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sample";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SampleForm_FormClosing);
            this.Load += new System.EventHandler(this.SampleForm_Load);
            this.SamplesGroupBox.ResumeLayout(false);
            this.SamplesGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
