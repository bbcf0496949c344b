/*
 * Each setter stores its array and rebuilds the grid through Renew, so the setters may be called
 * in any order and the grid always shows the latest values. Renew reads its values through the
 * same public getters, so what is shown and what the getters return always agree. Columns come
 * from the labels alone; the over and under rows are cut to that many cells.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls
{
    /// <summary>
    /// The thresholds above a calculated-events table: one column per channel, headed by its
    /// label, with the top (over) threshold in the first row and the bottom (under) threshold in
    /// the second. After SetForSingle only the first column is shown and returned.
    /// </summary>
    public class CalculatedEventsThresholdTable : UserControl
    {
        #region [ Members ]

        /// <summary>
        /// All three arrays start empty, so the grid has no columns until SetLabels is called;
        /// threshold values set earlier are kept and shown at that point.
        /// </summary>
        private string[] Labels = new string[0];
        private string[] TLabels = new string[0];
        private string[] BLabels = new string[0];
        /// <summary>
        /// Nothing sets this back to false, so once SetForSingle is called every later Renew and
        /// getter keeps only the first value.
        /// </summary>
        private bool IsSingle;

        private DataGridView MainDataGridView;

        #endregion

        #region [ Constructors ]

        public CalculatedEventsThresholdTable()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Methods ]

        public void SetLabels(string[] TheLabels)
        {
            Labels = TheLabels;
            Renew();
        }

        public void SetTLabels(string[] TheTLabels)
        {
            TLabels = TheTLabels;
            Renew();
        }

        public void SetBLabels(string[] TheBLabels)
        {
            BLabels = TheBLabels;
            Renew();
        }

        public void SetForSingle()
        {
            IsSingle = true;
            Renew();
        }

        public string[] GetLabels()
        {
            return Shown(Labels);
        }

        public string[] GetTLabels()
        {
            return Shown(TLabels);
        }

        public string[] GetBLabels()
        {
            return Shown(BLabels);
        }

        /// <summary>
        /// With IsSingle set, {"V1","V2","V3"} gives {"V1"}; an empty array stays empty.
        /// </summary>
        private string[] Shown(string[] TheValues)
        {
            return TheValues.Take(IsSingle ? 1 : TheValues.Length).ToArray();
        }

        private void Renew()
        {
            string[] ShownLabels = GetLabels();
            string[] ShownTLabels = GetTLabels();
            string[] ShownBLabels = GetBLabels();

            MainDataGridView.Rows.Clear();
            MainDataGridView.Columns.Clear();

            foreach (string Label in ShownLabels)
            {
                // The column name is built from the running column count (Column0, Column1, ...);
                // the header text is the label.
                int Index = MainDataGridView.Columns.Add("Column" + MainDataGridView.Columns.Count, Label);
                MainDataGridView.Columns[Index].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Rows are added only when there is at least one column. Extra values are dropped:
            // with 3 labels and 4 top thresholds, only the first 3 thresholds are shown.
            if (ShownLabels.Length > 0)
            {
                // A row shorter than the labels leaves its last cells empty.
                MainDataGridView.Rows.Add(ShownTLabels.Take(ShownLabels.Length).ToArray<object>());
                MainDataGridView.Rows.Add(ShownBLabels.Take(ShownLabels.Length).ToArray<object>());
            }
        }

        #endregion

        #region [ Component Code ]

        private void InitializeComponent()
        {
            this.MainDataGridView = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // MainDataGridView
            // 
            this.MainDataGridView.AllowUserToAddRows = false;
            this.MainDataGridView.AllowUserToDeleteRows = false;
            this.MainDataGridView.AllowUserToResizeRows = false;
            this.MainDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.MainDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.MainDataGridView.Dock = DockStyle.Fill;
            this.MainDataGridView.Name = "MainDataGridView";
            this.MainDataGridView.ReadOnly = true;
            this.MainDataGridView.RowHeadersVisible = false;
            this.MainDataGridView.TabIndex = 0;
            // 
            // CalculatedEventsThresholdTable
            // 
            this.Controls.Add(this.MainDataGridView);
            this.Name = "CalculatedEventsThresholdTable";
            this.Size = new System.Drawing.Size(350, 114);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
