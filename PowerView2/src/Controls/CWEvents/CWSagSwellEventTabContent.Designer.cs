namespace PowerView2.Controls.CWEvents
{
    partial class CWSagSwellEventTabContent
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.WaveformCyclesComboBox = new System.Windows.Forms.ComboBox();
            this.WaveformCyclesLabel = new System.Windows.Forms.Label();
            this.UnderThresholdLabel = new System.Windows.Forms.Label();
            this.V4CheckBox = new System.Windows.Forms.CheckBox();
            this.V3CheckBox = new System.Windows.Forms.CheckBox();
            this.V2CheckBox = new System.Windows.Forms.CheckBox();
            this.V1CheckBox = new System.Windows.Forms.CheckBox();
            this.OverThresholdLabel = new System.Windows.Forms.Label();
            this.V4UnderThresholdLabel = new System.Windows.Forms.Label();
            this.V4OverThresholdLabel = new System.Windows.Forms.Label();
            this.NominalLabel = new System.Windows.Forms.Label();
            this.NominalNumberTextBox = new PowerView2.NumberTextBox();
            this.NominalUnitLabel = new System.Windows.Forms.Label();
            this.UnderThresholdPercentNumberTextBox = new PowerView2.NumberTextBox();
            this.OverThresholdPercentNumberTextBox = new PowerView2.NumberTextBox();
            this.V4UnderThresholdPercentNumberTextBox = new PowerView2.NumberTextBox();
            this.V4OverThresholdPercentNumberTextBox = new PowerView2.NumberTextBox();
            this.UnderThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.OverThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.V4UnderThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.V4OverThresholdPercentUnitLabel = new System.Windows.Forms.Label();
            this.UnderThresholdValueLabel = new System.Windows.Forms.Label();
            this.OverThresholdValueLabel = new System.Windows.Forms.Label();
            this.V4UnderThresholdValueLabel = new System.Windows.Forms.Label();
            this.V4OverThresholdValueLabel = new System.Windows.Forms.Label();
            this.V4NominalLabel = new System.Windows.Forms.Label();
            this.V4NominalNumberTextBox = new PowerView2.NumberTextBox();
            this.V4NominalUnitLabel = new System.Windows.Forms.Label();
            this.RMSCyclesLabel = new System.Windows.Forms.Label();
            this.RMSCyclesComboBox = new System.Windows.Forms.ComboBox();
            this.SetupGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeRangeForm
            // 
            this.TimeRangeForm.Location = new System.Drawing.Point(100, 100);
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.RMSCyclesLabel);
            this.SetupGroupBox.Controls.Add(this.V4NominalLabel);
            this.SetupGroupBox.Controls.Add(this.RMSCyclesComboBox);
            this.SetupGroupBox.Controls.Add(this.V4NominalNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.V4NominalUnitLabel);
            this.SetupGroupBox.Controls.Add(this.V4OverThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.V4UnderThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.OverThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdValueLabel);
            this.SetupGroupBox.Controls.Add(this.V4OverThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.V4UnderThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.OverThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdPercentUnitLabel);
            this.SetupGroupBox.Controls.Add(this.V4OverThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.V4UnderThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.OverThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdPercentNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.NominalLabel);
            this.SetupGroupBox.Controls.Add(this.NominalNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.NominalUnitLabel);
            this.SetupGroupBox.Controls.Add(this.V4OverThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.OverThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.V1CheckBox);
            this.SetupGroupBox.Controls.Add(this.V2CheckBox);
            this.SetupGroupBox.Controls.Add(this.V3CheckBox);
            this.SetupGroupBox.Controls.Add(this.V4CheckBox);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.V4UnderThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.WaveformCyclesComboBox);
            this.SetupGroupBox.Controls.Add(this.WaveformCyclesLabel);
            this.SetupGroupBox.Size = new System.Drawing.Size(525, 250);
            this.SetupGroupBox.Controls.SetChildIndex(this.TimeRangeButton, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.StartTimeLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.FinishTimeLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.TimeRangeToLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.WaveformCyclesLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.WaveformCyclesComboBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4UnderThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.UnderThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V3CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V2CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V1CheckBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4OverThresholdLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.NominalLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.UnderThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4UnderThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4OverThresholdPercentNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.UnderThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4UnderThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4OverThresholdPercentUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.UnderThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.OverThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4UnderThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4OverThresholdValueLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4NominalUnitLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4NominalNumberTextBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.RMSCyclesComboBox, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.V4NominalLabel, 0);
            this.SetupGroupBox.Controls.SetChildIndex(this.RMSCyclesLabel, 0);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(184, 0);
            this.UpdateButton.Click += UpdateButton_Click;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(265, 0);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(266, 386);
            this.ButtonPanel.Size = new System.Drawing.Size(525, 23);
            // 
            // ProgressMessageLabel
            // 
            this.ProgressMessageLabel.Location = new System.Drawing.Point(266, 412);
            this.ProgressMessageLabel.Size = new System.Drawing.Size(525, 50);
            // 
            // TimeRangeToLabel
            // 
            this.TimeRangeToLabel.Location = new System.Drawing.Point(307, 210);
            this.TimeRangeToLabel.TabIndex = 32;
            // 
            // FinishTimeLabel
            // 
            this.FinishTimeLabel.Location = new System.Drawing.Point(329, 210);
            this.FinishTimeLabel.TabIndex = 33;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(166, 210);
            this.StartTimeLabel.TabIndex = 31;
            // 
            // TimeRangeButton
            // 
            this.TimeRangeButton.Location = new System.Drawing.Point(60, 205);
            this.TimeRangeButton.TabIndex = 30;
            // 
            // WaveformCyclesComboBox
            // 
            this.WaveformCyclesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WaveformCyclesComboBox.FormattingEnabled = true;
            this.WaveformCyclesComboBox.Location = new System.Drawing.Point(287, 147);
            this.WaveformCyclesComboBox.Name = "WaveformCyclesComboBox";
            this.WaveformCyclesComboBox.Size = new System.Drawing.Size(50, 21);
            this.WaveformCyclesComboBox.TabIndex = 27;
            // 
            // WaveformCyclesLabel
            // 
            this.WaveformCyclesLabel.AutoSize = true;
            this.WaveformCyclesLabel.Location = new System.Drawing.Point(188, 150);
            this.WaveformCyclesLabel.Name = "WaveformCyclesLabel";
            this.WaveformCyclesLabel.Size = new System.Drawing.Size(93, 13);
            this.WaveformCyclesLabel.TabIndex = 26;
            this.WaveformCyclesLabel.Text = "Waveform Cycles:";
            // 
            // UnderThresholdLabel
            // 
            this.UnderThresholdLabel.AutoSize = true;
            this.UnderThresholdLabel.Location = new System.Drawing.Point(20, 120);
            this.UnderThresholdLabel.Name = "UnderThresholdLabel";
            this.UnderThresholdLabel.Size = new System.Drawing.Size(89, 13);
            this.UnderThresholdLabel.TabIndex = 11;
            this.UnderThresholdLabel.Text = "Under Threshold:";
            // 
            // V4CheckBox
            // 
            this.V4CheckBox.AutoSize = true;
            this.V4CheckBox.Location = new System.Drawing.Point(310, 29);
            this.V4CheckBox.Name = "V4CheckBox";
            this.V4CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V4CheckBox.TabIndex = 3;
            this.V4CheckBox.Text = "V4";
            this.V4CheckBox.UseVisualStyleBackColor = true;
            // 
            // V3CheckBox
            // 
            this.V3CheckBox.AutoSize = true;
            this.V3CheckBox.Location = new System.Drawing.Point(265, 29);
            this.V3CheckBox.Name = "V3CheckBox";
            this.V3CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V3CheckBox.TabIndex = 2;
            this.V3CheckBox.Text = "V3";
            this.V3CheckBox.UseVisualStyleBackColor = true;
            // 
            // V2CheckBox
            // 
            this.V2CheckBox.AutoSize = true;
            this.V2CheckBox.Location = new System.Drawing.Point(220, 29);
            this.V2CheckBox.Name = "V2CheckBox";
            this.V2CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V2CheckBox.TabIndex = 1;
            this.V2CheckBox.Text = "V2";
            this.V2CheckBox.UseVisualStyleBackColor = true;
            // 
            // V1CheckBox
            // 
            this.V1CheckBox.AutoSize = true;
            this.V1CheckBox.Location = new System.Drawing.Point(175, 29);
            this.V1CheckBox.Name = "V1CheckBox";
            this.V1CheckBox.Size = new System.Drawing.Size(39, 17);
            this.V1CheckBox.TabIndex = 0;
            this.V1CheckBox.Text = "V1";
            this.V1CheckBox.UseVisualStyleBackColor = true;
            // 
            // OverThresholdLabel
            // 
            this.OverThresholdLabel.AutoSize = true;
            this.OverThresholdLabel.Location = new System.Drawing.Point(26, 90);
            this.OverThresholdLabel.Name = "OverThresholdLabel";
            this.OverThresholdLabel.Size = new System.Drawing.Size(83, 13);
            this.OverThresholdLabel.TabIndex = 7;
            this.OverThresholdLabel.Text = "Over Threshold:";
            // 
            // V4UnderThresholdLabel
            // 
            this.V4UnderThresholdLabel.AutoSize = true;
            this.V4UnderThresholdLabel.Location = new System.Drawing.Point(265, 120);
            this.V4UnderThresholdLabel.Name = "V4UnderThresholdLabel";
            this.V4UnderThresholdLabel.Size = new System.Drawing.Size(105, 13);
            this.V4UnderThresholdLabel.TabIndex = 22;
            this.V4UnderThresholdLabel.Text = "V4 Under Threshold:";
            // 
            // V4OverThresholdLabel
            // 
            this.V4OverThresholdLabel.AutoSize = true;
            this.V4OverThresholdLabel.Location = new System.Drawing.Point(271, 90);
            this.V4OverThresholdLabel.Name = "V4OverThresholdLabel";
            this.V4OverThresholdLabel.Size = new System.Drawing.Size(99, 13);
            this.V4OverThresholdLabel.TabIndex = 18;
            this.V4OverThresholdLabel.Text = "V4 Over Threshold:";
            // 
            // NominalLabel
            // 
            this.NominalLabel.AutoSize = true;
            this.NominalLabel.Location = new System.Drawing.Point(61, 60);
            this.NominalLabel.Name = "NominalLabel";
            this.NominalLabel.Size = new System.Drawing.Size(48, 13);
            this.NominalLabel.TabIndex = 4;
            this.NominalLabel.Text = "Nominal:";
            // 
            // NominalNumberTextBox
            // 
            this.NominalNumberTextBox.Location = new System.Drawing.Point(115, 57);
            this.NominalNumberTextBox.Name = "NominalNumberTextBox";
            this.NominalNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.NominalNumberTextBox.TabIndex = 5;
            this.NominalNumberTextBox.TextChanged += new System.EventHandler(this.NominalNumberTextBox_TextChanged);
            // 
            // NominalUnitLabel
            // 
            this.NominalUnitLabel.AutoSize = true;
            this.NominalUnitLabel.Location = new System.Drawing.Point(171, 60);
            this.NominalUnitLabel.Name = "NominalUnitLabel";
            this.NominalUnitLabel.Size = new System.Drawing.Size(14, 13);
            this.NominalUnitLabel.TabIndex = 6;
            this.NominalUnitLabel.Text = "V";
            this.NominalUnitLabel.TextChanged += new System.EventHandler(this.NominalUnitLabel_TextChanged);
            // 
            // UnderThresholdPercentNumberTextBox
            // 
            this.UnderThresholdPercentNumberTextBox.Location = new System.Drawing.Point(115, 117);
            this.UnderThresholdPercentNumberTextBox.Name = "UnderThresholdPercentNumberTextBox";
            this.UnderThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.UnderThresholdPercentNumberTextBox.TabIndex = 12;
            this.UnderThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.UnderThresholdPercentNumberTextBox_TextChanged);
            // 
            // OverThresholdPercentNumberTextBox
            // 
            this.OverThresholdPercentNumberTextBox.Location = new System.Drawing.Point(115, 87);
            this.OverThresholdPercentNumberTextBox.Name = "OverThresholdPercentNumberTextBox";
            this.OverThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.OverThresholdPercentNumberTextBox.TabIndex = 8;
            this.OverThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.OverThresholdPercentNumberTextBox_TextChanged);
            // 
            // V4UnderThresholdPercentNumberTextBox
            // 
            this.V4UnderThresholdPercentNumberTextBox.Location = new System.Drawing.Point(376, 117);
            this.V4UnderThresholdPercentNumberTextBox.Name = "V4UnderThresholdPercentNumberTextBox";
            this.V4UnderThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.V4UnderThresholdPercentNumberTextBox.TabIndex = 23;
            this.V4UnderThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.V4UnderThresholdPercentNumberTextBox_TextChanged);
            // 
            // V4OverThresholdPercentNumberTextBox
            // 
            this.V4OverThresholdPercentNumberTextBox.Location = new System.Drawing.Point(376, 87);
            this.V4OverThresholdPercentNumberTextBox.Name = "V4OverThresholdPercentNumberTextBox";
            this.V4OverThresholdPercentNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.V4OverThresholdPercentNumberTextBox.TabIndex = 19;
            this.V4OverThresholdPercentNumberTextBox.TextChanged += new System.EventHandler(this.V4OverThresholdPercentNumberTextBox_TextChanged);
            // 
            // UnderThresholdPercentUnitLabel
            // 
            this.UnderThresholdPercentUnitLabel.AutoSize = true;
            this.UnderThresholdPercentUnitLabel.Location = new System.Drawing.Point(171, 120);
            this.UnderThresholdPercentUnitLabel.Name = "UnderThresholdPercentUnitLabel";
            this.UnderThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.UnderThresholdPercentUnitLabel.TabIndex = 13;
            this.UnderThresholdPercentUnitLabel.Text = "%";
            // 
            // OverThresholdPercentUnitLabel
            // 
            this.OverThresholdPercentUnitLabel.AutoSize = true;
            this.OverThresholdPercentUnitLabel.Location = new System.Drawing.Point(171, 90);
            this.OverThresholdPercentUnitLabel.Name = "OverThresholdPercentUnitLabel";
            this.OverThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.OverThresholdPercentUnitLabel.TabIndex = 9;
            this.OverThresholdPercentUnitLabel.Text = "%";
            // 
            // V4UnderThresholdPercentUnitLabel
            // 
            this.V4UnderThresholdPercentUnitLabel.AutoSize = true;
            this.V4UnderThresholdPercentUnitLabel.Location = new System.Drawing.Point(432, 120);
            this.V4UnderThresholdPercentUnitLabel.Name = "V4UnderThresholdPercentUnitLabel";
            this.V4UnderThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.V4UnderThresholdPercentUnitLabel.TabIndex = 24;
            this.V4UnderThresholdPercentUnitLabel.Text = "%";
            // 
            // V4OverThresholdPercentUnitLabel
            // 
            this.V4OverThresholdPercentUnitLabel.AutoSize = true;
            this.V4OverThresholdPercentUnitLabel.Location = new System.Drawing.Point(432, 90);
            this.V4OverThresholdPercentUnitLabel.Name = "V4OverThresholdPercentUnitLabel";
            this.V4OverThresholdPercentUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.V4OverThresholdPercentUnitLabel.TabIndex = 20;
            this.V4OverThresholdPercentUnitLabel.Text = "%";
            // 
            // UnderThresholdValueLabel
            // 
            this.UnderThresholdValueLabel.AutoSize = true;
            this.UnderThresholdValueLabel.Location = new System.Drawing.Point(192, 120);
            this.UnderThresholdValueLabel.Name = "UnderThresholdValueLabel";
            this.UnderThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.UnderThresholdValueLabel.TabIndex = 14;
            this.UnderThresholdValueLabel.Text = "?";
            // 
            // OverThresholdValueLabel
            // 
            this.OverThresholdValueLabel.AutoSize = true;
            this.OverThresholdValueLabel.Location = new System.Drawing.Point(192, 90);
            this.OverThresholdValueLabel.Name = "OverThresholdValueLabel";
            this.OverThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.OverThresholdValueLabel.TabIndex = 10;
            this.OverThresholdValueLabel.Text = "?";
            // 
            // V4UnderThresholdValueLabel
            // 
            this.V4UnderThresholdValueLabel.AutoSize = true;
            this.V4UnderThresholdValueLabel.Location = new System.Drawing.Point(453, 120);
            this.V4UnderThresholdValueLabel.Name = "V4UnderThresholdValueLabel";
            this.V4UnderThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.V4UnderThresholdValueLabel.TabIndex = 25;
            this.V4UnderThresholdValueLabel.Text = "?";
            // 
            // V4OverThresholdValueLabel
            // 
            this.V4OverThresholdValueLabel.AutoSize = true;
            this.V4OverThresholdValueLabel.Location = new System.Drawing.Point(453, 90);
            this.V4OverThresholdValueLabel.Name = "V4OverThresholdValueLabel";
            this.V4OverThresholdValueLabel.Size = new System.Drawing.Size(13, 13);
            this.V4OverThresholdValueLabel.TabIndex = 21;
            this.V4OverThresholdValueLabel.Text = "?";
            // 
            // V4NominalLabel
            // 
            this.V4NominalLabel.AutoSize = true;
            this.V4NominalLabel.Location = new System.Drawing.Point(306, 60);
            this.V4NominalLabel.Name = "V4NominalLabel";
            this.V4NominalLabel.Size = new System.Drawing.Size(64, 13);
            this.V4NominalLabel.TabIndex = 15;
            this.V4NominalLabel.Text = "V4 Nominal:";
            // 
            // V4NominalNumberTextBox
            // 
            this.V4NominalNumberTextBox.Location = new System.Drawing.Point(376, 57);
            this.V4NominalNumberTextBox.Name = "V4NominalNumberTextBox";
            this.V4NominalNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.V4NominalNumberTextBox.TabIndex = 16;
            this.V4NominalNumberTextBox.TextChanged += new System.EventHandler(this.V4NominalNumberTextBox_TextChanged);
            // 
            // V4NominalUnitLabel
            // 
            this.V4NominalUnitLabel.AutoSize = true;
            this.V4NominalUnitLabel.Location = new System.Drawing.Point(432, 60);
            this.V4NominalUnitLabel.Name = "V4NominalUnitLabel";
            this.V4NominalUnitLabel.Size = new System.Drawing.Size(14, 13);
            this.V4NominalUnitLabel.TabIndex = 17;
            this.V4NominalUnitLabel.Text = "V";
            this.V4NominalUnitLabel.TextChanged += new System.EventHandler(this.V4NominalUnitLabel_TextChanged);
            // 
            // RMSCyclesLabel
            // 
            this.RMSCyclesLabel.AutoSize = true;
            this.RMSCyclesLabel.Location = new System.Drawing.Point(213, 180);
            this.RMSCyclesLabel.Name = "RMSCyclesLabel";
            this.RMSCyclesLabel.Size = new System.Drawing.Size(68, 13);
            this.RMSCyclesLabel.TabIndex = 28;
            this.RMSCyclesLabel.Text = "RMS Cycles:";
            // 
            // RMSCyclesComboBox
            // 
            this.RMSCyclesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RMSCyclesComboBox.FormattingEnabled = true;
            this.RMSCyclesComboBox.Location = new System.Drawing.Point(287, 177);
            this.RMSCyclesComboBox.Name = "RMSCyclesComboBox";
            this.RMSCyclesComboBox.Size = new System.Drawing.Size(50, 21);
            this.RMSCyclesComboBox.TabIndex = 29;
            // 
            // CWSagSwellEventTabContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CWSagSwellEventTabContent";
            this.Size = new System.Drawing.Size(890, 480);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox V1CheckBox;
        private System.Windows.Forms.CheckBox V2CheckBox;
        private System.Windows.Forms.CheckBox V3CheckBox;
        private System.Windows.Forms.CheckBox V4CheckBox;
        private System.Windows.Forms.Label UnderThresholdLabel;
        private System.Windows.Forms.ComboBox WaveformCyclesComboBox;
        private System.Windows.Forms.Label WaveformCyclesLabel;
        private System.Windows.Forms.Label OverThresholdLabel;
        private System.Windows.Forms.Label V4UnderThresholdLabel;
        private System.Windows.Forms.Label V4OverThresholdLabel;
        private System.Windows.Forms.Label NominalLabel;
        private NumberTextBox NominalNumberTextBox;
        private System.Windows.Forms.Label NominalUnitLabel;
        private NumberTextBox V4OverThresholdPercentNumberTextBox;
        private NumberTextBox V4UnderThresholdPercentNumberTextBox;
        private NumberTextBox OverThresholdPercentNumberTextBox;
        private NumberTextBox UnderThresholdPercentNumberTextBox;
        private System.Windows.Forms.Label V4OverThresholdPercentUnitLabel;
        private System.Windows.Forms.Label V4UnderThresholdPercentUnitLabel;
        private System.Windows.Forms.Label OverThresholdPercentUnitLabel;
        private System.Windows.Forms.Label UnderThresholdPercentUnitLabel;
        private System.Windows.Forms.Label V4OverThresholdValueLabel;
        private System.Windows.Forms.Label V4UnderThresholdValueLabel;
        private System.Windows.Forms.Label OverThresholdValueLabel;
        private System.Windows.Forms.Label UnderThresholdValueLabel;
        private System.Windows.Forms.Label V4NominalLabel;
        private NumberTextBox V4NominalNumberTextBox;
        private System.Windows.Forms.Label V4NominalUnitLabel;
        private System.Windows.Forms.Label RMSCyclesLabel;
        private System.Windows.Forms.ComboBox RMSCyclesComboBox;
    }
}
