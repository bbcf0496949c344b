using System;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Tells the user of an error that a tab caught while drawing its data, with the details
    /// below the message.
    /// </summary>
    public partial class ErrorForm : Form
    {
        public ErrorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the exception's message and its details in a modal dialog.
        /// </summary>
        public static void Show(Exception TheException)
        {
            using (ErrorForm Form = new ErrorForm())
            {
                Form.MessageLabel.Text = TheException.Message;
                Form.DetailsTextBox.Text = TheException.ToString();
                Form.ShowDialog();
            }
        }
    }
}
