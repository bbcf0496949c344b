using System;
using System.Linq;
using System.Windows.Forms;
using PQProFramework.Data.Info;
using PowerView2.Files.IEC.Sources;

namespace PowerView2.Forms.IEC
{
    /// <summary>
    /// Chooses the IEC 61000-4-30 measurements to compute and the settings they use, and writes
    /// both into the data source's storage on OK. The settings are one array of SettingsLength
    /// values: 0 reference mode (0 = fixed Udin), 1 Udin, 2 dip, 3 swell and 4 hysteresis as
    /// fractions of Udin, 5 the Udin of mode 1, 6 interruption threshold and 7 its hysteresis as
    /// fractions, 9 RVC steady-state level and 10 RVC hysteresis as fractions, 11 mains signalling
    /// threshold as a fraction, 12 its frequency in Hz and 13 its recording length in seconds, and
    /// the harmonic slots IECHarmonicsForm edits (18 to 21, 26 and 27).
    /// </summary>
    public partial class IECSettingsForm : Form
    {
        #region Constants

        public const int SettingsLength = 30;
        public const int MeasurementCount = 15;

        #endregion

        #region Properties

        /// <summary>
        /// When true (the default), OK also runs the checked computations on the data source.
        /// </summary>
        public bool DoCalculationsOnOK { get; set; }

        #endregion

        #region Fields

        private readonly CheckBox[] m_MeasurementCheckBoxes;
        private readonly IECHarmonicsForm m_HarmonicsForm = new IECHarmonicsForm();
        private IECDataSource m_DataSource;
        private bool[] m_Checked = new bool[MeasurementCount];
        private float[] m_Settings = new float[SettingsLength];

        #endregion

        #region Constructor

        public IECSettingsForm()
        {
            InitializeComponent();
            DoCalculationsOnOK = true;

            // In the order of the storage's checked array.
            m_MeasurementCheckBoxes = new CheckBox[]
            {
                FlagsCheckBox, FrequencyCheckBox, VMagnitudeCheckBox, FlickerCheckBox, VUnbalanceCheckBox,
                VTHDCheckBox, VHarmonicsCheckBox, VInterharmonicsCheckBox, RVCCheckBox, MSVCheckBox,
                IMagnitudeCheckBox, IUnbalanceCheckBox, IHarmonicsCheckBox, IInterharmonicsCheckBox, ITHDCheckBox
            };
            foreach (NumberTextBox Box in SettingsGroupBox.Controls.OfType<NumberTextBox>())
            {
                Box.SetSettings(true, false);
            }
        }

        #endregion

        #region Data Methods

        public void SetDataSource(IECDataSource TheDataSource)
        {
            m_DataSource = TheDataSource;
        }

        /// <summary>
        /// Enables the form for a recording; the current measurements need current channels.
        /// </summary>
        public void Initialize_CheckBox_Settings(HeadersInfoBase TheHeader)
        {
            m_HarmonicsForm.SupplyHeader(TheHeader);
            MeasurementsGroupBox.Enabled = true;
            SettingsGroupBox.Enabled = true;
            OKButton.Enabled = true;
            for (int i = 10; i < MeasurementCount; i++)
            {
                m_MeasurementCheckBoxes[i].Enabled = TheHeader.numIChan > 0;
            }
        }

        /// <summary>
        /// Takes the stored choices. With no stored settings the defaults are used: the limits of
        /// IEC 61000-4-30 around a Udin of 230 V (120 V on 60 Hz systems), and the harmonic ranges
        /// of the recording supplied to Initialize_CheckBox_Settings.
        /// </summary>
        public void Update_IEC_Measurement_Checkbox(bool[] TheChecked, float[] TheSettings)
        {
            m_Checked = (bool[])TheChecked.Clone();
            if (TheSettings != null)
            {
                m_Settings = (float[])TheSettings.Clone();
            }
            else
            {
                float Udin = (m_DataSource != null && m_DataSource.GetFrequency() >= 55) ? 120f : 230f;
                m_Settings = new float[SettingsLength];
                m_Settings[1] = Udin;
                m_Settings[2] = 0.9f;
                m_Settings[3] = 1.1f;
                m_Settings[4] = 0.02f;
                m_Settings[5] = Udin;
                m_Settings[6] = 0.05f;
                m_Settings[7] = 0.02f;
                m_Settings[9] = 0.95f;
                m_Settings[10] = 0.025f;
                m_Settings[11] = 0.05f;
                m_Settings[12] = 217f;
                m_Settings[13] = 120f;
                m_HarmonicsForm.UpdateSettings(m_Settings);
            }
        }

