/*
 * Shows a panel of trend-quantity checkboxes inside a report form and turns the user's choices
 * into a list of QuantityUUID values. The ReportForm constructor builds m_Boxes and registers one
 * QuantityUUID per box in the parent's qtable, keyed by the control name. Init, SetDefaults,
 * GetQuantities and the click handlers all walk m_Boxes and read that table, so they depend on
 * that constructor having run. Harmonics and sequence selections live in two dialog instances
 * owned by this control, and the Harmonics and Sequences properties read and write them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Controls.Report;
using PowerView2.Forms;
using PowerView2.Constants;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;

namespace PowerView2.Controls.Report
{
    public partial class TrendGroup : UserControl
    {
        #region " Fields "

        // Fields
        private ReportForm m_Parent;
        /// <summary>
        /// Fixed list of quantity boxes. Its order is the order in which GetQuantities returns
        /// quantities.
        /// </summary>
        private CheckBox[] m_Boxes;
        /// <summary>
        /// State of the All On/Off toggle. It starts false, so the first click checks every enabled
        /// box.
        /// </summary>
        private bool m_AllOn;

        #endregion

        #region " Private Methods "

        // Methods Private
        private void SetBoxState(CheckBox TheBox, bool TheState)
        {
            // Disabling a box also unchecks it, so a quantity the file lacks is never left
            // selected.
            TheBox.Enabled = TheState;
            TheBox.Checked = TheState;
        }

        /// <summary>
        /// Starts from the current sequence selection and overrides a slot only when an axis holds
        /// a trend harmonics zero, positive or negative quantity. The right axis is applied last,
        /// so it wins a shared slot: with left VZERO and right IZERO, zeroState ends up as
        /// state.RState.
        /// </summary>
        private void SetSequences(QuantityUUID left, QuantityUUID right, GraphSettings.Harmonics state)
        {
            HarmonicsSelector.State zeroState = Sequences.ZState;
            HarmonicsSelector.State positiveState = Sequences.PState;
            HarmonicsSelector.State negativeState = Sequences.NState;

            if (left.TabType == TabType.TREND && left.Qualifier == QUALIFIER.HARMONICS)
            {
                if (left.Quantity == QUANTITY.VZERO || left.Quantity == QUANTITY.IZERO)
                    zeroState = state.LState;
                if (left.Quantity == QUANTITY.VPOSITIVE || left.Quantity == QUANTITY.IPOSITIVE)
                    positiveState = state.LState;
                if (left.Quantity == QUANTITY.VNEGATIVE || left.Quantity == QUANTITY.INEGATIVE)
                    negativeState = state.LState;
            }

            if (right.TabType == TabType.TREND && right.Qualifier == QUALIFIER.HARMONICS)
            {
                if (right.Quantity == QUANTITY.VZERO || right.Quantity == QUANTITY.IZERO)
                    zeroState = state.RState;
                if (right.Quantity == QUANTITY.VPOSITIVE || right.Quantity == QUANTITY.IPOSITIVE)
                    positiveState = state.RState;
                if (right.Quantity == QUANTITY.VNEGATIVE || right.Quantity == QUANTITY.INEGATIVE)
                    negativeState = state.RState;
            }

            Sequences = new SequenceHarmonicsForm.Harmonics(zeroState, positiveState, negativeState);
        }

        /// <summary>
        /// Works like SetSequences for the voltage and current harmonics slots. With left VOLTAGE
        /// and right CURRENT, voltage takes LState and current takes RState.
        /// </summary>
        private void SetHarmonics(QuantityUUID left, QuantityUUID right, GraphSettings.Harmonics state)
        {
            HarmonicsSelector.State voltageState = Harmonics.VState;
            HarmonicsSelector.State currentState = Harmonics.IState;

            if (left.TabType == TabType.TREND && left.Qualifier == QUALIFIER.HARMONICS)
            {
                if (left.Quantity == QUANTITY.VOLTAGE)
                    voltageState = state.LState;
                if (left.Quantity == QUANTITY.CURRENT)
                    currentState = state.LState;
            }

            if (right.TabType == TabType.TREND && right.Qualifier == QUALIFIER.HARMONICS)
            {
                if (right.Quantity == QUANTITY.VOLTAGE)
                    voltageState = state.RState;
                if (right.Quantity == QUANTITY.CURRENT)
                    currentState = state.RState;
            }

            Harmonics = new HarmonicsForm.Harmonics(voltageState, currentState);
        }

        /// <summary>
        /// Passes straight through to the dialog's Selected value, so this property and the dialog
        /// share one selection.
        /// </summary>
        public SequenceHarmonicsForm.Harmonics Sequences
        {
            get
            {
                return MainSequenceHarmonicsForm.Selected;
            }
            set
            {
                MainSequenceHarmonicsForm.Selected = value;
            }
        }

        public HarmonicsForm.Harmonics Harmonics
        {
            get
            {
                return MainHarmonicsForm.Selected;
            }
            set
            {
                MainHarmonicsForm.Selected = value;
            }
        }

        /// <summary>
        /// Each dialog is created once per control and reused by every ShowDialog call, so its
        /// selection persists between openings.
        /// </summary>
        SequenceHarmonicsForm MainSequenceHarmonicsForm = new SequenceHarmonicsForm();
        HarmonicsForm MainHarmonicsForm = new HarmonicsForm();

        #endregion

        #region " Public Methods "

        // Methods Public
        public TrendGroup()
        {
            this.InitializeComponent();
        }

        public TrendGroup(ReportForm parent)
        {
            this.InitializeComponent();
            this.m_Parent = parent;

            m_Boxes = new[] { VAC, VDC,
                IAC, IDC, TDD, IT, TIF, WATT, WATTDC, VA, PF, FRQ, PST, PLT, VAR, THDV, THDI,
                VUB, VZERO, VPOSITIVE, VNEGATIVE, IUB, IZERO, IPOSITIVE, INEGATIVE, VLL,
                VANG, IANG, VHRMS, IHRMS };

            foreach (CheckBox box in m_Boxes)
            {
                // The control name is the quantity key. Display text comes from the resource with
                // the same name and replaces the designer text.
                QuantityUUID quantity = new QuantityUUID(box.Name);
                quantity.Text = Properties.Resources.ResourceManager.GetString(box.Name);
                box.Text = quantity.Text;
                // Registers the quantity under the box name; SetDefaults and GetQuantities look it
                // up by that same name.
                m_Parent.qtable.Add(box.Name, quantity);
            }

            I4ComboBox.Items.Clear();
            // Fills the I4 list with the trend modes and selects the default mode.
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.TREND));
            I4Mode.SetComboBoxMode(I4ComboBox, I4Mode.Default);
        }

        public void Init()
        {
            FileBase file = AppContext.File;

            // Collects the text of every code in the file's RMS map; a box counts as available
            // only if its resource text matches one exactly.
            var validCodes = new HashSet<string>(
                RMSTab.GetMap(file).Codes.ToArray().Select(Value => Value.Text));

            foreach (CheckBox box in m_Boxes)
            {
                string name = box.Name;
                string text = Properties.Resources.ResourceManager.GetString(name);
                SetBoxState(box, validCodes.Contains(text));
            }

            // The harmonics dialog button is disabled only when both harmonics boxes are
            // unavailable.
            if (!VHRMS.Enabled && !IHRMS.Enabled)
                this.ConfigureHarmonicsButton.Enabled = false;

            // The I4 selector is hidden in report mode and when the file does not allow it.
            if (m_Parent.IsReport ||
                !I4Mode.IsComboBoxEnabled(file))
            {
                I4Label.Visible = false;
                I4ComboBox.Visible = false;
            }

            // Both dialogs receive the current file and the report flag before they can be shown.
            MainHarmonicsForm.Supply(file, m_Parent.IsReport);
            MainSequenceHarmonicsForm.Supply(file, m_Parent.IsReport);
        }

        public void SetDefaults(QuantityUUID left, QuantityUUID right, GraphSettings.Harmonics state)
        {
            foreach (CheckBox box in m_Boxes)
            {
                QuantityUUID q =
                (QuantityUUID)m_Parent.qtable[box.Name];
                // Every box is cleared first. An enabled box is checked again only if its text
                // equals the left or right quantity's text.
                box.Checked = false;
                if (box.Enabled)
                {
                    if (q.Text == left.Text || q.Text == right.Text)
                        box.Checked = true;
                }
            }

            // Harmonic and sequence states are taken from the same left/right pair after the boxes
            // are set.
            SetSequences(left, right, state);
            SetHarmonics(left, right, state);
        }

        public List<QuantityUUID> GetQuantities()
        {
            List<QuantityUUID> 
                newLine = new List<QuantityUUID>();
            foreach (CheckBox box in m_Boxes)
            {
                if (box.Enabled)
                {
                    if (box.Checked)
                    {
                        newLine.Add((QuantityUUID)m_Parent.qtable[box.Name]);
                        // For PQDIF files with four or more voltage channels, a checked WATT, VA,
                        // VAR or PF box also adds its fourth-channel quantity right after it. For
                        // example, WATT and PF checked gives [WATT, WATT4, PF, PF4].
                        if (m_Parent.NumVChan >= 4 &&
                            m_Parent.FileType == PQProFramework.Data.Info.FileType.PQDIF)
                        {
                            switch (box.Name)
                            {
                                case "WATT":
                                    newLine.Add(new QuantityUUID("WATT4"));
                                    break;
                                case "VA":
                                    newLine.Add(new QuantityUUID("VA4"));
                                    break;
                                case "VAR":
                                    newLine.Add(new QuantityUUID("VAR4"));
                                    break;
                                case "PF":
                                    newLine.Add(new QuantityUUID("PF4"));
                                    // Of the added quantities, only PF4 gets its Text set here.
                                    newLine.Last().Text = "PF4";
                                    break;
                            }
                        }
                    }
                }
            }
            return newLine;
        }

        public bool[] GetMinAvgMax()
        {
            // Returns flags in min, avg, max order; min and max both come from the one Min/Max
            // box.
            return new bool[] { minmaxCheck.Checked, avgCheck.Checked, minmaxCheck.Checked };
        }

        public bool ShowPrecise()
        {
            return ShowPreciseCheckBox.Checked;
        }

        public I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }
        #endregion

        #region " Event Handlers "

        // Event Handlers
        private void allOnButton_Click(object sender, EventArgs e)
        {
            // Flips the toggle and applies it to enabled boxes only; disabled boxes stay
            // unchecked.
            m_AllOn = !m_AllOn;
            foreach (CheckBox box in m_Boxes)
            {
                if (box.Enabled)
                    box.Checked = m_AllOn;
            }
        }

        private void ConfigureSequencesButton_Click(object sender, EventArgs e)
        {
            // Opens the dialog modally. The choices stay in the dialog and are read back through
            // Sequences.
            MainSequenceHarmonicsForm.ShowDialog();
        }

        private void ConfigureHarmonicsButton_Click(object sender, EventArgs e)
        {
            // Opens the dialog modally. The choices are read back through Harmonics.
            MainHarmonicsForm.ShowDialog();
        }

        #endregion
    }
}
