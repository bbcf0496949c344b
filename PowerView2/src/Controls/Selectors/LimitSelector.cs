/*
 * A Windows Forms control that lets the user tick limit rows, one per quantity, and enter a
 * minimum and maximum for each. It turns the rows into a LimitConfiguration and back. The
 * constructor builds the designer controls first, and Initialize then turns each row's designer
 * label into a key. The Configuration setter resets every row before applying incoming entries.
 * The toggle button and the Inhibit flag share the Checked field: SetToggleState decides what the
 * next click applies, and bulk changes hold off that recount until they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PowerView2.Configurations;

namespace PowerView2.Controls.Selectors
{
    /// <summary>
    /// Panel of limit rows, one per quantity; each row's Tag holds its default entry, which
    /// Initialize sets before any Configuration access.
    /// </summary>
    public class LimitSelector : UserControl
    {
        #region [ Members ]

        // Fields

        private LimitControl[] Elements;
        /// <summary>
        /// While true, SetToggleState returns at once, so bulk changes don't recompute the toggle
        /// button after every single row.
        /// </summary>
        private bool Inhibit;
        /// <summary>
        /// The value the toggle button applies to all rows on its next click: true means "Check
        /// All".
        /// </summary>
        private bool Checked;

        private IContainer components;
        private Label BMaxLabel;
        private Label BMinLabel;
        private Label AMaxLabel;
        private Label AMinLabel;
        /// <summary>
        /// Its designer text "?" stays until SetToggleState first runs, which happens on a row
        /// change, a Configuration assignment or a click.
        /// </summary>
        private Button ToggleButton;
        /// <summary>
        /// Initialize takes rows from this panel in Controls order, so the Add order below fixes
        /// both the Elements order and the entry order in the Configuration getter.
        /// </summary>
        private FlowLayoutPanel MainFlowLayoutPanel;
        /// <summary>
        /// The class logic never uses these row fields; it reaches rows only through Elements.
        /// </summary>
        private LimitControl VACLimitControl;
        private LimitControl VLLLimitControl;
        private LimitControl VDCLimitControl;
        private LimitControl IACLimitControl;
        private LimitControl IDCLimitControl;
        private LimitControl PFLimitControl;
        private LimitControl WATTLimitControl;
        private LimitControl WATTDCLimitControl;
        private LimitControl VALimitControl;
        private LimitControl VARLimitControl;
        private LimitControl FRQLimitControl;
        private LimitControl VUBLimitControl;
        private LimitControl THDVLimitControl;
        private LimitControl IUBLimitControl;
        private LimitControl THDILimitControl;
        private LimitControl PSTLimitControl;
        private LimitControl PLTLimitControl;
        private LimitControl TDDLimitControl;
        private LimitControl ITLimitControl;
        private LimitControl TIFLimitControl;

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// InitializeComponent must come first, because Initialize reads the panel's children and
        /// their designer labels.
        /// </summary>
        public LimitSelector()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// These attributes hide the property from the designer's grid and keep it out of generated
        /// code, since its value depends on runtime rows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LimitConfiguration Configuration
        {
            get
            {
                // Builds a new configuration with one entry per row, in panel order, copied from
                // each row's default entry.
                LimitConfiguration configuration = new LimitConfiguration();

                foreach (LimitControl element in Elements)
                {
                    // Deep copy so that editing the returned entry never alters the default held
                    // in Tag.
                    LimitConfiguration.Entry entry = ((LimitConfiguration.Entry)element.Tag).DeepCopy();
                    // Only these three fields come from the live row; the copy from Tag supplies
                    // all other fields.
                    entry.Selected = element.Checked;
                    entry.Minimum = element.Minimum;
                    entry.Maximum = element.Maximum;
                    configuration.Entries.Add(entry);
                }

                return configuration;
            }
            set
            {
                // Two incoming entries with the same Identifier make Dictionary.Add throw, before
                // any row changes.
                Dictionary<string, LimitConfiguration.Entry> entries = new Dictionary<string, LimitConfiguration.Entry>();

                // A null value throws on value.Entries here, before any row is touched.
                for (int index = 0; index < value.Entries.Count; index++)
                {
                    LimitConfiguration.Entry entry = value.Entries[index];
                    // Incoming identifiers that match no row are kept in the dictionary but never
                    // read.
                    entries.Add(entry.Identifier, entry);
                }

                // Set before the resets, so any CheckedChanged raised while rows change skips the
                // recount.
                Inhibit = true;

                // Every row is first reset to defaults, so a row whose identifier is missing from
                // the value stays unchecked with default limits.
                foreach (LimitControl element in Elements)
                {
                    LimitConfiguration.Entry defaultEntry = (LimitConfiguration.Entry)element.Tag;

                    SetElementState(element);

                    string identifier = defaultEntry.Identifier;

                    if (entries.ContainsKey(identifier))
                    {
                        LimitConfiguration.Entry entry = entries[identifier];
                        element.Checked = entry.Selected;
                        element.Minimum = entry.Minimum;
                        element.Maximum = entry.Maximum;
                    }
                }

                Inhibit = false;

                // Called once after Inhibit is cleared, so the button reflects the loaded state.
                SetToggleState();
            }
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Each row's designer Label is the quantity identifier; it is read as the key, then
        /// replaced by the localized text from resources.
        /// </summary>
        private void Initialize()
        {
            List<LimitControl> elements = new List<LimitControl>();

            // Children that are not LimitControl are skipped and get no Tag.
            foreach (Control control in MainFlowLayoutPanel.Controls)
            {
                LimitControl element = control as LimitControl;

                if (element == null)
                    continue;

                // Must run before the Label is overwritten below, since this is the only place the
                // identifier is read from.
                string identifier = element.Label;

                QuantityUUID code = new QuantityUUID(identifier);
                // ResourceManager.GetString returns null for a key with no resource, and that null
                // then becomes the row's Label.
                code.Text = PowerView2.Properties.Resources.ResourceManager.GetString(identifier);

                LimitConfiguration.Entry entry = new LimitConfiguration.Entry(identifier, code);

                element.Tag = entry;
                element.Label = entry.Code.Text;
                element.CheckedChanged += Element_CheckedChanged;

                elements.Add(element);
            }

            // Rows added to the panel after this point are not tracked.
            Elements = elements.ToArray();
        }

        /// <summary>
        /// Unchecks the row and restores its default limits: 0 to 1 for power-factor quantities, 0
        /// to 0 for all others.
        /// </summary>
        private void SetElementState(LimitControl TheElement)
        {
            // Relies on Initialize having put an Entry in Tag; any other Tag fails this cast.
            QuantityUUID code = ((LimitConfiguration.Entry)TheElement.Tag).Code;

            TheElement.Checked = false;

            switch (code.Quantity)
            {
                // For these two quantities the reset yields 0 to 1. The designer also caps the PF
                // row with UpperBound 1 and makes its maximum read-only.
                case QUANTITY.POWER_FACTOR:
                case QUANTITY.PF_CH4:
                    TheElement.Minimum = 0d;
                    TheElement.Maximum = 1d;
                    break;

                default:
                    TheElement.Minimum = 0d;
                    TheElement.Maximum = 0d;
                    break;
            }
        }

        /// <summary>
        /// More than half checked offers "Uncheck All"; otherwise "Check All". With 20 rows, 11
        /// checked gives "Uncheck All", 10 gives "Check All".
        /// </summary>
        private void SetToggleState()
        {
            int checkedCount = 0;
            int totalCount = 0;

            // Returns before counting, so a suppressed call leaves both the button text and
            // Checked unchanged.
            if (Inhibit)
                return;

            foreach (LimitControl element in Elements)
            {
                if (element.Checked)
                    checkedCount++;

                totalCount++;
            }

            // Sets the "Check All" state first; the majority test below overrides it.
            ToggleButton.Text = "Check All";
            Checked = true;

            // Decimal division keeps the half exact for odd totals: 7 of 13 exceeds 6.5.
            if ((decimal)checkedCount > (decimal)totalCount / 2.0m)
            {
                ToggleButton.Text = "Uncheck All";
                Checked = false;
            }
        }

        /// <summary>
        /// Every row from Initialize is wired here, so any single row change recounts.
        /// </summary>
        private void Element_CheckedChanged(object sender, EventArgs e)
        {
            SetToggleState();
        }

        /// <summary>
        /// Applies the Checked value chosen by the last count. For example, with 12 of 20 checked
        /// this unchecks all 20, and the final recount of 0 of 20 then shows "Check All".
        /// </summary>
        private void ToggleButton_Click(object sender, EventArgs e)
        {
            // Each assignment raises CheckedChanged; Inhibit stops a recount for every row, then
            // one recount runs at the end.
            Inhibit = true;

            foreach (LimitControl element in Elements)
                element.Checked = Checked;

            Inhibit = false;

            SetToggleState();
        }

        /// <summary>
        /// The base call disposes the child controls as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region [ Component Designer generated code ]

        /// <summary>
        /// Each row is 275 by 26 and the panel is 260 high, so the top-down flow holds ten rows per
        /// column. Rows eleven to twenty wrap to x 275, under the second Min/Max header pair, which
        /// sits 275 to the right of the first pair.
        /// </summary>
        private void InitializeComponent()
        {
            this.BMaxLabel = new Label();
            this.BMinLabel = new Label();
            this.AMaxLabel = new Label();
            this.AMinLabel = new Label();
            this.ToggleButton = new Button();
            this.MainFlowLayoutPanel = new FlowLayoutPanel();
            this.VACLimitControl = new LimitControl();
            this.VLLLimitControl = new LimitControl();
            this.VDCLimitControl = new LimitControl();
            this.IACLimitControl = new LimitControl();
            this.IDCLimitControl = new LimitControl();
            this.PFLimitControl = new LimitControl();
            this.WATTLimitControl = new LimitControl();
            this.WATTDCLimitControl = new LimitControl();
            this.VALimitControl = new LimitControl();
            this.VARLimitControl = new LimitControl();
            this.FRQLimitControl = new LimitControl();
            this.VUBLimitControl = new LimitControl();
            this.THDVLimitControl = new LimitControl();
            this.IUBLimitControl = new LimitControl();
            this.THDILimitControl = new LimitControl();
            this.PSTLimitControl = new LimitControl();
            this.PLTLimitControl = new LimitControl();
            this.TDDLimitControl = new LimitControl();
            this.ITLimitControl = new LimitControl();
            this.TIFLimitControl = new LimitControl();
            this.MainFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BMaxLabel
            // 
            this.BMaxLabel.AutoSize = true;
            this.BMaxLabel.Location = new Point(463, 3);
            this.BMaxLabel.Name = "BMaxLabel";
            this.BMaxLabel.Size = new Size(27, 13);
            this.BMaxLabel.TabIndex = 5;
            this.BMaxLabel.Text = "Max";
            // 
            // BMinLabel
            // 
            this.BMinLabel.AutoSize = true;
            this.BMinLabel.Location = new Point(408, 3);
            this.BMinLabel.Name = "BMinLabel";
            this.BMinLabel.Size = new Size(24, 13);
            this.BMinLabel.TabIndex = 4;
            this.BMinLabel.Text = "Min";
            // 
            // AMaxLabel
            // 
            this.AMaxLabel.AutoSize = true;
            this.AMaxLabel.Location = new Point(188, 3);
            this.AMaxLabel.Name = "AMaxLabel";
            this.AMaxLabel.Size = new Size(27, 13);
            this.AMaxLabel.TabIndex = 3;
            this.AMaxLabel.Text = "Max";
            // 
            // AMinLabel
            // 
            this.AMinLabel.AutoSize = true;
            this.AMinLabel.Location = new Point(133, 3);
            this.AMinLabel.Name = "AMinLabel";
            this.AMinLabel.Size = new Size(24, 13);
            this.AMinLabel.TabIndex = 2;
            this.AMinLabel.Text = "Min";
            // 
            // ToggleButton
            // 
            this.ToggleButton.Location = new Point(556, 22);
            this.ToggleButton.Name = "ToggleButton";
            this.ToggleButton.Size = new Size(100, 23);
            this.ToggleButton.TabIndex = 1;
            this.ToggleButton.Text = "?";
            this.ToggleButton.UseVisualStyleBackColor = true;
            this.ToggleButton.Click += new EventHandler(this.ToggleButton_Click);
            // 
            // MainFlowLayoutPanel
            // 
            this.MainFlowLayoutPanel.Controls.Add(this.VACLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.VLLLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.VDCLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.IACLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.IDCLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.PFLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.WATTLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.WATTDCLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.VALimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.VARLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.FRQLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.VUBLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.THDVLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.IUBLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.THDILimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.PSTLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.PLTLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.TDDLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.ITLimitControl);
            this.MainFlowLayoutPanel.Controls.Add(this.TIFLimitControl);
            this.MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.MainFlowLayoutPanel.Location = new Point(0, 19);
            this.MainFlowLayoutPanel.Margin = new Padding(0, 3, 3, 0);
            this.MainFlowLayoutPanel.Name = "MainFlowLayoutPanel";
            this.MainFlowLayoutPanel.Size = new Size(550, 260);
            this.MainFlowLayoutPanel.TabIndex = 0;
            // 
            // VACLimitControl
            // 
            this.VACLimitControl.Checked = false;
            this.VACLimitControl.Label = "VAC";
            this.VACLimitControl.Location = new Point(0, 0);
            this.VACLimitControl.LowerBound = 0d;
            this.VACLimitControl.Margin = new Padding(0);
            this.VACLimitControl.Maximum = 0d;
            this.VACLimitControl.MaximumIsReadOnly = false;
            this.VACLimitControl.Minimum = 0d;
            this.VACLimitControl.MinimumIsReadOnly = false;
            this.VACLimitControl.Name = "VACLimitControl";
            this.VACLimitControl.Size = new Size(275, 26);
            this.VACLimitControl.TabIndex = 0;
            this.VACLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // VLLLimitControl
            // 
            this.VLLLimitControl.Checked = false;
            this.VLLLimitControl.Label = "VLL";
            this.VLLLimitControl.Location = new Point(0, 26);
            this.VLLLimitControl.LowerBound = 0d;
            this.VLLLimitControl.Margin = new Padding(0);
            this.VLLLimitControl.Maximum = 0d;
            this.VLLLimitControl.MaximumIsReadOnly = false;
            this.VLLLimitControl.Minimum = 0d;
            this.VLLLimitControl.MinimumIsReadOnly = false;
            this.VLLLimitControl.Name = "VLLLimitControl";
            this.VLLLimitControl.Size = new Size(275, 26);
            this.VLLLimitControl.TabIndex = 1;
            this.VLLLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // VDCLimitControl
            // 
            this.VDCLimitControl.Checked = false;
            this.VDCLimitControl.Label = "VDC";
            this.VDCLimitControl.Location = new Point(0, 52);
            this.VDCLimitControl.LowerBound = double.NegativeInfinity;
            this.VDCLimitControl.Margin = new Padding(0);
            this.VDCLimitControl.Maximum = 0d;
            this.VDCLimitControl.MaximumIsReadOnly = false;
            this.VDCLimitControl.Minimum = 0d;
            this.VDCLimitControl.MinimumIsReadOnly = false;
            this.VDCLimitControl.Name = "VDCLimitControl";
            this.VDCLimitControl.Size = new Size(275, 26);
            this.VDCLimitControl.TabIndex = 2;
            this.VDCLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // IACLimitControl
            // 
            this.IACLimitControl.Checked = false;
            this.IACLimitControl.Label = "IAC";
            this.IACLimitControl.Location = new Point(0, 78);
            this.IACLimitControl.LowerBound = 0d;
            this.IACLimitControl.Margin = new Padding(0);
            this.IACLimitControl.Maximum = 0d;
            this.IACLimitControl.MaximumIsReadOnly = false;
            this.IACLimitControl.Minimum = 0d;
            this.IACLimitControl.MinimumIsReadOnly = false;
            this.IACLimitControl.Name = "IACLimitControl";
            this.IACLimitControl.Size = new Size(275, 26);
            this.IACLimitControl.TabIndex = 3;
            this.IACLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // IDCLimitControl
            // 
            this.IDCLimitControl.Checked = false;
            this.IDCLimitControl.Label = "IDC";
            this.IDCLimitControl.Location = new Point(0, 104);
            this.IDCLimitControl.LowerBound = double.NegativeInfinity;
            this.IDCLimitControl.Margin = new Padding(0);
            this.IDCLimitControl.Maximum = 0d;
            this.IDCLimitControl.MaximumIsReadOnly = false;
            this.IDCLimitControl.Minimum = 0d;
            this.IDCLimitControl.MinimumIsReadOnly = false;
            this.IDCLimitControl.Name = "IDCLimitControl";
            this.IDCLimitControl.Size = new Size(275, 26);
            this.IDCLimitControl.TabIndex = 4;
            this.IDCLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // PFLimitControl
            // 
            this.PFLimitControl.Checked = false;
            this.PFLimitControl.Label = "PF";
            this.PFLimitControl.Location = new Point(0, 130);
            this.PFLimitControl.LowerBound = 0d;
            this.PFLimitControl.Margin = new Padding(0);
            this.PFLimitControl.Maximum = 0d;
            this.PFLimitControl.MaximumIsReadOnly = true;
            this.PFLimitControl.Minimum = 0d;
            this.PFLimitControl.MinimumIsReadOnly = false;
            this.PFLimitControl.Name = "PFLimitControl";
            this.PFLimitControl.Size = new Size(275, 26);
            this.PFLimitControl.TabIndex = 5;
            this.PFLimitControl.UpperBound = 1d;
            // 
            // WATTLimitControl
            // 
            this.WATTLimitControl.Checked = false;
            this.WATTLimitControl.Label = "WATT";
            this.WATTLimitControl.Location = new Point(0, 156);
            this.WATTLimitControl.LowerBound = double.NegativeInfinity;
            this.WATTLimitControl.Margin = new Padding(0);
            this.WATTLimitControl.Maximum = 0d;
            this.WATTLimitControl.MaximumIsReadOnly = false;
            this.WATTLimitControl.Minimum = 0d;
            this.WATTLimitControl.MinimumIsReadOnly = false;
            this.WATTLimitControl.Name = "WATTLimitControl";
            this.WATTLimitControl.Size = new Size(275, 26);
            this.WATTLimitControl.TabIndex = 6;
            this.WATTLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // WATTDCLimitControl
            // 
            this.WATTDCLimitControl.Checked = false;
            this.WATTDCLimitControl.Label = "WATTDC";
            this.WATTDCLimitControl.Location = new Point(0, 182);
            this.WATTDCLimitControl.LowerBound = double.NegativeInfinity;
            this.WATTDCLimitControl.Margin = new Padding(0);
            this.WATTDCLimitControl.Maximum = 0d;
            this.WATTDCLimitControl.MaximumIsReadOnly = false;
            this.WATTDCLimitControl.Minimum = 0d;
            this.WATTDCLimitControl.MinimumIsReadOnly = false;
            this.WATTDCLimitControl.Name = "WATTDCLimitControl";
            this.WATTDCLimitControl.Size = new Size(275, 26);
            this.WATTDCLimitControl.TabIndex = 7;
            this.WATTDCLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // VALimitControl
            // 
            this.VALimitControl.Checked = false;
            this.VALimitControl.Label = "VA";
            this.VALimitControl.Location = new Point(0, 208);
            this.VALimitControl.LowerBound = 0d;
            this.VALimitControl.Margin = new Padding(0);
            this.VALimitControl.Maximum = 0d;
            this.VALimitControl.MaximumIsReadOnly = false;
            this.VALimitControl.Minimum = 0d;
            this.VALimitControl.MinimumIsReadOnly = false;
            this.VALimitControl.Name = "VALimitControl";
            this.VALimitControl.Size = new Size(275, 26);
            this.VALimitControl.TabIndex = 8;
            this.VALimitControl.UpperBound = double.PositiveInfinity;
            // 
            // VARLimitControl
            // 
            this.VARLimitControl.Checked = false;
            this.VARLimitControl.Label = "VAR";
            this.VARLimitControl.Location = new Point(0, 234);
            this.VARLimitControl.LowerBound = double.NegativeInfinity;
            this.VARLimitControl.Margin = new Padding(0);
            this.VARLimitControl.Maximum = 0d;
            this.VARLimitControl.MaximumIsReadOnly = false;
            this.VARLimitControl.Minimum = 0d;
            this.VARLimitControl.MinimumIsReadOnly = false;
            this.VARLimitControl.Name = "VARLimitControl";
            this.VARLimitControl.Size = new Size(275, 26);
            this.VARLimitControl.TabIndex = 9;
            this.VARLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // FRQLimitControl
            // 
            this.FRQLimitControl.Checked = false;
            this.FRQLimitControl.Label = "FRQ";
            this.FRQLimitControl.Location = new Point(275, 0);
            this.FRQLimitControl.LowerBound = 0d;
            this.FRQLimitControl.Margin = new Padding(0);
            this.FRQLimitControl.Maximum = 0d;
            this.FRQLimitControl.MaximumIsReadOnly = false;
            this.FRQLimitControl.Minimum = 0d;
            this.FRQLimitControl.MinimumIsReadOnly = false;
            this.FRQLimitControl.Name = "FRQLimitControl";
            this.FRQLimitControl.Size = new Size(275, 26);
            this.FRQLimitControl.TabIndex = 10;
            this.FRQLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // VUBLimitControl
            // 
            this.VUBLimitControl.Checked = false;
            this.VUBLimitControl.Label = "VUB";
            this.VUBLimitControl.Location = new Point(275, 26);
            this.VUBLimitControl.LowerBound = 0d;
            this.VUBLimitControl.Margin = new Padding(0);
            this.VUBLimitControl.Maximum = 0d;
            this.VUBLimitControl.MaximumIsReadOnly = false;
            this.VUBLimitControl.Minimum = 0d;
            this.VUBLimitControl.MinimumIsReadOnly = false;
            this.VUBLimitControl.Name = "VUBLimitControl";
            this.VUBLimitControl.Size = new Size(275, 26);
            this.VUBLimitControl.TabIndex = 11;
            this.VUBLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // THDVLimitControl
            // 
            this.THDVLimitControl.Checked = false;
            this.THDVLimitControl.Label = "THDV";
            this.THDVLimitControl.Location = new Point(275, 52);
            this.THDVLimitControl.LowerBound = 0d;
            this.THDVLimitControl.Margin = new Padding(0);
            this.THDVLimitControl.Maximum = 0d;
            this.THDVLimitControl.MaximumIsReadOnly = false;
            this.THDVLimitControl.Minimum = 0d;
            this.THDVLimitControl.MinimumIsReadOnly = false;
            this.THDVLimitControl.Name = "THDVLimitControl";
            this.THDVLimitControl.Size = new Size(275, 26);
            this.THDVLimitControl.TabIndex = 12;
            this.THDVLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // IUBLimitControl
            // 
            this.IUBLimitControl.Checked = false;
            this.IUBLimitControl.Label = "IUB";
            this.IUBLimitControl.Location = new Point(275, 78);
            this.IUBLimitControl.LowerBound = 0d;
            this.IUBLimitControl.Margin = new Padding(0);
            this.IUBLimitControl.Maximum = 0d;
            this.IUBLimitControl.MaximumIsReadOnly = false;
            this.IUBLimitControl.Minimum = 0d;
            this.IUBLimitControl.MinimumIsReadOnly = false;
            this.IUBLimitControl.Name = "IUBLimitControl";
            this.IUBLimitControl.Size = new Size(275, 26);
            this.IUBLimitControl.TabIndex = 13;
            this.IUBLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // THDILimitControl
            // 
            this.THDILimitControl.Checked = false;
            this.THDILimitControl.Label = "THDI";
            this.THDILimitControl.Location = new Point(275, 104);
            this.THDILimitControl.LowerBound = 0d;
            this.THDILimitControl.Margin = new Padding(0);
            this.THDILimitControl.Maximum = 0d;
            this.THDILimitControl.MaximumIsReadOnly = false;
            this.THDILimitControl.Minimum = 0d;
            this.THDILimitControl.MinimumIsReadOnly = false;
            this.THDILimitControl.Name = "THDILimitControl";
            this.THDILimitControl.Size = new Size(275, 26);
            this.THDILimitControl.TabIndex = 14;
            this.THDILimitControl.UpperBound = double.PositiveInfinity;
            // 
            // PSTLimitControl
            // 
            this.PSTLimitControl.Checked = false;
            this.PSTLimitControl.Label = "PST";
            this.PSTLimitControl.Location = new Point(275, 130);
            this.PSTLimitControl.LowerBound = 0d;
            this.PSTLimitControl.Margin = new Padding(0);
            this.PSTLimitControl.Maximum = 0d;
            this.PSTLimitControl.MaximumIsReadOnly = false;
            this.PSTLimitControl.Minimum = 0d;
            this.PSTLimitControl.MinimumIsReadOnly = false;
            this.PSTLimitControl.Name = "PSTLimitControl";
            this.PSTLimitControl.Size = new Size(275, 26);
            this.PSTLimitControl.TabIndex = 15;
            this.PSTLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // PLTLimitControl
            // 
            this.PLTLimitControl.Checked = false;
            this.PLTLimitControl.Label = "PLT";
            this.PLTLimitControl.Location = new Point(275, 156);
            this.PLTLimitControl.LowerBound = 0d;
            this.PLTLimitControl.Margin = new Padding(0);
            this.PLTLimitControl.Maximum = 0d;
            this.PLTLimitControl.MaximumIsReadOnly = false;
            this.PLTLimitControl.Minimum = 0d;
            this.PLTLimitControl.MinimumIsReadOnly = false;
            this.PLTLimitControl.Name = "PLTLimitControl";
            this.PLTLimitControl.Size = new Size(275, 26);
            this.PLTLimitControl.TabIndex = 16;
            this.PLTLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // TDDLimitControl
            // 
            this.TDDLimitControl.Checked = false;
            this.TDDLimitControl.Label = "TDD";
            this.TDDLimitControl.Location = new Point(275, 182);
            this.TDDLimitControl.LowerBound = 0d;
            this.TDDLimitControl.Margin = new Padding(0);
            this.TDDLimitControl.Maximum = 0d;
            this.TDDLimitControl.MaximumIsReadOnly = false;
            this.TDDLimitControl.Minimum = 0d;
            this.TDDLimitControl.MinimumIsReadOnly = false;
            this.TDDLimitControl.Name = "TDDLimitControl";
            this.TDDLimitControl.Size = new Size(275, 26);
            this.TDDLimitControl.TabIndex = 17;
            this.TDDLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // ITLimitControl
            // 
            this.ITLimitControl.Checked = false;
            this.ITLimitControl.Label = "IT";
            this.ITLimitControl.Location = new Point(275, 208);
            this.ITLimitControl.LowerBound = 0d;
            this.ITLimitControl.Margin = new Padding(0);
            this.ITLimitControl.Maximum = 0d;
            this.ITLimitControl.MaximumIsReadOnly = false;
            this.ITLimitControl.Minimum = 0d;
            this.ITLimitControl.MinimumIsReadOnly = false;
            this.ITLimitControl.Name = "ITLimitControl";
            this.ITLimitControl.Size = new Size(275, 26);
            this.ITLimitControl.TabIndex = 18;
            this.ITLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // TIFLimitControl
            // 
            this.TIFLimitControl.Checked = false;
            this.TIFLimitControl.Label = "TIF";
            this.TIFLimitControl.Location = new Point(275, 234);
            this.TIFLimitControl.LowerBound = 0d;
            this.TIFLimitControl.Margin = new Padding(0);
            this.TIFLimitControl.Maximum = 0d;
            this.TIFLimitControl.MaximumIsReadOnly = false;
            this.TIFLimitControl.Minimum = 0d;
            this.TIFLimitControl.MinimumIsReadOnly = false;
            this.TIFLimitControl.Name = "TIFLimitControl";
            this.TIFLimitControl.Size = new Size(275, 26);
            this.TIFLimitControl.TabIndex = 19;
            this.TIFLimitControl.UpperBound = double.PositiveInfinity;
            // 
            // LimitSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.BMaxLabel);
            this.Controls.Add(this.BMinLabel);
            this.Controls.Add(this.AMaxLabel);
            this.Controls.Add(this.AMinLabel);
            this.Controls.Add(this.ToggleButton);
            this.Controls.Add(this.MainFlowLayoutPanel);
            this.Name = "LimitSelector";
            this.Size = new Size(659, 279);
            this.MainFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
