/*
 * Dialog that holds a UDF tab control. SetFile hands the file to the tab control and returns to
 * the first tab. Escape closes the form from any child control, because KeyPreview lets the form
 * handle key presses first.
 */
using System.Windows.Forms;

using PowerView2.Controls.UDF.Tab_Controls;

namespace PowerView2.Forms.UDF
{
    public partial class UDFAdjustmentsForm : Form
    {
        #region Constructors
        public UDFAdjustmentsForm()
        {
            InitializeComponent();
        }
        #endregion
        #region Methods
        public void SetFile(FileBase TheFile)
        {
            // Copy
            MainUDFTabControl.SetFile(TheFile);

            // First TAB
            MainUDFTabControl.SelectedIndex = 0;
        }
        #endregion
        #region Event Handler
        private void UDFAdjustmentsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        #endregion
    }
}
