namespace PowerView2.Forms
{
    partial class SequenceHarmonicsForm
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
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.NHarmonicsSelector = new PowerView2.Controls.SequenceHarmonicsSelector();
            this.PHarmonicsSelector = new PowerView2.Controls.SequenceHarmonicsSelector();
            this.ZHarmonicsSelector = new PowerView2.Controls.SequenceHarmonicsSelector();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(588, 340);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(669, 340);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 1;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // ZHarmonicsSelector
            // 
            this.ZHarmonicsSelector.AutoSize = true;
            this.ZHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ZHarmonicsSelector.Location = new System.Drawing.Point(12, 12);
            this.ZHarmonicsSelector.Name = "ZHarmonicsSelector";
            this.ZHarmonicsSelector.Size = new System.Drawing.Size(240, 315);
            this.ZHarmonicsSelector.TabIndex = 2;
            this.ZHarmonicsSelector.Title = "Zero Sequence";
            // 
            // PHarmonicsSelector
            // 
            this.PHarmonicsSelector.AutoSize = true;
            this.PHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PHarmonicsSelector.Location = new System.Drawing.Point(258, 12);
            this.PHarmonicsSelector.Name = "PHarmonicsSelector";
            this.PHarmonicsSelector.Size = new System.Drawing.Size(240, 315);
            this.PHarmonicsSelector.TabIndex = 3;
            this.PHarmonicsSelector.Title = "Positive Sequence";
            // 
            // NHarmonicsSelector
            // 
            this.NHarmonicsSelector.AutoSize = true;
            this.NHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NHarmonicsSelector.Location = new System.Drawing.Point(504, 12);
            this.NHarmonicsSelector.Name = "NHarmonicsSelector";
            this.NHarmonicsSelector.Size = new System.Drawing.Size(240, 315);
            this.NHarmonicsSelector.TabIndex = 4;
            this.NHarmonicsSelector.Title = "Negative Sequence";
            // 
            // SequenceHarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(756, 375);
            this.Controls.Add(this.NHarmonicsSelector);
            this.Controls.Add(this.PHarmonicsSelector);
            this.Controls.Add(this.ZHarmonicsSelector);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SequenceHarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sequence Harmonics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SequenceHarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.SequenceHarmonicsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
        private PowerView2.Controls.SequenceHarmonicsSelector ZHarmonicsSelector;
        private PowerView2.Controls.SequenceHarmonicsSelector PHarmonicsSelector;
        private PowerView2.Controls.SequenceHarmonicsSelector NHarmonicsSelector;
    }
}
