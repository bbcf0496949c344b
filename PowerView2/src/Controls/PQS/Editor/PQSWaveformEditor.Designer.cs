namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSWaveformEditor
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

        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.InterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.CyclesComboBox = new System.Windows.Forms.ComboBox();
            this.CyclesLabel = new System.Windows.Forms.Label();
            this.RecordsLabel = new System.Windows.Forms.Label();
            this.RecordsExampleLabel = new System.Windows.Forms.Label();
            this.MainPQSWaveformHarmonicsSelector = new PowerView2.Controls.PQS.PQSWaveformHarmonicsSelector();
            this.RecordsInt32sTextBox = new PowerView2.Controls.TextBoxes.Int32sTextBox();
            this.MainPanel.SuspendLayout();
            this.ConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.ConfigurationGroupBox);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(401, 256);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.RecordsInt32sTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.RecordsExampleLabel);
            this.ConfigurationGroupBox.Controls.Add(this.InterharmonicsCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4ComboBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4Label);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSWaveformHarmonicsSelector);
            this.ConfigurationGroupBox.Controls.Add(this.CyclesComboBox);
            this.ConfigurationGroupBox.Controls.Add(this.CyclesLabel);
            this.ConfigurationGroupBox.Controls.Add(this.RecordsLabel);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(395, 250);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // InterharmonicsCheckBox
            // 
            this.InterharmonicsCheckBox.AutoSize = true;
            this.InterharmonicsCheckBox.Location = new System.Drawing.Point(113, 89);
            this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
            this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsCheckBox.TabIndex = 5;
            this.InterharmonicsCheckBox.Text = "Interharmonics";
            this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(113, 207);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 8;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(88, 210);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 7;
            this.I4Label.Text = "I4:";
            // 
            // CyclesComboBox
            // 
            this.CyclesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CyclesComboBox.FormattingEnabled = true;
            this.CyclesComboBox.Location = new System.Drawing.Point(113, 57);
            this.CyclesComboBox.Name = "CyclesComboBox";
            this.CyclesComboBox.Size = new System.Drawing.Size(50, 21);
            this.CyclesComboBox.TabIndex = 4;
            this.CyclesComboBox.SelectedIndexChanged += new System.EventHandler(this.CyclesComboBox_SelectedIndexChanged);
            // 
            // CyclesLabel
            // 
            this.CyclesLabel.AutoSize = true;
            this.CyclesLabel.Location = new System.Drawing.Point(44, 60);
            this.CyclesLabel.Name = "CyclesLabel";
            this.CyclesLabel.Size = new System.Drawing.Size(63, 13);
            this.CyclesLabel.TabIndex = 3;
            this.CyclesLabel.Text = "# of Cycles:";
            // 
            // RecordsLabel
            // 
            this.RecordsLabel.AutoSize = true;
            this.RecordsLabel.Location = new System.Drawing.Point(47, 30);
            this.RecordsLabel.Name = "RecordsLabel";
            this.RecordsLabel.Size = new System.Drawing.Size(60, 13);
            this.RecordsLabel.TabIndex = 0;
            this.RecordsLabel.Text = "Record #s:";
            // 
            // RecordsExampleLabel
            // 
            this.RecordsExampleLabel.AutoSize = true;
            this.RecordsExampleLabel.Location = new System.Drawing.Point(269, 30);
            this.RecordsExampleLabel.Name = "RecordsExampleLabel";
            this.RecordsExampleLabel.Size = new System.Drawing.Size(103, 13);
            this.RecordsExampleLabel.TabIndex = 2;
            this.RecordsExampleLabel.Text = "e.g. 1-5,20,25,30-35";
            // 
            // MainPQSWaveformHarmonicsSelector
            // 
            this.MainPQSWaveformHarmonicsSelector.AutoSize = true;
            this.MainPQSWaveformHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSWaveformHarmonicsSelector.Location = new System.Drawing.Point(17, 114);
            this.MainPQSWaveformHarmonicsSelector.Name = "MainPQSWaveformHarmonicsSelector";
            this.MainPQSWaveformHarmonicsSelector.Size = new System.Drawing.Size(227, 87);
            this.MainPQSWaveformHarmonicsSelector.TabIndex = 6;
            // 
            // RecordsInt32sTextBox
            // 
            this.RecordsInt32sTextBox.Location = new System.Drawing.Point(113, 27);
            this.RecordsInt32sTextBox.Maximum = int.MaxValue;
            this.RecordsInt32sTextBox.Minimum = 0;
            this.RecordsInt32sTextBox.Name = "RecordsInt32sTextBox";
            this.RecordsInt32sTextBox.Size = new System.Drawing.Size(150, 20);
            this.RecordsInt32sTextBox.TabIndex = 1;
            this.RecordsInt32sTextBox.Text = "0";
            this.RecordsInt32sTextBox.Value = new int[1];
            // 
            // PQSWaveformEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSWaveformEditor";
            this.Size = new System.Drawing.Size(401, 256);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private System.Windows.Forms.CheckBox InterharmonicsCheckBox;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
        private PQSWaveformHarmonicsSelector MainPQSWaveformHarmonicsSelector;
        private System.Windows.Forms.ComboBox CyclesComboBox;
        private System.Windows.Forms.Label CyclesLabel;
        private System.Windows.Forms.Label RecordsLabel;
        private System.Windows.Forms.Label RecordsExampleLabel;
        private PowerView2.Controls.TextBoxes.Int32sTextBox RecordsInt32sTextBox;
    }
}
