namespace PowerView2.Controls
{
    partial class CalculatedEventsQuantityContent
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.NumberColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SetupGroupBox = new System.Windows.Forms.GroupBox();
            this.OverThresholdCheckBox = new System.Windows.Forms.CheckBox();
            this.UnderThresholdCheckBox = new System.Windows.Forms.CheckBox();
            this.OverThresholdUnitLabel = new System.Windows.Forms.Label();
            this.UnderThresholdUnitLabel = new System.Windows.Forms.Label();
            this.CH1CheckBox = new System.Windows.Forms.CheckBox();
            this.CH2CheckBox = new System.Windows.Forms.CheckBox();
            this.CH3CheckBox = new System.Windows.Forms.CheckBox();
            this.CH4CheckBox = new System.Windows.Forms.CheckBox();
            this.RangeComboBox = new System.Windows.Forms.ComboBox();
            this.RangeLabel = new System.Windows.Forms.Label();
            this.TimeRangeToLabel = new System.Windows.Forms.Label();
            this.FinishTimeLabel = new System.Windows.Forms.Label();
            this.StartTimeLabel = new System.Windows.Forms.Label();
            this.TimeRangeButton = new System.Windows.Forms.Button();
            this.AdvancedButton = new System.Windows.Forms.Button();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ProgressMessageLabel = new System.Windows.Forms.Label();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.MainCalculatedEventsThresholdTable = new CalculatedEventsThresholdTable();
            this.OverThresholdNumberTextBox = new NumberTextBox();
            this.UnderThresholdNumberTextBox = new NumberTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SetupGroupBox.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AllowDrop = true;
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.BackgroundColor = System.Drawing.Color.LightGray;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainDataGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberColumn,
            this.StartTimeColumn,
            this.DurationColumn,
            this.TypeColumn,
            this.MagnitudeColumn,
            this.ExportColumn});
            this.MainDataGridView.Location = new System.Drawing.Point(10, 130);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowHeadersVisible = false;
            this.MainDataGridView.Size = new System.Drawing.Size(350, 200);
            this.MainDataGridView.TabIndex = 1;
            this.MainDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainDataGridView_CellClick);
            this.MainDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.MainDataGridView_RowsAdded);
            this.MainDataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.MainDataGridView_RowsRemoved);
            // 
            // NumberColumn
            // 
            this.NumberColumn.HeaderText = "Number";
            this.NumberColumn.Name = "NumberColumn";
            this.NumberColumn.ReadOnly = true;
            this.NumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.NumberColumn.Width = 55;
            // 
            // StartTimeColumn
            // 
            this.StartTimeColumn.HeaderText = "Start Time";
            this.StartTimeColumn.Name = "StartTimeColumn";
            this.StartTimeColumn.ReadOnly = true;
            this.StartTimeColumn.Width = 125;
            // 
            // DurationColumn
            // 
            this.DurationColumn.HeaderText = "Duration";
            this.DurationColumn.Name = "DurationColumn";
            this.DurationColumn.ReadOnly = true;
            this.DurationColumn.Width = 75;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            this.TypeColumn.Width = 75;
            // 
            // MagnitudeColumn
            // 
            this.MagnitudeColumn.HeaderText = "Magnitude";
            this.MagnitudeColumn.Name = "MagnitudeColumn";
            this.MagnitudeColumn.ReadOnly = true;
            this.MagnitudeColumn.Width = 75;
            // 
            // ExportColumn
            // 
            this.ExportColumn.HeaderText = "Export";
            this.ExportColumn.Name = "ExportColumn";
            this.ExportColumn.Width = 50;
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.OverThresholdCheckBox);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdCheckBox);
            this.SetupGroupBox.Controls.Add(this.OverThresholdUnitLabel);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdUnitLabel);
            this.SetupGroupBox.Controls.Add(this.OverThresholdNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.UnderThresholdNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.CH1CheckBox);
            this.SetupGroupBox.Controls.Add(this.CH2CheckBox);
            this.SetupGroupBox.Controls.Add(this.CH3CheckBox);
            this.SetupGroupBox.Controls.Add(this.CH4CheckBox);
            this.SetupGroupBox.Controls.Add(this.RangeComboBox);
            this.SetupGroupBox.Controls.Add(this.RangeLabel);
            this.SetupGroupBox.Controls.Add(this.TimeRangeToLabel);
            this.SetupGroupBox.Controls.Add(this.FinishTimeLabel);
            this.SetupGroupBox.Controls.Add(this.StartTimeLabel);
            this.SetupGroupBox.Controls.Add(this.TimeRangeButton);
            this.SetupGroupBox.Location = new System.Drawing.Point(366, 159);
            this.SetupGroupBox.Name = "SetupGroupBox";
            this.SetupGroupBox.Size = new System.Drawing.Size(450, 155);
            this.SetupGroupBox.TabIndex = 3;
            this.SetupGroupBox.TabStop = false;
            this.SetupGroupBox.Text = "Setup";
            // 
            // OverThresholdCheckBox
            // 
            this.OverThresholdCheckBox.Location = new System.Drawing.Point(29, 59);
            this.OverThresholdCheckBox.Name = "OverThresholdCheckBox";
            this.OverThresholdCheckBox.Size = new System.Drawing.Size(105, 17);
            this.OverThresholdCheckBox.TabIndex = 4;
            this.OverThresholdCheckBox.Text = "Over Threshold";
            this.OverThresholdCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.OverThresholdCheckBox.UseVisualStyleBackColor = true;
            this.OverThresholdCheckBox.CheckedChanged += new System.EventHandler(this.OverThresholdCheckBox_CheckedChanged);
            // 
            // UnderThresholdCheckBox
            // 
            this.UnderThresholdCheckBox.Location = new System.Drawing.Point(29, 89);
            this.UnderThresholdCheckBox.Name = "UnderThresholdCheckBox";
            this.UnderThresholdCheckBox.Size = new System.Drawing.Size(105, 17);
            this.UnderThresholdCheckBox.TabIndex = 7;
            this.UnderThresholdCheckBox.Text = "Under Threshold";
            this.UnderThresholdCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UnderThresholdCheckBox.UseVisualStyleBackColor = true;
            this.UnderThresholdCheckBox.CheckedChanged += new System.EventHandler(this.UnderThresholdCheckBox_CheckedChanged);
            // 
            // OverThresholdUnitLabel
            // 
            this.OverThresholdUnitLabel.AutoSize = true;
            this.OverThresholdUnitLabel.Location = new System.Drawing.Point(196, 60);
            this.OverThresholdUnitLabel.Name = "OverThresholdUnitLabel";
            this.OverThresholdUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.OverThresholdUnitLabel.TabIndex = 6;
            this.OverThresholdUnitLabel.Text = "?";
            // 
            // UnderThresholdUnitLabel
            // 
            this.UnderThresholdUnitLabel.AutoSize = true;
            this.UnderThresholdUnitLabel.Location = new System.Drawing.Point(196, 90);
            this.UnderThresholdUnitLabel.Name = "UnderThresholdUnitLabel";
            this.UnderThresholdUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.UnderThresholdUnitLabel.TabIndex = 9;
            this.UnderThresholdUnitLabel.Text = "?";
            // 
            // CH1CheckBox
            // 
            this.CH1CheckBox.AutoSize = true;
            this.CH1CheckBox.Location = new System.Drawing.Point(122, 29);
            this.CH1CheckBox.Name = "CH1CheckBox";
            this.CH1CheckBox.Size = new System.Drawing.Size(47, 17);
            this.CH1CheckBox.TabIndex = 0;
            this.CH1CheckBox.Text = "CH1";
            this.CH1CheckBox.UseVisualStyleBackColor = true;
            // 
            // CH2CheckBox
            // 
            this.CH2CheckBox.AutoSize = true;
            this.CH2CheckBox.Location = new System.Drawing.Point(175, 29);
            this.CH2CheckBox.Name = "CH2CheckBox";
            this.CH2CheckBox.Size = new System.Drawing.Size(47, 17);
            this.CH2CheckBox.TabIndex = 1;
            this.CH2CheckBox.Text = "CH2";
            this.CH2CheckBox.UseVisualStyleBackColor = true;
            // 
            // CH3CheckBox
            // 
            this.CH3CheckBox.AutoSize = true;
            this.CH3CheckBox.Location = new System.Drawing.Point(228, 29);
            this.CH3CheckBox.Name = "CH3CheckBox";
            this.CH3CheckBox.Size = new System.Drawing.Size(47, 17);
            this.CH3CheckBox.TabIndex = 2;
            this.CH3CheckBox.Text = "CH3";
            this.CH3CheckBox.UseVisualStyleBackColor = true;
            // 
            // CH4CheckBox
            // 
            this.CH4CheckBox.AutoSize = true;
            this.CH4CheckBox.Location = new System.Drawing.Point(281, 29);
            this.CH4CheckBox.Name = "CH4CheckBox";
            this.CH4CheckBox.Size = new System.Drawing.Size(47, 17);
            this.CH4CheckBox.TabIndex = 3;
            this.CH4CheckBox.Text = "CH4";
            this.CH4CheckBox.UseVisualStyleBackColor = true;
            // 
            // RangeComboBox
            // 
            this.RangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeComboBox.FormattingEnabled = true;
            this.RangeComboBox.Location = new System.Drawing.Point(376, 57);
            this.RangeComboBox.Name = "RangeComboBox";
            this.RangeComboBox.Size = new System.Drawing.Size(50, 21);
            this.RangeComboBox.TabIndex = 11;
            // 
            // RangeLabel
            // 
            this.RangeLabel.Location = new System.Drawing.Point(277, 60);
            this.RangeLabel.Name = "RangeLabel";
            this.RangeLabel.Size = new System.Drawing.Size(93, 13);
            this.RangeLabel.TabIndex = 10;
            this.RangeLabel.Text = "?";
            this.RangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TimeRangeToLabel
            // 
            this.TimeRangeToLabel.AutoSize = true;
            this.TimeRangeToLabel.Location = new System.Drawing.Point(270, 120);
            this.TimeRangeToLabel.Name = "TimeRangeToLabel";
            this.TimeRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TimeRangeToLabel.TabIndex = 14;
            this.TimeRangeToLabel.Text = "to";
            // 
            // FinishTimeLabel
            // 
            this.FinishTimeLabel.Location = new System.Drawing.Point(292, 120);
            this.FinishTimeLabel.Name = "FinishTimeLabel";
            this.FinishTimeLabel.Size = new System.Drawing.Size(135, 13);
            this.FinishTimeLabel.TabIndex = 15;
            this.FinishTimeLabel.Text = "0000/00/00 00:00:00.000";
            this.FinishTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(129, 120);
            this.StartTimeLabel.Name = "StartTimeLabel";
            this.StartTimeLabel.Size = new System.Drawing.Size(135, 13);
            this.StartTimeLabel.TabIndex = 13;
            this.StartTimeLabel.Text = "0000/00/00 00:00:00.000";
            this.StartTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TimeRangeButton
            // 
            this.TimeRangeButton.Location = new System.Drawing.Point(23, 115);
            this.TimeRangeButton.Name = "TimeRangeButton";
            this.TimeRangeButton.Size = new System.Drawing.Size(100, 23);
            this.TimeRangeButton.TabIndex = 12;
            this.TimeRangeButton.Text = "Change Range";
            this.TimeRangeButton.UseVisualStyleBackColor = true;
            this.TimeRangeButton.Click += new System.EventHandler(this.TimeRangeButton_Click);
            // 
            // AdvancedButton
            // 
            this.AdvancedButton.Location = new System.Drawing.Point(366, 130);
            this.AdvancedButton.Name = "AdvancedButton";
            this.AdvancedButton.Size = new System.Drawing.Size(75, 23);
            this.AdvancedButton.TabIndex = 2;
            this.AdvancedButton.Text = "Advanced";
            this.AdvancedButton.UseVisualStyleBackColor = true;
            this.AdvancedButton.Click += new System.EventHandler(this.AdvancedButton_Click);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.UpdateButton);
            this.ButtonPanel.Controls.Add(this.CancelButton);
            this.ButtonPanel.Location = new System.Drawing.Point(366, 320);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(450, 23);
            this.ButtonPanel.TabIndex = 4;
            // 
            // UpdateButton
            // 
            this.UpdateButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UpdateButton.Location = new System.Drawing.Point(147, 0);
            this.UpdateButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateButton.TabIndex = 0;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CancelButton.Location = new System.Drawing.Point(228, 0);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // ProgressMessageLabel
            // 
            this.ProgressMessageLabel.Location = new System.Drawing.Point(366, 346);
            this.ProgressMessageLabel.Name = "ProgressMessageLabel";
            this.ProgressMessageLabel.Size = new System.Drawing.Size(450, 50);
            this.ProgressMessageLabel.TabIndex = 5;
            this.ProgressMessageLabel.Text = "Message";
            this.ProgressMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 50;
            // 
            // MainCalculatedEventsThresholdTable
            // 
            this.MainCalculatedEventsThresholdTable.Location = new System.Drawing.Point(10, 10);
            this.MainCalculatedEventsThresholdTable.Name = "MainCalculatedEventsThresholdTable";
            this.MainCalculatedEventsThresholdTable.Size = new System.Drawing.Size(350, 114);
            this.MainCalculatedEventsThresholdTable.TabIndex = 0;
            // 
            // OverThresholdNumberTextBox
            // 
            this.OverThresholdNumberTextBox.Location = new System.Drawing.Point(140, 57);
            this.OverThresholdNumberTextBox.Name = "OverThresholdNumberTextBox";
            this.OverThresholdNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.OverThresholdNumberTextBox.TabIndex = 5;
            // 
            // UnderThresholdNumberTextBox
            // 
            this.UnderThresholdNumberTextBox.Location = new System.Drawing.Point(140, 87);
            this.UnderThresholdNumberTextBox.Name = "UnderThresholdNumberTextBox";
            this.UnderThresholdNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.UnderThresholdNumberTextBox.TabIndex = 8;
            // 
            // CalculatedEventsQuantityContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainCalculatedEventsThresholdTable);
            this.Controls.Add(this.ProgressMessageLabel);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.AdvancedButton);
            this.Controls.Add(this.SetupGroupBox);
            this.Controls.Add(this.MainDataGridView);
            this.Name = "CalculatedEventsQuantityContent";
            this.Size = new System.Drawing.Size(894, 492);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView MainDataGridView;
        protected System.Windows.Forms.GroupBox SetupGroupBox;
        protected System.Windows.Forms.Label TimeRangeToLabel;
        protected System.Windows.Forms.Label FinishTimeLabel;
        protected System.Windows.Forms.Label StartTimeLabel;
        protected System.Windows.Forms.Button TimeRangeButton;
        private System.Windows.Forms.Label OverThresholdUnitLabel;
        private System.Windows.Forms.Label UnderThresholdUnitLabel;
        private NumberTextBox OverThresholdNumberTextBox;
        private NumberTextBox UnderThresholdNumberTextBox;
        private System.Windows.Forms.CheckBox CH1CheckBox;
        private System.Windows.Forms.CheckBox CH2CheckBox;
        private System.Windows.Forms.CheckBox CH3CheckBox;
        private System.Windows.Forms.CheckBox CH4CheckBox;
        private System.Windows.Forms.ComboBox RangeComboBox;
        private System.Windows.Forms.Label RangeLabel;
        private System.Windows.Forms.Button AdvancedButton;
        protected System.Windows.Forms.Panel ButtonPanel;
        protected System.Windows.Forms.Button UpdateButton;
        protected System.Windows.Forms.Button CancelButton;
        protected System.Windows.Forms.Label ProgressMessageLabel;
        private System.Windows.Forms.CheckBox OverThresholdCheckBox;
        private System.Windows.Forms.CheckBox UnderThresholdCheckBox;
        private System.Windows.Forms.Timer UpdateTimer;
        private CalculatedEventsThresholdTable MainCalculatedEventsThresholdTable;
        private System.Windows.Forms.DataGridViewButtonColumn NumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MagnitudeColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ExportColumn;
    }
}
