namespace PowerView2.Controls.PQS
{
    partial class PQSTrendHarmonicsSelector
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
            this.MinMaxCheckBox = new System.Windows.Forms.CheckBox();
            this.DStyleComboBox = new System.Windows.Forms.ComboBox();
            this.CStyleComboBox = new System.Windows.Forms.ComboBox();
            this.BStyleComboBox = new System.Windows.Forms.ComboBox();
            this.AStyleComboBox = new System.Windows.Forms.ComboBox();
            this.DColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.CColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.BColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.AColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.DCheckBox = new System.Windows.Forms.CheckBox();
            this.CCheckBox = new System.Windows.Forms.CheckBox();
            this.BCheckBox = new System.Windows.Forms.CheckBox();
            this.ACheckBox = new System.Windows.Forms.CheckBox();
            this.InterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.AggregationComboBox = new System.Windows.Forms.ComboBox();
            this.AggregationLabel = new System.Windows.Forms.Label();
            this.NumberPanel = new System.Windows.Forms.Panel();
            this._1RadioButton = new System.Windows.Forms.RadioButton();
            this._4RadioButton = new System.Windows.Forms.RadioButton();
            this._2RadioButton = new System.Windows.Forms.RadioButton();
            this._3RadioButton = new System.Windows.Forms.RadioButton();
            this.ModePanel = new System.Windows.Forms.Panel();
            this.OneRadioButton = new System.Windows.Forms.RadioButton();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.ResolutionLabel = new System.Windows.Forms.Label();
            this.ResolutionComboBox = new System.Windows.Forms.ComboBox();
            this.AComboBox = new System.Windows.Forms.ComboBox();
            this.CComboBox = new System.Windows.Forms.ComboBox();
            this.BComboBox = new System.Windows.Forms.ComboBox();
            this.DComboBox = new System.Windows.Forms.ComboBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.HarmonicsGroupBox.SuspendLayout();
            this.NumberPanel.SuspendLayout();
            this.ModePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.TypeComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.TypeLabel);
            this.HarmonicsGroupBox.Controls.Add(this.MinMaxCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.DStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.CStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.BStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.AStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.CColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.BColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.AColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.DCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.CCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.BCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.ACheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.InterharmonicsCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.AggregationComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.AggregationLabel);
            this.HarmonicsGroupBox.Controls.Add(this.NumberPanel);
            this.HarmonicsGroupBox.Controls.Add(this.ModePanel);
            this.HarmonicsGroupBox.Controls.Add(this.ResolutionLabel);
            this.HarmonicsGroupBox.Controls.Add(this.ResolutionComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.AComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.CComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.BComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DComboBox);
            this.HarmonicsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.HarmonicsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new System.Drawing.Size(260, 325);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Harmonics";
            // 
            // MinMaxCheckBox
            // 
            this.MinMaxCheckBox.AutoSize = true;
            this.MinMaxCheckBox.Location = new System.Drawing.Point(125, 219);
            this.MinMaxCheckBox.Name = "MinMaxCheckBox";
            this.MinMaxCheckBox.Size = new System.Drawing.Size(68, 17);
            this.MinMaxCheckBox.TabIndex = 19;
            this.MinMaxCheckBox.Text = "Min/Max";
            this.MinMaxCheckBox.UseVisualStyleBackColor = true;
            // 
            // DStyleComboBox
            // 
            this.DStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DStyleComboBox.FormattingEnabled = true;
            this.DStyleComboBox.Location = new System.Drawing.Point(151, 108);
            this.DStyleComboBox.Name = "DStyleComboBox";
            this.DStyleComboBox.Size = new System.Drawing.Size(85, 21);
            this.DStyleComboBox.TabIndex = 15;
            // 
            // CStyleComboBox
            // 
            this.CStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CStyleComboBox.FormattingEnabled = true;
            this.CStyleComboBox.Location = new System.Drawing.Point(151, 81);
            this.CStyleComboBox.Name = "CStyleComboBox";
            this.CStyleComboBox.Size = new System.Drawing.Size(85, 21);
            this.CStyleComboBox.TabIndex = 11;
            // 
            // BStyleComboBox
            // 
            this.BStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BStyleComboBox.FormattingEnabled = true;
            this.BStyleComboBox.Location = new System.Drawing.Point(151, 54);
            this.BStyleComboBox.Name = "BStyleComboBox";
            this.BStyleComboBox.Size = new System.Drawing.Size(85, 21);
            this.BStyleComboBox.TabIndex = 7;
            // 
            // AStyleComboBox
            // 
            this.AStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AStyleComboBox.FormattingEnabled = true;
            this.AStyleComboBox.Location = new System.Drawing.Point(151, 27);
            this.AStyleComboBox.Name = "AStyleComboBox";
            this.AStyleComboBox.Size = new System.Drawing.Size(85, 21);
            this.AStyleComboBox.TabIndex = 3;
            // 
            // DColourSelector
            // 
            this.DColourSelector.Location = new System.Drawing.Point(125, 109);
            this.DColourSelector.Name = "DColourSelector";
            this.DColourSelector.Size = new System.Drawing.Size(20, 20);
            this.DColourSelector.TabIndex = 14;
            this.DColourSelector.Value = System.Drawing.Color.White;
            // 
            // CColourSelector
            // 
            this.CColourSelector.Location = new System.Drawing.Point(125, 82);
            this.CColourSelector.Name = "CColourSelector";
            this.CColourSelector.Size = new System.Drawing.Size(20, 20);
            this.CColourSelector.TabIndex = 10;
            this.CColourSelector.Value = System.Drawing.Color.White;
            // 
            // BColourSelector
            // 
            this.BColourSelector.Location = new System.Drawing.Point(125, 55);
            this.BColourSelector.Name = "BColourSelector";
            this.BColourSelector.Size = new System.Drawing.Size(20, 20);
            this.BColourSelector.TabIndex = 6;
            this.BColourSelector.Value = System.Drawing.Color.White;
            // 
            // AColourSelector
            // 
            this.AColourSelector.Location = new System.Drawing.Point(125, 28);
            this.AColourSelector.Name = "AColourSelector";
            this.AColourSelector.Size = new System.Drawing.Size(20, 20);
            this.AColourSelector.TabIndex = 2;
            this.AColourSelector.Value = System.Drawing.Color.White;
            // 
            // DCheckBox
            // 
            this.DCheckBox.AutoSize = true;
            this.DCheckBox.Location = new System.Drawing.Point(23, 111);
            this.DCheckBox.Name = "DCheckBox";
            this.DCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DCheckBox.TabIndex = 12;
            this.DCheckBox.UseVisualStyleBackColor = true;
            // 
            // CCheckBox
            // 
            this.CCheckBox.AutoSize = true;
            this.CCheckBox.Location = new System.Drawing.Point(23, 84);
            this.CCheckBox.Name = "CCheckBox";
            this.CCheckBox.Size = new System.Drawing.Size(15, 14);
            this.CCheckBox.TabIndex = 8;
            this.CCheckBox.UseVisualStyleBackColor = true;
            // 
            // BCheckBox
            // 
            this.BCheckBox.AutoSize = true;
            this.BCheckBox.Location = new System.Drawing.Point(23, 57);
            this.BCheckBox.Name = "BCheckBox";
            this.BCheckBox.Size = new System.Drawing.Size(15, 14);
            this.BCheckBox.TabIndex = 4;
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
            // InterharmonicsCheckBox
            // 
            this.InterharmonicsCheckBox.AutoSize = true;
            this.InterharmonicsCheckBox.Location = new System.Drawing.Point(23, 219);
            this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
            this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsCheckBox.TabIndex = 18;
            this.InterharmonicsCheckBox.Text = "Interharmonics";
            this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
            this.InterharmonicsCheckBox.CheckedChanged += new System.EventHandler(this.InterharmonicsCheckBox_CheckedChanged);
            // 
            // AggregationComboBox
            // 
            this.AggregationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AggregationComboBox.FormattingEnabled = true;
            this.AggregationComboBox.Location = new System.Drawing.Point(93, 282);
            this.AggregationComboBox.Name = "AggregationComboBox";
            this.AggregationComboBox.Size = new System.Drawing.Size(121, 21);
            this.AggregationComboBox.TabIndex = 25;
            // 
            // AggregationLabel
            // 
            this.AggregationLabel.AutoSize = true;
            this.AggregationLabel.Location = new System.Drawing.Point(20, 285);
            this.AggregationLabel.Name = "AggregationLabel";
            this.AggregationLabel.Size = new System.Drawing.Size(67, 13);
            this.AggregationLabel.TabIndex = 24;
            this.AggregationLabel.Text = "Aggregation:";
            // 
            // NumberPanel
            // 
            this.NumberPanel.AutoSize = true;
            this.NumberPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NumberPanel.Controls.Add(this._1RadioButton);
            this.NumberPanel.Controls.Add(this._4RadioButton);
            this.NumberPanel.Controls.Add(this._2RadioButton);
            this.NumberPanel.Controls.Add(this._3RadioButton);
            this.NumberPanel.Location = new System.Drawing.Point(119, 141);
            this.NumberPanel.Name = "NumberPanel";
            this.NumberPanel.Size = new System.Drawing.Size(92, 36);
            this.NumberPanel.TabIndex = 17;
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
            // _4RadioButton
            // 
            this._4RadioButton.AutoSize = true;
            this._4RadioButton.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._4RadioButton.Location = new System.Drawing.Point(72, 3);
            this._4RadioButton.Name = "_4RadioButton";
            this._4RadioButton.Size = new System.Drawing.Size(17, 30);
            this._4RadioButton.TabIndex = 3;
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
            // ModePanel
            // 
            this.ModePanel.AutoSize = true;
            this.ModePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ModePanel.Controls.Add(this.OneRadioButton);
            this.ModePanel.Controls.Add(this.AllRadioButton);
            this.ModePanel.Location = new System.Drawing.Point(20, 157);
            this.ModePanel.Name = "ModePanel";
            this.ModePanel.Size = new System.Drawing.Size(93, 46);
            this.ModePanel.TabIndex = 16;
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
            // ResolutionLabel
            // 
            this.ResolutionLabel.AutoSize = true;
            this.ResolutionLabel.Location = new System.Drawing.Point(27, 285);
            this.ResolutionLabel.Name = "ResolutionLabel";
            this.ResolutionLabel.Size = new System.Drawing.Size(60, 13);
            this.ResolutionLabel.TabIndex = 22;
            this.ResolutionLabel.Text = "Resolution:";
            // 
            // ResolutionComboBox
            // 
            this.ResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResolutionComboBox.FormattingEnabled = true;
            this.ResolutionComboBox.Location = new System.Drawing.Point(93, 282);
            this.ResolutionComboBox.Name = "ResolutionComboBox";
            this.ResolutionComboBox.Size = new System.Drawing.Size(121, 21);
            this.ResolutionComboBox.TabIndex = 23;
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
            this.CComboBox.TabIndex = 9;
            this.CComboBox.SelectedIndexChanged += new System.EventHandler(this.CComboBox_SelectedIndexChanged);
            // 
            // BComboBox
            // 
            this.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BComboBox.FormattingEnabled = true;
            this.BComboBox.Location = new System.Drawing.Point(44, 54);
            this.BComboBox.Name = "BComboBox";
            this.BComboBox.Size = new System.Drawing.Size(75, 21);
            this.BComboBox.TabIndex = 5;
            this.BComboBox.SelectedIndexChanged += new System.EventHandler(this.BComboBox_SelectedIndexChanged);
            // 
            // DComboBox
            // 
            this.DComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DComboBox.FormattingEnabled = true;
            this.DComboBox.Location = new System.Drawing.Point(44, 108);
            this.DComboBox.Name = "DComboBox";
            this.DComboBox.Size = new System.Drawing.Size(75, 21);
            this.DComboBox.TabIndex = 13;
            this.DComboBox.SelectedIndexChanged += new System.EventHandler(this.DComboBox_SelectedIndexChanged);
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new System.Drawing.Point(53, 255);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(34, 13);
            this.TypeLabel.TabIndex = 20;
            this.TypeLabel.Text = "Type:";
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new System.Drawing.Point(93, 252);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.TypeComboBox.TabIndex = 21;
            // 
            // PQSTrendHarmonicsSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.HarmonicsGroupBox);
            this.Name = "PQSTrendHarmonicsSelector";
            this.Size = new System.Drawing.Size(260, 325);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.NumberPanel.ResumeLayout(false);
            this.NumberPanel.PerformLayout();
            this.ModePanel.ResumeLayout(false);
            this.ModePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox HarmonicsGroupBox;
        private System.Windows.Forms.Panel NumberPanel;
        private System.Windows.Forms.RadioButton _1RadioButton;
        private System.Windows.Forms.RadioButton _4RadioButton;
        private System.Windows.Forms.RadioButton _2RadioButton;
        private System.Windows.Forms.RadioButton _3RadioButton;
        private System.Windows.Forms.Panel ModePanel;
        private System.Windows.Forms.RadioButton OneRadioButton;
        private System.Windows.Forms.RadioButton AllRadioButton;
        private System.Windows.Forms.Label ResolutionLabel;
        private System.Windows.Forms.ComboBox ResolutionComboBox;
        private System.Windows.Forms.ComboBox AComboBox;
        private System.Windows.Forms.ComboBox CComboBox;
        private System.Windows.Forms.ComboBox BComboBox;
        private System.Windows.Forms.ComboBox DComboBox;
        private System.Windows.Forms.CheckBox InterharmonicsCheckBox;
        private System.Windows.Forms.ComboBox AggregationComboBox;
        private System.Windows.Forms.Label AggregationLabel;
        private System.Windows.Forms.CheckBox DCheckBox;
        private System.Windows.Forms.CheckBox CCheckBox;
        private System.Windows.Forms.CheckBox BCheckBox;
        private System.Windows.Forms.CheckBox ACheckBox;
        private PowerView2.Controls.Selectors.ColourSelector BColourSelector;
        private PowerView2.Controls.Selectors.ColourSelector AColourSelector;
        private PowerView2.Controls.Selectors.ColourSelector DColourSelector;
        private PowerView2.Controls.Selectors.ColourSelector CColourSelector;
        private System.Windows.Forms.ComboBox AStyleComboBox;
        private System.Windows.Forms.ComboBox DStyleComboBox;
        private System.Windows.Forms.ComboBox CStyleComboBox;
        private System.Windows.Forms.ComboBox BStyleComboBox;
        private System.Windows.Forms.CheckBox MinMaxCheckBox;
        private System.Windows.Forms.ComboBox TypeComboBox;
        private System.Windows.Forms.Label TypeLabel;
    }
}
