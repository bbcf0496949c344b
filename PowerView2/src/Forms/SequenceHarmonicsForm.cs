/*
 * Keeps the user's harmonic choices for the zero, positive and negative sequence selectors in
 * Selected between showings of the dialog. Supply gives the file to all three selectors and takes
 * a snapshot of their states. Load writes that snapshot back into them, and only closing with OK
 * takes a new snapshot.
 */
using System.Windows.Forms;
using PowerView2.Controls;

namespace PowerView2.Forms
{
    /// <summary>
    /// Chooses the harmonics of the zero, positive and negative sequence trends, like
    /// <see cref="HarmonicsForm"/> does for voltage and current.
    /// </summary>
    public partial class SequenceHarmonicsForm : Form
    {
        public Harmonics Selected
        {
            get;
            set;
        }

        public SequenceHarmonicsForm()
        {
            InitializeComponent();
        }

        private void BackupForm()
        {
            Selected = new Harmonics(ZHarmonicsSelector.Selected, PHarmonicsSelector.Selected, NHarmonicsSelector.Selected);
        }

        /// <summary>
        /// Because Load calls this, reopening the dialog after Cancel shows the last supplied or
        /// accepted selections, not the edits that were abandoned.
        /// </summary>
        private void RestoreForm()
        {
            ZHarmonicsSelector.Selected = Selected.ZState;
            PHarmonicsSelector.Selected = Selected.PState;
            NHarmonicsSelector.Selected = Selected.NState;
        }

        /// <summary>
        /// Must be called before the form is shown, since Load restores from Selected.
        /// </summary>
        public void Supply(FileBase TheFile, bool IsReport)
        {
            ZHarmonicsSelector.Supply(TheFile, IsReport);
            PHarmonicsSelector.Supply(TheFile, IsReport);
            NHarmonicsSelector.Supply(TheFile, IsReport);

            BackupForm();
        }

        private void SequenceHarmonicsForm_Load(object sender, System.EventArgs e)
        {
            RestoreForm();
            ZHarmonicsSelector.Select();
        }

        private void SequenceHarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moves focus off the selectors before their selections are read.
            OKButton.Select();

            // On Cancel, Selected keeps its earlier snapshot.
            if (DialogResult == DialogResult.OK) BackupForm();
        }

        /// <summary>
        /// A snapshot of the three selector states, read-only from outside the class.
        /// </summary>
        public class Harmonics
        {
            public HarmonicsSelector.State ZState { get; private set; }
            public HarmonicsSelector.State PState { get; private set; }
            public HarmonicsSelector.State NState { get; private set; }

            public Harmonics(HarmonicsSelector.State TheZState, HarmonicsSelector.State ThePState, HarmonicsSelector.State TheNState)
            {
                ZState = TheZState;
                PState = ThePState;
                NState = TheNState;
            }
        }
    }
}
