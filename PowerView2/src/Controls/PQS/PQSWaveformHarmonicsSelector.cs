/*
 * Lets the user pick a harmonic type and a start-to-finish harmonic range inside a total range
 * taken from the loaded file. SetFile sets that range to 0 through half the samples per cycle,
 * shows both ends on buttons and selects the whole range; clicking a button copies its end into
 * the matching text box. A typed start is clamped to the range from the minimum to the current
 * finish, and a typed finish to the range from the current start to the maximum, when its box
 * validates. The Harmonics property packs the type's qualifier and the range into a
 * PQSWaveformHarmonicSelection and unpacks one back. SetFile should run before SetTemplate, since
 * both bounds stay 0 until SetRanges sets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using PowerView2.Constants;
using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Controls.PQS
{
    public partial class PQSWaveformHarmonicsSelector : UserControl
    {
        #region Member Variables

        #endregion

        #region Internal Properties
        /// <summary>
        /// The text box text is the only storage: the setter writes the number as text and the
        /// getter reads it back through getDouble.
        /// </summary>
        private Double SelectedStartHarmonic
        {
            get { return SelectedStartNumberTextBox.getDouble(); }
            set { SelectedStartNumberTextBox.Text = value.ToString(); }
        }
        private Double SelectedFinishHarmonic
        {
            get { return SelectedFinishNumberTextBox.getDouble(); }
            set { SelectedFinishNumberTextBox.Text = value.ToString(); }
        }
        #endregion

        #region Public Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSWaveformHarmonicSelection Harmonics
        {
            // With no type selected the cast yields null and reading Qualifier throws; SetFile
            // selects Magnitude.
            get { return new PQSWaveformHarmonicSelection(((HarmonicType) TypeComboBox.SelectedItem).Qualifier, SelectedStartHarmonic, SelectedFinishHarmonic); }
            set
            {
                // FindType maps the stored type back to one of the combo box items.
                TypeComboBox.SelectedItem = HarmonicType.FindType(value.Type);
                SelectedStartHarmonic = value.Start;
                SelectedFinishHarmonic = value.Finish;
            }
        }
        #endregion




        #region Constructors
        public PQSWaveformHarmonicsSelector()
        {
            InitializeComponent();
            Initialize();
        }

      
        #endregion

   
        #region Internal Methods
        private void Initialize()
        {
            TypeComboBox.Items.Clear();
            TypeComboBox.Items.AddRange(HarmonicType.Types);
            SelectedStartNumberTextBox.SetSettings(true, false);
            SelectedFinishNumberTextBox.SetSettings(true, false);
        }


        /// <summary>
        /// Example with minimum 0 and finish 20: -3 becomes 0, 25 becomes 20, and 7 stays 7.
        /// </summary>
        private Double CorrectStartHarmonic(Double StartHarmonic)
        {
            Double TheFinish = SelectedFinishHarmonic;
            Double TheStart = StartHarmonic;
            if (TheStart < MinimumHarmonic) TheStart = MinimumHarmonic;
      
            if (TheStart > TheFinish) TheStart = TheFinish;

            return TheStart;
        }

        /// <summary>
        /// The lower bound is applied first, so the maximum wins if the start is above it; with
        /// start 5 and maximum 64, 2 becomes 5 and 80 becomes 64.
        /// </summary>
        private Double CorrectFinishHarmonic(Double FinishHarmonic)
        {
            Double TheStart = SelectedStartHarmonic;
            Double TheFinish = FinishHarmonic;
           
            if (TheFinish < TheStart) TheFinish = TheStart;
            if (TheFinish > MaximumHarmonic) TheFinish = MaximumHarmonic;

            return TheFinish;
        }
        
        /// <summary>
        /// Bounds of the total range, both 0 until SetRanges runs.
        /// </summary>
        private Double MinimumHarmonic = 0.0;
        private Double MaximumHarmonic = 0.0;

        private void SetRanges(Double TheMinimumHarmonic, Double TheMaximumHarmonic)
        {
            MinimumHarmonic = TheMinimumHarmonic;
            MaximumHarmonic = TheMaximumHarmonic;

            TotalStartButton.Text = MinimumHarmonic.ToString();
            TotalFinishButton.Text = MaximumHarmonic.ToString();
            
            // Any earlier selection is replaced by the full new range.
            SelectedStartHarmonic = MinimumHarmonic;
            SelectedFinishHarmonic = MaximumHarmonic;
        }
        #endregion






        #region Public Methods
        public void SetFile (FileBase TheFile)
        {
            TypeComboBox.SelectedItem = HarmonicType.Magnitude;
            // Dividing by 2.0 gives a Double: 128 samples per cycle gives a maximum of 64, and 129
            // gives 64.5.
            SetRanges(0.0, (TheFile.GetNumSamplesPerCycle() / 2.0));
        }
       
        public void SetTemplate(PQSWaveformHarmonicSelection TheTemplate)
        {
            // Resetting to the full range first means each template end is checked against the
            // full range rather than against the other end: with range 0 to 64, a template of -5
            // to 100 becomes 0 to 64.
            SelectedStartHarmonic = MinimumHarmonic;
            SelectedFinishHarmonic = MaximumHarmonic;
            
            // Both corrections run before the Harmonics setter writes anything, so each one sees
            // the reset values.
            Harmonics = new PQSWaveformHarmonicSelection(TheTemplate.Type, CorrectStartHarmonic(TheTemplate.Start), CorrectFinishHarmonic(TheTemplate.Finish));
        }
        #endregion






        #region Control Event Handlers
        private void SelectedStartNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            // e.Cancel is never set, so an out-of-range value is corrected in place rather than
            // keeping focus in the box.
            SelectedStartHarmonic = CorrectStartHarmonic(SelectedStartHarmonic);
        }

        private void SelectedFinishNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            SelectedFinishHarmonic = CorrectFinishHarmonic(SelectedFinishHarmonic);
        }

        private void TotalStartButton_Click(object sender, EventArgs e)
        {
            // The button text is written directly, without going through CorrectStartHarmonic.
            SelectedStartNumberTextBox.Text = TotalStartButton.Text;
        }

        private void TotalFinishButton_Click(object sender, EventArgs e)
        {
            SelectedFinishNumberTextBox.Text = TotalFinishButton.Text;
        }
        #endregion




    }
}
