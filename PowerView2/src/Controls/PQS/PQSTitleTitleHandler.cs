using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Controls.TextBoxes;
using PowerView2.Elements.PQS.Page.Specific;
using PowerView2.Elements.PQS.Page;

namespace PowerView2.Controls.PQS
{
    /// <summary>
    /// PQSTitleTitleHandler
    /// 
    /// Handles the Title text box input into PQS reports.
    /// </summary>
    public partial class PQSTitleTitleHandler : UserControl
    {
        /// <summary>
        /// The report title; it is checked by PQSStandardPage.VerifyTitle, not by the title-page
        /// text rule.
        /// </summary>
        public String Title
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
        /// Initializes a new instance of the <see cref="PQSTitleTitleHandler"/> class.
        /// </summary>
        public PQSTitleTitleHandler()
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
            // The title follows the standard page's title rule, which differs from the check the
            // other title-page text fields use.
            e.Cancel = !PQSStandardPage.VerifyTitle(MainAdvancedTextBox.Text);
        }
    }
}
