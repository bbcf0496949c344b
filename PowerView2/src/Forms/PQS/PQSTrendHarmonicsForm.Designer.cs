namespace PowerView2.Forms.PQS {
    partial class PQSTrendHarmonicsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.QuitButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.IPQSTrendHarmonicsSelector = new PowerView2.Controls.PQS.PQSTrendHarmonicsSelector();
            this.VPQSTrendHarmonicsSelector = new PowerView2.Controls.PQS.PQSTrendHarmonicsSelector();
            this.pqsTrendHarmonicsSelector1 = new PowerView2.Controls.PQS.PQSTrendHarmonicsSelector();
            this.pqsTrendHarmonicsSelector2 = new PowerView2.Controls.PQS.PQSTrendHarmonicsSelector();
            this.SuspendLayout();
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(463, 350);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(382, 350);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // IPQSTrendHarmonicsSelector
            // 
            this.IPQSTrendHarmonicsSelector.AutoSize = true;
            this.IPQSTrendHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.IPQSTrendHarmonicsSelector.Location = new System.Drawing.Point(278, 12);
            this.IPQSTrendHarmonicsSelector.Name = "IPQSTrendHarmonicsSelector";
            this.IPQSTrendHarmonicsSelector.Size = new System.Drawing.Size(260, 325);
            this.IPQSTrendHarmonicsSelector.TabIndex = 1;
            this.IPQSTrendHarmonicsSelector.Title = "I-Harmonics";
            // 
            // VPQSTrendHarmonicsSelector
            // 
            this.VPQSTrendHarmonicsSelector.AutoSize = true;
            this.VPQSTrendHarmonicsSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VPQSTrendHarmonicsSelector.Location = new System.Drawing.Point(12, 12);
            this.VPQSTrendHarmonicsSelector.Name = "VPQSTrendHarmonicsSelector";
            this.VPQSTrendHarmonicsSelector.Size = new System.Drawing.Size(260, 325);
            this.VPQSTrendHarmonicsSelector.TabIndex = 0;
            this.VPQSTrendHarmonicsSelector.Title = "V-Harmonics";
            // 
            // pqsTrendHarmonicsSelector1
            // 
            this.pqsTrendHarmonicsSelector1.AutoSize = true;
            this.pqsTrendHarmonicsSelector1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pqsTrendHarmonicsSelector1.Location = new System.Drawing.Point(12, 12);
            this.pqsTrendHarmonicsSelector1.Name = "pqsTrendHarmonicsSelector1";
            this.pqsTrendHarmonicsSelector1.Size = new System.Drawing.Size(240, 255);
            this.pqsTrendHarmonicsSelector1.TabIndex = 0;
            this.pqsTrendHarmonicsSelector1.Title = "V-Harmonics";
            // 
            // pqsTrendHarmonicsSelector2
            // 
            this.pqsTrendHarmonicsSelector2.AutoSize = true;
            this.pqsTrendHarmonicsSelector2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pqsTrendHarmonicsSelector2.Location = new System.Drawing.Point(258, 12);
            this.pqsTrendHarmonicsSelector2.Name = "pqsTrendHarmonicsSelector2";
            this.pqsTrendHarmonicsSelector2.Size = new System.Drawing.Size(240, 255);
            this.pqsTrendHarmonicsSelector2.TabIndex = 1;
            this.pqsTrendHarmonicsSelector2.Title = "I-Harmonics";
            // 
            // PQSTrendHarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(550, 385);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.IPQSTrendHarmonicsSelector);
            this.Controls.Add(this.VPQSTrendHarmonicsSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQSTrendHarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harmonics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.HarmonicsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PowerView2.Controls.PQS.PQSTrendHarmonicsSelector VPQSTrendHarmonicsSelector;
        private PowerView2.Controls.PQS.PQSTrendHarmonicsSelector IPQSTrendHarmonicsSelector;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button OKButton;
        private PowerView2.Controls.PQS.PQSTrendHarmonicsSelector pqsTrendHarmonicsSelector1;
        private PowerView2.Controls.PQS.PQSTrendHarmonicsSelector pqsTrendHarmonicsSelector2;
    }
}