        /// <summary>
        /// Shows the choices taken by Update_IEC_Measurement_Checkbox.
        /// </summary>
        public void IEC_SetCheckboxes()
        {
            for (int i = 0; i < MeasurementCount; i++)
            {
                m_MeasurementCheckBoxes[i].Checked = m_Checked[i] && m_MeasurementCheckBoxes[i].Enabled;
            }
            UdinTextBox.Text = m_Settings[1].ToString();
            DipTextBox.Text = (m_Settings[2] * 100f).ToString();
            SwellTextBox.Text = (m_Settings[3] * 100f).ToString();
            HysteresisTextBox.Text = (m_Settings[4] * 100f).ToString();
            InterruptTextBox.Text = (m_Settings[6] * 100f).ToString();
            InterruptHysteresisTextBox.Text = (m_Settings[7] * 100f).ToString();
            RVCThresholdTextBox.Text = ((1f - m_Settings[9]) * 100f).ToString();
            RVCHysteresisTextBox.Text = (m_Settings[10] * 100f).ToString();
            MSVThresholdTextBox.Text = (m_Settings[11] * 100f).ToString();
            MSVFrequencyTextBox.Text = m_Settings[12].ToString();
            MSVLengthTextBox.Text = m_Settings[13].ToString();
        }

        /// <summary>
        /// Leaves nothing to choose while no recording is open.
        /// </summary>
        public void Disable_Checkbox_Settings()
        {
            MeasurementsGroupBox.Enabled = false;
            SettingsGroupBox.Enabled = false;
            OKButton.Enabled = false;
        }

        private void BackupSettings()
        {
            m_Checked = m_MeasurementCheckBoxes.Select(Box => Box.Checked && Box.Enabled).ToArray();
            m_Settings = (float[])m_Settings.Clone();
            m_Settings[1] = (float)UdinTextBox.getDouble();
            m_Settings[2] = (float)DipTextBox.getDouble() / 100f;
            m_Settings[3] = (float)SwellTextBox.getDouble() / 100f;
            m_Settings[4] = (float)HysteresisTextBox.getDouble() / 100f;
            m_Settings[5] = m_Settings[1];
            m_Settings[6] = (float)InterruptTextBox.getDouble() / 100f;
            m_Settings[7] = (float)InterruptHysteresisTextBox.getDouble() / 100f;
            m_Settings[9] = 1f - (float)RVCThresholdTextBox.getDouble() / 100f;
            m_Settings[10] = (float)RVCHysteresisTextBox.getDouble() / 100f;
            m_Settings[11] = (float)MSVThresholdTextBox.getDouble() / 100f;
            m_Settings[12] = (float)MSVFrequencyTextBox.getDouble();
            m_Settings[13] = (float)MSVLengthTextBox.getDouble();
        }

        #endregion

        #region Event Handlers

        private void HarmonicsButton_Click(object sender, EventArgs e)
        {
            m_HarmonicsForm.SupplySettings(m_Settings);
            if (m_HarmonicsForm.ShowDialog(this) == DialogResult.OK)
            {
                m_HarmonicsForm.UpdateSettings(m_Settings);
            }
        }

        /// <summary>
        /// Stores the choices (a new settings array each time, so earlier snapshots are kept
        /// apart), then computes them unless DoCalculationsOnOK is off.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            BackupSettings();
            m_DataSource.Storage.Set_IEC_Checked_Calculations((bool[])m_Checked.Clone());
            m_DataSource.Storage.Set_IEC_FlagSettings(m_Settings);

            if (DoCalculationsOnOK)
            {
                using (IECProgressForm Progress = new IECProgressForm())
                {
                    Progress.SetDataSource(m_DataSource);
                    Progress.ShowDialog(this);
                }
            }

            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
