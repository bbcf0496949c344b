namespace PowerView2
{
    partial class VectorOptionsGroupBox
    {
        private void InitializeComponent()
        {
            this.ZeroRefAngleCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ZeroRefAngleCheckBox
            // 
            this.ZeroRefAngleCheckBox.AutoSize = true;
            this.ZeroRefAngleCheckBox.Location = new System.Drawing.Point(6, 19);
            this.ZeroRefAngleCheckBox.Name = "ZeroRefAngleCheckBox";
            this.ZeroRefAngleCheckBox.TabIndex = 0;
            this.ZeroRefAngleCheckBox.Text = "Zero reference angle";
            this.ZeroRefAngleCheckBox.CheckedChanged += new System.EventHandler(this.ZeroRefAngleCheckBox_CheckedChanged);
            // 
            // VectorOptionsGroupBox
            // 
            this.Controls.Add(this.ZeroRefAngleCheckBox);
            this.Size = new System.Drawing.Size(160, 48);
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox ZeroRefAngleCheckBox;
    }
}
