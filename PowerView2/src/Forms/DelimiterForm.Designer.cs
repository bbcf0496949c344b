namespace PowerView2.Forms
{
    partial class DelimiterForm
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
            this.CommaRadioButton = new System.Windows.Forms.RadioButton();
            this.SemicolonRadioButton = new System.Windows.Forms.RadioButton();
            this.TabRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CommaRadioButton
            // 
            this.CommaRadioButton.AutoSize = true;
            this.CommaRadioButton.Checked = true;
            this.CommaRadioButton.Location = new System.Drawing.Point(12, 12);
            this.CommaRadioButton.Name = "CommaRadioButton";
            this.CommaRadioButton.TabIndex = 0;
            this.CommaRadioButton.TabStop = true;
            this.CommaRadioButton.Text = "Comma";
            // 
            // SemicolonRadioButton
            // 
            this.SemicolonRadioButton.AutoSize = true;
            this.SemicolonRadioButton.Location = new System.Drawing.Point(12, 35);
            this.SemicolonRadioButton.Name = "SemicolonRadioButton";
            this.SemicolonRadioButton.TabIndex = 1;
            this.SemicolonRadioButton.Text = "Semicolon";
            // 
            // TabRadioButton
            // 
            this.TabRadioButton.AutoSize = true;
            this.TabRadioButton.Location = new System.Drawing.Point(12, 58);
            this.TabRadioButton.Name = "TabRadioButton";
            this.TabRadioButton.TabIndex = 2;
            this.TabRadioButton.Text = "Tab";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(12, 88);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(93, 88);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 4;
            this.QuitButton.Text = "Cancel";
            // 
            // DelimiterForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(180, 123);
            this.Controls.Add(this.CommaRadioButton);
            this.Controls.Add(this.SemicolonRadioButton);
            this.Controls.Add(this.TabRadioButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.QuitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DelimiterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delimiter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton CommaRadioButton;
        private System.Windows.Forms.RadioButton SemicolonRadioButton;
        private System.Windows.Forms.RadioButton TabRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
    }
}
