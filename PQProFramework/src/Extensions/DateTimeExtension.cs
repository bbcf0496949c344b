/*
 * Provides DateTime helpers for day offsets from TimeHelper.BASE_DATE, sub-second tick arithmetic,
 * week bounds and snapping to a tick grid.
 */
using System;
using PQProFramework.Helpers;

namespace PQProFramework.Extensions
{
    public static class DateTimeExtension
    {
        /// <summary>
        /// Returns fractional days, which are negative for times before BASE_DATE.
        /// </summary>
        public static double ToDaysOffset(this DateTime time)
        {
            return (time - TimeHelper.BASE_DATE).TotalDays;
        }

        public static DateTime AddSecondsHighResolution(this DateTime time, double seconds)
        {
            // One second is 10^7 ticks. Math.Round rounds halves to even, so 0.00000015 s is 1.5
            // ticks and rounds to 2.
            return time.AddTicks((long)Math.Round(1E7 * seconds));
        }

        public static double GetSecondsHighResolution(this DateTime time)
        {
            // Truncates to the start of the minute, so the result is in [0, 60) including
            // fractions.
            var Minute = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
            return (time - Minute).TotalSeconds;
        }

        public static DateTime AddMillisecondsHighResolution(this DateTime time, double milliseconds)
        {
            // One millisecond is 10^4 ticks, rounded to the nearest tick.
            return time.AddTicks((long)Math.Round(1E4 * milliseconds));
        }

        /// <summary>
        /// Obtain the Sunday that starts and the Saturday that ends the
        /// week containing ThisDateTime.
        /// </summary>
        /// <param name="ThisDateTime"></param>
        /// <param name="Sunday"></param>
        /// <param name="Saturday"></param>
        public static void ObtainWeekends(this DateTime ThisDateTime, out DateTime Sunday, out DateTime Saturday)
        {
            // Sunday is 0 in DayOfWeek, so a Wednesday (3) gives the Sunday 3 days earlier and the
            // Saturday 3 days later, both at midnight.
            Sunday = ThisDateTime.Date.AddDays(0 - (int)ThisDateTime.DayOfWeek);
            Saturday = ThisDateTime.Date.AddDays(6 - (int)ThisDateTime.DayOfWeek);
        }

        public static DateTime FloorToTicks(this DateTime ThisDateTime, long Ticks)
        {
            // Decimal division avoids the precision loss double would have with tick counts near
            // 6×10^17. With Ticks = 600000000, the result is the start of the minute.
            return new DateTime((long)Math.Floor(ThisDateTime.Ticks / (decimal)Ticks) * Ticks);
        }

        public static DateTime CeilToTicks(this DateTime ThisDateTime, long Ticks)
        {
            return new DateTime((long)Math.Ceiling(ThisDateTime.Ticks / (decimal)Ticks) * Ticks);
        }

        public static DateTime RoundToTicks(this DateTime ThisDateTime, long Ticks)
        {
            // Decimal Math.Round sends exact halves to the even multiple.
            return new DateTime((long)Math.Round(ThisDateTime.Ticks / (decimal)Ticks) * Ticks);
        }
    }
}
