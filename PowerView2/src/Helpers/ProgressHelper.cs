using System;
using System.Linq;
using System.ComponentModel;

namespace PowerView2.Helpers
{
    /// <summary>
    /// Simple helper for reporting progress from BackgroundWorker
    /// </summary>
    public static class ProgressHelper
    {
        /// <summary>
        /// Reports progress from BackgroundWorker
        /// </summary>
        /// <param name="step">Current step</param>
        /// <param name="totalSteps">Total number of steps</param>
        /// <param name="onProgress">Callback that receives the progress percentage</param>
        public static void ReportProgress(int step, int totalSteps, Action<int> onProgress)
        {
            onProgress(GetProgressPercent(step, totalSteps));
        }

        /// <summary>
        /// Integer percent truncated toward zero, e.g. step 1 of 3 gives 33; totalSteps of 0 gives
        /// infinity or NaN, and casting that to int has no defined value.
        /// </summary>
        private static int GetProgressPercent(int step, int totalSteps)
        {
            return (int)(((double)step / (double)(totalSteps)) * 100.0);
        }
    }
}
