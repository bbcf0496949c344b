using System.Runtime.InteropServices;

namespace PQProFramework.Elements.UDF.Phase_Swap
{
    /// <summary>
    /// Contains UDF - Phase Swap section.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UDFPhaseSwapSection
    {
        public static readonly int Length = Marshal.SizeOf(typeof(UDFPhaseSwapSection));

        /// <summary>
        /// True if UDF - Phase Swap section is filled or available.
        /// Otherwise, false.
        /// </summary>
        public bool Available;

        /// <summary>
        /// Voltage swap details.
        /// </summary>
        public UDFSwapDetails VSwapDetails;

        /// <summary>
        /// Current swap details.
        /// </summary>
        public UDFSwapDetails ISwapDetails;
    }
}
