/*
 * Adds microsecond access to TimeSpan, which counts 100-nanosecond ticks, ten to a microsecond.
 */
using PowerView2.Exceptions;
using System;

namespace PowerView2.Extensions
{
    public static class TimeSpanExtension
    {
        public const long MicrosecondsPerSecond = 1000000;
        public const long MicrosecondsPerMillisecond = 1000;
        public const long TicksPerMicrosecond = 10;

        public static int GetMicroseconds(this TimeSpan This)
        {
            // Decimal keeps the fraction exact: 12,345 ticks is 1.2345 ms, and the fraction .2345
            // times 1000 floors to 234 microseconds within the millisecond.
            decimal TicksPerMillisecond = (decimal)This.Ticks / TimeSpan.TicksPerMillisecond;
            decimal UnroundedMicrosecond = TicksPerMillisecond % 1.0m;
            int Microsecond = (int)Math.Floor(MicrosecondsPerMillisecond * UnroundedMicrosecond);

            return Microsecond;
        }

        public static double GetTotalMicroseconds(this TimeSpan This)
        {
            decimal UnroundedMicroseconds = (decimal)This.Ticks / TicksPerMicrosecond;
            double Microseconds = (double)UnroundedMicroseconds;

            return Microseconds;
        }
    }
}
