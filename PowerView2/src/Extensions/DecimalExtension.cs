using System;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the Decimal structure.
    /// </summary>
    public static class DecimalExtension
    {
        /// <summary>
        /// Indicates whether or not the given value is integral (i.e., has no fractional part).
        /// </summary>
        /// <param name="source">The given value.</param>
        /// <returns>Whether or not the given value is integral.</returns>
        public static bool IsInteger(this decimal source)
        {
            // True only when the remainder by one is zero, so 3.0 passes and 3.5 fails.
            return ((source % 1.0M) == 0.0M);
        }
    }
}
