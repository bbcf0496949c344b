/*
 * Builds one limit row per IDToGroupID entry at construction and keeps the rows in Rows and in the
 * panel in the same order. SetFile shows and enables only the rows whose quantity the file's trend
 * codes hold, and clears all checks. DataTypes reads the rows back as copies of their tags and
 * writes them back by position.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Type;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// One limit row per trend quantity: a check box and the minimum and maximum the report
    /// checks the quantity against. Only quantities the file holds are shown.
    /// </summary>
    public class PQSLimitSelector : UserControl
    {
        #region [ Members ]

        /// <summary>
        /// The quantities in row order, with the report group each belongs to (as in the trend
        /// selector).
        /// </summary>
        private static readonly KeyValuePair<string, int>[] IDToGroupID = new Dictionary<string, int>()
        {
            {"VAC", 0 }, {"VDC", 0 }, {"VLL", 0 },
            {"IAC", 1 }, {"IDC", 1 }, {"PF", 1 },
            {"WATT", 2 }, {"WATTDC", 2 }, {"VA", 2 }, {"VAR", 2 }, {"FRQ", 2 },
            {"VUB", 3 }, {"VZERO", 3 }, {"VPOSITIVE", 3 }, {"VNEGATIVE", 3 }, {"THDV", 3 }, {"VHRMS", 3 },
            {"IUB", 4 }, {"IZERO", 4 }, {"IPOSITIVE", 4 }, {"INEGATIVE", 4 }, {"THDI", 4 }, {"IHRMS", 4 },
            {"PST", 5 }, {"PLT", 5 },
            {"TDD", 6 }, {"IT", 6 }, {"TIF", 6 },
        }.ToArray();

        /// <summary>
        /// Same order as IDToGroupID and the panel's controls; DataTypes relies on this to match
        /// entries by index.
        /// </summary>
        private PQSLimitControl[] Rows;
        private FlowLayoutPanel MainFlowLayoutPanel;

        #endregion

        #region [ Constructors ]

        public PQSLimitSelector()
        {
            // Must run before Initialize, which adds the rows to the MainFlowLayoutPanel created
            // here.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            List<PQSLimitControl> TheRows = new List<PQSLimitControl>();

            foreach (KeyValuePair<string, int> Entry in IDToGroupID)
            {
                QuantityUUID Code = new QuantityUUID(Entry.Key);
                // This resource text is also what SetFile later matches against the file's codes.
                Code.Text = Properties.Resources.ResourceManager.GetString(Entry.Key);

                PQSLimitControl Row = new PQSLimitControl();
                // The tag keeps the key, the code and the group number, so THDV is tagged with
                // group 3.
                Row.Tag = new PQSDataType(Entry.Key, Code, Entry.Value);
                Row.Label = Code.Text;
                // A power factor lies between 0 and 1.
                if (Entry.Key == "PF")
                {
                    // Other rows keep whatever bounds the limit control starts with.
                    Row.LowerBound = 0d;
                    Row.UpperBound = 1d;
                    Row.Maximum = 1d;
                }

                TheRows.Add(Row);
                MainFlowLayoutPanel.Controls.Add(Row);
            }

            Rows = TheRows.ToArray();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// One entry per row, in row order; a hidden row never reports as selected. Setting
        /// matches by position and leaves hidden rows as they are.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSDataType[] DataTypes
        {
            get
            {
                // Each entry starts from DeepCopy of the row's tag and then takes the row's
                // current state. A disabled row reports Selected as false even if its box is
                // checked.
                return Rows.Select(Row =>
                {
                    PQSDataType Clone = ((PQSDataType)Row.Tag).DeepCopy();
                    Clone.Enabled = Row.Enabled;
                    Clone.Selected = Row.Enabled && Row.Checked;
                    Clone.Extra = new PQSLimitDetails.Extra(Row.Minimum, Row.Maximum);
                    return Clone;
                }).ToArray();
            }
            set
            {
                for (int X = 0; X < Rows.Length; X++)
                {
                    // value needs at least as many entries as Rows. An Extra of another type
                    // leaves the row's minimum and maximum unchanged, while the check is still
                    // applied.
                    PQSLimitDetails.Extra Extra = value[X].Extra as PQSLimitDetails.Extra;

                    if (Rows[X].Enabled)
                    {
                        Rows[X].Checked = value[X].Selected;
                        if (Extra != null)
                        {
                            Rows[X].Minimum = Extra.Minimum;
                            Rows[X].Maximum = Extra.Maximum;
                        }
                    }
                }
            }
        }

        #endregion

        #region [ Methods ]

        public void SetFile(FileBase TheFile)
        {
            // Rows are matched by code text, not by key, so a row shows only when the file has a
            // code whose Text equals the row's resource text.
            HashSet<string> MainSet = new HashSet<string>(from Value in RMSTab.GetMap(TheFile).Codes select Value.Text);

            foreach (PQSLimitControl Row in Rows)
            {
                bool IsHeld = MainSet.Contains(((PQSDataType)Row.Tag).Code.Text);
                Row.Enabled = IsHeld;
                Row.Visible = IsHeld;
                // Checks are cleared on every row, held or not; the minimum and maximum stay as
                // they were.
                Row.Checked = false;
            }
        }

        #endregion

        #region [ Component Code ]

        private void InitializeComponent()
        {
            this.MainFlowLayoutPanel = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.AutoSize = true;
            this.MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainFlowLayoutPanel.Margin = new Padding(0);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.TabIndex = 0;
            // 
            // PQSLimitSelector
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.Name = "PQSLimitSelector";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
