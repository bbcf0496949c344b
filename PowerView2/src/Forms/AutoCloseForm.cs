using System;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Shows a short message and closes by itself once <see cref="ExpireTime"/> has passed.
    /// </summary>
    public partial class AutoCloseForm : Form
    {
        public AutoCloseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The message shown.
        /// </summary>
        public string Message
        {
            get { return MessageLabel.Text; }
            set { MessageLabel.Text = value; }
        }

        /// <summary>
        /// Milliseconds the form stays open.
        /// </summary>
        public int ExpireTime
        {
            get { return ExpireTimer.Interval; }
            set { ExpireTimer.Interval = value; }
        }

        private void AutoCloseForm_Shown(object sender, EventArgs e)
        {
            ExpireTimer.Start();
        }

        private void ExpireTimer_Tick(object sender, EventArgs e)
        {
            ExpireTimer.Stop();
            DialogResult = DialogResult.OK;
        }
    }
}
