namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSInstantaneousEditor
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
            if (disposing && (components != null)) {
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
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.ImportExportTableCheckBox = new System.Windows.Forms.CheckBox();
            this.MinMaxTimesCheckBox = new System.Windows.Forms.CheckBox();
            this.MinAvgMaxTableCheckBox = new System.Windows.Forms.CheckBox();
            this.MainPQSCWSamplesSelector = new PowerView2.Controls.PQS.PQSCWSamplesSelector();
            this.EnergyCheckBox = new System.Windows.Forms.CheckBox();
            this.PowerCheckBox = new System.Windows.Forms.CheckBox();
            this.MainPQSNCWSamplesSelector = new PowerView2.Controls.PQS.PQSNCWSamplesSelector();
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
            this.MainPanel.Size = new System.Drawing.Size(641, 231);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.I4ComboBox);
            this.ConfigurationGroupBox.Controls.Add(this.I4Label);
            this.ConfigurationGroupBox.Controls.Add(this.ImportExportTableCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MinMaxTimesCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MinAvgMaxTableCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSCWSamplesSelector);
            this.ConfigurationGroupBox.Controls.Add(this.EnergyCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.PowerCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSNCWSamplesSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(635, 225);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(443, 138);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 8;
            // 
            // I4Label
            //
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(418, 141);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 7;
            this.I4Label.Text = "I4:";
            // 
            // ImportExportTableCheckBox
            // 
            this.ImportExportTableCheckBox.AutoSize = true;
            this.ImportExportTableCheckBox.Location = new System.Drawing.Point(263, 163);
            this.ImportExportTableCheckBox.Name = "ImportExportTableCheckBox";
            this.ImportExportTableCheckBox.Size = new System.Drawing.Size(120, 17);
            this.ImportExportTableCheckBox.TabIndex = 6;
            this.ImportExportTableCheckBox.Text = "Import/Export Table";
            this.ImportExportTableCheckBox.UseVisualStyleBackColor = true;
            // 
            // MinMaxTimesCheckBox
            // 
            this.MinMaxTimesCheckBox.AutoSize = true;
            this.MinMaxTimesCheckBox.Location = new System.Drawing.Point(83, 186);
            this.MinMaxTimesCheckBox.Name = "MinMaxTimesCheckBox";
            this.MinMaxTimesCheckBox.Size = new System.Drawing.Size(99, 17);
            this.MinMaxTimesCheckBox.TabIndex = 4;
            this.MinMaxTimesCheckBox.Text = "Min/Max Times";
            this.MinMaxTimesCheckBox.UseVisualStyleBackColor = true;
            // 
            // MinAvgMaxTableCheckBox
            // 
            this.MinAvgMaxTableCheckBox.AutoSize = true;
            this.MinAvgMaxTableCheckBox.Location = new System.Drawing.Point(53, 163);
            this.MinAvgMaxTableCheckBox.Name = "MinAvgMaxTableCheckBox";
            this.MinAvgMaxTableCheckBox.Size = new System.Drawing.Size(122, 17);
            this.MinAvgMaxTableCheckBox.TabIndex = 3;
            this.MinAvgMaxTableCheckBox.Text = "Min/Avg/Max Table";
            this.MinAvgMaxTableCheckBox.UseVisualStyleBackColor = true;
            this.MinAvgMaxTableCheckBox.CheckedChanged += new System.EventHandler(this.MinAvgMaxTableCheckBox_CheckedChanged);
            this.MinAvgMaxTableCheckBox.EnabledChanged += new System.EventHandler(this.MinAvgMaxTableCheckBox_EnabledChanged);
            // 
            // MainPQSCWSamplesSelector
            // 
            this.MainPQSCWSamplesSelector.AutoSize = true;
            this.MainPQSCWSamplesSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSCWSamplesSelector.Location = new System.Drawing.Point(17, 27);
            this.MainPQSCWSamplesSelector.Name = "MainPQSCWSamplesSelector";
            this.MainPQSCWSamplesSelector.Size = new System.Drawing.Size(594, 87);
            this.MainPQSCWSamplesSelector.TabIndex = 1;
            // 
            // EnergyCheckBox
            // 
            this.EnergyCheckBox.AutoSize = true;
            this.EnergyCheckBox.Location = new System.Drawing.Point(233, 140);
            this.EnergyCheckBox.Name = "EnergyCheckBox";
            this.EnergyCheckBox.Size = new System.Drawing.Size(59, 17);
            this.EnergyCheckBox.TabIndex = 5;
            this.EnergyCheckBox.Text = "Energy";
            this.EnergyCheckBox.UseVisualStyleBackColor = true;
            this.EnergyCheckBox.CheckedChanged += new System.EventHandler(this.EnergyCheckBox_CheckedChanged);
            // 
            // PowerCheckBox
            // 
            this.PowerCheckBox.AutoSize = true;
            this.PowerCheckBox.Location = new System.Drawing.Point(23, 140);
            this.PowerCheckBox.Name = "PowerCheckBox";
            this.PowerCheckBox.Size = new System.Drawing.Size(56, 17);
            this.PowerCheckBox.TabIndex = 2;
            this.PowerCheckBox.Text = "Power";
            this.PowerCheckBox.UseVisualStyleBackColor = true;
            this.PowerCheckBox.CheckedChanged += new System.EventHandler(this.PowerCheckBox_CheckedChanged);
            // 
            // MainPQSNCWSamplesSelector
            // 
            this.MainPQSNCWSamplesSelector.AutoSize = true;
            this.MainPQSNCWSamplesSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSNCWSamplesSelector.Location = new System.Drawing.Point(17, 27);
            this.MainPQSNCWSamplesSelector.Name = "MainPQSNCWSamplesSelector";
            this.MainPQSNCWSamplesSelector.Size = new System.Drawing.Size(594, 87);
            this.MainPQSNCWSamplesSelector.TabIndex = 0;
            // 
            // PQSInstantaneousEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSInstantaneousEditor";
            this.Size = new System.Drawing.Size(641, 231);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private PowerView2.Controls.PQS.PQSNCWSamplesSelector MainPQSNCWSamplesSelector;
        private PowerView2.Controls.PQS.PQSCWSamplesSelector MainPQSCWSamplesSelector;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
        private System.Windows.Forms.CheckBox ImportExportTableCheckBox;
        private System.Windows.Forms.CheckBox MinMaxTimesCheckBox;
        private System.Windows.Forms.CheckBox MinAvgMaxTableCheckBox;
        private System.Windows.Forms.CheckBox EnergyCheckBox;
        private System.Windows.Forms.CheckBox PowerCheckBox;

    }
}
