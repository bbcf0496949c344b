namespace PowerView2.Controls
{
    partial class HarmonicsSelector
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.HarmonicsGroupBox = new System.Windows.Forms.GroupBox();
            this.AggregationComboBox = new System.Windows.Forms.ComboBox();
            this.AggregationLabel = new System.Windows.Forms.Label();
            this.InterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.NumberPanel = new System.Windows.Forms.Panel();
            this._1RadioButton = new System.Windows.Forms.RadioButton();
            this._4RadioButton = new System.Windows.Forms.RadioButton();
            this._2RadioButton = new System.Windows.Forms.RadioButton();
            this._3RadioButton = new System.Windows.Forms.RadioButton();
            this.OneAllPanel = new System.Windows.Forms.Panel();
            this.OneRadioButton = new System.Windows.Forms.RadioButton();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.ResolutionLabel = new System.Windows.Forms.Label();
            this.ResolutionComboBox = new System.Windows.Forms.ComboBox();
            this.AComboBox = new System.Windows.Forms.ComboBox();
            this.CComboBox = new System.Windows.Forms.ComboBox();
            this.BComboBox = new System.Windows.Forms.ComboBox();
            this.DComboBox = new System.Windows.Forms.ComboBox();
            this.DCheckBox = new System.Windows.Forms.CheckBox();
            this.CCheckBox = new System.Windows.Forms.CheckBox();
            this.BCheckBox = new System.Windows.Forms.CheckBox();
            this.ACheckBox = new System.Windows.Forms.CheckBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.HarmonicsGroupBox.SuspendLayout();
            this.NumberPanel.SuspendLayout();
            this.OneAllPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.TypeComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.TypeLabel);
            this.HarmonicsGroupBox.Controls.Add(this.AggregationComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.AggregationLabel);
            this.HarmonicsGroupBox.Controls.Add(this.InterharmonicsCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.NumberPanel);
            this.HarmonicsGroupBox.Controls.Add(this.OneAllPanel);
            this.HarmonicsGroupBox.Controls.Add(this.ResolutionLabel);
            this.HarmonicsGroupBox.Controls.Add(this.ResolutionComboBox);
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
            this.HarmonicsGroupBox.Size = new System.Drawing.Size(240, 315);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Harmonics";
            // 
            // AggregationComboBox
            // 
            this.AggregationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AggregationComboBox.FormattingEnabled = true;
            this.AggregationComboBox.Location = new System.Drawing.Point(93, 272);
            this.AggregationComboBox.Name = "AggregationComboBox";
            this.AggregationComboBox.Size = new System.Drawing.Size(121, 21);
            this.AggregationComboBox.TabIndex = 16;
            // 
            // AggregationLabel
            // 
            this.AggregationLabel.AutoSize = true;
            this.AggregationLabel.Location = new System.Drawing.Point(20, 275);
            this.AggregationLabel.Name = "AggregationLabel";
            this.AggregationLabel.Size = new System.Drawing.Size(67, 13);
            this.AggregationLabel.TabIndex = 15;
            this.AggregationLabel.Text = "Aggregation:";
            // 
            // InterharmonicsCheckBox
            // 
            this.InterharmonicsCheckBox.AutoSize = true;
            this.InterharmonicsCheckBox.Location = new System.Drawing.Point(23, 209);
            this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
            this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsCheckBox.TabIndex = 10;
            this.InterharmonicsCheckBox.Text = "Interharmonics";
            this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
            this.InterharmonicsCheckBox.CheckedChanged += new System.EventHandler(this.InterharmonicsCheckBox_CheckedChanged);
            // 
            // NumberPanel
            // 
            this.NumberPanel.AutoSize = true;
            this.NumberPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NumberPanel.Controls.Add(this._1RadioButton);
            this.NumberPanel.Controls.Add(this._4RadioButton);
            this.NumberPanel.Controls.Add(this._2RadioButton);
            this.NumberPanel.Controls.Add(this._3RadioButton);
            this.NumberPanel.Location = new System.Drawing.Point(127, 132);
            this.NumberPanel.Name = "NumberPanel";
            this.NumberPanel.Size = new System.Drawing.Size(92, 36);
            this.NumberPanel.TabIndex = 9;
            // 
            // _1RadioButton
            // 
            this._1RadioButton.AutoSize = true;
            this._1RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._1RadioButton.Location = new System.Drawing.Point(3, 3);
            this._1RadioButton.Name = "_1RadioButton";
            this._1RadioButton.Size = new System.Drawing.Size(17, 30);
            this._1RadioButton.TabIndex = 10;
            this._1RadioButton.TabStop = true;
            this._1RadioButton.Tag = "";
            this._1RadioButton.Text = "1";
            this._1RadioButton.UseVisualStyleBackColor = true;
            // 
            // _4RadioButton
            // 
            this._4RadioButton.AutoSize = true;
            this._4RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._4RadioButton.Location = new System.Drawing.Point(72, 3);
            this._4RadioButton.Name = "_4RadioButton";
            this._4RadioButton.Size = new System.Drawing.Size(17, 30);
            this._4RadioButton.TabIndex = 13;
            this._4RadioButton.TabStop = true;
            this._4RadioButton.Tag = "";
            this._4RadioButton.Text = "4";
            this._4RadioButton.UseVisualStyleBackColor = true;
            // 
            // _2RadioButton
            // 
            this._2RadioButton.AutoSize = true;
            this._2RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._2RadioButton.Location = new System.Drawing.Point(26, 3);
            this._2RadioButton.Name = "_2RadioButton";
            this._2RadioButton.Size = new System.Drawing.Size(17, 30);
            this._2RadioButton.TabIndex = 11;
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
            this._3RadioButton.TabIndex = 12;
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
            this.OneRadioButton.TabIndex = 8;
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
            this.AllRadioButton.TabIndex = 9;
            this.AllRadioButton.TabStop = true;
            this.AllRadioButton.Text = "All Channels";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            this.AllRadioButton.CheckedChanged += new System.EventHandler(this.AllRadioButton_CheckedChanged);
            // 
            // ResolutionLabel
            // 
            this.ResolutionLabel.AutoSize = true;
            this.ResolutionLabel.Location = new System.Drawing.Point(27, 275);
            this.ResolutionLabel.Name = "ResolutionLabel";
            this.ResolutionLabel.Size = new System.Drawing.Size(60, 13);
            this.ResolutionLabel.TabIndex = 13;
            this.ResolutionLabel.Text = "Resolution:";
            // 
            // ResolutionComboBox
            // 
            this.ResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResolutionComboBox.FormattingEnabled = true;
            this.ResolutionComboBox.Location = new System.Drawing.Point(93, 272);
            this.ResolutionComboBox.Name = "ResolutionComboBox";
            this.ResolutionComboBox.Size = new System.Drawing.Size(121, 21);
            this.ResolutionComboBox.TabIndex = 14;
            this.ResolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.ResolutionComboBox_SelectedIndexChanged);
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
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new System.Drawing.Point(53, 245);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(34, 13);
            this.TypeLabel.TabIndex = 11;
            this.TypeLabel.Text = "Type:";
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new System.Drawing.Point(93, 242);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.TypeComboBox.TabIndex = 12;
            // 
            // HarmonicsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.HarmonicsGroupBox);
            this.Name = "HarmonicsSelector";
            this.Size = new System.Drawing.Size(240, 315);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.NumberPanel.ResumeLayout(false);
            this.NumberPanel.PerformLayout();
            this.OneAllPanel.ResumeLayout(false);
            this.OneAllPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox HarmonicsGroupBox;
        private System.Windows.Forms.ComboBox AComboBox;
        private System.Windows.Forms.ComboBox CComboBox;
        private System.Windows.Forms.ComboBox BComboBox;
        private System.Windows.Forms.ComboBox DComboBox;
        private System.Windows.Forms.CheckBox DCheckBox;
        private System.Windows.Forms.CheckBox CCheckBox;
        private System.Windows.Forms.CheckBox BCheckBox;
        private System.Windows.Forms.CheckBox ACheckBox;
        private System.Windows.Forms.RadioButton OneRadioButton;
        private System.Windows.Forms.RadioButton AllRadioButton;
        private System.Windows.Forms.RadioButton _1RadioButton;
        private System.Windows.Forms.ComboBox ResolutionComboBox;
        private System.Windows.Forms.RadioButton _3RadioButton;
        private System.Windows.Forms.RadioButton _2RadioButton;
        private System.Windows.Forms.RadioButton _4RadioButton;
        private System.Windows.Forms.Label ResolutionLabel;
        private System.Windows.Forms.Panel OneAllPanel;
        private System.Windows.Forms.Panel NumberPanel;
        private System.Windows.Forms.CheckBox InterharmonicsCheckBox;
        private System.Windows.Forms.ComboBox AggregationComboBox;
        private System.Windows.Forms.Label AggregationLabel;
        private System.Windows.Forms.ComboBox TypeComboBox;
        private System.Windows.Forms.Label TypeLabel;
    }
}
