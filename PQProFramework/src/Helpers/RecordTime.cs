/*
 * A serializable pair of a DateTime and a flag marking it as valid GPS time; both fields are
 * public and mutable.
 */
using System;

namespace PQProFramework.Helpers
{
    [Serializable]
    public class RecordTime
    {
        public bool IsValidGPSTime;
        public DateTime Time;

        public RecordTime(bool isValidGPSTime, DateTime time)
        {
            IsValidGPSTime = isValidGPSTime;
            Time = time;
        }
    }
}
