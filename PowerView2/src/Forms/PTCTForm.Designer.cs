namespace PowerView2.Forms
{
    partial class PTCTForm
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
            this.FactorsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.PrimaryLabel = new System.Windows.Forms.Label();
            this.SecondaryLabel = new System.Windows.Forms.Label();
            this.ExternalLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.FactorsTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FactorsTableLayoutPanel
            // 
            this.FactorsTableLayoutPanel.AutoSize = true;
            this.FactorsTableLayoutPanel.ColumnCount = 3;
            this.FactorsTableLayoutPanel.Controls.Add(this.PrimaryLabel, 1, 0);
            this.FactorsTableLayoutPanel.Controls.Add(this.SecondaryLabel, 2, 0);
            this.FactorsTableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FactorsTableLayoutPanel.Name = "FactorsTableLayoutPanel";
            this.FactorsTableLayoutPanel.RowCount = 5;
            this.FactorsTableLayoutPanel.TabIndex = 0;
            // 
            // PrimaryLabel
            // 
            this.PrimaryLabel.AutoSize = true;
            this.PrimaryLabel.Name = "PrimaryLabel";
            this.PrimaryLabel.Text = "Primary";
            // 
            // SecondaryLabel
            // 
            this.SecondaryLabel.AutoSize = true;
            this.SecondaryLabel.Name = "SecondaryLabel";
            this.SecondaryLabel.Text = "Secondary";
            // 
            // ExternalLabel
            // 
            this.ExternalLabel.AutoSize = true;
            this.ExternalLabel.Location = new System.Drawing.Point(12, 150);
            this.ExternalLabel.Name = "ExternalLabel";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(130, 175);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(211, 175);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            // 
            // PTCTForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(298, 210);
            this.Controls.Add(this.FactorsTableLayoutPanel);
            this.Controls.Add(this.ExternalLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.QuitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PTCTForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PT/CT Ratios";
            this.FactorsTableLayoutPanel.ResumeLayout(false);
            this.FactorsTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel FactorsTableLayoutPanel;
        private System.Windows.Forms.Label PrimaryLabel;
        private System.Windows.Forms.Label SecondaryLabel;
        private System.Windows.Forms.Label ExternalLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
