/*
 * Dialog holding a maximum for the left (voltage) and right (current) scale, each either auto or
 * manual. Callers feed it auto values with SetAutoMinMax; these appear in a read-only box while
 * that side is on auto, and choosing Manual unlocks the box. Confirmed maxima are kept in currMaxL
 * and currMaxR, which only SetMax and OK set, and GetScales prefers them over the box text.
 */
using System;
using System.Windows.Forms;

namespace PowerView2
{
	public partial class VectorScaling : PopupForm
	{
        private double maxL;
        private double maxR;

        /// <summary>
        /// Zero until SetMax or OK stores a value; GetScales falls back to the box text whenever a
        /// stored value is 0 or below.
        /// </summary>
        private double currMaxL;
        private double currMaxR;

		public VectorScaling()
		{
			InitializeComponent();

            rightMax.SetSettings(true, false);
            leftMax.SetSettings(true, false);
		}

        public void SetAutoMinMax(double maxLeft, double maxRight)
        {
            maxL = maxLeft;
            maxR = maxRight;

            // The box follows the auto value only while auto is checked; a manual entry is left as
            // typed.
            if (leftAuto.Checked) leftMax.Text = maxL.ToString();
            if (rightAuto.Checked) rightMax.Text = maxR.ToString();
        }

        private void leftAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (leftAuto.Checked)
            {
                leftMax.Text = maxL.ToString();
                leftMax.ReadOnly = true;
            }
            else
            {
                leftMax.ReadOnly = false;
                leftMax.Focus();
            }
        }

        private void rightAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (rightAuto.Checked)
            {
                rightMax.Text = maxR.ToString();
                rightMax.ReadOnly = true;
            }
            else
            {
                rightMax.ReadOnly = false;
                rightMax.Focus();
            }
        }

        /// <summary>
        /// Get the stored scale maximum, or the value in the box when none is stored
        /// </summary>
        /// <param name="left"></param>
        /// <returns></returns>
        public double GetScales(Boolean left)
        {
            //Voltage
            if (left)
            {
                // E.g. after OK with 250 in the left box, 250 is returned even if the box is later
                // edited and the dialog cancelled.
                if (currMaxL > 0) return currMaxL;
                else return leftMax.getDouble();
            }
            //Current
            else
            {
                if (currMaxR > 0) return currMaxR;
                else return rightMax.getDouble();
            }
        }

        public Boolean isAuto(Boolean left)
        {
            if (left) return leftAuto.Checked;
            else return rightAuto.Checked;
        }

        public void SetAuto(Boolean auto, Boolean left)
        {
            if (left)
            {
                if (auto) leftAuto.Checked = true;
                else leftMan.Checked = true;
            }
            else
            {
                if (auto) rightAuto.Checked = true;
                else rightMan.Checked = true;
            }
        }

        public void SetMax(double max, Boolean left)
        {
            if (left) leftMax.Text = max.ToString("0.00");
            else rightMax.Text = max.ToString("0.00");

            // Both stored maxima are refreshed from both boxes, not only the side being set.
            currMaxL = leftMax.getDouble();
            currMaxR = rightMax.getDouble();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            currMaxL = leftMax.getDouble();
            currMaxR = rightMax.getDouble();

            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
