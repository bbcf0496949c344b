/*
 * Runs a modal dialog for choosing harmonic and interharmonic ranges and whether odd and even
 * harmonics are included. The chosen values live in the public properties, not in the controls.
 * Before the dialog is shown, SupplyHeader or SupplySettings fills those properties, and whichever
 * runs last decides what is shown. On Load, RestoreForm copies the properties into the controls. A
 * close with OK copies the controls back through BackupForm, and UpdateSettings then writes the
 * properties into the caller's float array.
 */
using System;
using System.Windows.Forms;
using PQProFramework.Data.Info;

namespace PowerView2.Forms.IEC
{
    public partial class IECHarmonicsForm : Form
    {
        #region "Constants"

        /// <summary>
        /// Appended in parentheses to the group box captions by Initialize.
        /// </summary>
        public const string HarmonicLabel = "Gsg";
        public const int HarmonicMinimum = 1;
        /// <summary>
        /// Caps the upper harmonic limit that SupplyHeader computes from the samples per cycle.
        /// </summary>
        public const int HarmonicMaximum = 50;

        public const string InterharmonicLabel = "Cisg";
        public const int InterharmonicMinimum = 0;
        /// <summary>
        /// Caps the upper interharmonic limit in SupplyHeader, one below the harmonic cap.
        /// </summary>
        public const int InterharmonicMaximum = 49;

        #endregion

        #region "Properties"

        /// <summary>
        /// These change only through SupplyHeader, SupplySettings or an OK close, so a cancelled
        /// dialog leaves the previous values in place.
        /// </summary>
        public bool HarmonicIncludeOdd { get; private set; }
        public bool HarmonicIncludeEven { get; private set; }
        public int HarmonicLValue { get; private set; }
        public int HarmonicRValue { get; private set; }

        public int InterharmonicLValue { get; private set; }
        public int InterharmonicRValue { get; private set; }
        #endregion

        #region "Delegates and Events"

        #endregion

        #region "Fields"
        #endregion

        #region "Methods"

        #region "Constructor"

        public IECHarmonicsForm()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region "Initialize"

        private void Initialize()
        {
            HarmonicsGroupBox.Text = string.Format("Harmonics ({0})", HarmonicLabel);
            HarmonicsLNumberTextBox.SetSettings(false, false);
            HarmonicsRNumberTextBox.SetSettings(false, false);

            InterharmonicsGroupBox.Text = string.Format("Interharmonics ({0})", InterharmonicLabel);
            InterharmonicsLNumberTextBox.SetSettings(false, false);
            InterharmonicsRNumberTextBox.SetSettings(false, false);
        }

        /// <summary>
        /// Reads the controls into the properties, parsing each number box with getInt.
        /// </summary>
        private void BackupForm()
        {
            HarmonicIncludeOdd = HarmonicsOddCheckBox.Checked;
            HarmonicIncludeEven = HarmonicsEvenCheckBox.Checked;
            HarmonicLValue = HarmonicsLNumberTextBox.getInt();
            HarmonicRValue = HarmonicsRNumberTextBox.getInt();

            InterharmonicLValue = InterharmonicsLNumberTextBox.getInt();
            InterharmonicRValue = InterharmonicsRNumberTextBox.getInt();
        }

        /// <summary>
        /// Number properties are shown as plain decimal text, so they can be read back by
        /// BackupForm.
        /// </summary>
        private void RestoreForm()
        {
            HarmonicsOddCheckBox.Checked = HarmonicIncludeOdd;
            HarmonicsEvenCheckBox.Checked = HarmonicIncludeEven;
            HarmonicsLNumberTextBox.Text = HarmonicLValue.ToString();
            HarmonicsRNumberTextBox.Text = HarmonicRValue.ToString();

            InterharmonicsLNumberTextBox.Text = InterharmonicLValue.ToString();
            InterharmonicsRNumberTextBox.Text = InterharmonicRValue.ToString();
        }

        #endregion

