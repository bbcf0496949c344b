/*
 * Describes the fixed 512-byte little-endian layout of one TSS RMS record. It holds file and
 * record numbers and a date, then TSSMAMGroup values for period count, voltages, currents, THD and
 * unbalance. Per-phase power values, a CT rating and a CT indicator follow. GetCurrentFactor turns
 * the CT rating into a multiplier, and Length gives the marshalled record size.
 */
using PQProFramework.Data.HeaderStructs.TSS;
using System;
using System.Runtime.InteropServices;
using PQProFramework.Helpers;

namespace PQProFramework.Data.RMSRecordStructs.TSS
{
    [StructLayout(LayoutKind.Explicit, Size = 512, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct RMSRecordStructTSS
    {
        [FieldOffset(0)]
        public UInt32 FileNumber;

        [FieldOffset(4)]
        public UInt32 RecordNumber;

        [FieldOffset(8)]
        public TSSDate Date;

        /// <summary>
        /// Each TSSMAMGroup of UInt16 spans 6 bytes and each of UInt32 spans 12, which is how the
        /// offsets advance. Changing a group's element type would shift every later offset.
        /// </summary>
        [FieldOffset(16)]
        public TSSMAMGroup<UInt16> PeriodCount;

        [FieldOffset(22)]
        public TSSMAMGroup<UInt16> V1RMS;

        [FieldOffset(28)]
        public TSSMAMGroup<UInt16> V2RMS;

        [FieldOffset(34)]
        public TSSMAMGroup<UInt16> V3RMS;

        [FieldOffset(40)]
        public TSSMAMGroup<UInt16> V12RMS;

        [FieldOffset(46)]
        public TSSMAMGroup<UInt16> V23RMS;

        [FieldOffset(52)]
        public TSSMAMGroup<UInt16> V31RMS;

        [FieldOffset(58)]
        public TSSMAMGroup<UInt32> I1RMS;

        [FieldOffset(70)]
        public TSSMAMGroup<UInt32> I2RMS;

        [FieldOffset(82)]
        public TSSMAMGroup<UInt32> I3RMS;

        [FieldOffset(94)]
        public TSSMAMGroup<UInt32> I4RMS;

        [FieldOffset(106)]
        public TSSMAMGroup<UInt16> V1THD;

        [FieldOffset(112)]
        public TSSMAMGroup<UInt16> V2THD;

        [FieldOffset(118)]
        public TSSMAMGroup<UInt16> V3THD;

        [FieldOffset(124)]
        public TSSMAMGroup<UInt16> I1THD;

        [FieldOffset(130)]
        public TSSMAMGroup<UInt16> I2THD;

        [FieldOffset(136)]
        public TSSMAMGroup<UInt16> I3THD;

        [FieldOffset(142)]
        public TSSMAMGroup<UInt16> VUB;

        [FieldOffset(148)]
        public TSSMAMGroup<UInt16> IUB;

        /// <summary>
        /// Real and reactive power per phase are signed 32-bit values; apparent power is unsigned.
        /// </summary>
        [FieldOffset(154)]
        public Int32 kW1;
        [FieldOffset(158)]
        public Int32 kW2;
        [FieldOffset(162)]
        public Int32 kW3;

        [FieldOffset(166)]
        public UInt32 kVA1;
        [FieldOffset(170)]
        public UInt32 kVA2;
        [FieldOffset(174)]
        public UInt32 kVA3;

        [FieldOffset(178)]
        public Int32 kVAR1;
        [FieldOffset(182)]
        public Int32 kVAR2;
        [FieldOffset(186)]
        public Int32 kVAR3;

        [FieldOffset(190)]
        public Int16 PF1;
        [FieldOffset(192)]
        public Int16 PF2;
        [FieldOffset(194)]
        public Int16 PF3;

        /// <summary>
        /// The raw rating that GetCurrentFactor divides by 1000.
        /// </summary>
        [FieldOffset(196)]
        public UInt16 CTRating;

        [FieldOffset(198)]
        public TSSCTIndicator CTIndicator;

        /// <summary>
        /// Taken from the marshalled layout instead of a hand-written count, so it follows the Size
        /// declared on the struct.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(RMSRecordStructTSS));

        /// <summary>
        /// Adjusts the current channel factor by the CT rating.
        /// </summary>
        /// <returns>Returns the factor adjusted based on the CT rating.</returns>
        public float GetCurrentFactor()
        {
            // The rating scaled by a thousandth: CTRating 3000 gives 3.0, and 0 gives 0.
            return this.CTRating / 1000.0f;
        }
    }
}
