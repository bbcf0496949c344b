using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    /// <summary>
    /// Modal progress message shown while a background worker runs; Cancel asks that worker to stop.
    /// </summary>
    public partial class ProgressForm : Form
    {
        /// <summary>
        /// The last message reported; kept so a report made before the form is shown appears once it is.
        /// </summary>
        private volatile string m_Message = string.Empty;

        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The worker whose work this form shows; Cancel requests its cancellation.
        /// </summary>
        public BackgroundWorker AssociatedBackgroundWorker { get; set; }

        /// <summary>
        /// Shows a message. May be called from any thread.
        /// </summary>
        public void Report(string TheMessage)
        {
            m_Message = TheMessage;
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)ShowMessage);
            }
        }

        private void ShowMessage()
        {
            MessageLabel.Text = m_Message;
        }

        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            QuitButton.Enabled = AssociatedBackgroundWorker != null && AssociatedBackgroundWorker.WorkerSupportsCancellation;
            ShowMessage();
        }

        private void QuitButton_Click(object sender, EventArgs e)
        {
            QuitButton.Enabled = false;
            AssociatedBackgroundWorker.CancelAsync();
            MessageLabel.Text = "Cancelling...";
        }

        /// <summary>
        /// The user cannot close the form while the work runs; it closes when the work is done.
        /// Close() also reports UserClosing, so the worker's state tells the two apart: the
        /// completed handler that closes the form runs once the worker is no longer busy.
        /// </summary>
        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = e.CloseReason == CloseReason.UserClosing && AssociatedBackgroundWorker != null && AssociatedBackgroundWorker.IsBusy;
        }
    }
}
