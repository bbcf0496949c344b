using System;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Edits the user PT and CT ratios of a recording (primary:secondary for the voltage and
    /// current channels and for channel 4) and shows the external ratios from its header.
    /// </summary>
    public partial class PTCTForm : Form
    {
        private static readonly string[] RowNames = { "PT", "CT", "PT (Ch 4)", "CT (Ch 4)" };

        /// <summary>
        /// Primary and secondary boxes, in the order of the factors array: PT, CT, PT4, CT4.
        /// </summary>
        private readonly NumericUpDown[] FactorBoxes = new NumericUpDown[8];

        /// <summary>
        /// The file type of the recording (a <see cref="PQProFramework.Data.Info.FileType"/> value).
        /// </summary>
        public int FileType { get; private set; }

        public PTCTForm(int TheFileType)
        {
            InitializeComponent();
            FileType = TheFileType;
            for (int i = 0; i < FactorBoxes.Length; i++)
            {
                if (i % 2 == 0)
                {
                    FactorsTableLayoutPanel.Controls.Add(new Label { Text = RowNames[i / 2] + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, i / 2 + 1);
                }
                FactorBoxes[i] = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Width = 90 };
                FactorsTableLayoutPanel.Controls.Add(FactorBoxes[i], i % 2 + 1, i / 2 + 1);
            }
        }

        /// <summary>
        /// Fills the boxes from the eight factors (PT primary, PT secondary, CT primary, CT
        /// secondary, then the same for channel 4).
        /// </summary>
        public void SetFactors(int[] TheFactors)
        {
            for (int i = 0; i < FactorBoxes.Length; i++)
            {
                FactorBoxes[i].Value = Math.Max(1, TheFactors[i]);
            }
        }

        /// <summary>
        /// Shows the external PT and CT ratios (PT primary, PT secondary, CT primary, CT secondary).
        /// </summary>
        public void setExtFactors(int[] TheExtFactors)
        {
            ExternalLabel.Text = String.Format("External PT {0}:{1}, external CT {2}:{3}", TheExtFactors[0], TheExtFactors[1], TheExtFactors[2], TheExtFactors[3]);
        }

        /// <summary>
        /// The eight factors entered, in the order SetFactors takes them.
        /// </summary>
        public int[] GetFactors()
        {
            return Array.ConvertAll(FactorBoxes, Box => (int)Box.Value);
        }
    }
}
