/*
 * Lets the user pick voltage and current harmonics for a file in two selectors, and keeps the last
 * accepted choice in Selected. Supply loads both selectors and takes a first snapshot, Load writes
 * the snapshot back into the selectors, and closing with OK replaces the snapshot, so a cancelled
 * dialog leaves Selected as it was. Supply must run before the form is shown, because Load reads
 * Selected.
 */
using System;
using System.Windows.Forms;
using PowerView2.Controls;

namespace PowerView2.Forms
{
    public partial class HarmonicsForm : Form
	{
		public Harmonics Selected
		{
			get;
			set;
		}

		public HarmonicsForm()
		{
			InitializeComponent();
		}

		private void BackupForm()
		{ 
			Selected = new Harmonics(VHarmonicsSelector.Selected, 
				IHarmonicsSelector.Selected);
		}

		private void RestoreForm()
		{ 
			VHarmonicsSelector.Selected = Selected.VState;
			IHarmonicsSelector.Selected = Selected.IState;
		}

		public void Supply(FileBase TheFile, bool IsReport)
		{
			VHarmonicsSelector.Supply(TheFile, TheFile.GetNumVChan(), IsReport);
			IHarmonicsSelector.Supply(TheFile, TheFile.GetNumIChan(), IsReport);

			// A file with no channels of a kind hides that kind's selector.
			if (TheFile.GetNumVChan() == 0) VHarmonicsSelector.Visible = false;
			if (TheFile.GetNumIChan() == 0) IHarmonicsSelector.Visible = false;

			BackupForm();
		}

		private void HarmonicsForm_Load(object sender, System.EventArgs e)
		{
			RestoreForm();
			VHarmonicsSelector.Select();
		}

		private void HarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			OKButton.Select();

			if (DialogResult == DialogResult.OK) BackupForm();
		}

        public class Harmonics
        {
            public HarmonicsSelector.State VState { get; private set; }
            public HarmonicsSelector.State IState { get; private set; }

            public Harmonics(HarmonicsSelector.State TheVState, HarmonicsSelector.State TheIState)
            {
                VState = TheVState;
                IState = TheIState;
            }
        }
	}
}
