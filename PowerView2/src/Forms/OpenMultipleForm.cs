using System.Windows.Forms;
using PowerView2.Constants;

namespace PowerView2.Forms
{
    /// <summary>
    /// Asks how several recordings are to be joined when they are opened together.
    /// </summary>
    public partial class OpenMultipleForm : Form
    {
        public OpenMultipleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The mode chosen.
        /// </summary>
        public OpenMultipleMode Mode
        {
            get { return (OpenMultipleMode)ModeComboBox.SelectedItem; }
        }

        /// <summary>
        /// Offers the modes of continuous or of non-continuous recordings, the first one selected.
        /// </summary>
        public void Supply(bool IsContinuous)
        {
            ModeComboBox.Items.Clear();
            ModeComboBox.Items.AddRange(IsContinuous ? OpenMultipleMode.ContinuousModes : OpenMultipleMode.NonContinuousModes);
            ModeComboBox.SelectedIndex = 0;
        }
    }
}
