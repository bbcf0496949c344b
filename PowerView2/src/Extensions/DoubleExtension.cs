using System;
using PQProFramework.Helpers;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the Double structure.
    /// </summary>
    public static class DoubleExtension
    {
        /// <summary>
        /// Reads the given value as days since TimeHelper.BASE_DATE (a graph's time axis value).
        /// </summary>
        /// <param name="source">The days offset.</param>
        /// <returns>The time it stands for.</returns>
        public static DateTime FromDaysOffset(this double source)
        {
            return TimeHelper.FromDaysOffset(source);
        }
    }
}
