namespace PowerView2.Controls.Report
{
    partial class CalculatedEventGroup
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
            this.EventsGroupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.EventNumberLabel = new System.Windows.Forms.Label();
            this.EventNumberComboBox = new System.Windows.Forms.ComboBox();
            this.OutputTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.RMSRadioButton = new System.Windows.Forms.RadioButton();
            this.TableRadioButton = new System.Windows.Forms.RadioButton();
            this.QuantitiesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.THDVRadioButton = new System.Windows.Forms.RadioButton();
            this.THDIRadioButton = new System.Windows.Forms.RadioButton();
            this.WattRadioButton = new System.Windows.Forms.RadioButton();
            this.VARadioButton = new System.Windows.Forms.RadioButton();
            this.VARRadioButton = new System.Windows.Forms.RadioButton();
            this.PFRadioButton = new System.Windows.Forms.RadioButton();
            this.CH4WattRadioButton = new System.Windows.Forms.RadioButton();
            this.CH4VARadioButton = new System.Windows.Forms.RadioButton();
            this.CH4VARRadioButton = new System.Windows.Forms.RadioButton();
            this.CH4PFRadioButton = new System.Windows.Forms.RadioButton();
            this.VUBRadioButton = new System.Windows.Forms.RadioButton();
            this.IUBRadioButton = new System.Windows.Forms.RadioButton();
            this.EventsGroupBox.SuspendLayout();
            this.OutputTableLayoutPanel.SuspendLayout();
            this.QuantitiesFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // EventsGroupBox
            // 
            this.EventsGroupBox.Controls.Add(this.label1);
            this.EventsGroupBox.Controls.Add(this.EventNumberLabel);
            this.EventsGroupBox.Controls.Add(this.EventNumberComboBox);
            this.EventsGroupBox.Controls.Add(this.OutputTableLayoutPanel);
            this.EventsGroupBox.Controls.Add(this.QuantitiesFlowLayoutPanel);
            this.EventsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.EventsGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.EventsGroupBox.Name = "EventsGroupBox";
            this.EventsGroupBox.Size = new System.Drawing.Size(225, 265);
            this.EventsGroupBox.TabIndex = 0;
            this.EventsGroupBox.TabStop = false;
            this.EventsGroupBox.Text = "Events";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(20, 172);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 2);
            this.label1.TabIndex = 1;
            // 
            // EventNumberLabel
            // 
            this.EventNumberLabel.AutoSize = true;
            this.EventNumberLabel.Location = new System.Drawing.Point(17, 225);
            this.EventNumberLabel.Name = "EventNumberLabel";
            this.EventNumberLabel.Size = new System.Drawing.Size(48, 13);
            this.EventNumberLabel.TabIndex = 3;
            this.EventNumberLabel.Text = "Event #:";
            // 
            // EventNumberComboBox
            // 
            this.EventNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EventNumberComboBox.FormattingEnabled = true;
            this.EventNumberComboBox.Location = new System.Drawing.Point(71, 222);
            this.EventNumberComboBox.Name = "EventNumberComboBox";
            this.EventNumberComboBox.Size = new System.Drawing.Size(50, 21);
            this.EventNumberComboBox.TabIndex = 4;
            // 
            // OutputTableLayoutPanel
            // 
            this.OutputTableLayoutPanel.AutoSize = true;
            this.OutputTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OutputTableLayoutPanel.ColumnCount = 2;
            this.OutputTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.OutputTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.OutputTableLayoutPanel.Controls.Add(this.RMSRadioButton, 0, 0);
            this.OutputTableLayoutPanel.Controls.Add(this.TableRadioButton, 0, 0);
            this.OutputTableLayoutPanel.Location = new System.Drawing.Point(20, 183);
            this.OutputTableLayoutPanel.Name = "OutputTableLayoutPanel";
            this.OutputTableLayoutPanel.RowCount = 1;
            this.OutputTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.OutputTableLayoutPanel.Size = new System.Drawing.Size(182, 23);
            this.OutputTableLayoutPanel.TabIndex = 2;
            // 
            // RMSRadioButton
            // 
            this.RMSRadioButton.AutoSize = true;
            this.RMSRadioButton.Location = new System.Drawing.Point(94, 3);
            this.RMSRadioButton.Name = "RMSRadioButton";
            this.RMSRadioButton.Size = new System.Drawing.Size(49, 17);
            this.RMSRadioButton.TabIndex = 1;
            this.RMSRadioButton.Text = "RMS";
            this.RMSRadioButton.UseVisualStyleBackColor = true;
            this.RMSRadioButton.CheckedChanged += new System.EventHandler(this.TableRadioButton_CheckedChanged);
            // 
            // TableRadioButton
            // 
            this.TableRadioButton.AutoSize = true;
            this.TableRadioButton.Location = new System.Drawing.Point(3, 3);
            this.TableRadioButton.Name = "TableRadioButton";
            this.TableRadioButton.Size = new System.Drawing.Size(52, 17);
            this.TableRadioButton.TabIndex = 0;
            this.TableRadioButton.Text = "Table";
            this.TableRadioButton.UseVisualStyleBackColor = true;
            this.TableRadioButton.CheckedChanged += new System.EventHandler(this.TableRadioButton_CheckedChanged);
            // 
            // QuantitiesFlowLayoutPanel
            // 
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.THDVRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.THDIRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.WattRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.VARadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.VARRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.PFRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.CH4WattRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.CH4VARadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.CH4VARRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.CH4PFRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.VUBRadioButton);
            this.QuantitiesFlowLayoutPanel.Controls.Add(this.IUBRadioButton);
            this.QuantitiesFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.QuantitiesFlowLayoutPanel.Location = new System.Drawing.Point(20, 25);
            this.QuantitiesFlowLayoutPanel.Name = "QuantitiesFlowLayoutPanel";
            this.QuantitiesFlowLayoutPanel.Size = new System.Drawing.Size(182, 138);
            this.QuantitiesFlowLayoutPanel.TabIndex = 0;
            // 
            // THDVRadioButton
            // 
            this.THDVRadioButton.Location = new System.Drawing.Point(3, 3);
            this.THDVRadioButton.Name = "THDVRadioButton";
            this.THDVRadioButton.Size = new System.Drawing.Size(85, 17);
            this.THDVRadioButton.TabIndex = 0;
            this.THDVRadioButton.TabStop = true;
            this.THDVRadioButton.Text = "THDV";
            this.THDVRadioButton.UseVisualStyleBackColor = true;
            this.THDVRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // THDIRadioButton
            // 
            this.THDIRadioButton.Location = new System.Drawing.Point(3, 26);
            this.THDIRadioButton.Name = "THDIRadioButton";
            this.THDIRadioButton.Size = new System.Drawing.Size(85, 17);
            this.THDIRadioButton.TabIndex = 1;
            this.THDIRadioButton.TabStop = true;
            this.THDIRadioButton.Text = "THDI";
            this.THDIRadioButton.UseVisualStyleBackColor = true;
            this.THDIRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // WattRadioButton
            // 
            this.WattRadioButton.Location = new System.Drawing.Point(3, 49);
            this.WattRadioButton.Name = "WattRadioButton";
            this.WattRadioButton.Size = new System.Drawing.Size(85, 17);
            this.WattRadioButton.TabIndex = 2;
            this.WattRadioButton.TabStop = true;
            this.WattRadioButton.Text = "Watt";
            this.WattRadioButton.UseVisualStyleBackColor = true;
            this.WattRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // VARadioButton
            // 
            this.VARadioButton.Location = new System.Drawing.Point(3, 72);
            this.VARadioButton.Name = "VARadioButton";
            this.VARadioButton.Size = new System.Drawing.Size(85, 17);
            this.VARadioButton.TabIndex = 3;
            this.VARadioButton.TabStop = true;
            this.VARadioButton.Text = "VA";
            this.VARadioButton.UseVisualStyleBackColor = true;
            this.VARadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // VARRadioButton
            // 
            this.VARRadioButton.Location = new System.Drawing.Point(3, 95);
            this.VARRadioButton.Name = "VARRadioButton";
            this.VARRadioButton.Size = new System.Drawing.Size(85, 17);
            this.VARRadioButton.TabIndex = 4;
            this.VARRadioButton.TabStop = true;
            this.VARRadioButton.Text = "VAR";
            this.VARRadioButton.UseVisualStyleBackColor = true;
            this.VARRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // PFRadioButton
            // 
            this.PFRadioButton.Location = new System.Drawing.Point(3, 118);
            this.PFRadioButton.Name = "PFRadioButton";
            this.PFRadioButton.Size = new System.Drawing.Size(85, 17);
            this.PFRadioButton.TabIndex = 5;
            this.PFRadioButton.TabStop = true;
            this.PFRadioButton.Text = "PF";
            this.PFRadioButton.UseVisualStyleBackColor = true;
            this.PFRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // CH4WattRadioButton
            // 
            this.CH4WattRadioButton.Location = new System.Drawing.Point(94, 3);
            this.CH4WattRadioButton.Name = "CH4WattRadioButton";
            this.CH4WattRadioButton.Size = new System.Drawing.Size(85, 17);
            this.CH4WattRadioButton.TabIndex = 6;
            this.CH4WattRadioButton.TabStop = true;
            this.CH4WattRadioButton.Text = "CH4 Watt";
            this.CH4WattRadioButton.UseVisualStyleBackColor = true;
            this.CH4WattRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // CH4VARadioButton
            // 
            this.CH4VARadioButton.Location = new System.Drawing.Point(94, 26);
            this.CH4VARadioButton.Name = "CH4VARadioButton";
            this.CH4VARadioButton.Size = new System.Drawing.Size(85, 17);
            this.CH4VARadioButton.TabIndex = 7;
            this.CH4VARadioButton.TabStop = true;
            this.CH4VARadioButton.Text = "CH4 VA";
            this.CH4VARadioButton.UseVisualStyleBackColor = true;
            this.CH4VARadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // CH4VARRadioButton
            // 
            this.CH4VARRadioButton.Location = new System.Drawing.Point(94, 49);
            this.CH4VARRadioButton.Name = "CH4VARRadioButton";
            this.CH4VARRadioButton.Size = new System.Drawing.Size(85, 17);
            this.CH4VARRadioButton.TabIndex = 8;
            this.CH4VARRadioButton.TabStop = true;
            this.CH4VARRadioButton.Text = "CH4 VAR";
            this.CH4VARRadioButton.UseVisualStyleBackColor = true;
            this.CH4VARRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // CH4PFRadioButton
            // 
            this.CH4PFRadioButton.Location = new System.Drawing.Point(94, 72);
            this.CH4PFRadioButton.Name = "CH4PFRadioButton";
            this.CH4PFRadioButton.Size = new System.Drawing.Size(85, 17);
            this.CH4PFRadioButton.TabIndex = 9;
            this.CH4PFRadioButton.TabStop = true;
            this.CH4PFRadioButton.Text = "CH4 PF";
            this.CH4PFRadioButton.UseVisualStyleBackColor = true;
            this.CH4PFRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // VUBRadioButton
            // 
            this.VUBRadioButton.Location = new System.Drawing.Point(94, 95);
            this.VUBRadioButton.Name = "VUBRadioButton";
            this.VUBRadioButton.Size = new System.Drawing.Size(85, 17);
            this.VUBRadioButton.TabIndex = 10;
            this.VUBRadioButton.TabStop = true;
            this.VUBRadioButton.Text = "VUB";
            this.VUBRadioButton.UseVisualStyleBackColor = true;
            this.VUBRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // IUBRadioButton
            // 
            this.IUBRadioButton.Location = new System.Drawing.Point(94, 118);
            this.IUBRadioButton.Name = "IUBRadioButton";
            this.IUBRadioButton.Size = new System.Drawing.Size(85, 17);
            this.IUBRadioButton.TabIndex = 11;
            this.IUBRadioButton.TabStop = true;
            this.IUBRadioButton.Text = "IUB";
            this.IUBRadioButton.UseVisualStyleBackColor = true;
            this.IUBRadioButton.CheckedChanged += new System.EventHandler(this.QuantityRadioButton_CheckedChanged);
            // 
            // CalculatedEventGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.EventsGroupBox);
            this.Name = "CalculatedEventGroup";
            this.Size = new System.Drawing.Size(225, 265);
            this.EventsGroupBox.ResumeLayout(false);
            this.EventsGroupBox.PerformLayout();
            this.OutputTableLayoutPanel.ResumeLayout(false);
            this.OutputTableLayoutPanel.PerformLayout();
            this.QuantitiesFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox EventsGroupBox;
        private System.Windows.Forms.RadioButton THDIRadioButton;
        private System.Windows.Forms.RadioButton THDVRadioButton;
        private System.Windows.Forms.RadioButton IUBRadioButton;
        private System.Windows.Forms.RadioButton VUBRadioButton;
        private System.Windows.Forms.RadioButton CH4PFRadioButton;
        private System.Windows.Forms.RadioButton CH4VARRadioButton;
        private System.Windows.Forms.RadioButton CH4VARadioButton;
        private System.Windows.Forms.RadioButton CH4WattRadioButton;
        private System.Windows.Forms.RadioButton PFRadioButton;
        private System.Windows.Forms.RadioButton VARRadioButton;
        private System.Windows.Forms.RadioButton VARadioButton;
        private System.Windows.Forms.RadioButton WattRadioButton;
        private System.Windows.Forms.FlowLayoutPanel QuantitiesFlowLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel OutputTableLayoutPanel;
        private System.Windows.Forms.RadioButton RMSRadioButton;
        private System.Windows.Forms.RadioButton TableRadioButton;
        private System.Windows.Forms.Label EventNumberLabel;
        private System.Windows.Forms.ComboBox EventNumberComboBox;
        private System.Windows.Forms.Label label1;
    }
}
