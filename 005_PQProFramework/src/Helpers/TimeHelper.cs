using System;

namespace PQProFramework.Helpers
{
    public static class TimeHelper
    {
        /// <summary>
        /// Day 0 of the days offsets that graphs and exports use (the OLE automation date).
        /// </summary>
        public static readonly DateTime BASE_DATE = new DateTime(1899, 12, 30);
    }
}
