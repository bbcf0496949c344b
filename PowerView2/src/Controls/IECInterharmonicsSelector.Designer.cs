namespace PowerView2.Controls
{
    partial class IECInterharmonicsSelector
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox InterharmonicsGroupBox;
        private System.Windows.Forms.Panel NumberPanel;
        private System.Windows.Forms.RadioButton _1RadioButton;
        private System.Windows.Forms.RadioButton _2RadioButton;
        private System.Windows.Forms.RadioButton _3RadioButton;
        private System.Windows.Forms.Panel OneAllPanel;
        private System.Windows.Forms.RadioButton OneRadioButton;
        private System.Windows.Forms.RadioButton AllRadioButton;
        private System.Windows.Forms.ComboBox AComboBox;
        private System.Windows.Forms.ComboBox CComboBox;
        private System.Windows.Forms.ComboBox BComboBox;
        private System.Windows.Forms.ComboBox DComboBox;
        private System.Windows.Forms.CheckBox DCheckBox;
        private System.Windows.Forms.CheckBox CCheckBox;
        private System.Windows.Forms.CheckBox BCheckBox;
        private System.Windows.Forms.CheckBox ACheckBox;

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
            this.InterharmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.NumberPanel = new System.Windows.Forms.Panel();
            this._1RadioButton = new System.Windows.Forms.RadioButton();
            this._2RadioButton = new System.Windows.Forms.RadioButton();
            this._3RadioButton = new System.Windows.Forms.RadioButton();
            this.OneAllPanel = new System.Windows.Forms.Panel();
            this.OneRadioButton = new System.Windows.Forms.RadioButton();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.AComboBox = new System.Windows.Forms.ComboBox();
            this.CComboBox = new System.Windows.Forms.ComboBox();
            this.BComboBox = new System.Windows.Forms.ComboBox();
            this.DComboBox = new System.Windows.Forms.ComboBox();
            this.DCheckBox = new System.Windows.Forms.CheckBox();
            this.CCheckBox = new System.Windows.Forms.CheckBox();
            this.BCheckBox = new System.Windows.Forms.CheckBox();
            this.ACheckBox = new System.Windows.Forms.CheckBox();
            this.InterharmonicsGroupBox.SuspendLayout();
            this.NumberPanel.SuspendLayout();
            this.OneAllPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // InterharmonicsGroupBox
            // 
            this.InterharmonicsGroupBox.Controls.Add(this.NumberPanel);
            this.InterharmonicsGroupBox.Controls.Add(this.OneAllPanel);
            this.InterharmonicsGroupBox.Controls.Add(this.AComboBox);
            this.InterharmonicsGroupBox.Controls.Add(this.CComboBox);
            this.InterharmonicsGroupBox.Controls.Add(this.BComboBox);
            this.InterharmonicsGroupBox.Controls.Add(this.DComboBox);
            this.InterharmonicsGroupBox.Controls.Add(this.DCheckBox);
            this.InterharmonicsGroupBox.Controls.Add(this.CCheckBox);
            this.InterharmonicsGroupBox.Controls.Add(this.BCheckBox);
            this.InterharmonicsGroupBox.Controls.Add(this.ACheckBox);
            this.InterharmonicsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.InterharmonicsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.InterharmonicsGroupBox.Name = "InterharmonicsGroupBox";
            this.InterharmonicsGroupBox.Size = new System.Drawing.Size(240, 215);
            this.InterharmonicsGroupBox.TabIndex = 0;
            this.InterharmonicsGroupBox.TabStop = false;
            this.InterharmonicsGroupBox.Text = "Interharmonics";
            // 
            // NumberPanel
            // 
            this.NumberPanel.AutoSize = true;
            this.NumberPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NumberPanel.Controls.Add(this._1RadioButton);
            this.NumberPanel.Controls.Add(this._2RadioButton);
            this.NumberPanel.Controls.Add(this._3RadioButton);
            this.NumberPanel.Location = new System.Drawing.Point(127, 132);
            this.NumberPanel.Name = "NumberPanel";
            this.NumberPanel.Size = new System.Drawing.Size(69, 36);
            this.NumberPanel.TabIndex = 9;
            // 
            // _1RadioButton
            // 
            this._1RadioButton.AutoSize = true;
            this._1RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._1RadioButton.Location = new System.Drawing.Point(3, 3);
            this._1RadioButton.Name = "_1RadioButton";
            this._1RadioButton.Size = new System.Drawing.Size(17, 30);
            this._1RadioButton.TabIndex = 0;
            this._1RadioButton.TabStop = true;
            this._1RadioButton.Tag = "";
            this._1RadioButton.Text = "1";
            this._1RadioButton.UseVisualStyleBackColor = true;
            // 
            // _2RadioButton
            // 
            this._2RadioButton.AutoSize = true;
            this._2RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._2RadioButton.Location = new System.Drawing.Point(26, 3);
            this._2RadioButton.Name = "_2RadioButton";
            this._2RadioButton.Size = new System.Drawing.Size(17, 30);
            this._2RadioButton.TabIndex = 1;
            this._2RadioButton.TabStop = true;
            this._2RadioButton.Tag = "";
            this._2RadioButton.Text = "2";
            this._2RadioButton.UseVisualStyleBackColor = true;
            // 
            // _3RadioButton
            // 
            this._3RadioButton.AutoSize = true;
            this._3RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._3RadioButton.Location = new System.Drawing.Point(49, 3);
            this._3RadioButton.Name = "_3RadioButton";
            this._3RadioButton.Size = new System.Drawing.Size(17, 30);
            this._3RadioButton.TabIndex = 2;
            this._3RadioButton.TabStop = true;
            this._3RadioButton.Tag = "";
            this._3RadioButton.Text = "3";
            this._3RadioButton.UseVisualStyleBackColor = true;
            // 
            // OneAllPanel
            // 
            this.OneAllPanel.AutoSize = true;
            this.OneAllPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OneAllPanel.Controls.Add(this.OneRadioButton);
            this.OneAllPanel.Controls.Add(this.AllRadioButton);
            this.OneAllPanel.Location = new System.Drawing.Point(20, 147);
            this.OneAllPanel.Name = "OneAllPanel";
            this.OneAllPanel.Size = new System.Drawing.Size(93, 46);
            this.OneAllPanel.TabIndex = 8;
            // 
            // OneRadioButton
            // 
            this.OneRadioButton.AutoSize = true;
            this.OneRadioButton.Location = new System.Drawing.Point(3, 3);
            this.OneRadioButton.Name = "OneRadioButton";
            this.OneRadioButton.Size = new System.Drawing.Size(87, 17);
            this.OneRadioButton.TabIndex = 0;
            this.OneRadioButton.TabStop = true;
            this.OneRadioButton.Text = "One Channel";
            this.OneRadioButton.UseVisualStyleBackColor = true;
            this.OneRadioButton.CheckedChanged += new System.EventHandler(this.OneRadioButton_CheckedChanged);
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.AutoSize = true;
            this.AllRadioButton.Location = new System.Drawing.Point(3, 26);
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.Size = new System.Drawing.Size(83, 17);
            this.AllRadioButton.TabIndex = 1;
            this.AllRadioButton.TabStop = true;
            this.AllRadioButton.Text = "All Channels";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            this.AllRadioButton.CheckedChanged += new System.EventHandler(this.AllRadioButton_CheckedChanged);
            // 
            // AComboBox
            // 
            this.AComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AComboBox.FormattingEnabled = true;
            this.AComboBox.Location = new System.Drawing.Point(44, 27);
            this.AComboBox.Name = "AComboBox";
            this.AComboBox.Size = new System.Drawing.Size(75, 21);
            this.AComboBox.TabIndex = 1;
            this.AComboBox.SelectedIndexChanged += new System.EventHandler(this.AComboBox_SelectedIndexChanged);
            // 
            // CComboBox
            // 
            this.CComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CComboBox.FormattingEnabled = true;
            this.CComboBox.Location = new System.Drawing.Point(44, 81);
            this.CComboBox.Name = "CComboBox";
            this.CComboBox.Size = new System.Drawing.Size(75, 21);
            this.CComboBox.TabIndex = 5;
            this.CComboBox.SelectedIndexChanged += new System.EventHandler(this.CComboBox_SelectedIndexChanged);
            // 
            // BComboBox
            // 
            this.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BComboBox.FormattingEnabled = true;
            this.BComboBox.Location = new System.Drawing.Point(44, 54);
            this.BComboBox.Name = "BComboBox";
            this.BComboBox.Size = new System.Drawing.Size(75, 21);
            this.BComboBox.TabIndex = 3;
            this.BComboBox.SelectedIndexChanged += new System.EventHandler(this.BComboBox_SelectedIndexChanged);
            // 
            // DComboBox
            // 
            this.DComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DComboBox.FormattingEnabled = true;
            this.DComboBox.Location = new System.Drawing.Point(44, 108);
            this.DComboBox.Name = "DComboBox";
            this.DComboBox.Size = new System.Drawing.Size(75, 21);
            this.DComboBox.TabIndex = 7;
            this.DComboBox.SelectedIndexChanged += new System.EventHandler(this.DComboBox_SelectedIndexChanged);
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
            // IECInterharmonicsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.InterharmonicsGroupBox);
            this.Name = "IECInterharmonicsSelector";
            this.Size = new System.Drawing.Size(240, 215);
            this.InterharmonicsGroupBox.ResumeLayout(false);
            this.InterharmonicsGroupBox.PerformLayout();
            this.NumberPanel.ResumeLayout(false);
            this.NumberPanel.PerformLayout();
            this.OneAllPanel.ResumeLayout(false);
            this.OneAllPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
