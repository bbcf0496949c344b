using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Controls.TextBoxes;
using PowerView2.Elements.PQS.Page.Specific;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// PQSTitleMultilineHandler
    /// 
    /// Handles multiline text input into PQS reports.
    /// </summary>
    public partial class PQSTitleMultilineHandler : UserControl
    {
        /// <summary>
        /// Text placed in the report body; checked through PQSTitlePage.VerifyText when the box is
        /// verified.
        /// </summary>
        public string Multiline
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
        /// Initializes a new instance of the <see cref="PQSTitleMultilineHandler"/> class.
        /// </summary>
        public PQSTitleMultilineHandler()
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
            // Cancelling keeps the text box from accepting input that PQSTitlePage.VerifyText
            // rejects.
            e.Cancel = !PQSTitlePage.VerifyText(MainAdvancedTextBox.Text);
        }
    }
}
