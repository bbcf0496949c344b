using System;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Helps with application execution.
    /// </summary>
    public static class ExecutionHelper
    {
        #region METHODS

        #region Public Methods

        /// <summary>
        /// Executes the work action.
        /// </summary>
        /// <param name="Work">The work to do.</param>
        public static void Execute(Action Work)
        {
            // Cancellation is swallowed quietly; every other exception still reaches the caller.
            try
            {
                Work();
            }
            catch (OperationCanceledException) { }
        }

        #endregion

        #endregion
    }
}
