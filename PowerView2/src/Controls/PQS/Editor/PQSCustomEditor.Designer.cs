namespace PowerView2.Controls.PQS.Editor
{
    partial class PQSCustomEditor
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
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.MinMaxTimesCheckBox = new System.Windows.Forms.CheckBox();
            this.MinAvgMaxTableCheckBox = new System.Windows.Forms.CheckBox();
            this.MainPQSCustomSelector = new PQSCustomSelector();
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
            this.MainPanel.Size = new System.Drawing.Size(626, 296);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.MinMaxTimesCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MinAvgMaxTableCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSCustomSelector);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(620, 290);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // MinMaxTimesCheckBox
            // 
            this.MinMaxTimesCheckBox.AutoSize = true;
            this.MinMaxTimesCheckBox.Location = new System.Drawing.Point(53, 252);
            this.MinMaxTimesCheckBox.Name = "MinMaxTimesCheckBox";
            this.MinMaxTimesCheckBox.Size = new System.Drawing.Size(99, 17);
            this.MinMaxTimesCheckBox.TabIndex = 2;
            this.MinMaxTimesCheckBox.Text = "Min/Max Times";
            this.MinMaxTimesCheckBox.UseVisualStyleBackColor = true;
            // 
            // MinAvgMaxTableCheckBox
            // 
            this.MinAvgMaxTableCheckBox.AutoSize = true;
            this.MinAvgMaxTableCheckBox.Location = new System.Drawing.Point(23, 229);
            this.MinAvgMaxTableCheckBox.Name = "MinAvgMaxTableCheckBox";
            this.MinAvgMaxTableCheckBox.Size = new System.Drawing.Size(122, 17);
            this.MinAvgMaxTableCheckBox.TabIndex = 1;
            this.MinAvgMaxTableCheckBox.Text = "Min/Avg/Max Table";
            this.MinAvgMaxTableCheckBox.UseVisualStyleBackColor = true;
            this.MinAvgMaxTableCheckBox.CheckedChanged += new System.EventHandler(this.MinAvgMaxTableCheckBox_CheckedChanged);
            // 
            // MainPQSCustomSelector
            // 
            this.MainPQSCustomSelector.AutoSize = true;
            this.MainPQSCustomSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSCustomSelector.Location = new System.Drawing.Point(20, 27);
            this.MainPQSCustomSelector.Name = "MainPQSCustomSelector";
            this.MainPQSCustomSelector.Size = new System.Drawing.Size(577, 184);
            this.MainPQSCustomSelector.TabIndex = 0;
            this.MainPQSCustomSelector.LayoutChanging += new System.EventHandler(this.MainPQSCustomSelector_LayoutChanging);
            this.MainPQSCustomSelector.LayoutChanged += new System.EventHandler(this.MainPQSCustomSelector_LayoutChanged);
            // 
            // PQSCustomEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSCustomEditor";
            this.Size = new System.Drawing.Size(626, 296);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private System.Windows.Forms.CheckBox MinMaxTimesCheckBox;
        private System.Windows.Forms.CheckBox MinAvgMaxTableCheckBox;
        private PQSCustomSelector MainPQSCustomSelector;
    }
}
