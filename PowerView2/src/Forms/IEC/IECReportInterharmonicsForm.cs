/*
 * Dialog that chooses the voltage and current interharmonics for an IEC report and keeps the last
 * accepted choice in Selected. SetFile configures both selectors for the file's channel counts and
 * takes a snapshot. Load restores that snapshot, and a close with OK replaces it, so a cancelled
 * edit is dropped the next time the form is shown.
 */
using System;
using System.Windows.Forms;
using PowerView2.Controls;

namespace PowerView2.Forms.IEC
{
    public partial class IECReportInterharmonicsForm : Form
    {
        /// <summary>
        /// Immutable pair of selector states, filled only by its constructor.
        /// </summary>
        public class Interharmonics
        {
            public IECInterharmonicsSelector.State VState { get; private set; }
            public IECInterharmonicsSelector.State IState { get; private set; }
            public Interharmonics(IECInterharmonicsSelector.State TheVState, IECInterharmonicsSelector.State TheIState)
            {
                VState = TheVState;
                IState = TheIState;
            }
        }

        public Interharmonics Selected { get; set; }

        public IECReportInterharmonicsForm()
        {
            InitializeComponent();
        }

        private void BackupForm()
        {
            Selected = new Interharmonics(VIECInterharmonicsSelector.Selected, IIECInterharmonicsSelector.Selected);
        }
        /// <summary>
        /// Throws if Selected is null, so SetFile or an assignment to Selected must precede the
        /// form's Load.
        /// </summary>
        private void RestoreForm()
        {
            VIECInterharmonicsSelector.Selected = Selected.VState;
            IIECInterharmonicsSelector.Selected = Selected.IState;
        }
        public void SetFile(FileBase TheFile)
        {
            VIECInterharmonicsSelector.SetFile(TheFile, TheFile.GetNumVChan());
            IIECInterharmonicsSelector.SetFile(TheFile, TheFile.GetNumIChan());
            // A selector with zero channels is hidden, yet it still takes part in backup and
            // restore.
            if (TheFile.GetNumVChan() == 0)
            {
                VIECInterharmonicsSelector.Visible = false;
            }
            if (TheFile.GetNumIChan() == 0)
            {
                IIECInterharmonicsSelector.Visible = false;
            }
            BackupForm();
        }

        /// <summary>
        /// The handler names match the harmonics form, and the designer wires them to Load and
        /// FormClosing.
        /// </summary>
        private void IECReportHarmonicsForm_Load(object sender, EventArgs e)
        {
            RestoreForm();
            VIECInterharmonicsSelector.Select();
        }

        private void IECReportHarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shifting focus to the OK button raises the selectors' leave and validation events
            // before their state is read.
            this.OKButton.Select();
            if (DialogResult == DialogResult.OK) { BackupForm(); }
        }
    }
}
