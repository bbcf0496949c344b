/*
 * Dialog that sets the x axis of a harmonics plot. It lets the user choose which cycles to
 * analyse, the harmonic or frequency resolution, and the displayed range. SetInitial must run
 * before ShowForm. It fills the form and stores the per-record cycle count, the continuous flag
 * and a frequency multiplier. The numWave and resolution boxes are linked through that multiplier,
 * so editing either box rewrites the other. The OK handler checks the cycle window and closes the
 * dialog only when the window is valid. The caller then reads the chosen values through the Get
 * methods.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PowerView2.EventRecords;
using PowerView2.Interfaces;

namespace PowerView2
{
    public partial class RegularHarmonicXAxisForm : Form, IHarmonicXAxisForm
    {

        /// <summary>
        /// Cycles per record, as passed to SetInitial. In non-continuous mode the OK check treats
        /// it as the limit for the window; the local of the same name in button1_Click hides it.
        /// </summary>
        double numWaves;
        double totalWaves;
        bool cont;
        /// <summary>
        /// Multiplier from harmonic spacing to axis units. It is 1 on a harmonic-number axis and
        /// the rounded fundamental in Hz on a frequency axis. The resolution link and the max-range
        /// button both scale by it.
        /// </summary>
        int freq;
        public RegularHarmonicXAxisForm()
        {
            InitializeComponent();

            // Defaults for the boxes; SetInitial applies its own settings to each of them again.
            start.SetSettings(true, false);
            end.SetSettings(true, false);

            numWave.Text = "1";
            numWave.SetSettings(false, false);

            startWave.Text = "0";
            startWave.SetSettings(true, false);

            resolution.SetSettings(true, false);

        }

        /// <summary>
        /// harm picks a harmonic-number axis or a frequency axis in Hz. In continuous mode the
        /// cycle window may span records; otherwise it must stay inside one record. The start
        /// record, the multiple rule and the event record are not used by trend harmonics.
        /// </summary>
        public void SetInitial(double begin, double finish, bool harm, double waves, bool continuous, int startRecord, int numRecords, int samples, double frequency, bool numWaveMustBeMultiple, EventRecord eventRecord)
        {
            System.Resources.ResourceManager res = PowerView2.English.ResourceManager;

            numWaves = waves;
            cont = continuous;
            if (harm)
            {
                label1.Text = res.GetString("HarmNum");
                freq = 1;

                start.SetSettings(true, false);
                end.SetSettings(true, false);
            }
            else
            {
                label1.Text = res.GetString("FRQ")+" (Hz):";
                label6.Text = res.GetString("FreqRes");
                label7.Text = res.GetString("FreqRange");
                // Rounded to whole Hz, so a fundamental of 59.7 gives freq 60, and every
                // resolution and maximum built from it is a multiple of 60.
                freq = (int)Math.Round(frequency);
                label1.Location = new System.Drawing.Point(49, 121);

                start.SetSettings(false, false);
                end.SetSettings(false, false);
            }

            start.Text = begin.ToString();
            end.Text = finish.ToString();

            numWave.SetSettings(false, false, 3);

            startWave.SetSettings(true, false, 6);
            resolution.SetSettings(true, false);

            // In continuous mode the window may cover all records, so the total is records times
            // whole cycles per record: 5 records of 10 cycles give 50. Otherwise the total is a
            // single record's count.
            if (continuous)
            {
                totalWaves = numRecords * (int)waves;
                label3.Text = res.GetString("TotalCycles");
                label3.Location = new System.Drawing.Point(63,9);
            }
            else
            {
                totalWaves = waves;
            }

            minButt.Text = "0";
            resolution.Text = "1";
            // Integer division happens first. With 256 samples and freq 60 this gives 128 * 60 =
            // 7680. On a harmonic axis (freq 1) it gives 128.
            maxButt.Text = ((samples / 2) * freq).ToString("0");
            if (harm)
            {
                end.Text = finish.ToString("0.000");
            }
            else
            {
                end.Text = finish.ToString("0");
            }

            totalWave.Size = resolution.Size;
            totalWave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            totalWave.Text = totalWaves.ToString();

            // With one cycle per record there is no cycle window to choose. The cycle boxes become
            // read-only and borderless, and the range is shown as whole numbers.
            if (waves == 1)
            {
                resolution.ReadOnly = true;
                resolution.BorderStyle = System.Windows.Forms.BorderStyle.None;

                numWave.ReadOnly = true;
                numWave.BorderStyle = System.Windows.Forms.BorderStyle.None;

                startWave.ReadOnly = true;
                startWave.BorderStyle = System.Windows.Forms.BorderStyle.None;

                
                start.SetSettings(false, false);
                end.SetSettings(false, false);
                start.Text = begin.ToString("0");
                end.Text = finish.ToString("0");
            }

            // The numWave links are attached here rather than in the constructor. Each call to
            // SetInitial adds them again.
            numWave.Leave += new EventHandler(numWave_Leave);
            numWave.KeyDown += new KeyEventHandler(numWave_KeyDown);

        }

        void numWave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                numWave_Leave(numWave, EventArgs.Empty);
            }
        }

        void numWave_Leave(object sender, EventArgs e)
        {
            // Resolution is freq divided by the cycle count, with three decimals: 4 cycles at freq
            // 60 give 15.000.
            resolution.Text = (1.0f / numWave.getInt()*freq).ToString("0.000");
            // A single cycle gives exactly freq, so it is shown as a whole number.
            if (numWave.getInt() == 1)
            {
                resolution.Text = freq.ToString("0");
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowForm returns Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string message = "";
            System.Resources.ResourceManager res = PowerView2.English.ResourceManager;

            double start = startWave.getDouble();
            int numWaves = numWave.getInt();

            // The checks run in order and the first failure sets the message. The third and fourth
            // checks apply only in continuous mode.
            if (numWaves < 1)
            {
                message = res.GetString("NumHarmCycleOver0");
            }
            else if(!cont && (start % this.numWaves) + numWaves > this.numWaves)
            {
                // The start is reduced modulo cycles per record. With 10 per record, start 12 and
                // 9 cycles give 2 + 9 = 11 > 10, so the window would cross a record boundary.
                message = res.GetString("CyclesNotOverPerRecord");
            }
            else if(cont && start + numWaves > Convert.ToInt32(totalWave.Text))
            {
                // The limit is parsed back from the totalWave label text, not taken from the
                // totalWaves field.
                message = res.GetString("CyclesNotOverTotal");
            }
            else if (cont && numWaves > 120)
            {
                message = res.GetString("CyclesLessThan120");
            }

            // On any message the dialog stays open, so the user can correct the values and press
            // OK again.
            if (message.Length == 0)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(message);
            }
        }

        public void SetWaves(double begin, int numWaves)
        {
            numWave.Text = numWaves.ToString();
            startWave.Text = begin.ToString();

            // Recomputes the resolution box so it matches the new cycle count.
            numWave_Leave(numWave, EventArgs.Empty);
        }

        /// <summary>
        /// Trend harmonics have no interharmonics, so wantInterharmonics is not used.
        /// </summary>
        public void SetWaves(double begin, int numWaves, bool wantInterharmonics)
        {
            SetWaves(begin, numWaves);
        }

        public void HideStartWave()
        {
            // Hiding only affects display; GetStartWave still returns the box's value.
            label4.Visible = false;
            startWave.Visible = false;
        }

        public bool Interharmonics()
        {
            return false;
        }

        public DialogResult ShowForm()
        {
            return ShowDialog();
        }

        public double GetStartWave()
        {
            return (startWave.getDouble());
        }

        public int GetNumWave()
        {
            return (numWave.getInt());
        }

        public double GetStartHarm()
        {
            return (start.getDouble());
        }

        public double GetEndHarm()
        {
            return (end.getDouble());
        }

        private void resolution_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                resolution_Leave(resolution, EventArgs.Empty);
            }
        }

        private void resolution_Leave(object sender, EventArgs e)
        {

            if (numWaves == 1)
            {
                // Cycle count is freq divided by resolution, rounded to a whole number. At freq
                // 60, a resolution of 7 gives 8.57, shown as 9.
                numWave.Text = ((1.0 / (resolution.getDouble() / freq))).ToString("0");
            }
            else
            {
                numWave.Text = ((1.0 / (resolution.getDouble() / freq))).ToString("0");
            }

            // Feeding the rounded count back snaps resolution to an achievable value: 9 cycles
            // give 60 / 9 = 6.667.
            numWave_Leave(numWave, EventArgs.Empty);
        }

        private void minButt_Click(object sender, EventArgs e)
        {
            // Both range buttons copy their own captions, set in SetInitial, into the range boxes.
            start.Text = minButt.Text;
        }

        private void maxButt_Click(object sender, EventArgs e)
        {
            end.Text = maxButt.Text;
        }
    }
}
