/*
 * Defines the fixed set of aggregation periods, each a display name paired with a duration, as
 * shared instances built once by a private constructor. GetPeriods filters that set against an
 * interval in seconds and FindPeriod maps a duration back to its instance. Because no other
 * instances can exist, callers can compare periods by reference against the static fields, as
 * AggregationMinMax does with None.
 */
#region Using Directives

using System;
using System.Linq;

using System.Collections.Generic;

#endregion

namespace PowerView2.Constants
{
    /* ==================================================== */

    public class AggregationPeriod
    {
        public const String NoneName = "None";
        public const String _3SecondsName = "3 seconds";
        public const String _1MinuteName = "1 minute";
        public const String _10MinutesName = "10 minutes";

        public static readonly AggregationPeriod None = new AggregationPeriod(NoneName, TimeSpan.Zero);
        public static readonly AggregationPeriod _3Seconds = new AggregationPeriod(_3SecondsName, new TimeSpan(0, 0, 3));
        public static readonly AggregationPeriod _1Minute = new AggregationPeriod(_1MinuteName, new TimeSpan(0, 1, 0));
        public static readonly AggregationPeriod _10Minutes = new AggregationPeriod(_10MinutesName, new TimeSpan(0, 10, 0));

        /// <summary>
        /// Order here is the order GetPeriods returns, with None first.
        /// </summary>
        private static readonly AggregationPeriod[] Periods = { None, _3Seconds, _1Minute, _10Minutes };

        /* ================================================ */

        private readonly String _Name;
        public String Name
        {
            get
            {
                return _Name;
            }
        }

        private readonly TimeSpan _Length;
        public TimeSpan Length
        {
            get
            {
                return _Length;
            }
        }

        /* ================================================ */

        private AggregationPeriod(String TheName, TimeSpan TheLength)
        {
            _Name = TheName;

            _Length = TheLength;
        }

        /* ================================================ */

        public override String ToString()
        {
            return Name;
        }

        /* ================================================ */

        public static AggregationPeriod[] GetPeriods(Double TheInterval)
        {
            /* ============================================ */

            List<AggregationPeriod> Periods = new List<AggregationPeriod>();

            /* ============================================ */

            foreach (AggregationPeriod Period in AggregationPeriod.Periods)
            {
                // None skips the length test, so it appears in every result, even when the
                // interval exceeds every period length.
                if (Period != AggregationPeriod.None)
                {
                    // A period shorter than the interval is dropped, while an equal length stays.
                    // For an interval of 60, 3 seconds is dropped because 3 < 60, and 1 minute and
                    // 10 minutes remain, giving None, 1 minute, 10 minutes.
                    if (Period.Length.TotalSeconds < TheInterval)
                    {
                        continue; //Means not include
                    }
                }

                Periods.Add(Period); //None by Default
            }

            return Periods.ToArray();

            /* ============================================ */
        }

        /* ================================================ */

        public static AggregationPeriod FindPeriod(TimeSpan TheLength)
        {
            // Matches the TimeSpan exactly, so TimeSpan.Zero yields None. Array.Find returns null
            // when no period has this length, for example 5 minutes.
            return Array.Find<AggregationPeriod>(AggregationPeriod.Periods, 
                AggregationPeriod => AggregationPeriod.Length == TheLength);
        }

        /* ================================================ */
    }

    /* ==================================================== */
}
