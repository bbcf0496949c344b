using System.Windows.Forms;
using PowerView2.Constants;
using PQProFramework.Data;

namespace PowerView2.Forms.PQD
{
    /// <summary>
    /// Setup of the trend PQDIF export: the I4 mode.
    /// </summary>
    public partial class PQDTrendForm : Form
    {
        public PQDTrendForm()
        {
            InitializeComponent();
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.TREND));
            Value = I4Mode.Default;
        }

        /// <summary>
        /// The I4 mode accepted last; Cancel leaves it as it was.
        /// </summary>
        public I4Mode Value { get; private set; }

        /// <summary>
        /// Resets the mode to its default for a new file.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            Value = I4Mode.Default;
        }

        private void PQDTrendForm_Load(object sender, System.EventArgs e)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, Value);
        }

        private void PQDTrendForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK) Value = I4Mode.GetComboBoxMode(I4ComboBox);
        }
    }
}
