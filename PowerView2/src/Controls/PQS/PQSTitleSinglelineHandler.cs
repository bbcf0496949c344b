using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Controls.TextBoxes;
using PowerView2.Elements.PQS.Page.Specific;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// PQSTitleSinglelineHandler
    /// 
    /// Handles single line text input into PQS reports.
    /// </summary>
    public partial class PQSTitleSinglelineHandler : UserControl
    {
        /// <summary>
        /// Single-line text for the title page, checked by the same rule the multi-line handler
        /// uses.
        /// </summary>
        public string Singleline
        {
            get
            {
                return MainAdvancedTextBox.Text;
            }
            set
            {
                MainAdvancedTextBox.Text = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PQSTitleSinglelineHandler"/> class.
        /// </summary>
        public PQSTitleSinglelineHandler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Verifying event of the MainAdvancedTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void MainAdvancedTextBox_Verifying(object sender, CancelEventArgs e)
        {
            // Uses the same check as the multi-line handler, so both kinds of field accept the
            // same text.
            e.Cancel = !PQSTitlePage.VerifyText(MainAdvancedTextBox.Text);
        }
    }
}
