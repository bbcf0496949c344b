/*
 * Offers instantaneous-power quantities along with an I4 mode chosen from a combo box. The
 * parameterized constructor must be used, because Init and GetQuantities read the stored parent
 * form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Framework;
using PQProFramework.Data.Info;

namespace PowerView2.Controls.Report
{
    public partial class InstantaneousGroup : UserControl
    {
        #region [Members]

        private ReportForm m_Parent;

        #endregion

        #region [Constructors]

        public InstantaneousGroup()
        {
            InitializeComponent();
        }

        public InstantaneousGroup(ReportForm TheParent)
        {
            InitializeComponent();
            Initialize(TheParent);
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Fills the I4 list with the modes for the waveform tab and preselects the default mode.
        /// </summary>
        private void Initialize(ReportForm TheParent)
        {
            m_Parent = TheParent;

            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.WAVEFORM));
            I4Mode.SetComboBoxMode(I4ComboBox, I4Mode.Default);
        }

        /// <summary>
        /// Disables the whole control and hides the I4 widgets when the parent is a report or when
        /// the current file does not allow the I4 combo box. Otherwise the control is left as it
        /// was built.
        /// </summary>
        public void Init()
        {
            if (m_Parent.IsReport || !I4Mode.IsComboBoxEnabled(AppContext.File, null))
            {
                Enabled = false;
                I4Label.Visible = false;
                I4ComboBox.Visible = false;
            }
        }

        public void SetDefaults(QuantityUUID TheLCode, QuantityUUID TheRCode)
        {

        }

        /// <summary>
        /// Always includes INSTPOWER. INSTPOWER4 is added only for a PQDIF file with at least four
        /// voltage and four current channels, so a file with three voltage channels yields one
        /// entry.
        /// </summary>
        public List<QuantityUUID> GetQuantities()
        {
            List<QuantityUUID> result = new List<QuantityUUID>();

            result.Add(QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.INSTPOWER));

            if ((m_Parent.NumVChan >= 4) && (m_Parent.NumIChan >= 4) && (m_Parent.FileType == FileType.PQDIF))
                result.Add(QuantityUUID.FromShortForm(TabType.WAVEFORM, CODE_SHORT_FORM.INSTPOWER4));

            return result;
        }

        /// <summary>
        /// Returns the mode that is currently selected in the I4 list.
        /// </summary>
        public I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        #endregion

    }
}
