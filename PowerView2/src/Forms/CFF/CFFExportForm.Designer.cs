namespace PowerView2.Forms.CFF
{
    partial class CFFExportForm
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
            this.BinaryRadioButton = new System.Windows.Forms.RadioButton();
            this.ASCIIRadioButton = new System.Windows.Forms.RadioButton();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            this.I4Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(365, 240);
            this.okButton.TabIndex = 26;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(446, 240);
            this.cancelButton.TabIndex = 27;
            // 
            // BinaryRadioButton
            // 
            this.BinaryRadioButton.AutoSize = true;
            this.BinaryRadioButton.Location = new System.Drawing.Point(112, 206);
            this.BinaryRadioButton.Name = "BinaryRadioButton";
            this.BinaryRadioButton.Size = new System.Drawing.Size(54, 17);
            this.BinaryRadioButton.TabIndex = 23;
            this.BinaryRadioButton.TabStop = true;
            this.BinaryRadioButton.Text = "Binary";
            this.BinaryRadioButton.UseVisualStyleBackColor = true;
            // 
            // ASCIIRadioButton
            // 
            this.ASCIIRadioButton.AutoSize = true;
            this.ASCIIRadioButton.Location = new System.Drawing.Point(112, 183);
            this.ASCIIRadioButton.Name = "ASCIIRadioButton";
            this.ASCIIRadioButton.Size = new System.Drawing.Size(52, 17);
            this.ASCIIRadioButton.TabIndex = 22;
            this.ASCIIRadioButton.TabStop = true;
            this.ASCIIRadioButton.Text = "ASCII";
            this.ASCIIRadioButton.UseVisualStyleBackColor = true;
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(306, 182);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 25;
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(281, 185);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 24;
            this.I4Label.Text = "I4:";
            // 
            // CFFExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 275);
            this.Controls.Add(this.I4ComboBox);
            this.Controls.Add(this.I4Label);
            this.Controls.Add(this.BinaryRadioButton);
            this.Controls.Add(this.ASCIIRadioButton);
            this.Name = "CFFExportForm";
            this.Text = "COMTRADE";
            this.Controls.SetChildIndex(this.okButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.ASCIIRadioButton, 0);
            this.Controls.SetChildIndex(this.BinaryRadioButton, 0);
            this.Controls.SetChildIndex(this.I4Label, 0);
            this.Controls.SetChildIndex(this.I4ComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton BinaryRadioButton;
        private System.Windows.Forms.RadioButton ASCIIRadioButton;
        private System.Windows.Forms.ComboBox I4ComboBox;
        private System.Windows.Forms.Label I4Label;
    }
}
