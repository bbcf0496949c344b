namespace PowerView2.Forms
{
    partial class WaveformXAxisForm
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
            this.TimeScaleGroupBox = new System.Windows.Forms.GroupBox();
            this.DataCyclesLabel = new System.Windows.Forms.Label();
            this.CyclesButton = new System.Windows.Forms.Button();
            this.DisplayCyclesLabel = new System.Windows.Forms.Label();
            this.CyclesNumberTextBox = new PowerView2.NumberTextBox();
            this.MaximumButton = new System.Windows.Forms.Button();
            this.DataToLabel = new System.Windows.Forms.Label();
            this.MinimumButton = new System.Windows.Forms.Button();
            this.DataFromLabel = new System.Windows.Forms.Label();
            this.FinishRecordSampleNumberTextBox = new PowerView2.NumberTextBox();
            this.FinishRecordSampleNumberLabel = new System.Windows.Forms.Label();
            this.FinishRecordNumberTextBox = new PowerView2.NumberTextBox();
            this.FinishRecordNumberLabel = new System.Windows.Forms.Label();
            this.SelectedToLabel = new System.Windows.Forms.Label();
            this.StartRecordSampleNumberTextBox = new PowerView2.NumberTextBox();
            this.StartRecordSampleNumberLabel = new System.Windows.Forms.Label();
            this.StartRecordNumberTextBox = new PowerView2.NumberTextBox();
            this.FinishSampleDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.DisplayToLabel = new System.Windows.Forms.Label();
            this.StartSampleDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
            this.StartRecordNumberLabel = new System.Windows.Forms.Label();
            this.DisplayFromLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.TimeScaleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeScaleGroupBox
            // 
            this.TimeScaleGroupBox.Controls.Add(this.DataCyclesLabel);
            this.TimeScaleGroupBox.Controls.Add(this.CyclesButton);
            this.TimeScaleGroupBox.Controls.Add(this.DisplayCyclesLabel);
            this.TimeScaleGroupBox.Controls.Add(this.CyclesNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.MaximumButton);
            this.TimeScaleGroupBox.Controls.Add(this.DataToLabel);
            this.TimeScaleGroupBox.Controls.Add(this.MinimumButton);
            this.TimeScaleGroupBox.Controls.Add(this.DataFromLabel);
            this.TimeScaleGroupBox.Controls.Add(this.FinishRecordSampleNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.FinishRecordSampleNumberLabel);
            this.TimeScaleGroupBox.Controls.Add(this.FinishRecordNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.FinishRecordNumberLabel);
            this.TimeScaleGroupBox.Controls.Add(this.SelectedToLabel);
            this.TimeScaleGroupBox.Controls.Add(this.StartRecordSampleNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.StartRecordSampleNumberLabel);
            this.TimeScaleGroupBox.Controls.Add(this.StartRecordNumberTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.FinishSampleDateTimeTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.DisplayToLabel);
            this.TimeScaleGroupBox.Controls.Add(this.StartSampleDateTimeTextBox);
            this.TimeScaleGroupBox.Controls.Add(this.StartRecordNumberLabel);
            this.TimeScaleGroupBox.Controls.Add(this.DisplayFromLabel);
            this.TimeScaleGroupBox.Location = new System.Drawing.Point(12, 12);
            this.TimeScaleGroupBox.Name = "TimeScaleGroupBox";
            this.TimeScaleGroupBox.Size = new System.Drawing.Size(615, 130);
            this.TimeScaleGroupBox.TabIndex = 0;
            this.TimeScaleGroupBox.TabStop = false;
            this.TimeScaleGroupBox.Text = "Time Scale";
            // 
            // DataCyclesLabel
            // 
            this.DataCyclesLabel.AutoSize = true;
            this.DataCyclesLabel.Location = new System.Drawing.Point(553, 90);
            this.DataCyclesLabel.Name = "DataCyclesLabel";
            this.DataCyclesLabel.Size = new System.Drawing.Size(38, 13);
            this.DataCyclesLabel.TabIndex = 20;
            this.DataCyclesLabel.Text = "Cycles";
            // 
            // CyclesButton
            // 
            this.CyclesButton.Enabled = false;
            this.CyclesButton.Location = new System.Drawing.Point(447, 85);
            this.CyclesButton.Name = "CyclesButton";
            this.CyclesButton.Size = new System.Drawing.Size(100, 23);
            this.CyclesButton.TabIndex = 19;
            this.CyclesButton.UseVisualStyleBackColor = true;
            // 
            // DisplayCyclesLabel
            // 
            this.DisplayCyclesLabel.AutoSize = true;
            this.DisplayCyclesLabel.Location = new System.Drawing.Point(553, 30);
            this.DisplayCyclesLabel.Name = "DisplayCyclesLabel";
            this.DisplayCyclesLabel.Size = new System.Drawing.Size(38, 13);
            this.DisplayCyclesLabel.TabIndex = 5;
            this.DisplayCyclesLabel.Text = "Cycles";
            // 
            // CyclesNumberTextBox
            // 
            this.CyclesNumberTextBox.Location = new System.Drawing.Point(447, 27);
            this.CyclesNumberTextBox.Name = "CyclesNumberTextBox";
            this.CyclesNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.CyclesNumberTextBox.TabIndex = 4;
            this.CyclesNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CyclesNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.CyclesNumberTextBox_Validating);
            // 
            // MaximumButton
            // 
            this.MaximumButton.Location = new System.Drawing.Point(291, 85);
            this.MaximumButton.Name = "MaximumButton";
            this.MaximumButton.Size = new System.Drawing.Size(150, 23);
            this.MaximumButton.TabIndex = 18;
            this.MaximumButton.UseVisualStyleBackColor = true;
            this.MaximumButton.Click += new System.EventHandler(this.MaximumButton_Click);
            // 
            // DataToLabel
            // 
            this.DataToLabel.AutoSize = true;
            this.DataToLabel.Location = new System.Drawing.Point(269, 90);
            this.DataToLabel.Name = "DataToLabel";
            this.DataToLabel.Size = new System.Drawing.Size(16, 13);
            this.DataToLabel.TabIndex = 17;
            this.DataToLabel.Text = "to";
            // 
            // MinimumButton
            // 
            this.MinimumButton.Location = new System.Drawing.Point(113, 85);
            this.MinimumButton.Name = "MinimumButton";
            this.MinimumButton.Size = new System.Drawing.Size(150, 23);
            this.MinimumButton.TabIndex = 16;
            this.MinimumButton.UseVisualStyleBackColor = true;
            this.MinimumButton.Click += new System.EventHandler(this.MinimumButton_Click);
            // 
            // DataFromLabel
            // 
            this.DataFromLabel.AutoSize = true;
            this.DataFromLabel.Location = new System.Drawing.Point(31, 90);
            this.DataFromLabel.Name = "DataFromLabel";
            this.DataFromLabel.Size = new System.Drawing.Size(59, 13);
            this.DataFromLabel.TabIndex = 15;
            this.DataFromLabel.Text = "Data From:";
            // 
            // FinishRecordSampleNumberTextBox
            // 
            this.FinishRecordSampleNumberTextBox.Location = new System.Drawing.Point(469, 57);
            this.FinishRecordSampleNumberTextBox.Name = "FinishRecordSampleNumberTextBox";
            this.FinishRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishRecordSampleNumberTextBox.TabIndex = 14;
            this.FinishRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordSampleNumberTextBox_Validating);
            // 
            // FinishRecordSampleNumberLabel
            // 
            this.FinishRecordSampleNumberLabel.AutoSize = true;
            this.FinishRecordSampleNumberLabel.Location = new System.Drawing.Point(408, 60);
            this.FinishRecordSampleNumberLabel.Name = "FinishRecordSampleNumberLabel";
            this.FinishRecordSampleNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.FinishRecordSampleNumberLabel.TabIndex = 13;
            this.FinishRecordSampleNumberLabel.Text = "Sample #:";
            // 
            // FinishRecordNumberTextBox
            // 
            this.FinishRecordNumberTextBox.Location = new System.Drawing.Point(352, 57);
            this.FinishRecordNumberTextBox.Name = "FinishRecordNumberTextBox";
            this.FinishRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.FinishRecordNumberTextBox.TabIndex = 12;
            this.FinishRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordNumberTextBox_Validating);
            // 
            // FinishRecordNumberLabel
            // 
            this.FinishRecordNumberLabel.AutoSize = true;
            this.FinishRecordNumberLabel.Location = new System.Drawing.Point(291, 60);
            this.FinishRecordNumberLabel.Name = "FinishRecordNumberLabel";
            this.FinishRecordNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.FinishRecordNumberLabel.TabIndex = 11;
            this.FinishRecordNumberLabel.Text = "Record #:";
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(269, 60);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 10;
            this.SelectedToLabel.Text = "to";
            // 
            // StartRecordSampleNumberTextBox
            // 
            this.StartRecordSampleNumberTextBox.Location = new System.Drawing.Point(213, 57);
            this.StartRecordSampleNumberTextBox.Name = "StartRecordSampleNumberTextBox";
            this.StartRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordSampleNumberTextBox.TabIndex = 9;
            this.StartRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordSampleNumberTextBox_Validating);
            // 
            // StartRecordSampleNumberLabel
            // 
            this.StartRecordSampleNumberLabel.AutoSize = true;
            this.StartRecordSampleNumberLabel.Location = new System.Drawing.Point(152, 60);
            this.StartRecordSampleNumberLabel.Name = "StartRecordSampleNumberLabel";
            this.StartRecordSampleNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.StartRecordSampleNumberLabel.TabIndex = 8;
            this.StartRecordSampleNumberLabel.Text = "Sample #:";
            // 
            // StartRecordNumberTextBox
            // 
            this.StartRecordNumberTextBox.Location = new System.Drawing.Point(96, 57);
            this.StartRecordNumberTextBox.Name = "StartRecordNumberTextBox";
            this.StartRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordNumberTextBox.TabIndex = 7;
            this.StartRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordNumberTextBox_Validating);
            // 
            // FinishSampleDateTimeTextBox
            // 
            this.FinishSampleDateTimeTextBox.Location = new System.Drawing.Point(291, 27);
            this.FinishSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.FinishSampleDateTimeTextBox.Name = "FinishSampleDateTimeTextBox";
            this.FinishSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.FinishSampleDateTimeTextBox.TabIndex = 3;
            this.FinishSampleDateTimeTextBox.Text = "00010101000000000";
            this.FinishSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishSampleDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.FinishSampleDateTimeTextBox.Enter += new System.EventHandler(this.FinishSampleDateTimeTextBox_Enter);
            this.FinishSampleDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishSampleDateTimeTextBox_Validating);
            // 
            // DisplayToLabel
            // 
            this.DisplayToLabel.AutoSize = true;
            this.DisplayToLabel.Location = new System.Drawing.Point(269, 30);
            this.DisplayToLabel.Name = "DisplayToLabel";
            this.DisplayToLabel.Size = new System.Drawing.Size(16, 13);
            this.DisplayToLabel.TabIndex = 2;
            this.DisplayToLabel.Text = "to";
            // 
            // StartSampleDateTimeTextBox
            // 
            this.StartSampleDateTimeTextBox.Location = new System.Drawing.Point(113, 27);
            this.StartSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
            this.StartSampleDateTimeTextBox.Name = "StartSampleDateTimeTextBox";
            this.StartSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
            this.StartSampleDateTimeTextBox.TabIndex = 1;
            this.StartSampleDateTimeTextBox.Text = "00010101000000000";
            this.StartSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartSampleDateTimeTextBox.Value = new System.DateTime(((long)(0)));
            this.StartSampleDateTimeTextBox.Enter += new System.EventHandler(this.StartSampleDateTimeTextBox_Enter);
            this.StartSampleDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartSampleDateTimeTextBox_Validating);
            // 
            // StartRecordNumberLabel
            // 
            this.StartRecordNumberLabel.AutoSize = true;
            this.StartRecordNumberLabel.Location = new System.Drawing.Point(35, 60);
            this.StartRecordNumberLabel.Name = "StartRecordNumberLabel";
            this.StartRecordNumberLabel.Size = new System.Drawing.Size(55, 13);
            this.StartRecordNumberLabel.TabIndex = 6;
            this.StartRecordNumberLabel.Text = "Record #:";
            // 
            // DisplayFromLabel
            // 
            this.DisplayFromLabel.AutoSize = true;
            this.DisplayFromLabel.Location = new System.Drawing.Point(20, 30);
            this.DisplayFromLabel.Name = "DisplayFromLabel";
            this.DisplayFromLabel.Size = new System.Drawing.Size(70, 13);
            this.DisplayFromLabel.TabIndex = 0;
            this.DisplayFromLabel.Text = "Display From:";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(471, 155);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(552, 155);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // WaveformXAxisForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(640, 190);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.TimeScaleGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaveformXAxisForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "X Axis Scaling";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaveformXAxisForm_FormClosing);
            this.Load += new System.EventHandler(this.WaveformXAxisForm_Load);
            this.TimeScaleGroupBox.ResumeLayout(false);
            this.TimeScaleGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox TimeScaleGroupBox;
        private System.Windows.Forms.Label DisplayFromLabel;
        private Controls.TextBoxes.DateTimeTextBox FinishSampleDateTimeTextBox;
        private System.Windows.Forms.Label DisplayToLabel;
        private Controls.TextBoxes.DateTimeTextBox StartSampleDateTimeTextBox;
        private System.Windows.Forms.Label StartRecordNumberLabel;
        private NumberTextBox FinishRecordSampleNumberTextBox;
        private System.Windows.Forms.Label FinishRecordSampleNumberLabel;
        private NumberTextBox FinishRecordNumberTextBox;
        private System.Windows.Forms.Label FinishRecordNumberLabel;
        private System.Windows.Forms.Label SelectedToLabel;
        private NumberTextBox StartRecordSampleNumberTextBox;
        private System.Windows.Forms.Label StartRecordSampleNumberLabel;
        private NumberTextBox StartRecordNumberTextBox;
        private System.Windows.Forms.Label DataFromLabel;
        private System.Windows.Forms.Button MinimumButton;
        private System.Windows.Forms.Button MaximumButton;
        private System.Windows.Forms.Label DataToLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Label DisplayCyclesLabel;
        private NumberTextBox CyclesNumberTextBox;
        private System.Windows.Forms.Label DataCyclesLabel;
        private System.Windows.Forms.Button CyclesButton;
    }
}
