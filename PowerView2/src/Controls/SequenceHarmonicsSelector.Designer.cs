namespace PowerView2.Controls
{
    partial class SequenceHarmonicsSelector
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HarmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.AComboBox = new System.Windows.Forms.ComboBox();
            this.CComboBox = new System.Windows.Forms.ComboBox();
            this.BComboBox = new System.Windows.Forms.ComboBox();
            this.DComboBox = new System.Windows.Forms.ComboBox();
            this.DCheckBox = new System.Windows.Forms.CheckBox();
            this.CCheckBox = new System.Windows.Forms.CheckBox();
            this.BCheckBox = new System.Windows.Forms.CheckBox();
            this.ACheckBox = new System.Windows.Forms.CheckBox();
            this.HarmonicsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.TypeComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.TypeLabel);
            this.HarmonicsGroupBox.Controls.Add(this.AComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.CComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.BComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.CCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.BCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.ACheckBox);
            this.HarmonicsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.HarmonicsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new System.Drawing.Size(205, 190);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Sequence";
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new System.Drawing.Point(60, 147);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.TypeComboBox.TabIndex = 9;
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new System.Drawing.Point(20, 150);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(34, 13);
            this.TypeLabel.TabIndex = 8;
            this.TypeLabel.Text = "Type:";
            // 
            // AComboBox
            // 
            this.AComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AComboBox.FormattingEnabled = true;
            this.AComboBox.Location = new System.Drawing.Point(44, 27);
            this.AComboBox.Name = "AComboBox";
            this.AComboBox.Size = new System.Drawing.Size(75, 21);
            this.AComboBox.TabIndex = 1;
            // 
            // CComboBox
            // 
            this.CComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CComboBox.FormattingEnabled = true;
            this.CComboBox.Location = new System.Drawing.Point(44, 81);
            this.CComboBox.Name = "CComboBox";
            this.CComboBox.Size = new System.Drawing.Size(75, 21);
            this.CComboBox.TabIndex = 5;
            // 
            // BComboBox
            // 
            this.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BComboBox.FormattingEnabled = true;
            this.BComboBox.Location = new System.Drawing.Point(44, 54);
            this.BComboBox.Name = "BComboBox";
            this.BComboBox.Size = new System.Drawing.Size(75, 21);
            this.BComboBox.TabIndex = 3;
            // 
            // DComboBox
            // 
            this.DComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DComboBox.FormattingEnabled = true;
            this.DComboBox.Location = new System.Drawing.Point(44, 108);
            this.DComboBox.Name = "DComboBox";
            this.DComboBox.Size = new System.Drawing.Size(75, 21);
            this.DComboBox.TabIndex = 7;
            // 
            // DCheckBox
            // 
            this.DCheckBox.AutoSize = true;
            this.DCheckBox.Location = new System.Drawing.Point(23, 111);
            this.DCheckBox.Name = "DCheckBox";
            this.DCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DCheckBox.TabIndex = 6;
            this.DCheckBox.UseVisualStyleBackColor = true;
            // 
            // CCheckBox
            // 
            this.CCheckBox.AutoSize = true;
            this.CCheckBox.Location = new System.Drawing.Point(23, 84);
            this.CCheckBox.Name = "CCheckBox";
            this.CCheckBox.Size = new System.Drawing.Size(15, 14);
            this.CCheckBox.TabIndex = 4;
            this.CCheckBox.UseVisualStyleBackColor = true;
            // 
            // BCheckBox
            // 
            this.BCheckBox.AutoSize = true;
            this.BCheckBox.Location = new System.Drawing.Point(23, 57);
            this.BCheckBox.Name = "BCheckBox";
            this.BCheckBox.Size = new System.Drawing.Size(15, 14);
            this.BCheckBox.TabIndex = 2;
            this.BCheckBox.UseVisualStyleBackColor = true;
            // 
            // ACheckBox
            // 
            this.ACheckBox.AutoSize = true;
            this.ACheckBox.Location = new System.Drawing.Point(23, 30);
            this.ACheckBox.Name = "ACheckBox";
            this.ACheckBox.Size = new System.Drawing.Size(15, 14);
            this.ACheckBox.TabIndex = 0;
            this.ACheckBox.UseVisualStyleBackColor = true;
            // 
            // SequenceHarmonicsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.HarmonicsGroupBox);
            this.Name = "SequenceHarmonicsSelector";
            this.Size = new System.Drawing.Size(205, 190);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox HarmonicsGroupBox;
        private System.Windows.Forms.ComboBox TypeComboBox;
        private System.Windows.Forms.Label TypeLabel;
        private System.Windows.Forms.ComboBox AComboBox;
        private System.Windows.Forms.ComboBox CComboBox;
        private System.Windows.Forms.ComboBox BComboBox;
        private System.Windows.Forms.ComboBox DComboBox;
        private System.Windows.Forms.CheckBox DCheckBox;
        private System.Windows.Forms.CheckBox CCheckBox;
        private System.Windows.Forms.CheckBox BCheckBox;
        private System.Windows.Forms.CheckBox ACheckBox;
    }
}
