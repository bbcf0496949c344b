namespace PowerView2.Forms.IEC
{
    partial class IECReportHarmonicsForm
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
            this.VIECHarmonicsSelector = new PowerView2.Controls.IECHarmonicsSelector();
            this.IIECHarmonicsSelector = new PowerView2.Controls.IECHarmonicsSelector();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // VIECHarmonicsSelector
            // 
            this.VIECHarmonicsSelector.AutoSize = true;
            this.VIECHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VIECHarmonicsSelector.Location = new System.Drawing.Point(12, 12);
            this.VIECHarmonicsSelector.Name = "VIECHarmonicsSelector";
            this.VIECHarmonicsSelector.Size = new System.Drawing.Size(240, 215);
            this.VIECHarmonicsSelector.TabIndex = 0;
            this.VIECHarmonicsSelector.Title = "V-Harmonics";
            // 
            // IIECHarmonicsSelector
            // 
            this.IIECHarmonicsSelector.AutoSize = true;
            this.IIECHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.IIECHarmonicsSelector.Location = new System.Drawing.Point(258, 12);
            this.IIECHarmonicsSelector.Name = "IIECHarmonicsSelector";
            this.IIECHarmonicsSelector.Size = new System.Drawing.Size(240, 215);
            this.IIECHarmonicsSelector.TabIndex = 1;
            this.IIECHarmonicsSelector.Title = "I-Harmonics";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(342, 240);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(423, 240);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // IECReportHarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(510, 275);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.IIECHarmonicsSelector);
            this.Controls.Add(this.VIECHarmonicsSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IECReportHarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harmonics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IECReportHarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.IECReportHarmonicsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PowerView2.Controls.IECHarmonicsSelector VIECHarmonicsSelector;
        private PowerView2.Controls.IECHarmonicsSelector IIECHarmonicsSelector;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
