namespace PowerView2.Forms {

	partial class EventViewForm {
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		
		private void InitializeComponent () {
			this.components = new System.ComponentModel.Container ();
			System.Windows.Forms.DataGridViewCellStyle HeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle ();
			System.Windows.Forms.DataGridViewCellStyle DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle ();
			this.EventDataGridView = new System.Windows.Forms.DataGridView ();
			this.NumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.MagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.RelativeMagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.SelectedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn ();
			this.CheckAllButton = new System.Windows.Forms.Button ();
			this.UncheckAllButton = new System.Windows.Forms.Button ();
			this.DownloadButton = new System.Windows.Forms.Button ();
			this.QuitButton = new System.Windows.Forms.Button ();
			this.EventRecordsGroupBox = new System.Windows.Forms.GroupBox ();
			this.DownloadProgressBar = new System.Windows.Forms.ProgressBar ();
			this.UpdateTime = new System.Windows.Forms.Timer (this.components);
			this.EventCountLabel = new System.Windows.Forms.Label ();
			this.DownloadRemainingTimeLabel = new PowerView2.Controls.RemainingTimeLabel ();
			((System.ComponentModel.ISupportInitialize)(this.EventDataGridView)).BeginInit ();
			this.EventRecordsGroupBox.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// EventDataGridView
			// 
			this.EventDataGridView.AllowUserToAddRows = false;
			this.EventDataGridView.AllowUserToDeleteRows = false;
			this.EventDataGridView.AllowUserToResizeColumns = false;
			this.EventDataGridView.AllowUserToResizeRows = false;
			HeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			HeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
			HeaderCellStyle.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			HeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			HeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			HeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			HeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.EventDataGridView.ColumnHeadersDefaultCellStyle = HeaderCellStyle;
			this.EventDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.EventDataGridView.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
					this.NumberColumn,
					this.StartTimeColumn,
					this.DurationColumn,
					this.TypeColumn,
					this.MagnitudeColumn,
					this.RelativeMagnitudeColumn,
					this.SelectedColumn});
			DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			DefaultCellStyle.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.EventDataGridView.DefaultCellStyle = DefaultCellStyle;
			this.EventDataGridView.Location = new System.Drawing.Point (19, 28);
			this.EventDataGridView.Name = "EventDataGridView";
			this.EventDataGridView.RowHeadersVisible = false;
			this.EventDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.EventDataGridView.Size = new System.Drawing.Size (555, 315);
			this.EventDataGridView.TabIndex = 0;
			// 
			// NumberColumn
			// 
			this.NumberColumn.HeaderText = "Number";
			this.NumberColumn.Name = "NumberColumn";
			this.NumberColumn.ReadOnly = true;
			this.NumberColumn.Width = 50;
			// 
			// StartTimeColumn
			// 
			this.StartTimeColumn.HeaderText = "Start Time";
			this.StartTimeColumn.Name = "StartTimeColumn";
			this.StartTimeColumn.ReadOnly = true;
			this.StartTimeColumn.Width = 150;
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
			// RelativeMagnitudeColumn
			// 
			this.RelativeMagnitudeColumn.HeaderText = "Relative Magnitude";
			this.RelativeMagnitudeColumn.Name = "RelativeMagnitudeColumn";
			this.RelativeMagnitudeColumn.ReadOnly = true;
			this.RelativeMagnitudeColumn.Width = 75;
			// 
			// SelectedColumn
			// 
			this.SelectedColumn.HeaderText = "Selected";
			this.SelectedColumn.Name = "SelectedColumn";
			this.SelectedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.SelectedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.SelectedColumn.Width = 50;
			// 
			// CheckAllButton
			// 
			this.CheckAllButton.Location = new System.Drawing.Point (611, 156);
			this.CheckAllButton.Name = "CheckAllButton";
			this.CheckAllButton.Size = new System.Drawing.Size (75, 23);
			this.CheckAllButton.TabIndex = 1;
			this.CheckAllButton.Text = "Check All";
			this.CheckAllButton.UseVisualStyleBackColor = true;
			this.CheckAllButton.Click += new System.EventHandler (this.CheckButton_Click);
			// 
			// UncheckAllButton
			// 
			this.UncheckAllButton.Location = new System.Drawing.Point (611, 185);
			this.UncheckAllButton.Name = "UncheckAllButton";
			this.UncheckAllButton.Size = new System.Drawing.Size (75, 23);
			this.UncheckAllButton.TabIndex = 2;
			this.UncheckAllButton.Text = "Uncheck All";
			this.UncheckAllButton.UseVisualStyleBackColor = true;
			this.UncheckAllButton.Click += new System.EventHandler (this.UncheckButton_Click);
			// 
			// DownloadButton
			// 
			this.DownloadButton.Location = new System.Drawing.Point (581, 395);
			this.DownloadButton.Name = "DownloadButton";
			this.DownloadButton.Size = new System.Drawing.Size (75, 23);
			this.DownloadButton.TabIndex = 4;
			this.DownloadButton.Text = "Download";
			this.DownloadButton.UseVisualStyleBackColor = true;
			this.DownloadButton.Click += new System.EventHandler (this.DownloadButton_Click);
			// 
			// QuitButton
			// 
			this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.QuitButton.Location = new System.Drawing.Point (662, 395);
			this.QuitButton.Name = "QuitButton";
			this.QuitButton.Size = new System.Drawing.Size (75, 23);
			this.QuitButton.TabIndex = 5;
			this.QuitButton.Text = "Cancel";
			this.QuitButton.UseVisualStyleBackColor = true;
			// 
			// EventRecordsGroupBox
			// 
			this.EventRecordsGroupBox.Controls.Add (this.EventDataGridView);
			this.EventRecordsGroupBox.Controls.Add (this.CheckAllButton);
			this.EventRecordsGroupBox.Controls.Add (this.UncheckAllButton);
			this.EventRecordsGroupBox.Location = new System.Drawing.Point (12, 12);
			this.EventRecordsGroupBox.Name = "EventRecordsGroupBox";
			this.EventRecordsGroupBox.Size = new System.Drawing.Size (725, 365);
			this.EventRecordsGroupBox.TabIndex = 0;
			this.EventRecordsGroupBox.TabStop = false;
			this.EventRecordsGroupBox.Text = "Event Records";
			// 
			// DownloadProgressBar
			// 
			this.DownloadProgressBar.Location = new System.Drawing.Point (12, 395);
			this.DownloadProgressBar.Name = "DownloadProgressBar";
			this.DownloadProgressBar.Size = new System.Drawing.Size (100, 23);
			this.DownloadProgressBar.TabIndex = 1;
			this.DownloadProgressBar.Visible = false;
			// 
			// UpdateTime
			// 
			this.UpdateTime.Enabled = true;
			this.UpdateTime.Tick += new System.EventHandler (this.UpdateTime_Tick);
			// 
			// EventCountLabel
			// 
			this.EventCountLabel.AutoSize = true;
			this.EventCountLabel.Location = new System.Drawing.Point (118, 400);
			this.EventCountLabel.Name = "EventCountLabel";
			this.EventCountLabel.Size = new System.Drawing.Size (24, 13);
			this.EventCountLabel.TabIndex = 2;
			this.EventCountLabel.Text = "0/0";
			this.EventCountLabel.Visible = false;
			// 
			// DownloadRemainingTimeLabel
			// 
			this.DownloadRemainingTimeLabel.AutoSize = true;
			this.DownloadRemainingTimeLabel.Heading = "Time Remaining: ";
			this.DownloadRemainingTimeLabel.Location = new System.Drawing.Point (148, 400);
			this.DownloadRemainingTimeLabel.Name = "DownloadRemainingTimeLabel";
			this.DownloadRemainingTimeLabel.Size = new System.Drawing.Size (37, 13);
			this.DownloadRemainingTimeLabel.TabIndex = 3;
			this.DownloadRemainingTimeLabel.Text = "?????";
			this.DownloadRemainingTimeLabel.Visible = false;
			// 
			// EventViewForm
			// 
			this.AcceptButton = this.DownloadButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.CancelButton = this.QuitButton;
			this.ClientSize = new System.Drawing.Size (750, 430);
			this.Controls.Add (this.DownloadRemainingTimeLabel);
			this.Controls.Add (this.EventCountLabel);
			this.Controls.Add (this.DownloadProgressBar);
			this.Controls.Add (this.EventRecordsGroupBox);
			this.Controls.Add (this.QuitButton);
			this.Controls.Add (this.DownloadButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EventViewForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Events";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.EventViewForm_FormClosing);
			this.Load += new System.EventHandler (this.EventViewForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.EventDataGridView)).EndInit ();
			this.EventRecordsGroupBox.ResumeLayout (false);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		
		protected System.Windows.Forms.DataGridView EventDataGridView;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.Button UncheckAllButton;
		private System.Windows.Forms.Button DownloadButton;
		private System.Windows.Forms.Button QuitButton;
		protected System.Windows.Forms.DataGridViewTextBoxColumn NumberColumn;
		protected System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
		protected System.Windows.Forms.DataGridViewTextBoxColumn DurationColumn;
		protected System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
		protected System.Windows.Forms.DataGridViewTextBoxColumn MagnitudeColumn;
		protected System.Windows.Forms.DataGridViewTextBoxColumn RelativeMagnitudeColumn;
		protected System.Windows.Forms.DataGridViewCheckBoxColumn SelectedColumn;
		private System.Windows.Forms.GroupBox EventRecordsGroupBox;
		private System.Windows.Forms.ProgressBar DownloadProgressBar;
		private System.Windows.Forms.Timer UpdateTime;
		private System.Windows.Forms.Label EventCountLabel;
		private PowerView2.Controls.RemainingTimeLabel DownloadRemainingTimeLabel;
	}
}
