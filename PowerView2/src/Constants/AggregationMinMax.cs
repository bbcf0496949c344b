#region Using Directives

using System;

#endregion

namespace PowerView2.Constants
{
    /* ==================================================== */

    public static class AggregationMinMax
    {
        /// <summary>
        /// Min/max aggregation exists only in aggregation mode with a real period. Allow can veto
        /// the result.
        /// </summary>
        public static Boolean IsAvailable(HarmonicMode Mode, AggregationPeriod Period, Boolean Allow = true)
        {
            return (Mode == HarmonicMode.Aggregation && Period != null && Period != AggregationPeriod.None) && Allow;
        }

        public static Boolean IsAvailable(Boolean Interharmonics, AggregationPeriod Period, Boolean Allow = true)
        {
            // This overload can never return true: interharmonics and regular harmonics both map to
            // Normal, never to Aggregation.
            return IsAvailable(HarmonicMode.Normal, Period, Allow);
        }
    }

    /* ==================================================== */
}
