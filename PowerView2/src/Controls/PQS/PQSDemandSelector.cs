/*
 * A user control for choosing demand and energy data types with check boxes and a summary period
 * with radio buttons. Initialize runs after InitializeComponent: it builds a PQSDataType for each
 * check box in the data type panel, keeps it in the box's Tag, relabels the box and fixes the
 * order of Boxes. SetFile then shows and enables only the boxes whose qualifier occurs in the
 * file's code map. The DataTypes property turns the box states and the chosen period into
 * PQSDataType values, and turns such values back into box states. The CheckedChanged handlers keep
 * the four demand boxes apart from the two energy boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Type;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Helpers;
using PowerView2.Properties;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// PQSDemandSelector
    /// 
    /// The <see cref="Demand"/> selector.
    /// </summary>
    public partial class PQSDemandSelector : UserControl
    {
        /// <summary>
        /// All of the checkboxes associated with the data types.
        /// </summary>
        private CheckBox[] Boxes;

        /// <summary>
        /// The IdToSF
        /// </summary>
        private static readonly Dictionary<String, CODE_SHORT_FORM> IDToSF = new Dictionary<string, CODE_SHORT_FORM>
        {
            {"WATTD", CODE_SHORT_FORM.WATT},
            {"VAD",   CODE_SHORT_FORM.VA},
            {"VD",    CODE_SHORT_FORM.V},
            {"ID",    CODE_SHORT_FORM.I},
            {"WATTC", CODE_SHORT_FORM.Ch},
        };

        /// <summary>
        /// Gets or sets the <see cref="PQSDataType"/>s.
        /// </summary>
        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSDataType[] DataTypes
        {
            get
            {
                PQSDataType[] result = new PQSDataType[Boxes.Length];

                CheckBox box;
                PQSDataType dataType;

                for (int i = 0; i < Boxes.Length; i++)
                {
                    box = Boxes[i];

                    // The settings below go onto the object DeepCopy returns, not back onto the
                    // Tag template, so each read starts from the values Initialize stored.
                    dataType = ((PQSDataType)box.Tag).DeepCopy();
                    // Every entry gets the same qualifier, read from the radio buttons at the time
                    // of the read.
                    dataType.Code.SecondQualifier = GetQualifier();
                    dataType.Enabled = box.Enabled;
                    // A disabled box counts as unselected even if it is still checked, for example
                    // after SetFile hid it.
                    dataType.Selected = box.Enabled && box.Checked;

                    result[i] = dataType;
                }

                return result;
            }
            set
            {
                // Get rid of complications of default qualifier.
                {
                    CheckBox box;
                    PQSDataType dataType;

                    // Matching is by index, so value must hold at least Boxes.Length entries in
                    // the same order as the getter returns them. A shorter array throws.
                    for (int i = 0; i < Boxes.Length; i++)
                    {
                        box = Boxes[i];
                        dataType = value[i];

                        // Disabled boxes keep their current check state and ignore the incoming
                        // Selected flag.
                        if (box.Enabled)
                        {
                            // Each assignment fires the CheckedChanged handlers, so checking a
                            // demand box here can clear energy boxes that were set earlier in the
                            // loop.
                            box.Checked = dataType.Selected;
                        }
                    }
                }

                // Only the first entry's qualifier is used, since the getter gives every entry the
                // same one. A qualifier with no radio button, such as NONE, leaves the buttons as
                // they are.
                SetQualifier(value[0].Code.SecondQualifier);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PQSDemandSelector"/> class.
        /// </summary>
        public PQSDemandSelector()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it reads the check box captions the
            // designer code sets.
            Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            CheckBox check;
            String ID;
            CODE_SHORT_FORM SF;
            String UF;

            QuantityUUID QUUID;
            PQSDataType PQSDT;

            // Initialize boxes.
            List<CheckBox> Boxes = new List<CheckBox>();

            foreach (Control control in DataTypeTableLayoutPanel.Controls)
            {
                if (control is CheckBox)
                {
                    check = (CheckBox) control;
                    // The designer caption is the lookup key, which is why the box text is
                    // replaced only after the PQSDataType is built.
                    ID = check.Text;

                    // WATTE is for backwards document compatibility.
                    if (ID == "WATTE")
                    {
                        // Both energy boxes end up with ID "WATTC". They differ only in their
                        // caption and in the flag passed to PQSDemandDetails.Extra, which is false
                        // here and true for the cost box.
                        ID = "WATTC";
                        UF = "Energy";

                        QUUID = new QuantityUUID(ID);
                        QUUID.Text = UF;

                        PQSDT = new PQSDataType(ID, QUUID, 0)
                        {
                            Extra = new PQSDemandDetails.Extra(false)
                        };

                        check.Tag = PQSDT;
                        check.Text = UF;
                    }
                    else
                    {
                        // This throws KeyNotFoundException for any caption other than the five
                        // keys in IDToSF.
                        SF = IDToSF[ID];

                        if (ID == "WATTC")
                        {
                            UF = "Energy Cost";
                        }
                        else
                        {
                            UF = LocalizationHelper.GetShortFormString(SF);
                        }

                        QUUID = new QuantityUUID(ID);

                        if (ID == "WATTC")
                        {
                            QUUID.Text = UF;
                        }
                        else
                        {
                            QUUID.Text = Resources.ResourceManager.GetString(ID);
                        }

                        PQSDT = new PQSDataType(ID, QUUID, 0)
                        {
                            Extra = new PQSDemandDetails.Extra(ID == "WATTC")
                        };

                        check.Tag = PQSDT;
                        check.Text = UF;
                    }

                    // Boxes follows the order of the panel's Controls collection, and the
                    // DataTypes setter depends on that order.
                    Boxes.Add(check);
                }
            }

            this.Boxes = Boxes.ToArray();

            // The designer leaves the interval button captioned "?". This call gives it its real
            // caption and recentres the type panel to fit.
            EnergyCheckBox_CheckedChanged(WATTCCheckBox, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the qualifier.
        /// </summary>
        /// <returns></returns>
        private SECOND_QUALIFIER GetQualifier()
        {
            SECOND_QUALIFIER temp = SECOND_QUALIFIER.NONE;

            if (IntervalRadioButton.Checked)
            {
                temp = SECOND_QUALIFIER.INTERVAL;
            }

            if (DailyRadioButton.Checked)
            {
                temp = SECOND_QUALIFIER.DAILY;
            }

            // The buttons share one container, so at most one is checked. NONE is returned only
            // when none is.
            if (WeeklyRadioButton.Checked)
            {
                temp = SECOND_QUALIFIER.WEEKLY;
            }

            return temp;
        }

        /// <summary>
        /// Sets the qualifier.
        /// </summary>
        /// <param name="TheQualifier">The qualifier.</param>
        private void SetQualifier(SECOND_QUALIFIER TheQualifier)
        {
            if (TheQualifier == SECOND_QUALIFIER.INTERVAL)
            {
                IntervalRadioButton.Checked = true;
            }

            if (TheQualifier == SECOND_QUALIFIER.DAILY)
            {
                DailyRadioButton.Checked = true;
            }

            if (TheQualifier == SECOND_QUALIFIER.WEEKLY)
            {
                WeeklyRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Sets the state of the box.
        /// </summary>
        /// <param name="TheBox">The box.</param>
        /// <param name="TheState">if set to <c>true</c> [the state].</param>
        private void SetBoxState(CheckBox TheBox, Boolean TheState)
        {
            TheBox.Enabled = TheState;
            // A disabled box is also hidden, so the user never sees a data type the file lacks.
            TheBox.Visible = TheState;
        }

        /// <summary>
        /// Sets the file.
        /// </summary>
        /// <param name="TheFile">The file.</param>
        public void SetFile(FileBase TheFile)
        {
            // This collects the distinct qualifiers of all codes in the file's map. A box is
            // available only if its own qualifier is in this set.
            HashSet<QUALIFIER> Qualifiers = new HashSet<QUALIFIER>
            (
                RMSTab.GetMap(TheFile).Codes.ToArray().Select(Value => Value.Qualifier)
            );

            QuantityUUID data;

            foreach (CheckBox checkBox in Boxes)
            {
                data = ((PQSDataType)checkBox.Tag).Code;

                SetBoxState(checkBox, Qualifiers.Contains(data.Qualifier));
                // Every available box is checked except cost ones. Each assignment fires the
                // exclusion handlers, so the final state also depends on the order of Boxes.
                checkBox.Checked = checkBox.Enabled && data.Qualifier != QUALIFIER.COST;
            }

            // The period resets to interval each time a file is loaded.
            IntervalRadioButton.Checked = true;
        }

        #region Event Handlers

        /// <summary>
        /// Handles the SizeChanged event of the PQSDemandSelector control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void PQSDemandSelector_SizeChanged(object sender, EventArgs e)
        {
            // This centres the type panel horizontally and keeps its vertical position. For
            // example, width 432 and panel width 339 give x = 93 / 2 = 46 with integer division.
            TypeTableLayoutPanel.Location = new Point((this.Width - TypeTableLayoutPanel.Width) / 2, TypeTableLayoutPanel.Location.Y);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the DemandCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DemandCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only a newly checked demand box acts. Unchecking one leaves the energy boxes alone.
            if (((CheckBox)sender).Checked)
            {
                WATTECheckBox.Checked = false;
                WATTCCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the EnergyCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EnergyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;

            // Only the box just checked clears its partner, so unchecking either energy box
            // changes nothing between the two.
            if (check == WATTECheckBox && WATTECheckBox.Checked)
            {
                WATTCCheckBox.Checked = false;
            }

            if (check == WATTCCheckBox && WATTCCheckBox.Checked)
            {
                WATTECheckBox.Checked = false;
            }

            IntervalRadioButton.Text = "Interval Summary";
            if (WATTECheckBox.Checked || WATTCCheckBox.Checked)
            {
                // Clearing these fires DemandCheckBox_CheckedChanged, which acts only on a check,
                // so this cannot loop back into the energy boxes.
                WATTDCheckBox.Checked = false;
                VADCheckBox.Checked = false;
                VDCheckBox.Checked = false;
                IDCheckBox.Checked = false;

                // With an energy box checked, the first period is shown as hourly. Otherwise it
                // stays "Interval Summary" from the line above.
                IntervalRadioButton.Text = "Hourly Summary";
            }

            // The new caption can change the auto-sized width of the radio button and its panel,
            // so the panel is centred again.
            PQSDemandSelector_SizeChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
