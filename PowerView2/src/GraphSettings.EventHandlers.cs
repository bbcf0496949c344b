/*
 * Event handlers for a settings popup form that keep groups of harmonic combo boxes in step, let
 * the user pick fonts and colours, and switch controls between interharmonic and period modes.
 * Each side (L and R) has one sync handler attached to all four of its harmonic combos. That
 * handler detaches itself before copying the sender's index, so the copies do not re-enter it. The
 * right-side radio handler detaches and reattaches the same handler, then rebuilds the pbs and
 * boxes fields. Font choices are kept in graphFont and databoxFont, and picture-box colours live
 * in each box's BackColor.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using PowerView2.Helpers;

namespace PowerView2
{
    public partial class GraphSettings : PopupForm
    {
        /// <summary>
        /// Shared by harm1L to harm4L: picking index 3 in harm2L sets all four combos to 3. The
        /// handler is removed first because each SelectedIndex assignment would otherwise raise it
        /// again recursively, and it is reattached at the end.
        /// </summary>
        private void harm1L_SelectedIndexChanged(Object sender, EventArgs e)
        {
            harm1L.SelectedIndexChanged -= harm1L_SelectedIndexChanged;
            harm2L.SelectedIndexChanged -= harm1L_SelectedIndexChanged;
            harm3L.SelectedIndexChanged -= harm1L_SelectedIndexChanged;
            harm4L.SelectedIndexChanged -= harm1L_SelectedIndexChanged;

            ComboBox combo = (ComboBox)sender;

            harm1L.SelectedIndex = combo.SelectedIndex;
            harm2L.SelectedIndex = combo.SelectedIndex;
            harm3L.SelectedIndex = combo.SelectedIndex;
            harm4L.SelectedIndex = combo.SelectedIndex;

            harm1L.SelectedIndexChanged += harm1L_SelectedIndexChanged;
            harm2L.SelectedIndexChanged += harm1L_SelectedIndexChanged;
            harm3L.SelectedIndexChanged += harm1L_SelectedIndexChanged;
            harm4L.SelectedIndexChanged += harm1L_SelectedIndexChanged;
        }

        /// <summary>
        /// The sync handler is detached on both branches but reattached only when the radio is
        /// unchecked. While it is checked, all four right selections are enabled and the combos
        /// change independently.
        /// </summary>
        private void oneChRadioR_CheckedChanged(Object sender, EventArgs e)
        {
            harm1R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;
            harm2R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;
            harm3R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;
            harm4R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;

            NumberRPanel.Enabled = oneChRadioR.Checked;

            if (oneChRadioR.Checked)
            {
                SetHarmonicSelection1R(true);
                SetHarmonicSelection2R(true);
                SetHarmonicSelection3R(true);
                SetHarmonicSelection4R(true);
            }
            else
            {
                // The && short-circuits, so RUsedDescriptor[n-1] is only read when
                // GetRAmountForHarmonics() is at least n. With an amount of 2, only selections 1
                // and 2 can be enabled, and then only if their descriptor flags are set.
                if (RUsedDescriptor.Length > 0)
                {
                    SetHarmonicSelection1R(GetRAmountForHarmonics() >= 1 && RUsedDescriptor[0]);
                    SetHarmonicSelection2R(GetRAmountForHarmonics() >= 2 && RUsedDescriptor[1]);
                    SetHarmonicSelection3R(GetRAmountForHarmonics() >= 3 && RUsedDescriptor[2]);
                    SetHarmonicSelection4R(GetRAmountForHarmonics() >= 4 && RUsedDescriptor[3]);
                }

                // Aligns the other combos to harm1R before syncing resumes, so all four start from
                // the same index.
                harm2R.SelectedIndex = harm1R.SelectedIndex;
                harm3R.SelectedIndex = harm1R.SelectedIndex;
                harm4R.SelectedIndex = harm1R.SelectedIndex;

                harm1R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
                harm2R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
                harm3R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
                harm4R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
            }
            // Recomputed after the selections change, on both branches.
            pbs = this.GetPictureBoxes();
            boxes = GetCheckBoxes();
        }

        /// <summary>
        /// Right-side counterpart of the left sync handler, attached to harm1R to harm4R and
        /// detached while it copies the sender's index.
        /// </summary>
        private void harm1R_SelectedIndexChanged(Object sender, EventArgs e)
        {
            harm1R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;
            harm2R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;
            harm3R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;
            harm4R.SelectedIndexChanged -= harm1R_SelectedIndexChanged;

            ComboBox combo = (ComboBox)sender;

            harm1R.SelectedIndex = combo.SelectedIndex;
            harm2R.SelectedIndex = combo.SelectedIndex;
            harm3R.SelectedIndex = combo.SelectedIndex;
            harm4R.SelectedIndex = combo.SelectedIndex;

            harm1R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
            harm2R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
            harm3R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
            harm4R.SelectedIndexChanged += harm1R_SelectedIndexChanged;
        }

        private void graphFontButton_Click(Object sender, EventArgs e)
        {
            // The dialog starts from the current graphFont; on Cancel, both the font and the
            // button text stay unchanged.
            FontDialog temp = new FontDialog();
            temp.Font = graphFont;

            if (temp.ShowDialog() == DialogResult.OK)
            {
                graphFont = temp.Font;
                // For example, Arial at 9 points shows as "Arial, 9 pts".
                graphFontButton.Text = String.Format("{0}, {1} pts", temp.Font.Name, temp.Font.SizeInPoints);
            }
        }

        private void databoxFontButton_Click(Object sender, EventArgs e)
        {
            FontDialog temp = new FontDialog();
            temp.Font = databoxFont;

            if (temp.ShowDialog() == DialogResult.OK)
            {
                databoxFont = temp.Font;
                databoxFontButton.Text = String.Format("{0}, {1} pts", temp.Font.Name, temp.Font.SizeInPoints);
            }
        }

        /// <summary>
        /// Shared colour picker for picture boxes. The dialog opens on the box's current colour
        /// with custom colours loaded from ColorHelper. Both the new colour and the edited custom
        /// colours are kept only on OK.
        /// </summary>
        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
            PictureBox pbox = (PictureBox)sender;

            colorDialog1.Color = pbox.BackColor;
            colorDialog1.CustomColors = ColorHelper.GetCustomColors();

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                pbox.BackColor = colorDialog1.Color;
                ColorHelper.WriteCustomColors(colorDialog1.CustomColors);
            }
        }

        private void GraphSettings_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Moving focus off the active control lets its Leave and validation events run before
            // the form closes.
            this.okButton.Select();
        }

        /// <summary>
        /// When checked, the resolution controls are shown and the period and min/max controls are
        /// hidden; when unchecked, the reverse. The resolution handler is called with null sender
        /// and args, so it must not use them.
        /// </summary>
        private void InterharmonicsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetMinMaxState();
            ResolutionLabel.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionLabel.Visible = ResolutionLabel.Enabled;
            ResolutionComboBox.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionComboBox.Visible = ResolutionComboBox.Enabled;
            PeriodLabel.Enabled = !InterharmonicsCheckBox.Checked;
            PeriodLabel.Visible = PeriodLabel.Enabled;
            PeriodComboBox.Enabled = !InterharmonicsCheckBox.Checked;
            PeriodComboBox.Visible = PeriodComboBox.Enabled;
            MinMaxCheckBox.Enabled = !InterharmonicsCheckBox.Checked;
            MinMaxCheckBox.Visible = MinMaxCheckBox.Enabled;
            ResolutionComboBox_SelectedIndexChanged(null, null);

            // PopulateForTrend runs only in period mode and only once a period is selected.
            if (!InterharmonicsCheckBox.Checked && PeriodComboBox.SelectedItem != null)
                PopulateForTrend(Code, 1, false);
        }

        /// <summary>
        /// Mirror of the left interharmonics handler for the right-side controls, passing CodeR and
        /// true to PopulateForTrend.
        /// </summary>
        private void InterharmonicsRCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetMinMaxRState();
            ResolutionRLabel.Enabled = InterharmonicsRCheckBox.Checked;
            ResolutionRLabel.Visible = ResolutionRLabel.Enabled;
            ResolutionRComboBox.Enabled = InterharmonicsRCheckBox.Checked;
            ResolutionRComboBox.Visible = ResolutionRComboBox.Enabled;
            PeriodRLabel.Enabled = !InterharmonicsRCheckBox.Checked;
            PeriodRLabel.Visible = PeriodRLabel.Enabled;
            PeriodRComboBox.Enabled = !InterharmonicsRCheckBox.Checked;
            PeriodRComboBox.Visible = PeriodRComboBox.Enabled;
            MinMaxRCheckBox.Enabled = !InterharmonicsRCheckBox.Checked;
            MinMaxRCheckBox.Visible = MinMaxRCheckBox.Enabled;
            ResolutionRComboBox_SelectedIndexChanged(null, null);

            if (!InterharmonicsRCheckBox.Checked && PeriodRComboBox.SelectedItem != null)
                PopulateForTrend(CodeR, 1, true);
        }

        protected override void Dispose(Boolean disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}
