namespace PowerView2.Controls
{
    partial class LimitControl
    {
        private System.ComponentModel.IContainer components = null;

        private NumberTextBox DataMaximumNumberTextBox;
        private NumberTextBox DataMinimumNumberTextBox;
        private System.Windows.Forms.CheckBox DataCheckBox;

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
            this.DataMaximumNumberTextBox = new NumberTextBox();
            this.DataMinimumNumberTextBox = new NumberTextBox();
            this.DataCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // DataMaximumNumberTextBox
            // 
            this.DataMaximumNumberTextBox.Location = new System.Drawing.Point(176, 3);
            this.DataMaximumNumberTextBox.Name = "DataMaximumNumberTextBox";
            this.DataMaximumNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.DataMaximumNumberTextBox.TabIndex = 2;
            this.DataMaximumNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DataMaximumNumberTextBox.Enter += new System.EventHandler(this.DataMaximumNumberTextBox_Enter);
            this.DataMaximumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DataMaximumNumberTextBox_Validating);
            // 
            // DataMinimumNumberTextBox
            // 
            this.DataMinimumNumberTextBox.Location = new System.Drawing.Point(120, 3);
            this.DataMinimumNumberTextBox.Name = "DataMinimumNumberTextBox";
            this.DataMinimumNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.DataMinimumNumberTextBox.TabIndex = 1;
            this.DataMinimumNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.DataMinimumNumberTextBox.Enter += new System.EventHandler(this.DataMinimumNumberTextBox_Enter);
            this.DataMinimumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.DataMinimumNumberTextBox_Validating);
            // 
            // DataCheckBox
            // 
            this.DataCheckBox.AutoSize = true;
            this.DataCheckBox.Location = new System.Drawing.Point(3, 5);
            this.DataCheckBox.Name = "DataCheckBox";
            this.DataCheckBox.Size = new System.Drawing.Size(32, 17);
            this.DataCheckBox.TabIndex = 0;
            this.DataCheckBox.Text = "?";
            this.DataCheckBox.UseVisualStyleBackColor = true;
            this.DataCheckBox.CheckedChanged += new System.EventHandler(this.DataCheckBox_CheckedChanged);
            // 
            // LimitControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataMaximumNumberTextBox);
            this.Controls.Add(this.DataMinimumNumberTextBox);
            this.Controls.Add(this.DataCheckBox);
            this.Name = "LimitControl";
            this.Size = new System.Drawing.Size(275, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
