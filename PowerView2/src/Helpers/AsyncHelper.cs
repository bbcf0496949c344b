using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    /// <summary>
    /// A class that provides support for performing asynchronous tasks in a synchronous manner.
    /// However, this class does not block the main thread.
    /// </summary>
    public static class AsyncHelper
    {
        #region FIELDS

        private static Action Task;
        private static Exception Error;

        #endregion

        #region METHODS

        #region Public Methods

        /// <summary>
        /// Throws an InvalidOperationException if called while work is running.
        /// </summary>
        /// <param name="TheTask">The task to work on.</param>
        public static void Work(Action TheTask)
        {
            // Only one task may run at a time because the task and its error live in static fields
            // shared by every caller.
            if (Task != null)
            {
                throw new InvalidOperationException(@"The worker is already running.");
            }

            Task = TheTask;
            Error = null;

            BackgroundWorker Worker = new BackgroundWorker();
            Worker.WorkerSupportsCancellation = true;
            Worker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);

            Worker.RunWorkerAsync();

            // Pumping messages keeps the UI responsive while waiting, but it also lets UI events
            // re-enter this method, which the check above rejects.
            while (Worker.IsBusy)
            {
                Application.DoEvents();
            }

            // Cleared before rethrowing so that a failed task does not block later calls.
            Task = null;

            if (Error != null)
            {
                // Rethrows the background exception on the caller's thread with its original stack
                // trace preserved.
                ExceptionDispatchInfo.Capture(Error).Throw();
            }
        }

        #endregion

        #region Private Methods

        private static void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Task();
        }

        private static void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs before IsBusy turns false, so Error is set before the wait loop ends.
            Error = e.Error;
        }

        #endregion

        #endregion
    }
}
