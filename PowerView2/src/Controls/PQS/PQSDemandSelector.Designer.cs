using PowerView2.Elements.PQS.Type;

namespace PowerView2.Controls.PQS
{
    partial class PQSDemandSelector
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
            this.DataTypeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.WATTECheckBox = new System.Windows.Forms.CheckBox();
            this.WATTDCheckBox = new System.Windows.Forms.CheckBox();
            this.IDCheckBox = new System.Windows.Forms.CheckBox();
            this.VADCheckBox = new System.Windows.Forms.CheckBox();
            this.VDCheckBox = new System.Windows.Forms.CheckBox();
            this.WATTCCheckBox = new System.Windows.Forms.CheckBox();
            this.TypeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.WeeklyRadioButton = new System.Windows.Forms.RadioButton();
            this.IntervalRadioButton = new System.Windows.Forms.RadioButton();
            this.DailyRadioButton = new System.Windows.Forms.RadioButton();
            this.DataTypeTableLayoutPanel.SuspendLayout();
            this.TypeTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataTypeTableLayoutPanel
            // 
            this.DataTypeTableLayoutPanel.AutoSize = true;
            this.DataTypeTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DataTypeTableLayoutPanel.ColumnCount = 6;
            this.DataTypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.DataTypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.DataTypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.DataTypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.DataTypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.DataTypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.DataTypeTableLayoutPanel.Controls.Add(this.WATTECheckBox, 4, 0);
            this.DataTypeTableLayoutPanel.Controls.Add(this.WATTDCheckBox, 0, 0);
            this.DataTypeTableLayoutPanel.Controls.Add(this.IDCheckBox, 3, 0);
            this.DataTypeTableLayoutPanel.Controls.Add(this.VADCheckBox, 1, 0);
            this.DataTypeTableLayoutPanel.Controls.Add(this.VDCheckBox, 2, 0);
            this.DataTypeTableLayoutPanel.Controls.Add(this.WATTCCheckBox, 5, 0);
            this.DataTypeTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.DataTypeTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.DataTypeTableLayoutPanel.Name = "DataTypeTableLayoutPanel";
            this.DataTypeTableLayoutPanel.RowCount = 1;
            this.DataTypeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DataTypeTableLayoutPanel.Size = new System.Drawing.Size(432, 23);
            this.DataTypeTableLayoutPanel.TabIndex = 0;
            // 
            // WATTECheckBox
            // 
            this.WATTECheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WATTECheckBox.AutoSize = true;
            this.WATTECheckBox.Location = new System.Drawing.Point(287, 3);
            this.WATTECheckBox.Name = "WATTECheckBox";
            this.WATTECheckBox.Size = new System.Drawing.Size(65, 17);
            this.WATTECheckBox.TabIndex = 4;
            this.WATTECheckBox.Text = "WATTE";
            this.WATTECheckBox.UseVisualStyleBackColor = true;
            this.WATTECheckBox.CheckedChanged += new System.EventHandler(this.EnergyCheckBox_CheckedChanged);
            // 
            // WATTDCheckBox
            // 
            this.WATTDCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WATTDCheckBox.AutoSize = true;
            this.WATTDCheckBox.Location = new System.Drawing.Point(3, 3);
            this.WATTDCheckBox.Name = "WATTDCheckBox";
            this.WATTDCheckBox.Size = new System.Drawing.Size(65, 17);
            this.WATTDCheckBox.TabIndex = 0;
            this.WATTDCheckBox.Text = "WATTD";
            this.WATTDCheckBox.UseVisualStyleBackColor = true;
            this.WATTDCheckBox.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // IDCheckBox
            // 
            this.IDCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.IDCheckBox.AutoSize = true;
            this.IDCheckBox.Location = new System.Drawing.Point(216, 3);
            this.IDCheckBox.Name = "IDCheckBox";
            this.IDCheckBox.Size = new System.Drawing.Size(37, 17);
            this.IDCheckBox.TabIndex = 3;
            this.IDCheckBox.Text = "ID";
            this.IDCheckBox.UseVisualStyleBackColor = true;
            this.IDCheckBox.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // VADCheckBox
            // 
            this.VADCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.VADCheckBox.AutoSize = true;
            this.VADCheckBox.Location = new System.Drawing.Point(74, 3);
            this.VADCheckBox.Name = "VADCheckBox";
            this.VADCheckBox.Size = new System.Drawing.Size(48, 17);
            this.VADCheckBox.TabIndex = 1;
            this.VADCheckBox.Text = "VAD";
            this.VADCheckBox.UseVisualStyleBackColor = true;
            this.VADCheckBox.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // VDCheckBox
            // 
            this.VDCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.VDCheckBox.AutoSize = true;
            this.VDCheckBox.Location = new System.Drawing.Point(145, 3);
            this.VDCheckBox.Name = "VDCheckBox";
            this.VDCheckBox.Size = new System.Drawing.Size(41, 17);
            this.VDCheckBox.TabIndex = 2;
            this.VDCheckBox.Text = "VD";
            this.VDCheckBox.UseVisualStyleBackColor = true;
            this.VDCheckBox.CheckedChanged += new System.EventHandler(this.DemandCheckBox_CheckedChanged);
            // 
            // WATTCCheckBox
            // 
            this.WATTCCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WATTCCheckBox.AutoSize = true;
            this.WATTCCheckBox.Location = new System.Drawing.Point(358, 3);
            this.WATTCCheckBox.Name = "WATTCCheckBox";
            this.WATTCCheckBox.Size = new System.Drawing.Size(65, 17);
            this.WATTCCheckBox.TabIndex = 5;
            this.WATTCCheckBox.Text = "WATTC";
            this.WATTCCheckBox.UseVisualStyleBackColor = true;
            this.WATTCCheckBox.CheckedChanged += new System.EventHandler(this.EnergyCheckBox_CheckedChanged);
            // 
            // TypeTableLayoutPanel
            // 
            this.TypeTableLayoutPanel.AutoSize = true;
            this.TypeTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TypeTableLayoutPanel.ColumnCount = 3;
            this.TypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TypeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.TypeTableLayoutPanel.Controls.Add(this.WeeklyRadioButton, 2, 0);
            this.TypeTableLayoutPanel.Controls.Add(this.IntervalRadioButton, 0, 0);
            this.TypeTableLayoutPanel.Controls.Add(this.DailyRadioButton, 1, 0);
            this.TypeTableLayoutPanel.Location = new System.Drawing.Point(0, 29);
            this.TypeTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.TypeTableLayoutPanel.Name = "TypeTableLayoutPanel";
            this.TypeTableLayoutPanel.RowCount = 1;
            this.TypeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TypeTableLayoutPanel.Size = new System.Drawing.Size(339, 23);
            this.TypeTableLayoutPanel.TabIndex = 2;
            // 
            // WeeklyRadioButton
            // 
            this.WeeklyRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WeeklyRadioButton.AutoSize = true;
            this.WeeklyRadioButton.Location = new System.Drawing.Point(229, 3);
            this.WeeklyRadioButton.Name = "WeeklyRadioButton";
            this.WeeklyRadioButton.Size = new System.Drawing.Size(107, 17);
            this.WeeklyRadioButton.TabIndex = 2;
            this.WeeklyRadioButton.Text = "Weekly Summary";
            this.WeeklyRadioButton.UseVisualStyleBackColor = true;
            // 
            // IntervalRadioButton
            // 
            this.IntervalRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.IntervalRadioButton.AutoSize = true;
            this.IntervalRadioButton.Location = new System.Drawing.Point(3, 3);
            this.IntervalRadioButton.Name = "IntervalRadioButton";
            this.IntervalRadioButton.Size = new System.Drawing.Size(31, 17);
            this.IntervalRadioButton.TabIndex = 0;
            this.IntervalRadioButton.Text = "?";
            this.IntervalRadioButton.UseVisualStyleBackColor = true;
            // 
            // DailyRadioButton
            // 
            this.DailyRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DailyRadioButton.AutoSize = true;
            this.DailyRadioButton.Location = new System.Drawing.Point(116, 3);
            this.DailyRadioButton.Name = "DailyRadioButton";
            this.DailyRadioButton.Size = new System.Drawing.Size(94, 17);
            this.DailyRadioButton.TabIndex = 1;
            this.DailyRadioButton.Text = "Daily Summary";
            this.DailyRadioButton.UseVisualStyleBackColor = true;
            // 
            // PQSDemandSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.TypeTableLayoutPanel);
            this.Controls.Add(this.DataTypeTableLayoutPanel);
            this.Name = "PQSDemandSelector";
            this.Size = new System.Drawing.Size(432, 52);
            this.SizeChanged += new System.EventHandler(this.PQSDemandSelector_SizeChanged);
            this.DataTypeTableLayoutPanel.ResumeLayout(false);
            this.DataTypeTableLayoutPanel.PerformLayout();
            this.TypeTableLayoutPanel.ResumeLayout(false);
            this.TypeTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel DataTypeTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel TypeTableLayoutPanel;
        private System.Windows.Forms.CheckBox WATTCCheckBox;
        private System.Windows.Forms.CheckBox WATTDCheckBox;
        private System.Windows.Forms.CheckBox IDCheckBox;
        private System.Windows.Forms.CheckBox VADCheckBox;
        private System.Windows.Forms.CheckBox VDCheckBox;
        private System.Windows.Forms.RadioButton WeeklyRadioButton;
        private System.Windows.Forms.RadioButton IntervalRadioButton;
        private System.Windows.Forms.RadioButton DailyRadioButton;
        private System.Windows.Forms.CheckBox WATTECheckBox;
    }
}
