/*
 * Provides a dialog for choosing a start and finish sample inside a total range. Values are
 * zero-based in code but shown one-based, so each display adds 1 and each read subtracts 1.
 * Initialize must run before showing, since Load fills the boxes from the tracked values. The
 * Validating handlers clamp each box against the bounds and the other box, and an OK close reads
 * the boxes back.
 */
using System;
using System.Windows.Forms;

namespace PowerView2.Forms.Bluetooth
{
    public partial class BTSampleForm : Form
    {
        /// <summary>
        /// These are the zero-based bounds that the Fix methods clamp against.
        /// </summary>
        private int MinimumSampleNumber;
        private int MaximumSampleNumber;

        /// <summary>
        /// These are zero-based results, updated only when the form closes with OK.
        /// </summary>
        public int TrackedStartSampleNumber { get; private set; }
        public int TrackedFinishSampleNumber { get; private set; }

        public BTSampleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compares in zero-based terms by subtracting 1 from the finish box. For example, with
        /// minimum 0 and the finish box at 50, a typed start of 80 becomes 79 internally, is
        /// clamped to 49, and is shown as 50.
        /// </summary>
        private int FixLNumber(int TheLNumber)
        {
            int TheRNumber = FinishSampleNumberTextBox.getInt() - 1;

            int TheNewSampleNumber = TheLNumber;
            if (TheNewSampleNumber < MinimumSampleNumber)
                TheNewSampleNumber = MinimumSampleNumber;

            if (TheNewSampleNumber > TheRNumber)
                TheNewSampleNumber = TheRNumber;

            return TheNewSampleNumber;
        }

        /// <summary>
        /// Works like FixLNumber: it caps at the maximum, then raises to the zero-based start,
        /// which wins if the start exceeds the maximum.
        /// </summary>
        private int FixRNumber(int TheRNumber)
        {
            int TheLNumber = StartSampleNumberTextBox.getInt() - 1;

            int TheNewSampleNumber = TheRNumber;
            if (TheNewSampleNumber > MaximumSampleNumber)
                TheNewSampleNumber = MaximumSampleNumber;

            if (TheNewSampleNumber < TheLNumber)
                TheNewSampleNumber = TheLNumber;

            return TheNewSampleNumber;
        }

        public void Initialize(int TheMinimumSampleNumber, int TheMaximumSampleNumber)
        {
            MinimumSampleNumber = TheMinimumSampleNumber;
            MaximumSampleNumber = TheMaximumSampleNumber;

            TrackedStartSampleNumber = TheMinimumSampleNumber;
            TrackedFinishSampleNumber = TheMaximumSampleNumber;

            // The button texts are already one-based, so the click handlers can copy them into the
            // boxes directly.
            TotalStartSampleButton.Text = (TheMinimumSampleNumber + 1).ToString();
            TotalFinishSampleButton.Text = (TheMaximumSampleNumber + 1).ToString();
        }

        private void SampleForm_Load(object sender, EventArgs e)
        {
            StartSampleNumberTextBox.Text = (TrackedStartSampleNumber + 1).ToString();
            FinishSampleNumberTextBox.Text = (TrackedFinishSampleNumber + 1).ToString();

            SamplesGroupBox.Select();
        }

        private void SampleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus off an edited box lets its Validating handler clamp the value before it
            // is read.
            OKButton.Select();

            if (DialogResult == DialogResult.OK)
            {
                TrackedStartSampleNumber = StartSampleNumberTextBox.getInt() - 1;
                TrackedFinishSampleNumber = FinishSampleNumberTextBox.getInt() - 1;
            }
        }

        private void StartSampleNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Converts the shown value to zero-based, clamps it, and shows it one-based again. For
            // example, with maximum 99, a typed 150 gives 149, is clamped to 99, and is shown as
            // 100.
            int TheNumber = StartSampleNumberTextBox.getInt() - 1;
            int TheNewNumber = FixLNumber(TheNumber);
            StartSampleNumberTextBox.Text = (TheNewNumber + 1).ToString();
        }

        private void FinishSampleNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int TheNumber = FinishSampleNumberTextBox.getInt() - 1;
            int TheNewNumber = FixRNumber(TheNumber);
            FinishSampleNumberTextBox.Text = (TheNewNumber + 1).ToString();
        }

        private void TotalStartSampleButton_Click(object sender, EventArgs e)
        {
            StartSampleNumberTextBox.Text = TotalStartSampleButton.Text;
        }

        private void TotalFinishSampleButton_Click(object sender, EventArgs e)
        {
            FinishSampleNumberTextBox.Text = TotalFinishSampleButton.Text;
        }
    }
}
