/*
 * Edits the waveform settings of a PQS details object: record numbers, cycle count,
 * interharmonics, harmonics and I4 mode. SetFile loads a file's record range and cycle choices and
 * resets the controls. SetForm supplies the form that SetTemplate asks whether waveform data
 * exists, and SetTemplate then copies a saved template into the controls. The WaveformDetails
 * property reads the controls into a new details object or writes one back, converting record
 * numbers between the stored zero-based form and the one-based form shown. Choosing a cycle count
 * shows the interharmonics option only for counts above one.
 */
using PowerView2.Controls.TextBoxes;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Forms.PQS;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS.Editor
{

    public partial class PQSWaveformEditor : UserControl
    {
        /// <summary>
        /// Set by SetForm and read by SetTemplate, so SetForm must run before any template is
        /// applied.
        /// </summary>
        private PQSForm Form;
        /// <summary>
        /// Set by SetFile to 1 and the file's record count, and used as the bounds of the records
        /// box.
        /// </summary>
        private int MinimumRecord;
        private int MaximumRecord;

        /// <summary>
        /// Hidden from the designer and property grid because each get builds a fresh object from
        /// the current control values instead of holding state.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PQSWaveformDetails WaveformDetails
        {
            get
            {
                // Records are shown one-based and stored zero-based, so typed {1,5} is stored as
                // {0,4}; with no cycle selected, the null item falls back to 1 cycle.
                return new PQSWaveformDetails()
                {
                    Records = ShiftBy(RecordsInt32sTextBox.Value, -1),
                    Cycles = (int?)CyclesComboBox.SelectedItem ?? 1,
                    Interharmonics = InterharmonicsCheckBox.Checked,
                    Harmonics = MainPQSWaveformHarmonicsSelector.Harmonics,
                    I4Mode = GetI4Mode()
                };
            }
            set
            {
                RecordsInt32sTextBox.Value = ShiftBy(value.Records, 1);
                CyclesComboBox.SelectedItem = value.Cycles;
                InterharmonicsCheckBox.Checked = value.Interharmonics;
                MainPQSWaveformHarmonicsSelector.Harmonics = value.Harmonics;
                SetI4Mode(value.I4Mode);
            }
        }

        public PQSWaveformEditor()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it changes controls that method creates.
            Initialize();
        }

        private void Initialize()
        {
            // With no anchor and autosize off, the panel keeps its relative place as the editor is
            // resized rather than sticking to the top left.
            MainPanel.Anchor = AnchorStyles.None;
            this.AutoSize = false;

            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(PowerView2.Constants.I4Mode.GetModes(TabType.WAVEFORM));
        }

        /// <summary>
        /// Returns a new array with each number offset by TheShift and leaves the input unchanged.
        /// </summary>
        private int[] ShiftBy(int[] TheNumbers, int TheShift)
        {
            int[] Result = new int[TheNumbers.Length];
            
            for (int i = 0; i < TheNumbers.Length; i++)
            {
                Result[i] = TheNumbers[i] + TheShift;
            }

            return Result;
        }

        private int[] GetResolutions(FileBase TheFile)
        {
            int NominalFrequency = TheFile.GetNominalFrequency();
            int NumWavesPerRecord = TheFile.NumWavesPerRecord();
            bool IsContinuous = TheFile.IsContinuous();

            // Keeps only the cycle count of each resolution the helper allows for this frequency,
            // wave count and continuity; these become the Cycles choices.
            return ResolutionHelper.GetResolutions(NominalFrequency, NumWavesPerRecord, IsContinuous).Select(Resolution => Resolution.Cycles).ToArray();
        }

        private Constants.I4Mode GetI4Mode()
        {
            return Constants.I4Mode.GetComboBoxMode(I4ComboBox);
        }

        private void SetI4ComboBoxEnabled(bool IsEnabled)
        {
            I4Label.Enabled = IsEnabled;
            I4Label.Visible = IsEnabled;

            I4ComboBox.Enabled = IsEnabled;
            I4ComboBox.Visible = IsEnabled;
        }

        private void SetI4Mode(Constants.I4Mode TheI4Mode)
        {
            PowerView2.Constants.I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }

        private void SetTemplateRecords(int[] TheTemplateRecords)
        {
            RecordsInt32sTextBox.Value = ShiftBy(TheTemplateRecords, 1);
        }

        private void SetTemplateCycles(int TheTemplateCycles)
        {
            string Message = string.Format("{0} cycles is not available for waveform graphs and harmonic bar charts.", TheTemplateCycles);
            int[] CycleChices = CyclesComboBox.Items.Cast<int>().ToArray();
            bool CycleChoicesContainsTemplateCycles = false;

            foreach (int CycleChoice in CycleChices)
            {
                if (CycleChoice == TheTemplateCycles)
                {
                    CycleChoicesContainsTemplateCycles = true;
                }
            }

            // Index 0 is chosen first because setting SelectedItem to a value not in the list
            // leaves the selection as it was. A template count that is not offered therefore falls
            // back to the first choice, and the user is told.
            CyclesComboBox.SelectedIndex = 0;
            CyclesComboBox.SelectedItem = TheTemplateCycles;

            if (!CycleChoicesContainsTemplateCycles)
            {
                MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetTemplateI4Mode(Constants.I4Mode TheTemplateI4Mode)
        {
            // I4Label.Enabled reflects the file's I4 support set in SetFile, so a template's I4
            // mode is ignored for files that do not offer it.
            if (I4Label.Enabled)
            {
                SetI4Mode(TheTemplateI4Mode);
            }
        }

        public void SetForm(PQSForm TheForm)
        {
            Form = TheForm;
        }

        public void SetTemplate(PQSDetails TheTemplate)
        {
            PQSWaveformDetails WaveformDetails = TheTemplate.Waveform;

            // Nothing from the template is applied unless the form has waveform data.
            if (Form.HasWaveform())
            {
                SetTemplateRecords(WaveformDetails.Records);
                // Cycles are set before interharmonics because the selection change decides
                // whether the checkbox is enabled, and the next check reads that.
                SetTemplateCycles(WaveformDetails.Cycles);

                if (InterharmonicsCheckBox.Enabled)
                {
                    InterharmonicsCheckBox.Checked = WaveformDetails.Interharmonics;
                }

                MainPQSWaveformHarmonicsSelector.SetTemplate(WaveformDetails.Harmonics);
                SetTemplateI4Mode(WaveformDetails.I4Mode);
            }
        }

        public void SetFile(FileBase TheFile)
        {
            bool I4ComboBoxEnabled = Constants.I4Mode.IsComboBoxEnabled(TheFile, null);
            int NumRecord = TheFile.GetNumRecord();
            // Each new file resets the I4 mode to the default before the combo box is shown or
            // hidden.
            Constants.I4Mode I4Mode = Constants.I4Mode.Default;

            MinimumRecord = 1;
            MaximumRecord = NumRecord;

            RecordsInt32sTextBox.Minimum = MinimumRecord;
            RecordsInt32sTextBox.Maximum = MaximumRecord;
            // Records are one-based here, running from 1 to the file's record count, and start
            // with the first record.
            RecordsInt32sTextBox.Value = new int[] { MinimumRecord };

            CyclesComboBox.Items.Clear();
            CyclesComboBox.Items.AddRange(GetResolutions(TheFile).Cast<object>().ToArray());
            // Selecting an index raises SelectedIndexChanged, which sets interharmonics
            // availability for the first cycle choice; a file with no harmonic resolution has none.
            CyclesComboBox.SelectedIndex = CyclesComboBox.Items.Count > 0 ? 0 : -1;

            if (InterharmonicsCheckBox.Enabled)
            {
                InterharmonicsCheckBox.Checked = false;
            }

            MainPQSWaveformHarmonicsSelector.SetFile(TheFile);
            SetI4Mode(I4Mode);
            SetI4ComboBoxEnabled(I4ComboBoxEnabled);
        }

        private void CyclesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Interharmonics need more than one cycle: a choice of 1 hides and unchecks the box,
            // while 10 shows it.
            bool Enabled = (int)CyclesComboBox.SelectedItem > 1;

            InterharmonicsCheckBox.Enabled = Enabled;
            InterharmonicsCheckBox.Visible = Enabled;

            if (!Enabled)
            {
                InterharmonicsCheckBox.Checked = false;
            }
        }
    }

}
