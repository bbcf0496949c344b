namespace PowerView2.Forms.IEC
{
    partial class IECReportInterharmonicsForm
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
            this.VIECInterharmonicsSelector = new PowerView2.Controls.IECInterharmonicsSelector();
            this.IIECInterharmonicsSelector = new PowerView2.Controls.IECInterharmonicsSelector();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // VIECInterharmonicsSelector
            // 
            this.VIECInterharmonicsSelector.AutoSize = true;
            this.VIECInterharmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VIECInterharmonicsSelector.Location = new System.Drawing.Point(12, 12);
            this.VIECInterharmonicsSelector.Name = "VIECInterharmonicsSelector";
            this.VIECInterharmonicsSelector.Size = new System.Drawing.Size(240, 215);
            this.VIECInterharmonicsSelector.TabIndex = 0;
            this.VIECInterharmonicsSelector.Title = "V-Interharmonics";
            // 
            // IIECInterharmonicsSelector
            // 
            this.IIECInterharmonicsSelector.AutoSize = true;
            this.IIECInterharmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.IIECInterharmonicsSelector.Location = new System.Drawing.Point(258, 12);
            this.IIECInterharmonicsSelector.Name = "IIECInterharmonicsSelector";
            this.IIECInterharmonicsSelector.Size = new System.Drawing.Size(240, 215);
            this.IIECInterharmonicsSelector.TabIndex = 1;
            this.IIECInterharmonicsSelector.Title = "I-Interharmonics";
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
            // IECReportInterharmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(510, 275);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.IIECInterharmonicsSelector);
            this.Controls.Add(this.VIECInterharmonicsSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IECReportInterharmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Interharmonics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IECReportHarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.IECReportHarmonicsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PowerView2.Controls.IECInterharmonicsSelector VIECInterharmonicsSelector;
        private PowerView2.Controls.IECInterharmonicsSelector IIECInterharmonicsSelector;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
