/*
 * Provides a dialog for choosing a start and finish harmonic inside a total range. The caller
 * calls Initialize with the bounds before showing the form, and Load copies the tracked values
 * into the two text boxes. When a box loses focus, its Validating handler clamps it against the
 * bounds and against the other box. The Total buttons copy a bound into a box. On closing with OK,
 * the boxes are read back into the Tracked properties.
 */
using System;
using System.Windows.Forms;

namespace PowerView2.Forms.Bluetooth
{
    public partial class BTHarmonicForm : Form
    {
        /// <summary>
        /// These are the bounds set by Initialize, which FixLNumber and FixRNumber clamp against.
        /// </summary>
        private int MinimumHarmonicNumber;
        private int MaximumHarmonicNumber;

        /// <summary>
        /// These hold the dialog's result. Initialize sets them, and they are overwritten from the
        /// boxes only on an OK close, so after Cancel they keep their earlier values.
        /// </summary>
        public int TrackedStartHarmonicNumber { get; private set; }
        public int TrackedFinishHarmonicNumber { get; private set; }

        public BTHarmonicForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises the proposed start to the minimum, then lowers it to the finish box's current
        /// value. For example, with minimum 1 and finish 20, an input of 0 gives 1 and 25 gives 20.
        /// The upper clamp runs last, so a finish below the minimum wins.
        /// </summary>
        private int FixLNumber(int TheLNumber)
        {
            int TheRNumber = FinishHarmonicNumberTextBox.getInt();

            int TheNewHarmonicNumber = TheLNumber;
            if (TheNewHarmonicNumber < MinimumHarmonicNumber)
                TheNewHarmonicNumber = MinimumHarmonicNumber;

            if (TheNewHarmonicNumber > TheRNumber)
                TheNewHarmonicNumber = TheRNumber;

            return TheNewHarmonicNumber;
        }

        /// <summary>
        /// Works like FixLNumber in mirror: it caps at the maximum, then raises to the start box's
        /// value, which wins if it exceeds the maximum.
        /// </summary>
        private int FixRNumber(int TheRNumber)
        {
            int TheLNumber = StartHarmonicNumberTextBox.getInt();

            int TheNewHarmonicNumber = TheRNumber;
            if (TheNewHarmonicNumber > MaximumHarmonicNumber)
                TheNewHarmonicNumber = MaximumHarmonicNumber;

            if (TheNewHarmonicNumber < TheLNumber)
                TheNewHarmonicNumber = TheLNumber;

            return TheNewHarmonicNumber;
        }

        public void Initialize(int TheMinimumHarmonicNumber, int TheMaximumHarmonicNumber)
        {
            MinimumHarmonicNumber = TheMinimumHarmonicNumber;
            MaximumHarmonicNumber = TheMaximumHarmonicNumber;

            TrackedStartHarmonicNumber = TheMinimumHarmonicNumber;
            TrackedFinishHarmonicNumber = TheMaximumHarmonicNumber;

            // Labels the buttons with the bounds, so a click copies the exact bound text into a
            // box.
            TotalStartHarmonicButton.Text = TheMinimumHarmonicNumber.ToString();
            TotalFinishHarmonicButton.Text = TheMaximumHarmonicNumber.ToString();
        }

        private void HarmonicForm_Load(object sender, EventArgs e)
        {
            StartHarmonicNumberTextBox.Text = TrackedStartHarmonicNumber.ToString();
            FinishHarmonicNumberTextBox.Text = TrackedFinishHarmonicNumber.ToString();

            HarmonicsGroupBox.Select();
        }

        private void HarmonicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus off an edited box lets its Validating handler clamp the value before it
            // is read below.
            OKButton.Select();

            if (DialogResult == DialogResult.OK)
            {
                TrackedStartHarmonicNumber = StartHarmonicNumberTextBox.getInt();
                TrackedFinishHarmonicNumber = FinishHarmonicNumberTextBox.getInt();
            }
        }

        private void StartHarmonicNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int TheNumber = StartHarmonicNumberTextBox.getInt();
            int TheNewNumber = FixLNumber(TheNumber);
            // Writing the clamped value back keeps the box equal to what closing will read.
            StartHarmonicNumberTextBox.Text = TheNewNumber.ToString();
        }

        private void FinishHarmonicNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int TheNumber = FinishHarmonicNumberTextBox.getInt();
            int TheNewNumber = FixRNumber(TheNumber);
            FinishHarmonicNumberTextBox.Text = TheNewNumber.ToString();
        }

        private void TotalStartHarmonicButton_Click(object sender, EventArgs e)
        {
            StartHarmonicNumberTextBox.Text = TotalStartHarmonicButton.Text;
        }

        private void TotalFinishHarmonicButton_Click(object sender, EventArgs e)
        {
            FinishHarmonicNumberTextBox.Text = TotalFinishHarmonicButton.Text;
        }
    }
}
