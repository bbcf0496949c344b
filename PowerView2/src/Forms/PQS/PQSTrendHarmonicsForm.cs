/*
 * A dialog for choosing voltage and current harmonics, using two selector controls. SetFile feeds
 * each selector the file's channel count and hides any selector that has no channels. SetTemplate
 * applies a template to the selectors that are still enabled. Value holds the committed selection:
 * both setup calls copy the controls into it, Load copies it back into the controls, and only
 * closing with OK copies the controls into it again. Value must be non-null before the form loads,
 * because Load reads its VState and IState.
 */
using System;
using PowerView2.Elements.PQS.Selection;

namespace PowerView2.Forms.PQS {
    public partial class PQSTrendHarmonicsForm : System.Windows.Forms.Form {
        /// <summary>
        /// Each read builds a new selection from both selectors' current states.
        /// </summary>
        private PQSTrendHarmonicSelection Harmonics {
            get { return new PQSTrendHarmonicSelection(VPQSTrendHarmonicsSelector.State,IPQSTrendHarmonicsSelector.State); }
            set { VPQSTrendHarmonicsSelector.State = value.VState;
                          IPQSTrendHarmonicsSelector.State = value.IState;
                  }
        }
        public PQSTrendHarmonicSelection Value { get; set; }

        public PQSTrendHarmonicsForm() {
            InitializeComponent();
        }

        private void BackupForm() {
            Value = Harmonics;
        }

        private void RestoreForm() {
            Harmonics = Value;
        }

        public void SetFile(FileBase TheFile) {
            int vc = TheFile.GetNumVChan();
            int ic = TheFile.GetNumIChan();
            VPQSTrendHarmonicsSelector.Supply(TheFile,"voltage",vc,TheFile.GetVUsedDescriptor());
            IPQSTrendHarmonicsSelector.Supply(TheFile,"current",ic,TheFile.GetIUsedDescriptor());
            // A selector with zero channels is disabled and hidden, so SetTemplate skips it.
            if (vc == 0) { 
                VPQSTrendHarmonicsSelector.Enabled = false;
                VPQSTrendHarmonicsSelector.Visible = false;
            }
            if (ic == 0) { 
                IPQSTrendHarmonicsSelector.Enabled = false;
                IPQSTrendHarmonicsSelector.Visible = false;
            }
            BackupForm();
        }

        /// <summary>
        /// Returns true only if every enabled selector accepted its part; a disabled selector
        /// counts as accepted.
        /// </summary>
        public bool SetTemplate(PowerView2.Elements.PQS.Selection.PQSTrendHarmonicSelection TheTemplate) {
            bool v = true;
            bool i = true;
            if (VPQSTrendHarmonicsSelector.Enabled) {
                v = VPQSTrendHarmonicsSelector.SetTemplate(TheTemplate.VState);
            }
            if (IPQSTrendHarmonicsSelector.Enabled) {
                i = IPQSTrendHarmonicsSelector.SetTemplate(TheTemplate.IState);
            }
            BackupForm();
            return (v && i);
        }

        private void HarmonicsForm_Load(object sender, EventArgs e) {
            RestoreForm();
            VPQSTrendHarmonicsSelector.Select();
        }

        private void HarmonicsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            OKButton.Select();
            // Cancel leaves Value at the last backed-up selection.
            if (DialogResult == System.Windows.Forms.DialogResult.OK) { BackupForm(); }
        }
    }
}
