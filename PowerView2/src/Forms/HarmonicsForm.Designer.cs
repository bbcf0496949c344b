namespace PowerView2.Forms
{
    partial class HarmonicsForm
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
            this.IHarmonicsSelector = new PowerView2.Controls.HarmonicsSelector();
            this.VHarmonicsSelector = new PowerView2.Controls.HarmonicsSelector();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(342, 340);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(423, 340);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 1;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // IHarmonicsSelector
            // 
            this.IHarmonicsSelector.AutoSize = true;
            this.IHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.IHarmonicsSelector.Location = new System.Drawing.Point(258, 12);
            this.IHarmonicsSelector.Name = "IHarmonicsSelector";
            this.IHarmonicsSelector.Size = new System.Drawing.Size(240, 315);
            this.IHarmonicsSelector.TabIndex = 3;
            this.IHarmonicsSelector.Title = "I-Harmonics";
            // 
            // VHarmonicsSelector
            // 
            this.VHarmonicsSelector.AutoSize = true;
            this.VHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VHarmonicsSelector.Location = new System.Drawing.Point(12, 12);
            this.VHarmonicsSelector.Name = "VHarmonicsSelector";
            this.VHarmonicsSelector.Size = new System.Drawing.Size(240, 315);
            this.VHarmonicsSelector.TabIndex = 2;
            this.VHarmonicsSelector.Title = "V-Harmonics";
            // 
            // HarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(510, 375);
            this.Controls.Add(this.IHarmonicsSelector);
            this.Controls.Add(this.VHarmonicsSelector);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harmonics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.HarmonicsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
        private PowerView2.Controls.HarmonicsSelector VHarmonicsSelector;
        private PowerView2.Controls.HarmonicsSelector IHarmonicsSelector;
    }
}
