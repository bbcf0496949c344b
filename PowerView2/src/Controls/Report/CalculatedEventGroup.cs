/*
 * Presents the calculated-event quantities as radio buttons, plus a choice between table and RMS
 * output and an event number. Initialize tags each quantity button with its QUANTITY value. Init
 * shows only the quantities present in the settings. Checking a quantity button, whether by the
 * user or by SetDefaults, fills the event-number list from that quantity's event records.
 * GetQuantities turns the current choice into a QuantityUUID. Init must run before any quantity
 * button is checked, because the check handler searches the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PowerView2.Settings;
using PowerView2.Events.Arguments;

namespace PowerView2.Controls.Report
{
    public partial class CalculatedEventGroup : UserControl
    {
        #region [Members]

        private ReportForm m_Parent;
        /// <summary>
        /// Supplied by Init and searched by the quantity check handler to find the event records
        /// for the chosen quantity.
        /// </summary>
        private CalculatedEventsTabSettings Settings;
        /// <summary>
        /// Written only by the quantity check handler and read by GetQuantities, so it holds the
        /// last quantity that was checked.
        /// </summary>
        private QUANTITY SelectedQuantity;

        #endregion

        #region [Constructors]

        /// <summary>
        /// Does not run Initialize, so the quantity buttons get no Tag values and no parent is
        /// stored.
        /// </summary>
        public CalculatedEventGroup()
        {
            InitializeComponent();
        }

        public CalculatedEventGroup(ReportForm TheParent)
        {
            InitializeComponent();
            Initialize(TheParent);
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// The Tag on each button is what the quantity check handler casts back to QUANTITY, so
        /// every quantity button needs a tag set here before it can be checked.
        /// </summary>
        private void Initialize(ReportForm TheParent)
        {
            m_Parent = TheParent;

            THDVRadioButton.Tag = QUANTITY.THDV;
            THDIRadioButton.Tag = QUANTITY.THDI;
            WattRadioButton.Tag = QUANTITY.WATTS;
            VARadioButton.Tag = QUANTITY.VA;
            VARRadioButton.Tag = QUANTITY.VAR;
            PFRadioButton.Tag = QUANTITY.POWER_FACTOR;
            CH4WattRadioButton.Tag = QUANTITY.WATTS_CH4;
            CH4VARadioButton.Tag = QUANTITY.VA_CH4;
            CH4VARRadioButton.Tag = QUANTITY.VAR_CH4;
            CH4PFRadioButton.Tag = QUANTITY.PF_CH4;
            VUBRadioButton.Tag = QUANTITY.UNBAL_V;
            IUBRadioButton.Tag = QUANTITY.UNBAL_I;
        }

        /// <summary>
        /// Hides all twelve quantity buttons and then reveals one for each settings entry whose
        /// Arguments are non-null, so a null settings object leaves every button hidden. If a
        /// quantity appears more than once, its button is simply shown again.
        /// </summary>
        public void Init(CalculatedEventsTabSettings settings)
        {
            Settings = settings;

            THDVRadioButton.Visible = false;
            THDIRadioButton.Visible = false;
            WattRadioButton.Visible = false;
            VARadioButton.Visible = false;
            VARRadioButton.Visible = false;
            PFRadioButton.Visible = false;
            CH4WattRadioButton.Visible = false;
            CH4VARadioButton.Visible = false;
            CH4VARRadioButton.Visible = false;
            CH4PFRadioButton.Visible = false;
            VUBRadioButton.Visible = false;
            IUBRadioButton.Visible = false;

            if ((object)settings != null)
            {
                foreach (CalculatedEventsTabSettings.QuantitySettings q in settings.Quantities)
                {
                    UpdateCalculatedEventsEventArgs args = q.Arguments;

                    if ((object)args != null)
                    {
                        QUANTITY quantity = args.Quantity;

                        if (quantity == QUANTITY.THDV)
                            THDVRadioButton.Visible = true;

                        if (quantity == QUANTITY.THDI)
                            THDIRadioButton.Visible = true;

                        if (quantity == QUANTITY.WATTS)
                            WattRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.VA)
                            VARadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.VAR)
                            VARRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.POWER_FACTOR)
                            PFRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.WATTS_CH4)
                            CH4WattRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.VA_CH4)
                            CH4VARadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.VAR_CH4)
                            CH4VARRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.PF_CH4)
                            CH4PFRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.UNBAL_V)
                            VUBRadioButton.Visible = true;
                        
                        if (quantity == QUANTITY.UNBAL_I)
                            IUBRadioButton.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checking a quantity button fires the quantity handler, which refills the event-number
        /// list before the RMS branch selects from it. The eventNumber is zero-based: 0 selects
        /// list item 1. In table mode the event number is ignored. If the button is already
        /// checked, no event fires and the list keeps its current items.
        /// </summary>
        public void SetDefaults(QUANTITY quantity, int eventNumber, bool showingTable)
        {
            if (quantity == QUANTITY.THDV)
                THDVRadioButton.Checked = true;

            if (quantity == QUANTITY.THDI)
                THDIRadioButton.Checked = true;

            if (quantity == QUANTITY.WATTS)
                WattRadioButton.Checked = true;

            if (quantity == QUANTITY.VA)
                VARadioButton.Checked = true;

            if (quantity == QUANTITY.VAR)
                VARRadioButton.Checked = true;

            if (quantity == QUANTITY.POWER_FACTOR)
                PFRadioButton.Checked = true;

            if (quantity == QUANTITY.WATTS_CH4)
                CH4WattRadioButton.Checked = true;

            if (quantity == QUANTITY.VA_CH4)
                CH4VARadioButton.Checked = true;

            if (quantity == QUANTITY.VAR_CH4)
                CH4VARRadioButton.Checked = true;

            if (quantity == QUANTITY.PF_CH4)
                CH4PFRadioButton.Checked = true;

            if (quantity == QUANTITY.UNBAL_V)
                VUBRadioButton.Checked = true;

            if (quantity == QUANTITY.UNBAL_I)
                IUBRadioButton.Checked = true;

            if (showingTable)
            {
                TableRadioButton.Checked = true;
            }
            else
            {
                RMSRadioButton.Checked = true;
                EventNumberComboBox.SelectedItem = eventNumber + 1;
            }
        }

        /// <summary>
        /// Always returns exactly one entry. Table mode adds the TABLE qualifier with no second
        /// qualifier, while RMS mode uses the plain quantity code.
        /// </summary>
        public List<QuantityUUID> GetQuantities()
        {
            List<QuantityUUID> result = new List<QuantityUUID>();

            if (TableRadioButton.Checked)
                result.Add(new QuantityUUID(TabType.CALCULATED_EVENTS, SelectedQuantity, QUALIFIER.TABLE, SECOND_QUALIFIER.NONE));
            else
                result.Add(new QuantityUUID(TabType.CALCULATED_EVENTS, SelectedQuantity));

            return result;
        }

        #endregion

        #region [Event Handlers]

        /// <summary>
        /// Every quantity button shares this handler. It also fires for the button being unchecked,
        /// so only the newly checked one acts. For example, a quantity with three event records
        /// fills the list with 1, 2 and 3 and selects 1. With zero records the list stays empty and
        /// nothing is selected.
        /// </summary>
        private void QuantityRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton RadioButton = (RadioButton)sender;

            if (RadioButton.Checked)
            {
                SelectedQuantity = (QUANTITY)RadioButton.Tag;

                CalculatedEventsTabSettings.QuantitySettings quantity = Array.Find(Settings.Quantities, q => ((object)q.Arguments != null) && (q.Arguments.Quantity == SelectedQuantity));

                EventNumberComboBox.Items.Clear();

                for (int i = 0; i < quantity.EventRecords.Length; i++)
                {
                    EventNumberComboBox.Items.Add(i + 1);
                }

                if (EventNumberComboBox.Items.Count > 0)
                    EventNumberComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The Table and RMS buttons share this handler, which always reads TableRadioButton
        /// regardless of which one fired. As a result, the event-number label and list are enabled
        /// only in RMS mode.
        /// </summary>
        private void TableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EventNumberLabel.Enabled = !TableRadioButton.Checked;
            EventNumberComboBox.Enabled = EventNumberLabel.Enabled;
        }

        #endregion

    }
}