        #region "Data Methods"

        /// <summary>
        /// Upper limits come from half the samples per cycle minus one, then capped. With 128
        /// samples, 63 becomes 50 for harmonics and 49 for interharmonics. With 64 samples, both
        /// limits are 31. The limits become the button captions and the range values, and odd-only
        /// is set as the default.
        /// </summary>
        public void SupplyHeader(HeadersInfoBase TheHeader)
        {
            int samps = TheHeader.NumSamplesPerCycle;
            int leftH = 1;
            int rightH = Math.Min(samps / 2 - 1, IECHarmonicsForm.HarmonicMaximum);

            int leftC = 0;
            int rightC = Math.Min(samps / 2 - 1, IECHarmonicsForm.InterharmonicMaximum);

            this.HarmonicsLButton.Text = leftH.ToString();
            this.HarmonicsRButton.Text = rightH.ToString();

            this.InterharmonicsLButton.Text = leftC.ToString();
            this.InterharmonicsRButton.Text = rightC.ToString();

            HarmonicIncludeOdd = true;
            HarmonicIncludeEven = false;

            HarmonicLValue = leftH;
            HarmonicRValue = rightH;

            InterharmonicLValue = leftC;
            InterharmonicRValue = rightC;
        }

        /// <summary>
        /// Reads indexes 18 to 21 and 26 to 27, so the array needs at least 28 elements. Any
        /// nonzero flag counts as true, and float values are rounded to whole numbers.
        /// </summary>
        public void SupplySettings(float[] TheSettings)
        {
            HarmonicIncludeOdd = Convert.ToBoolean(TheSettings[18]);
            HarmonicIncludeEven = Convert.ToBoolean(TheSettings[19]);
            HarmonicLValue = Convert.ToInt32(TheSettings[20]);
            HarmonicRValue = Convert.ToInt32(TheSettings[21]);

            InterharmonicLValue = Convert.ToInt32(TheSettings[26]);
            InterharmonicRValue = Convert.ToInt32(TheSettings[27]);
        }

        /// <summary>
        /// Writes the same indexes that SupplySettings reads, with each flag stored as 1 or 0.
        /// </summary>
        public void UpdateSettings(float[] TheSettings)
        {
            TheSettings[18] = Convert.ToSingle(HarmonicIncludeOdd);
            TheSettings[19] = Convert.ToSingle(HarmonicIncludeEven);
            TheSettings[20] = Convert.ToSingle(HarmonicLValue);
            TheSettings[21] = Convert.ToSingle(HarmonicRValue);

            TheSettings[26] = Convert.ToSingle(InterharmonicLValue);
            TheSettings[27] = Convert.ToSingle(InterharmonicRValue);
        }

        #endregion

        #region "Event Handlers"

        private void IECHarmonicsForm_Load(object sender, EventArgs e)
        {
            RestoreForm();
            HarmonicsGroupBox.Select();
        }

        private void IECHarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moves focus off whichever field was being edited before the values are read.
            OKButton.Select();

            if (DialogResult == DialogResult.OK)
            {
                BackupForm();
            }
        }

        /// <summary>
        /// Each limit button copies its own caption, set in SupplyHeader, into the number box
        /// beside it.
        /// </summary>
        private void HarmonicsLButton_Click(object sender, EventArgs e)
        {
            HarmonicsLNumberTextBox.Text = HarmonicsLButton.Text;
        }

        private void HarmonicsRButton_Click(object sender, EventArgs e)
        {
            HarmonicsRNumberTextBox.Text = HarmonicsRButton.Text;
        }

        private void InterharmonicsLButton_Click(object sender, EventArgs e)
        {
            InterharmonicsLNumberTextBox.Text = InterharmonicsLButton.Text;
        }

        private void InterharmonicsRButton_Click(object sender, EventArgs e)
        {
            InterharmonicsRNumberTextBox.Text = InterharmonicsRButton.Text;
        }

        #endregion

        #endregion
    }
}
