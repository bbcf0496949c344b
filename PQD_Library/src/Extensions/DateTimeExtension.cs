/*
 * Converts a DateTime into a CPQDIFTimeStamp object by splitting the time since Reference into
 * whole days and seconds into the day.
 */
using System;
using PQD_Library.Constants;

namespace PQD_Library.Extensions
{
    internal static class DateTimeExtension
    {
        #region Fields

        private static readonly DateTime Reference = new DateTime(1899, 12, 30, 0, 0, 0);
        private static readonly long SecondsPerDay = 86400;


        #endregion



        #region Methods
        public static dynamic ToCPQDIFTimeStamp(this DateTime source)
        {
            dynamic Stamp;

            TimeSpan TimeDifference = source - Reference;

            Stamp = Activator.CreateInstance(Library.CPQDIFTimeStamp);

            Stamp.day = (int) TimeDifference.TotalDays;
            // For example, 1.5 days after Reference gives day 1 and sec 129600 % 86400 = 43200.
            Stamp.sec = TimeDifference.TotalSeconds % SecondsPerDay;

            return Stamp;

        }

        #endregion
    }
}
