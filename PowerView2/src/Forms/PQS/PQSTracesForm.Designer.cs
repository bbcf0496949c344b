namespace PowerView2.Forms.PQS
{
    partial class PQSTracesForm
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
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.RegularSetupGroupBox = new System.Windows.Forms.GroupBox();
            this.RegularAVGComboBox = new System.Windows.Forms.ComboBox();
            this.RegularMINComboBox = new System.Windows.Forms.ComboBox();
            this.RegularMAXComboBox = new System.Windows.Forms.ComboBox();
            this.RegularCH1ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.RegularCH4ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.RegularCH2ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.RegularCH3ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.RegularAVGCheckBox = new System.Windows.Forms.CheckBox();
            this.RegularMAXCheckBox = new System.Windows.Forms.CheckBox();
            this.RegularMINCheckBox = new System.Windows.Forms.CheckBox();
            this.RegularCH4CheckBox = new System.Windows.Forms.CheckBox();
            this.RegularCH3CheckBox = new System.Windows.Forms.CheckBox();
            this.RegularCH2CheckBox = new System.Windows.Forms.CheckBox();
            this.RegularCH1CheckBox = new System.Windows.Forms.CheckBox();
            this.PowerSetupGroupBox = new System.Windows.Forms.GroupBox();
            this.PowerCHTComboBox = new System.Windows.Forms.ComboBox();
            this.PowerCH3ComboBox = new System.Windows.Forms.ComboBox();
            this.PowerCH2ComboBox = new System.Windows.Forms.ComboBox();
            this.PowerCH1ComboBox = new System.Windows.Forms.ComboBox();
            this.PowerCH1ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.PowerCHTColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.PowerCH2ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.PowerCH3ColourSelector = new PowerView2.Controls.Selectors.ColourSelector();
            this.PowerCHTCheckBox = new System.Windows.Forms.CheckBox();
            this.PowerCH3CheckBox = new System.Windows.Forms.CheckBox();
            this.PowerCH2CheckBox = new System.Windows.Forms.CheckBox();
            this.PowerCH1CheckBox = new System.Windows.Forms.CheckBox();
            this.RegularSetupGroupBox.SuspendLayout();
            this.PowerSetupGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(322, 250);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(403, 250);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 3;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // RegularSetupGroupBox
            // 
            this.RegularSetupGroupBox.Controls.Add(this.RegularAVGComboBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMINComboBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMAXComboBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH1ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH4ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH2ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH3ColourSelector);
            this.RegularSetupGroupBox.Controls.Add(this.RegularAVGCheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMAXCheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularMINCheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH4CheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH3CheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH2CheckBox);
            this.RegularSetupGroupBox.Controls.Add(this.RegularCH1CheckBox);
            this.RegularSetupGroupBox.Location = new System.Drawing.Point(12, 12);
            this.RegularSetupGroupBox.Name = "RegularSetupGroupBox";
            this.RegularSetupGroupBox.Size = new System.Drawing.Size(230, 225);
            this.RegularSetupGroupBox.TabIndex = 0;
            this.RegularSetupGroupBox.TabStop = false;
            this.RegularSetupGroupBox.Text = "Voltage/Current Setup";
            // 
            // RegularAVGComboBox
            // 
            this.RegularAVGComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RegularAVGComboBox.FormattingEnabled = true;
            this.RegularAVGComboBox.Location = new System.Drawing.Point(120, 179);
            this.RegularAVGComboBox.Name = "RegularAVGComboBox";
            this.RegularAVGComboBox.Size = new System.Drawing.Size(85, 21);
            this.RegularAVGComboBox.TabIndex = 13;
            // 
            // RegularMINComboBox
            // 
            this.RegularMINComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RegularMINComboBox.FormattingEnabled = true;
            this.RegularMINComboBox.Location = new System.Drawing.Point(120, 133);
            this.RegularMINComboBox.Name = "RegularMINComboBox";
            this.RegularMINComboBox.Size = new System.Drawing.Size(85, 21);
            this.RegularMINComboBox.TabIndex = 9;
            // 
            // RegularMAXComboBox
            // 
            this.RegularMAXComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RegularMAXComboBox.FormattingEnabled = true;
            this.RegularMAXComboBox.Location = new System.Drawing.Point(120, 156);
            this.RegularMAXComboBox.Name = "RegularMAXComboBox";
            this.RegularMAXComboBox.Size = new System.Drawing.Size(85, 21);
            this.RegularMAXComboBox.TabIndex = 11;
            // 
            // RegularCH1ColourSelector
            // 
            this.RegularCH1ColourSelector.Location = new System.Drawing.Point(80, 28);
            this.RegularCH1ColourSelector.Name = "RegularCH1ColourSelector";
            this.RegularCH1ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.RegularCH1ColourSelector.TabIndex = 1;
            this.RegularCH1ColourSelector.Value = System.Drawing.Color.White;
            // 
            // RegularCH4ColourSelector
            // 
            this.RegularCH4ColourSelector.Location = new System.Drawing.Point(80, 97);
            this.RegularCH4ColourSelector.Name = "RegularCH4ColourSelector";
            this.RegularCH4ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.RegularCH4ColourSelector.TabIndex = 7;
            this.RegularCH4ColourSelector.Value = System.Drawing.Color.White;
            // 
            // RegularCH2ColourSelector
            // 
            this.RegularCH2ColourSelector.Location = new System.Drawing.Point(80, 51);
            this.RegularCH2ColourSelector.Name = "RegularCH2ColourSelector";
            this.RegularCH2ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.RegularCH2ColourSelector.TabIndex = 3;
            this.RegularCH2ColourSelector.Value = System.Drawing.Color.White;
            // 
            // RegularCH3ColourSelector
            // 
            this.RegularCH3ColourSelector.Location = new System.Drawing.Point(80, 74);
            this.RegularCH3ColourSelector.Name = "RegularCH3ColourSelector";
            this.RegularCH3ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.RegularCH3ColourSelector.TabIndex = 5;
            this.RegularCH3ColourSelector.Value = System.Drawing.Color.White;
            // 
            // RegularAVGCheckBox
            // 
            this.RegularAVGCheckBox.AutoSize = true;
            this.RegularAVGCheckBox.Location = new System.Drawing.Point(23, 181);
            this.RegularAVGCheckBox.Name = "RegularAVGCheckBox";
            this.RegularAVGCheckBox.Size = new System.Drawing.Size(45, 17);
            this.RegularAVGCheckBox.TabIndex = 12;
            this.RegularAVGCheckBox.Text = "Avg";
            this.RegularAVGCheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularMAXCheckBox
            // 
            this.RegularMAXCheckBox.AutoSize = true;
            this.RegularMAXCheckBox.Location = new System.Drawing.Point(23, 158);
            this.RegularMAXCheckBox.Name = "RegularMAXCheckBox";
            this.RegularMAXCheckBox.Size = new System.Drawing.Size(46, 17);
            this.RegularMAXCheckBox.TabIndex = 10;
            this.RegularMAXCheckBox.Text = "Max";
            this.RegularMAXCheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularMINCheckBox
            // 
            this.RegularMINCheckBox.AutoSize = true;
            this.RegularMINCheckBox.Location = new System.Drawing.Point(23, 135);
            this.RegularMINCheckBox.Name = "RegularMINCheckBox";
            this.RegularMINCheckBox.Size = new System.Drawing.Size(43, 17);
            this.RegularMINCheckBox.TabIndex = 8;
            this.RegularMINCheckBox.Text = "Min";
            this.RegularMINCheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH4CheckBox
            // 
            this.RegularCH4CheckBox.AutoSize = true;
            this.RegularCH4CheckBox.Location = new System.Drawing.Point(23, 98);
            this.RegularCH4CheckBox.Name = "RegularCH4CheckBox";
            this.RegularCH4CheckBox.Size = new System.Drawing.Size(45, 17);
            this.RegularCH4CheckBox.TabIndex = 6;
            this.RegularCH4CheckBox.Text = "Ch4";
            this.RegularCH4CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH3CheckBox
            // 
            this.RegularCH3CheckBox.AutoSize = true;
            this.RegularCH3CheckBox.Location = new System.Drawing.Point(23, 75);
            this.RegularCH3CheckBox.Name = "RegularCH3CheckBox";
            this.RegularCH3CheckBox.Size = new System.Drawing.Size(45, 17);
            this.RegularCH3CheckBox.TabIndex = 4;
            this.RegularCH3CheckBox.Text = "Ch3";
            this.RegularCH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH2CheckBox
            // 
            this.RegularCH2CheckBox.AutoSize = true;
            this.RegularCH2CheckBox.Location = new System.Drawing.Point(23, 52);
            this.RegularCH2CheckBox.Name = "RegularCH2CheckBox";
            this.RegularCH2CheckBox.Size = new System.Drawing.Size(45, 17);
            this.RegularCH2CheckBox.TabIndex = 2;
            this.RegularCH2CheckBox.Text = "Ch2";
            this.RegularCH2CheckBox.UseVisualStyleBackColor = true;
            // 
            // RegularCH1CheckBox
            // 
            this.RegularCH1CheckBox.AutoSize = true;
            this.RegularCH1CheckBox.Location = new System.Drawing.Point(23, 29);
            this.RegularCH1CheckBox.Name = "RegularCH1CheckBox";
            this.RegularCH1CheckBox.Size = new System.Drawing.Size(45, 17);
            this.RegularCH1CheckBox.TabIndex = 0;
            this.RegularCH1CheckBox.Text = "Ch1";
            this.RegularCH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerSetupGroupBox
            // 
            this.PowerSetupGroupBox.Controls.Add(this.PowerCHTComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH3ComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH2ComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH1ComboBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH1ColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCHTColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH2ColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH3ColourSelector);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCHTCheckBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH3CheckBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH2CheckBox);
            this.PowerSetupGroupBox.Controls.Add(this.PowerCH1CheckBox);
            this.PowerSetupGroupBox.Location = new System.Drawing.Point(248, 12);
            this.PowerSetupGroupBox.Name = "PowerSetupGroupBox";
            this.PowerSetupGroupBox.Size = new System.Drawing.Size(230, 225);
            this.PowerSetupGroupBox.TabIndex = 1;
            this.PowerSetupGroupBox.TabStop = false;
            this.PowerSetupGroupBox.Text = "Power Setup";
            // 
            // PowerCHTComboBox
            // 
            this.PowerCHTComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerCHTComboBox.FormattingEnabled = true;
            this.PowerCHTComboBox.Location = new System.Drawing.Point(120, 96);
            this.PowerCHTComboBox.Name = "PowerCHTComboBox";
            this.PowerCHTComboBox.Size = new System.Drawing.Size(85, 21);
            this.PowerCHTComboBox.TabIndex = 11;
            // 
            // PowerCH3ComboBox
            // 
            this.PowerCH3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerCH3ComboBox.FormattingEnabled = true;
            this.PowerCH3ComboBox.Location = new System.Drawing.Point(120, 73);
            this.PowerCH3ComboBox.Name = "PowerCH3ComboBox";
            this.PowerCH3ComboBox.Size = new System.Drawing.Size(85, 21);
            this.PowerCH3ComboBox.TabIndex = 8;
            // 
            // PowerCH2ComboBox
            // 
            this.PowerCH2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerCH2ComboBox.FormattingEnabled = true;
            this.PowerCH2ComboBox.Location = new System.Drawing.Point(120, 50);
            this.PowerCH2ComboBox.Name = "PowerCH2ComboBox";
            this.PowerCH2ComboBox.Size = new System.Drawing.Size(85, 21);
            this.PowerCH2ComboBox.TabIndex = 5;
            // 
            // PowerCH1ComboBox
            // 
            this.PowerCH1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerCH1ComboBox.FormattingEnabled = true;
            this.PowerCH1ComboBox.Location = new System.Drawing.Point(120, 27);
            this.PowerCH1ComboBox.Name = "PowerCH1ComboBox";
            this.PowerCH1ComboBox.Size = new System.Drawing.Size(85, 21);
            this.PowerCH1ComboBox.TabIndex = 2;
            // 
            // PowerCH1ColourSelector
            // 
            this.PowerCH1ColourSelector.Location = new System.Drawing.Point(80, 28);
            this.PowerCH1ColourSelector.Name = "PowerCH1ColourSelector";
            this.PowerCH1ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.PowerCH1ColourSelector.TabIndex = 1;
            this.PowerCH1ColourSelector.Value = System.Drawing.Color.White;
            // 
            // PowerCHTColourSelector
            // 
            this.PowerCHTColourSelector.Location = new System.Drawing.Point(80, 97);
            this.PowerCHTColourSelector.Name = "PowerCHTColourSelector";
            this.PowerCHTColourSelector.Size = new System.Drawing.Size(20, 20);
            this.PowerCHTColourSelector.TabIndex = 10;
            this.PowerCHTColourSelector.Value = System.Drawing.Color.White;
            // 
            // PowerCH2ColourSelector
            // 
            this.PowerCH2ColourSelector.Location = new System.Drawing.Point(80, 51);
            this.PowerCH2ColourSelector.Name = "PowerCH2ColourSelector";
            this.PowerCH2ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.PowerCH2ColourSelector.TabIndex = 4;
            this.PowerCH2ColourSelector.Value = System.Drawing.Color.White;
            // 
            // PowerCH3ColourSelector
            // 
            this.PowerCH3ColourSelector.Location = new System.Drawing.Point(80, 74);
            this.PowerCH3ColourSelector.Name = "PowerCH3ColourSelector";
            this.PowerCH3ColourSelector.Size = new System.Drawing.Size(20, 20);
            this.PowerCH3ColourSelector.TabIndex = 7;
            this.PowerCH3ColourSelector.Value = System.Drawing.Color.White;
            // 
            // PowerCHTCheckBox
            // 
            this.PowerCHTCheckBox.AutoSize = true;
            this.PowerCHTCheckBox.Location = new System.Drawing.Point(23, 98);
            this.PowerCHTCheckBox.Name = "PowerCHTCheckBox";
            this.PowerCHTCheckBox.Size = new System.Drawing.Size(46, 17);
            this.PowerCHTCheckBox.TabIndex = 9;
            this.PowerCHTCheckBox.Text = "ChT";
            this.PowerCHTCheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerCH3CheckBox
            // 
            this.PowerCH3CheckBox.AutoSize = true;
            this.PowerCH3CheckBox.Location = new System.Drawing.Point(23, 75);
            this.PowerCH3CheckBox.Name = "PowerCH3CheckBox";
            this.PowerCH3CheckBox.Size = new System.Drawing.Size(45, 17);
            this.PowerCH3CheckBox.TabIndex = 6;
            this.PowerCH3CheckBox.Text = "Ch3";
            this.PowerCH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerCH2CheckBox
            // 
            this.PowerCH2CheckBox.AutoSize = true;
            this.PowerCH2CheckBox.Location = new System.Drawing.Point(23, 52);
            this.PowerCH2CheckBox.Name = "PowerCH2CheckBox";
            this.PowerCH2CheckBox.Size = new System.Drawing.Size(45, 17);
            this.PowerCH2CheckBox.TabIndex = 3;
            this.PowerCH2CheckBox.Text = "Ch2";
            this.PowerCH2CheckBox.UseVisualStyleBackColor = true;
            // 
            // PowerCH1CheckBox
            // 
            this.PowerCH1CheckBox.AutoSize = true;
            this.PowerCH1CheckBox.Location = new System.Drawing.Point(23, 29);
            this.PowerCH1CheckBox.Name = "PowerCH1CheckBox";
            this.PowerCH1CheckBox.Size = new System.Drawing.Size(45, 17);
            this.PowerCH1CheckBox.TabIndex = 0;
            this.PowerCH1CheckBox.Text = "Ch1";
            this.PowerCH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // PQSTracesForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(490, 285);
            this.Controls.Add(this.PowerSetupGroupBox);
            this.Controls.Add(this.RegularSetupGroupBox);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQSTracesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Traces";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PQSTracesForm_FormClosing);
            this.Load += new System.EventHandler(this.PQSTracesForm_Load);
            this.RegularSetupGroupBox.ResumeLayout(false);
            this.RegularSetupGroupBox.PerformLayout();
            this.PowerSetupGroupBox.ResumeLayout(false);
            this.PowerSetupGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.GroupBox RegularSetupGroupBox;
        private System.Windows.Forms.ComboBox RegularAVGComboBox;
        private System.Windows.Forms.ComboBox RegularMINComboBox;
        private System.Windows.Forms.ComboBox RegularMAXComboBox;
        private Controls.Selectors.ColourSelector RegularCH1ColourSelector;
        private Controls.Selectors.ColourSelector RegularCH4ColourSelector;
        private Controls.Selectors.ColourSelector RegularCH2ColourSelector;
        private Controls.Selectors.ColourSelector RegularCH3ColourSelector;
        private System.Windows.Forms.CheckBox RegularAVGCheckBox;
        private System.Windows.Forms.CheckBox RegularMAXCheckBox;
        private System.Windows.Forms.CheckBox RegularMINCheckBox;
        private System.Windows.Forms.CheckBox RegularCH4CheckBox;
        private System.Windows.Forms.CheckBox RegularCH3CheckBox;
        private System.Windows.Forms.CheckBox RegularCH2CheckBox;
        private System.Windows.Forms.CheckBox RegularCH1CheckBox;
        private System.Windows.Forms.GroupBox PowerSetupGroupBox;
        private System.Windows.Forms.ComboBox PowerCHTComboBox;
        private System.Windows.Forms.ComboBox PowerCH3ComboBox;
        private System.Windows.Forms.ComboBox PowerCH2ComboBox;
        private System.Windows.Forms.ComboBox PowerCH1ComboBox;
        private Controls.Selectors.ColourSelector PowerCH1ColourSelector;
        private Controls.Selectors.ColourSelector PowerCHTColourSelector;
        private Controls.Selectors.ColourSelector PowerCH2ColourSelector;
        private Controls.Selectors.ColourSelector PowerCH3ColourSelector;
        private System.Windows.Forms.CheckBox PowerCHTCheckBox;
        private System.Windows.Forms.CheckBox PowerCH3CheckBox;
        private System.Windows.Forms.CheckBox PowerCH2CheckBox;
        private System.Windows.Forms.CheckBox PowerCH1CheckBox;
    }
}
