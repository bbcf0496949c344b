using System;
using PQProFramework.Data;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Extensions;

namespace PQProFramework.Helpers
{
    public static class TimeHelper
    {
        /// <summary>
        /// Day 0 of the days offsets that graphs and exports use (the OLE automation date).
        /// </summary>
        public static readonly DateTime BASE_DATE = new DateTime(1899, 12, 30);

        /// <summary>
        /// How a record's GPS time stamp can be used.
        /// </summary>
        public enum GPSTimestampType
        {
            /// <summary>No GPS receiver reported a fix.</summary>
            None,
            /// <summary>A fix with a date from 2000 on.</summary>
            Reliable_year2000,
            /// <summary>A fix whose date lies before 2000 (the receiver's default date, such as 1994).</summary>
            Unreliable_1994,
            /// <summary>A GPS mode value that the instrument does not define.</summary>
            Unexpected,
            /// <summary>A GPS date that is no calendar date.</summary>
            InvalidExtended
        }

        /// <summary>
        /// Minutes the instrument's clock runs ahead of UTC; GPS times are moved by it.
        /// </summary>
        public static Int16 TIMEZONE_OFFSET_MINUTES = 0;

        /// <summary>
        /// The inverse of DateTimeExtension.ToDaysOffset, to the nearest tick.
        /// </summary>
        public static DateTime FromDaysOffset(double days)
        {
            return BASE_DATE.AddTicks((long)Math.Round(days * TimeSpan.TicksPerDay));
        }

        /// <summary>
        /// GPS_PPS counts microseconds since the last pulse per second.
        /// </summary>
        public static double GetGPSMilliseconds(uint GPS_PPS)
        {
            return GPS_PPS / 1000.0;
        }

        /// <summary>
        /// The GPS date (UTC, whole seconds) plus the time since the pulse, moved to the instrument's
        /// time zone. Throws when the stamp is corrupted.
        /// </summary>
        public static RecordTime CreateGPSTime(DateTime gpsTime, uint GPS_PPS, PPS_Flag flag, GPSMode mode)
        {
            double Milliseconds = GetGPSMilliseconds(GPS_PPS);
            if (gpsTime == DateTime.MinValue || Milliseconds >= 1000.0)
            {
                throw new ArgumentOutOfRangeException("gpsTime", "Corrupted GPS time stamp");
            }
            bool IsValid = mode != GPSMode.Invalid && (flag & PPS_Flag.GPS_RD) != 0;
            return new RecordTime(IsValid, gpsTime.AddMinutes(TIMEZONE_OFFSET_MINUTES).AddMillisecondsHighResolution(Milliseconds));
        }

        public static GPSTimestampType GetGPSTimestampType(RMSRecordStructTSQ record)
        {
            if (record.GPSMode == GPSMode.Invalid)
            {
                return GPSTimestampType.None;
            }
            if (!Enum.IsDefined(typeof(GPSMode), record.GPSMode))
            {
                return GPSTimestampType.Unexpected;
            }
            DateTime GPSDate = record.GPSTime.GetDate();
            if (GPSDate == DateTime.MinValue)
            {
                return GPSTimestampType.InvalidExtended;
            }
            return GPSDate.Year < 2000 ? GPSTimestampType.Unreliable_1994 : GPSTimestampType.Reliable_year2000;
        }

        /// <summary>
        /// sampleRate is the time between samples in seconds.
        /// </summary>
        public static DateTime CalculateSampleTime(DateTime recordTime, int numSamplesPerCycle, int numWaves, int sampleNum, double sampleRate)
        {
            return recordTime.AddSecondsHighResolution(sampleNum * sampleRate);
        }
    }
}
