using System.Runtime.InteropServices;

namespace PQProFramework.Elements.UDF.Time_Adjust
{
    /// <summary>
    /// Contains UDF - Time Adjust section.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UDFTimeAdjustSection
    {
        public static readonly int Length = Marshal.SizeOf(typeof(UDFTimeAdjustSection));
        /// <summary>
        /// Value -1 marks a tick field as unset.
        /// </summary>
        public const long NULLTicks = -1;

        /// <summary>
        /// True if UDF - Time Adjust section is filled or available.
        /// Otherwise, false.
        /// </summary>
        public bool Available;

        /// <summary>
        /// Normal before-time adjust date and time.
        /// </summary>
        public long NormalTicks;

        /// <summary>
        /// Normal time shift for adjustment.
        /// </summary>
        public long NormalShiftTicks;

        /// <summary>
        /// GPS before-time adjust date and time.
        /// </summary>
        public long GPSTicks;

        /// <summary>
        /// GPS time shift for adjustment.
        /// </summary>
        public long GPSShiftTicks;
    }
}
