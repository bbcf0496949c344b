/*
 * Gathers the harmonic report options for its ReportForm parent: voltage and/or current harmonics,
 * the harmonic range, the cycle count, the odd/even/interharmonic filters, angle display and the
 * I4 mode. The range and cycle count are kept as text in read-only text boxes that only code and
 * the RegularHarmonicXAxisForm dialog change. When hzCheck toggles, the range is converted between
 * harmonic order and Hz using the parent's Freq. GetMinHarm and GetMaxHarm turn Hz text back into
 * harmonic order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PowerView2.Constants;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;

namespace PowerView2.Controls.Report
{
    public partial class HarmonicsGroup : UserControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so any member that reads the
        /// parent needs the ReportForm constructor.
        /// </summary>
        private ReportForm m_Parent = null;

        public HarmonicsGroup()
        {
            InitializeComponent();
        }

        public HarmonicsGroup(ReportForm parent)
        {

            InitializeComponent();
            m_Parent = parent;

            // Add Quantities to Parent
            m_Parent.qtable.Add(vHarm.Name, new QuantityUUID(TabType.WAVEFORM, QUANTITY.VOLTAGE, QUALIFIER.HARMONICS, SECOND_QUALIFIER.MAGNITUDE, "Voltage Harmonics"));
            // GetQuantities looks these entries up again by the same checkbox names, so the keys
            // and the lookups must stay in step.
            m_Parent.qtable.Add(iHarm.Name, new QuantityUUID(TabType.WAVEFORM, QUANTITY.CURRENT, QUALIFIER.HARMONICS, SECOND_QUALIFIER.MAGNITUDE, "Current Harmonics"));

            hzCheck.CheckedChanged += new EventHandler(hzCheck_CheckedChanged);
            // The handler sets the odd/even/angle controls and the cycle count from
            // interHarmCheck's state each time vHarm's text changes.
            vHarm.TextChanged += new EventHandler(vHarm_TextChanged);
            // Only the low bound gets a value here. The high bound and cycle count stay empty
            // until SetMaxHarm and SetNumHarmCycles are called, and Convert throws FormatException
            // on empty text in the getters.
            harmLowLabel.Text = "0";

            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.WAVEFORM));
            I4Mode.SetComboBoxMode(I4ComboBox, I4Mode.Default);

            // The angle-mode radio buttons are hidden with relative angles selected, so
            // AreAnglesRelative returns true unless powAngles is checked from code.
            relAngles.Checked = true;
            relAngles.Visible = false;
            powAngles.Visible = false;
        }

        /// <summary>
        ///  Initialization of Controls with respect running on a Report or not
        /// </summary>
        public void Init()
        {
            // The I4 selector is hidden in reports and when I4Mode reports the combo box as
            // unusable for the current file.
            if ((m_Parent.IsReport) || (!I4Mode.IsComboBoxEnabled(AppContext.File, null)))
            {
                I4Label.Visible = false;
                I4ComboBox.Visible = false;
            }
        }

        /// <summary>
        /// Returns the selected Quantities
        /// </summary>
        public List<QuantityUUID> GetQuantities()
        {
            List<QuantityUUID> quantities = new List<QuantityUUID>();

            if (vHarm.Checked) { quantities.Add((QuantityUUID)m_Parent.qtable[vHarm.Name]); }
            if (iHarm.Checked) { quantities.Add((QuantityUUID)m_Parent.qtable[iHarm.Name]); }

            return quantities;
        }

        /// <summary>
        /// Minimum Harmonic
        /// </summary>
        public double GetMinHarm()
        {
            // The text holds Hz while hzCheck is checked. For example, with Freq 60, "300" is
            // returned as harmonic 5.0.
            if (hzCheck.Checked)
            {
                return (Convert.ToDouble(harmLowLabel.Text) / m_Parent.Freq);
            }
            else
            {
                return Convert.ToDouble(harmLowLabel.Text);
            }
        }

        public double GetMaxHarm()
        {
            if (hzCheck.Checked)
            {
                return (Convert.ToDouble(harmHighLabel.Text) / m_Parent.Freq);

            }
            else
            {
                return Convert.ToDouble(harmHighLabel.Text);
            }
        }

        public void SetMaxHarm(int harm)
        {
            harmHighLabel.Text = harm.ToString();
        }

        public void SetNumHarmCycles(int num)
        {
            CyclesLabel.Text = num.ToString();
        }

        public void SetInterHarmCheck(bool val)
        {
            interHarmCheck.Visible = val;
        }

        public bool GetInterHarmChecked()
        {
            return interHarmCheck.Checked;
        }

        public bool GetEvenChecked()
        {
            return evenCheck.Checked;
        }

        public bool GetOddChecked()
        {
            return oddCheck.Checked;
        }

        /// <summary>
        /// A checked interharmonics box makes both parities count as selected.
        /// </summary>
        public bool GetHarmOddEven(bool even)
        {
            if (even)
            {
                return (evenCheck.Checked || interHarmCheck.Checked);
            }
            else
            {
                return (oddCheck.Checked || interHarmCheck.Checked);
            }
        }

        

        public int GetNumHarmCycles()
        {
            // Throws on empty or non-integer text such as "2.5".
            return Convert.ToInt32(CyclesLabel.Text);
        }

        public bool GetHzChecked()
        {
            return hzCheck.Checked;
        }


        public bool AreAnglesRelative()
        {
            return relAngles.Checked;
        }

        public I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        public bool ShowAngles()
        {
            return angleBox.Checked;
        }

        private void hzCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Continuous files keep three decimals, while other files show whole numbers.
            string format = "0";
            if (AppContext.File.IsContinuous()) { format = "0.000"; };

            // hz.Visible records which unit the text holds, so the conversion runs only once per
            // real change of state.
            if (hzCheck.Checked && !hz.Visible)
            {
                hz.Visible = true;
                hz2.Visible = true;

                // Multiplies the order by the frequency. For example, with Freq 50, a max of "40"
                // becomes "2000".
                harmHighLabel.Text = (Convert.ToDouble(harmHighLabel.Text) * m_Parent.Freq).ToString(format);
                harmLowLabel.Text = (Convert.ToDouble(harmLowLabel.Text) * m_Parent.Freq).ToString(format);
            }
            else if (!hzCheck.Checked && hz.Visible)
            {
                hz.Visible = false;
                hz2.Visible = false;

                // Math.Round snaps Hz values to the nearest order using midpoint-to-even rounding.
                // With Freq 50, 125 Hz gives 2.5, which rounds to 2.
                harmHighLabel.Text = Math.Round(Convert.ToDouble(harmHighLabel.Text) / m_Parent.Freq).ToString(format);
                harmLowLabel.Text = Math.Round(Convert.ToDouble(harmLowLabel.Text) / m_Parent.Freq).ToString(format);
            }
        }

        private void changeHarmButton_Click(object sender, EventArgs e)
        {
            bool cont = AppContext.File.IsContinuous();
 
            int nWaves = AppContext.File.NumWavesPerRecord();

            double start = Convert.ToDouble(harmLowLabel.Text);
            double end = Convert.ToDouble(harmHighLabel.Text);
            int num_cyc = Convert.ToInt32(CyclesLabel.Text);

            // The dialog gets the range in whichever unit is shown, and this flag tells it which
            // one that is.
            bool isHarm = !hzCheck.Checked;

            using (RegularHarmonicXAxisForm form = new RegularHarmonicXAxisForm())
            {
                // Seeds the dialog with the current range, the file's waves per record and
                // continuity, and the parent's record, sample and frequency figures.
                form.SetInitial(start, end, isHarm, nWaves, cont, 0, m_Parent.NumRecords, m_Parent.NumSamples, m_Parent.Freq, false, null);
                form.HideStartWave();
                form.SetWaves(0d, num_cyc, false);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    string harm_format = "0";
                    if (AppContext.File.IsContinuous()) { harm_format = "0.000"; };

                    // Each value is written back only when the dialog is accepted. On Cancel the
                    // range and cycles stay as they were.
                    CyclesLabel.Text = form.GetNumWave().ToString();
                    int numCycles = Convert.ToInt16(CyclesLabel.Text) / m_Parent.NumWave;

                    harmHighLabel.Text = form.GetEndHarm().ToString(harm_format);
                    harmLowLabel.Text = form.GetStartHarm().ToString(harm_format);

                    if (hzCheck.Checked)
                    {
                        harmHighLabel.Text = harmHighLabel.Text;
                        harmLowLabel.Text = harmLowLabel.Text;
                    }
                }
            }

        }


        private void vHarm_TextChanged(object sender, EventArgs e)
        {
            // Interharmonics disable the odd/even and angle controls. Checking it clears them and
            // sets the cycle count to the parent's NumWave, and otherwise the count resets to "1".
            oddCheck.Enabled = !interHarmCheck.Checked;
            evenCheck.Enabled = !interHarmCheck.Checked;
            relAngles.Enabled = !interHarmCheck.Checked;
            powAngles.Enabled = !interHarmCheck.Checked;

            angleBox.Enabled = oddCheck.Enabled;

            if(interHarmCheck.Checked)
            {
                oddCheck.Checked = false;
                evenCheck.Checked = false;
                angleBox.Checked = false;

                CyclesLabel.Text = m_Parent.NumWave.ToString();
            }
            else
            {
                CyclesLabel.Text = "1";
            }
        }

        private void OddEven_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            // Keeps at least one parity selected. Unchecking Odd while Even is already unchecked
            // shows the error and re-checks Odd. That re-check fires this handler again, which
            // then finds the condition false.
            if(!oddCheck.Checked && !evenCheck.Checked)
            {
                MessageBox.Show(string.Format("At least one of the following must be checked: {0}, {1}", oddCheck.Text, evenCheck.Text), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                c.Checked = true;
            }
        }

    }
}
