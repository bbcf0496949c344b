using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Controls.CWEvents
{
    /// <summary>
    /// The event limits shown above an event table. Limits come as the file gives them: two
    /// values (channels 1 to 3, then channel 4) for spikes and inrushes, eight for sag/swells (over
    /// for channels 1 to 4, then under for channels 1 to 4). They are shown one column per
    /// channel, headed V1..V4 (I1..I4 for inrushes), with one row per limit kind.
    /// </summary>
    public class EventLimits : UserControl
    {
        #region [ Members ]

        private const int ChannelAmount = 4;

        private string[] Headers = new string[0];
        private List<double[]> Values = new List<double[]>();
        private List<string[]> Units = new List<string[]>();

        private DataGridView MainDataGridView;

        #endregion

        #region [ Constructors ]

        public EventLimits()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Units default to amperes for inrushes and volts otherwise.
        /// </summary>
        public void SetValues(EventType TheEventType, double[] TheLimits)
        {
            string Unit = TheEventType == EventType.Inrush ? "A" : "V";
            SetValues(TheEventType, TheLimits, TheLimits.Select(Limit => Unit).ToArray());
        }

        public void SetValues(EventType TheEventType, double[] TheLimits, string[] TheUnits)
        {
            string Letter = TheEventType == EventType.Inrush ? "I" : "V";
            double[] Limits = TheLimits;
            string[] LimitUnits = TheUnits;

            // Two values stand for channels 1 to 3 and channel 4.
            if (Limits.Length == 2)
            {
                Limits = new double[] { TheLimits[0], TheLimits[0], TheLimits[0], TheLimits[1] };
                LimitUnits = new string[] { TheUnits[0], TheUnits[0], TheUnits[0], TheUnits[1] };
            }

            Headers = Enumerable.Range(1, ChannelAmount).Select(Channel => Letter + Channel).ToArray();
            Values.Clear();
            Units.Clear();

            for (int Start = 0; Start + ChannelAmount <= Limits.Length; Start += ChannelAmount)
            {
                Values.Add(Limits.Skip(Start).Take(ChannelAmount).ToArray());
                Units.Add(LimitUnits.Skip(Start).Take(ChannelAmount).ToArray());
            }

            Renew(TheEventType == EventType.SagSwell);
        }

        /// <summary>
        /// The first-row limit of the channel headed TheHeader; any other name, such as "", gives
        /// the limit of channel 1.
        /// </summary>
        public double GetLimit(string TheHeader)
        {
            int Index = Array.IndexOf(Headers, TheHeader);
            return Values.Count == 0 ? 0d : Values[0][Math.Max(Index, 0)];
        }

        /// <summary>
        /// The headers, then each row of limits as "value unit", joined by TheSeparator.
        /// </summary>
        public string[] GetLines(string TheSeparator)
        {
            List<string> Lines = new List<string>();

            if (Values.Count > 0)
                Lines.Add(string.Join(TheSeparator, Headers));

            for (int Row = 0; Row < Values.Count; Row++)
                Lines.Add(string.Join(TheSeparator, GetCells(Row)));

            return Lines.ToArray();
        }

        private string[] GetCells(int TheRow)
        {
            return Values[TheRow].Select((Value, Index) => Value.ToString(CultureInfo.InvariantCulture) + " " + Units[TheRow][Index]).ToArray();
        }

        private void Renew(bool IsOverUnder)
        {
            MainDataGridView.Rows.Clear();
            MainDataGridView.Columns.Clear();

            foreach (string Header in Headers)
            {
                int Index = MainDataGridView.Columns.Add(Header, Header);
                MainDataGridView.Columns[Index].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            for (int Row = 0; Row < Values.Count; Row++)
            {
                int Index = MainDataGridView.Rows.Add(GetCells(Row).ToArray<object>());
                MainDataGridView.Rows[Index].HeaderCell.Value = IsOverUnder ? (Row == 0 ? "Over" : "Under") : "Limit";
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
            this.MainDataGridView.RowHeadersWidth = 60;
            this.MainDataGridView.TabIndex = 0;
            // 
            // EventLimits
            // 
            this.Controls.Add(this.MainDataGridView);
            this.Name = "EventLimits";
            this.Size = new System.Drawing.Size(350, 89);
            ((System.ComponentModel.ISupportInitialize)(this.MainDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
