using System;
using System.Windows.Forms;

namespace PowerView2
{
    /// <summary>
    /// Options of the vector tab: whether angles are referred to a zero reference (for continuous
    /// recordings with GPS time stamps).
    /// </summary>
    public partial class VectorOptionsGroupBox : GroupBox
    {
        private readonly Action<bool> ZeroRefAngleChanged;

        /// <summary>
        /// TheZeroRefAngleChanged gets the state of the box whenever it changes.
        /// </summary>
        public VectorOptionsGroupBox(Action<bool> TheZeroRefAngleChanged)
        {
            InitializeComponent();
            ZeroRefAngleChanged = TheZeroRefAngleChanged;
        }

        private void ZeroRefAngleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ZeroRefAngleChanged(ZeroRefAngleCheckBox.Checked);
        }
    }
}
