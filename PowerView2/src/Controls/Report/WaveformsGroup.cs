using PQProFramework.Data.Info;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PowerView2.Controls.Report
{
    public partial class WaveformsGroup : UserControl
    {
        #region Fields

        // Reference to the main report form
        private ReportForm m_Parent;

        #endregion Fields

        #region Constructors

        // WORKAROUND: VS won't allow us to place UserControls with a constructor taking arguments, so add a parameterless constructor
        public WaveformsGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer uses the parameterless constructor, so m_Parent stays null there and Init
        /// would throw on it.
        /// </summary>
        public WaveformsGroup(ReportForm parent)
        {
            InitializeComponent();
            Initialize(parent);
        }

        #endregion Constructors

        #region Methods

        #region Private methods

        private void Initialize(ReportForm parent)
        {
            m_Parent = parent;

            // Add combobox items
            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(Constants.I4Mode.GetModes(TabType.WAVEFORM));

            // Set defaults
            Constants.I4Mode.SetComboBoxMode(I4ComboBox, Constants.I4Mode.Default);
        }

        #endregion Private methods

        #region Public Methods

        /// <summary>
        /// Sets which checkboxes and the I4 selector are shown for the loaded file. Must run after
        /// the control was built with a parent, since it reads m_Parent.
        /// </summary>
        public void Init(int numVChan, int numIChan, ConnectionType connectionType)
        {
            // With no current channels the Current box is both hidden and unchecked, so
            // GetQuantities never returns CURRENT for such a file.
            WaveCurrent.Visible = (numIChan > 0);
            WaveCurrent.Checked = (numIChan > 0);

            // L-L Voltage starts disabled and hidden and is only re-enabled below, so an
            // unsupported file keeps it out of GetQuantities even though the designer checks it.
            WaveLLXVoltage.Enabled = false;
            WaveLLXVoltage.Visible = false;

            // Enable L-L Voltage checkbox if this file contains any L-L voltage channels
            if (VLLHelper.HasVLL(numVChan, connectionType))
            {
                WaveLLXVoltage.Enabled = true;
                WaveLLXVoltage.Visible = true;
            }

            // Hide the I4 combo box if this is a report, or the file doesn't support it
            if (m_Parent.IsReport || !Constants.I4Mode.IsComboBoxEnabled(AppContext.File, null))
            {
                I4Label.Visible = false;
                I4ComboBox.Visible = false;
            }
        }

        /// <summary>
        /// Each of Voltage, Current and L-L Voltage is checked when either side holds that
        /// quantity.
        /// </summary>
        public void SetDefaults(QuantityUUID left, QuantityUUID right)
        {
            WaveVoltage.Checked = (left.Quantity == QUANTITY.VOLTAGE || right.Quantity == QUANTITY.VOLTAGE);
            WaveCurrent.Checked = (left.Quantity == QUANTITY.CURRENT || right.Quantity == QUANTITY.CURRENT);
            WaveLLXVoltage.Checked = (left.Quantity == QUANTITY.LL_VOLTAGE || right.Quantity == QUANTITY.LL_VOLTAGE);
        }

        /// <summary>
        /// A quantity is returned only when its box is both enabled and checked. The order is
        /// always voltage, current, L-L voltage; the list is empty if none apply.
        /// </summary>
        public List<QuantityUUID> GetQuantities()
        {
            // Build list of checked quantities
            var quantities = new List<QuantityUUID>();

            if (WaveVoltage.Enabled && WaveVoltage.Checked)
                quantities.Add(new QuantityUUID(TabType.WAVEFORM, QUANTITY.VOLTAGE));

            if (WaveCurrent.Enabled && WaveCurrent.Checked)
                quantities.Add(new QuantityUUID(TabType.WAVEFORM, QUANTITY.CURRENT));

            if (WaveLLXVoltage.Enabled && WaveLLXVoltage.Checked)
                quantities.Add(new QuantityUUID(TabType.WAVEFORM, QUANTITY.LL_VOLTAGE));

            // Return the list of quantities
            return quantities;
        }

        public Constants.I4Mode GetI4Mode()
        {
            return Constants.I4Mode.GetComboBoxMode(I4ComboBox);
        }

        #endregion Public Methods

        #endregion Methods
    }
}
