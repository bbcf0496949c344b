namespace PowerView2.Forms
{
    partial class TSEToTXTExportForm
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
            this.FormatLabel = new System.Windows.Forms.Label();
            this.FormatTextBox = new System.Windows.Forms.TextBox();
            this.FormatButton = new System.Windows.Forms.Button();
            this.SourceLabel = new System.Windows.Forms.Label();
            this.SourceTextBox = new System.Windows.Forms.TextBox();
            this.SourceButton = new System.Windows.Forms.Button();
            this.DestinationLabel = new System.Windows.Forms.Label();
            this.DestinationTextBox = new System.Windows.Forms.TextBox();
            this.DestinationButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FormatLabel
            // 
            this.FormatLabel.AutoSize = true;
            this.FormatLabel.Location = new System.Drawing.Point(12, 15);
            this.FormatLabel.Name = "FormatLabel";
            this.FormatLabel.Text = "Format file:";
            // 
            // FormatTextBox
            // 
            this.FormatTextBox.Location = new System.Drawing.Point(120, 12);
            this.FormatTextBox.Name = "FormatTextBox";
            this.FormatTextBox.Size = new System.Drawing.Size(260, 20);
            this.FormatTextBox.TabIndex = 0;
            // 
            // FormatButton
            // 
            this.FormatButton.Location = new System.Drawing.Point(386, 10);
            this.FormatButton.Name = "FormatButton";
            this.FormatButton.Size = new System.Drawing.Size(75, 23);
            this.FormatButton.TabIndex = 1;
            this.FormatButton.Text = "Browse...";
            this.FormatButton.Click += new System.EventHandler(this.FormatButton_Click);
            // 
            // SourceLabel
            // 
            this.SourceLabel.AutoSize = true;
            this.SourceLabel.Location = new System.Drawing.Point(12, 41);
            this.SourceLabel.Name = "SourceLabel";
            this.SourceLabel.Text = "Source folder:";
            // 
            // SourceTextBox
            // 
            this.SourceTextBox.Location = new System.Drawing.Point(120, 38);
            this.SourceTextBox.Name = "SourceTextBox";
            this.SourceTextBox.Size = new System.Drawing.Size(260, 20);
            this.SourceTextBox.TabIndex = 2;
            // 
            // SourceButton
            // 
            this.SourceButton.Location = new System.Drawing.Point(386, 36);
            this.SourceButton.Name = "SourceButton";
            this.SourceButton.Size = new System.Drawing.Size(75, 23);
            this.SourceButton.TabIndex = 3;
            this.SourceButton.Text = "Browse...";
            this.SourceButton.Click += new System.EventHandler(this.FolderButton_Click);
            // 
            // DestinationLabel
            // 
            this.DestinationLabel.AutoSize = true;
            this.DestinationLabel.Location = new System.Drawing.Point(12, 67);
            this.DestinationLabel.Name = "DestinationLabel";
            this.DestinationLabel.Text = "Destination folder:";
            // 
            // DestinationTextBox
            // 
            this.DestinationTextBox.Location = new System.Drawing.Point(120, 64);
            this.DestinationTextBox.Name = "DestinationTextBox";
            this.DestinationTextBox.Size = new System.Drawing.Size(260, 20);
            this.DestinationTextBox.TabIndex = 4;
            // 
            // DestinationButton
            // 
            this.DestinationButton.Location = new System.Drawing.Point(386, 62);
            this.DestinationButton.Name = "DestinationButton";
            this.DestinationButton.Size = new System.Drawing.Size(75, 23);
            this.DestinationButton.TabIndex = 5;
            this.DestinationButton.Text = "Browse...";
            this.DestinationButton.Click += new System.EventHandler(this.FolderButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(305, 96);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "Convert";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(386, 96);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 7;
            this.QuitButton.Text = "Cancel";
            // 
            // TSEToTXTExportForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(473, 131);
            this.Controls.Add(this.FormatLabel);
            this.Controls.Add(this.FormatTextBox);
            this.Controls.Add(this.FormatButton);
            this.Controls.Add(this.SourceLabel);
            this.Controls.Add(this.SourceTextBox);
            this.Controls.Add(this.SourceButton);
            this.Controls.Add(this.DestinationLabel);
            this.Controls.Add(this.DestinationTextBox);
            this.Controls.Add(this.DestinationButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.QuitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TSEToTXTExportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TSE Conversion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TSEToTXTExportForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label FormatLabel;
        private System.Windows.Forms.TextBox FormatTextBox;
        private System.Windows.Forms.Button FormatButton;
        private System.Windows.Forms.Label SourceLabel;
        private System.Windows.Forms.TextBox SourceTextBox;
        private System.Windows.Forms.Button SourceButton;
        private System.Windows.Forms.Label DestinationLabel;
        private System.Windows.Forms.TextBox DestinationTextBox;
        private System.Windows.Forms.Button DestinationButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
