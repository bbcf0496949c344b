/*
 * Binds a PQSInstantaneousDetails to the editor's controls and back: power and energy checkboxes,
 * two sample selectors and an I4 combo box. SetForm must run before the InstantaneousDetails
 * property or SetTemplate is used, because both read Form.HasInstantaneous(). SetFile shows either
 * the continuous or the non-continuous sample selector, resets every checkbox to checked and
 * resets I4 to its default. After that, samples are read from and written to whichever selector is
 * enabled. The CheckedChanged and EnabledChanged handlers link the checkboxes so that each
 * sub-option is only editable while its parent option allows it.
 */
using PowerView2.Constants;
using PowerView2.Forms.PQS;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Elements.PQS.Selection;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS.Editor
{
    public partial class PQSInstantaneousEditor : UserControl
    {
        
        #region MEMBERS



        /// <summary>
        /// Assigned only by SetForm, and dereferenced by GetSamples, SetSamples and SetTemplate
        /// without a null check.
        /// </summary>
        private PQSForm Form;

        #endregion



        #region ACCESSORS



        /// <summary>
        /// The getter builds a new details object on every call from the controls' current states.
        /// Checked values are copied even from disabled checkboxes, and Samples is null when the
        /// form has no instantaneous data. The setter dereferences value, so it must not be null.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSInstantaneousDetails InstantaneousDetails
        {
            get
            {
                PQSInstantaneousDetails TheInstantaneousDetails = new PQSInstantaneousDetails();
                {
                    TheInstantaneousDetails.Samples = GetSamples();
                    TheInstantaneousDetails.Power = PowerCheckBox.Checked;
                    TheInstantaneousDetails.PowerMinAvgMaxTable = MinAvgMaxTableCheckBox.Checked;
                    TheInstantaneousDetails.PowerMinMaxTimes = MinMaxTimesCheckBox.Checked;
                    TheInstantaneousDetails.Energy = EnergyCheckBox.Checked;
                    TheInstantaneousDetails.EnergyImportExportTable = ImportExportTableCheckBox.Checked;
                    TheInstantaneousDetails.I4Mode = GetI4Mode();
                }
                return TheInstantaneousDetails;
            }
            set
            {
                SetSamples(value.Samples);
                PowerCheckBox.Checked = value.Power;
                MinAvgMaxTableCheckBox.Checked = value.PowerMinAvgMaxTable;
                MinMaxTimesCheckBox.Checked = value.PowerMinMaxTimes;
                EnergyCheckBox.Checked = value.Energy;
                ImportExportTableCheckBox.Checked = value.EnergyImportExportTable;
                SetI4Mode(value.I4Mode);
            }
        }



        #endregion



        #region CONSTRUCTOR



        public PQSInstantaneousEditor()
        {
            InitializeComponent();
            Initialize();
        }



        #endregion



        #region MEMBER METHODS



        /// <summary>
        /// Anchor None keeps the panel's position relative to the control instead of pinning it to
        /// an edge. Turning AutoSize off overrides the designer's true setting, and the I4 list is
        /// filled with the waveform-tab modes before any mode is selected.
        /// </summary>
        private void Initialize()
        {
            MainPanel.Anchor = AnchorStyles.None;
            AutoSize = false;

            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.WAVEFORM));
        }
        
        /// <summary>
        /// Exactly one selector ends up enabled and visible. Its Enabled flag is the switch that
        /// GetSamples, SetSamples and SetTemplateToSamplesSelector test.
        /// </summary>
        private void SetSelectorsEnabled(bool IsContinuous)
        {
            MainPQSNCWSamplesSelector.Enabled = !IsContinuous;
            MainPQSNCWSamplesSelector.Visible = !IsContinuous;
            
            MainPQSCWSamplesSelector.Enabled = IsContinuous;
            MainPQSCWSamplesSelector.Visible = IsContinuous;
        }
        
        /// <summary>
        /// Both designer-created selectors start out enabled, so before SetFile runs the
        /// non-continuous one is tested first and wins.
        /// </summary>
        private PQSSampleSelection GetSamples()
        {
            PQSSampleSelection TheSamples = null;
            if(Form.HasInstantaneous())
            {
                if(MainPQSNCWSamplesSelector.Enabled)
                {
                    TheSamples = MainPQSNCWSamplesSelector.Samples;
                }
                else if(MainPQSCWSamplesSelector.Enabled)
                {
                    TheSamples = MainPQSCWSamplesSelector.Samples;
                }
            }
            return TheSamples;
        }
        
        private void SetSamples(PQSSampleSelection TheSamples)
        {
            if(Form.HasInstantaneous())
            {
                if(MainPQSNCWSamplesSelector.Enabled)
                {
                    MainPQSNCWSamplesSelector.Samples = TheSamples;
                }
                else if(MainPQSCWSamplesSelector.Enabled)
                {
                    MainPQSCWSamplesSelector.Samples = TheSamples;
                }
            }
        }
        
        private I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }
        
        private void SetI4ComboBoxEnabled(bool IsEnabled)
        {
            I4Label.Enabled = IsEnabled;
            I4Label.Visible = IsEnabled;

            I4ComboBox.Enabled = IsEnabled;
            I4ComboBox.Visible = IsEnabled;
        }
        
        private void SetI4Mode(I4Mode TheI4Mode)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }
        
        private void SetTemplateToSamplesSelector(PQSDetails TheTemplate)
        {
            if(MainPQSNCWSamplesSelector.Enabled)
            {
                MainPQSNCWSamplesSelector.SetTemplate(TheTemplate);
            }
            else if(MainPQSCWSamplesSelector.Enabled)
            {
                MainPQSCWSamplesSelector.SetTemplate(TheTemplate);
            }
        }
        
        /// <summary>
        /// I4Label.Enabled mirrors the combo box state set in SetI4ComboBoxEnabled. When I4 is
        /// disabled for the file, the template's mode is ignored and the default from SetFile stays
        /// selected.
        /// </summary>
        private void SetTemplateI4Mode(I4Mode TheTemplateI4Mode)
        {
            if(I4Label.Enabled)
            {
                SetI4Mode(TheTemplateI4Mode);
            }
        }
        
        public void SetForm(PQSForm TheForm)
        {
            Form = TheForm;
        }
        
        /// <summary>
        /// Instantaneous is read before the HasInstantaneous check, so TheTemplate must be non-null
        /// even when nothing is applied. The selector receives the whole template, not just the
        /// instantaneous part.
        /// </summary>
        public void SetTemplate(PQSDetails TheTemplate)
        {
            PQSInstantaneousDetails TheInstantaneousDetails = TheTemplate.Instantaneous;
            if(Form.HasInstantaneous())
            {
                SetTemplateToSamplesSelector(TheTemplate);
                PowerCheckBox.Checked = TheInstantaneousDetails.Power;
                MinAvgMaxTableCheckBox.Checked = TheInstantaneousDetails.PowerMinAvgMaxTable;
                MinMaxTimesCheckBox.Checked = TheInstantaneousDetails.PowerMinMaxTimes;
                EnergyCheckBox.Checked = TheInstantaneousDetails.Energy;
                ImportExportTableCheckBox.Checked = TheInstantaneousDetails.EnergyImportExportTable;
                SetTemplateI4Mode(TheInstantaneousDetails.I4Mode);
            }
        }
        
        /// <summary>
        /// Each checkbox assignment raises CheckedChanged only if its value actually changes, so
        /// the dependent Enabled states are refreshed only then. The selectors are switched before
        /// being given the file, and the I4 default is set before the combo box is hidden or shown.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            bool ContinuousSelectorEnabled = TheFile.IsContinuous();
            bool I4ComboBoxEnabled = I4Mode.IsComboBoxEnabled(TheFile, null);
            I4Mode DefaultMode = I4Mode.Default;
            
            SetSelectorsEnabled(ContinuousSelectorEnabled);
            
            MainPQSNCWSamplesSelector.SetFile(TheFile);
            MainPQSCWSamplesSelector.SetFile(TheFile);
            
            PowerCheckBox.Checked = true;
            MinAvgMaxTableCheckBox.Checked = true;
            MinMaxTimesCheckBox.Checked = true;
            EnergyCheckBox.Checked = true;
            ImportExportTableCheckBox.Checked = true;
            
            SetI4Mode(DefaultMode);
            
            SetI4ComboBoxEnabled(I4ComboBoxEnabled);
        }
        
        private void PowerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            MinAvgMaxTableCheckBox.Enabled = PowerCheckBox.Checked;
        }
        
        private void MinAvgMaxTableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The times option needs its parent to be both checked and enabled. For example,
            // unchecking Power disables MinAvgMaxTable, which raises EnabledChanged and runs this
            // handler, so MinMaxTimes is disabled even though MinAvgMaxTable stays checked.
            MinMaxTimesCheckBox.Enabled = MinAvgMaxTableCheckBox.Checked && MinAvgMaxTableCheckBox.Enabled;
        }
        
        /// <summary>
        /// Reuses the CheckedChanged logic so that the chain in the handler above also reacts when
        /// the Power checkbox toggles this checkbox's Enabled state.
        /// </summary>
        private void MinAvgMaxTableCheckBox_EnabledChanged(object sender, EventArgs e)
        {
            MinAvgMaxTableCheckBox_CheckedChanged(sender,e);
        }
        
        private void EnergyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ImportExportTableCheckBox.Enabled = EnergyCheckBox.Checked;
        }



        #endregion

    }
}
