namespace PowerView2.Controls.PQS
{
    partial class PQSCalculatedEventControl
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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle numberStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle startTimeStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle durationStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle typeStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle magnitudeStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainCalculatedEventsThresholdTable = new CalculatedEventsThresholdTable();
            this.MainDataGridView = new System.Windows.Forms.DataGridView();
            this.NumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MagnitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GraphColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainCalculatedEventsThresholdTable
            // 
            this.MainCalculatedEventsThresholdTable.Location = new System.Drawing.Point(0, 0);
            this.MainCalculatedEventsThresholdTable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.MainCalculatedEventsThresholdTable.Name = "MainCalculatedEventsThresholdTable";
            this.MainCalculatedEventsThresholdTable.Size = new System.Drawing.Size(350, 114);
            this.MainCalculatedEventsThresholdTable.TabIndex = 0;
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.AllowUserToResizeColumns = false;
            this.MainDataGridView.AllowUserToResizeRows = false;
            this.MainDataGridView.BackgroundColor = System.Drawing.Color.LightGray;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.MainDataGridView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.MainDataGridView.ColumnHeadersHeight = 35;
            this.MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MainDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberColumn,
            this.StartTimeColumn,
            this.DurationColumn,
            this.TypeColumn,
            this.MagnitudeColumn,
            this.GraphColumn});
            this.MainDataGridView.Location = new System.Drawing.Point(0, 120);
            this.MainDataGridView.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.RowHeadersVisible = false;
            this.MainDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.MainDataGridView.Size = new System.Drawing.Size(350, 300);
            this.MainDataGridView.TabIndex = 1;
            this.MainDataGridView.SelectionChanged += new System.EventHandler(this.MainDataGridView_SelectionChanged);
            // 
            // NumberColumn
            // 
            numberStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NumberColumn.DefaultCellStyle = numberStyle;
            this.NumberColumn.HeaderText = "Number";
            this.NumberColumn.Name = "NumberColumn";
            this.NumberColumn.ReadOnly = true;
            this.NumberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumberColumn.Width = 75;
            // 
            // StartTimeColumn
            // 
            startTimeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.StartTimeColumn.DefaultCellStyle = startTimeStyle;
            this.StartTimeColumn.HeaderText = "Start Time";
            this.StartTimeColumn.Name = "StartTimeColumn";
            this.StartTimeColumn.ReadOnly = true;
            this.StartTimeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StartTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTimeColumn.Width = 175;
            // 
            // DurationColumn
            // 
            durationStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DurationColumn.DefaultCellStyle = durationStyle;
            this.DurationColumn.HeaderText = "Duration";
            this.DurationColumn.Name = "DurationColumn";
            this.DurationColumn.ReadOnly = true;
            this.DurationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DurationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TypeColumn
            // 
            typeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TypeColumn.DefaultCellStyle = typeStyle;
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            this.TypeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MagnitudeColumn
            // 
            magnitudeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.MagnitudeColumn.DefaultCellStyle = magnitudeStyle;
            this.MagnitudeColumn.HeaderText = "Magnitude";
            this.MagnitudeColumn.Name = "MagnitudeColumn";
            this.MagnitudeColumn.ReadOnly = true;
            this.MagnitudeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.MagnitudeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // GraphColumn
            // 
            this.GraphColumn.HeaderText = "Graph";
            this.GraphColumn.Name = "GraphColumn";
            this.GraphColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GraphColumn.Width = 50;
            // 
            // PQSCalculatedEventControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainDataGridView);
            this.Controls.Add(this.MainCalculatedEventsThresholdTable);
            this.Name = "PQSCalculatedEventControl";
            this.Size = new System.Drawing.Size(350, 420);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CalculatedEventsThresholdTable MainCalculatedEventsThresholdTable;
        private System.Windows.Forms.DataGridView MainDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MagnitudeColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GraphColumn;
    }
}
