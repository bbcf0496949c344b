/*
 * Dialog that chooses the voltage and current harmonics for an IEC report and keeps the last
 * accepted choice in Selected. SetFile fills both selectors for the file's channel counts and
 * takes a snapshot. Load restores that snapshot, and closing with OK takes a new one, so edits
 * made before a Cancel are discarded on the next showing.
 */
using System;
using System.Windows.Forms;
using PowerView2.Controls;

namespace PowerView2.Forms.IEC
{
    public partial class IECReportHarmonicsForm : Form
    {
        /// <summary>
        /// Immutable pair of selector states; the private setters leave the constructor as the only
        /// place that fills it.
        /// </summary>
        public class Harmonics
        {
            public IECHarmonicsSelector.State VState { get; private set; }
            public IECHarmonicsSelector.State IState { get; private set; }
            public Harmonics(IECHarmonicsSelector.State TheVState, IECHarmonicsSelector.State TheIState)
            {
                VState = TheVState;
                IState = TheIState;
            }
        }

        public Harmonics Selected { get; set; }

        public IECReportHarmonicsForm()
        {
            InitializeComponent();
        }

        private void BackupForm()
        {
            Selected = new Harmonics(VIECHarmonicsSelector.Selected, IIECHarmonicsSelector.Selected);
        }
        /// <summary>
        /// Needs Selected to be non-null, so SetFile or an assignment to Selected must come before
        /// the form loads.
        /// </summary>
        private void RestoreForm()
        {
            VIECHarmonicsSelector.Selected = Selected.VState;
            IIECHarmonicsSelector.Selected = Selected.IState;
        }
        public void SetFile(FileBase TheFile)
        {
            VIECHarmonicsSelector.SetFile(TheFile, TheFile.GetNumVChan());
            IIECHarmonicsSelector.SetFile(TheFile, TheFile.GetNumIChan());
            // A file with no voltage channels hides the V selector, but its state is still backed
            // up and restored.
            if (TheFile.GetNumVChan() == 0)
            {
                VIECHarmonicsSelector.Visible = false;
            }
            if (TheFile.GetNumIChan() == 0)
            {
                IIECHarmonicsSelector.Visible = false;
            }
            BackupForm();
        }

        private void IECReportHarmonicsForm_Load(object sender, EventArgs e)
        {
            RestoreForm();
            VIECHarmonicsSelector.Select();
        }

        private void IECReportHarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to the OK button raises the selectors' leave and validation events
            // before BackupForm reads their state.
            this.OKButton.Select();
            if (DialogResult == DialogResult.OK) { BackupForm(); }
        }
    }
}
