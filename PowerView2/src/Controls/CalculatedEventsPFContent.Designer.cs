using PowerView2.Events.Arguments;
using PowerView2.Events.Handlers;
using PowerView2.Forms;
using PowerView2.Helpers;
using PowerView2.Records.EventRecords;
using System;

namespace PowerView2.Controls
{
	partial class CalculatedEventsPFContent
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle MainDataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.ProgressMessageLabel = new System.Windows.Forms.Label();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.AdvancedButton = new System.Windows.Forms.Button();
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
            this.SetupGroupBox = new System.Windows.Forms.GroupBox();
            this.LeadThresholdLabel = new System.Windows.Forms.Label();
            this.LagThresholdLabel = new System.Windows.Forms.Label();
            this.LagThresholdNumberTextBox = new PowerView2.NumberTextBox();
            this.LeadThresholdNumberTextBox = new PowerView2.NumberTextBox();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.NumberColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MainCalculatedEventsThresholdTable = new PowerView2.Controls.CalculatedEventsThresholdTable();
            this.ButtonPanel.SuspendLayout();
            this.SetupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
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
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.UpdateButton);
            this.ButtonPanel.Controls.Add(this.CancelButton);
            this.ButtonPanel.Location = new System.Drawing.Point(366, 320);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(450, 23);
            this.ButtonPanel.TabIndex = 4;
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
            this.RangeComboBox.TabIndex = 9;
            // 
            // RangeLabel
            // 
            this.RangeLabel.Location = new System.Drawing.Point(277, 60);
            this.RangeLabel.Name = "RangeLabel";
            this.RangeLabel.Size = new System.Drawing.Size(93, 13);
            this.RangeLabel.TabIndex = 8;
            this.RangeLabel.Text = "?";
            this.RangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TimeRangeToLabel
            // 
            this.TimeRangeToLabel.AutoSize = true;
            this.TimeRangeToLabel.Location = new System.Drawing.Point(270, 120);
            this.TimeRangeToLabel.Name = "TimeRangeToLabel";
            this.TimeRangeToLabel.Size = new System.Drawing.Size(16, 13);
            this.TimeRangeToLabel.TabIndex = 12;
            this.TimeRangeToLabel.Text = "to";
            // 
            // FinishTimeLabel
            // 
            this.FinishTimeLabel.Location = new System.Drawing.Point(292, 120);
            this.FinishTimeLabel.Name = "FinishTimeLabel";
            this.FinishTimeLabel.Size = new System.Drawing.Size(135, 13);
            this.FinishTimeLabel.TabIndex = 13;
            this.FinishTimeLabel.Text = "0000/00/00 00:00:00.000";
            this.FinishTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.Location = new System.Drawing.Point(129, 120);
            this.StartTimeLabel.Name = "StartTimeLabel";
            this.StartTimeLabel.Size = new System.Drawing.Size(135, 13);
            this.StartTimeLabel.TabIndex = 11;
            this.StartTimeLabel.Text = "0000/00/00 00:00:00.000";
            this.StartTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TimeRangeButton
            // 
            this.TimeRangeButton.Location = new System.Drawing.Point(23, 115);
            this.TimeRangeButton.Name = "TimeRangeButton";
            this.TimeRangeButton.Size = new System.Drawing.Size(100, 23);
            this.TimeRangeButton.TabIndex = 10;
            this.TimeRangeButton.Text = "Change Range";
            this.TimeRangeButton.UseVisualStyleBackColor = true;
            this.TimeRangeButton.Click += new System.EventHandler(this.TimeRangeButton_Click);
            // 
            // SetupGroupBox
            // 
            this.SetupGroupBox.Controls.Add(this.LeadThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.LagThresholdLabel);
            this.SetupGroupBox.Controls.Add(this.LagThresholdNumberTextBox);
            this.SetupGroupBox.Controls.Add(this.LeadThresholdNumberTextBox);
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
            // LeadThresholdLabel
            // 
            this.LeadThresholdLabel.AutoSize = true;
            this.LeadThresholdLabel.Location = new System.Drawing.Point(20, 90);
            this.LeadThresholdLabel.Name = "LeadThresholdLabel";
            this.LeadThresholdLabel.Size = new System.Drawing.Size(84, 13);
            this.LeadThresholdLabel.TabIndex = 6;
            this.LeadThresholdLabel.Text = "Lead Threshold:";
            // 
            // LagThresholdLabel
            // 
            this.LagThresholdLabel.AutoSize = true;
            this.LagThresholdLabel.Location = new System.Drawing.Point(26, 60);
            this.LagThresholdLabel.Name = "LagThresholdLabel";
            this.LagThresholdLabel.Size = new System.Drawing.Size(78, 13);
            this.LagThresholdLabel.TabIndex = 4;
            this.LagThresholdLabel.Text = "Lag Threshold:";
            // 
            // LagThresholdNumberTextBox
            // 
            this.LagThresholdNumberTextBox.Location = new System.Drawing.Point(110, 57);
            this.LagThresholdNumberTextBox.Name = "LagThresholdNumberTextBox";
            this.LagThresholdNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.LagThresholdNumberTextBox.TabIndex = 5;
            // 
            // LeadThresholdNumberTextBox
            // 
            this.LeadThresholdNumberTextBox.Location = new System.Drawing.Point(110, 87);
            this.LeadThresholdNumberTextBox.Name = "LeadThresholdNumberTextBox";
            this.LeadThresholdNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.LeadThresholdNumberTextBox.TabIndex = 7;
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 50;
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AllowDrop = true;
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.BackgroundColor = System.Drawing.Color.LightGray;
            MainDataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            MainDataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            MainDataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            MainDataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            MainDataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            MainDataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            MainDataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainDataGridView.ColumnHeadersDefaultCellStyle = MainDataGridViewCellStyle;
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
            // MainCalculatedEventsThresholdTable
            // 
            this.MainCalculatedEventsThresholdTable.Location = new System.Drawing.Point(10, 10);
            this.MainCalculatedEventsThresholdTable.Name = "MainCalculatedEventsThresholdTable";
            this.MainCalculatedEventsThresholdTable.Size = new System.Drawing.Size(350, 114);
            this.MainCalculatedEventsThresholdTable.TabIndex = 0;
            // 
            // CalculatedEventsPFContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainCalculatedEventsThresholdTable);
            this.Controls.Add(this.ProgressMessageLabel);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.AdvancedButton);
            this.Controls.Add(this.SetupGroupBox);
            this.Controls.Add(this.MainDataGridView);
            this.Name = "CalculatedEventsPFContent";
            this.Size = new System.Drawing.Size(894, 492);
            this.ButtonPanel.ResumeLayout(false);
            this.SetupGroupBox.ResumeLayout(false);
            this.SetupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CalculatedEventsThresholdTable MainCalculatedEventsThresholdTable;
        protected System.Windows.Forms.Label ProgressMessageLabel;
        protected System.Windows.Forms.Button UpdateButton;
        protected System.Windows.Forms.Button CancelButton;
        protected System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Button AdvancedButton;
        private NumberTextBox LagThresholdNumberTextBox;
        private NumberTextBox LeadThresholdNumberTextBox;
        private System.Windows.Forms.CheckBox CH1CheckBox;
        private System.Windows.Forms.CheckBox CH2CheckBox;
        private System.Windows.Forms.CheckBox CH3CheckBox;
        private System.Windows.Forms.CheckBox CH4CheckBox;
        private System.Windows.Forms.ComboBox RangeComboBox;
        private System.Windows.Forms.Label RangeLabel;
        protected System.Windows.Forms.Label TimeRangeToLabel;
        protected System.Windows.Forms.Label FinishTimeLabel;
        protected System.Windows.Forms.Label StartTimeLabel;
        protected System.Windows.Forms.Button TimeRangeButton;
        protected System.Windows.Forms.GroupBox SetupGroupBox;
        private System.Windows.Forms.Label LagThresholdLabel;
        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.Label LeadThresholdLabel;
        private System.Windows.Forms.DataGridViewButtonColumn NumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MagnitudeColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ExportColumn;

        private class RangeEntry
        {
            public RangeEntry(double TheValue, string TheFormat)
            {
                Value = TheValue;
                Format = TheFormat;
            }

            public double Value { get; private set; }
            public string Format { get; private set; }

            public override bool Equals(object obj)
            {
                bool Equals = false;
                RangeEntry Entry = (obj as RangeEntry);

                if (Entry != null)
                {
                    Equals = (Value == Entry.Value);
                }

                return Equals;
            }

            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }

            public override string ToString()
            {
                return Value.ToString(Format);
            }
        }
    }
}
