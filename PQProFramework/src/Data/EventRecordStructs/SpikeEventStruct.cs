/*
 * Places the spike event record at explicit offsets; SpikeFlag bits 0 to 3 mark V1 to V4, so 0x09
 * means V1 and V4.
 */
using System;
using System.Runtime.InteropServices;


namespace PQProFramework.Data.EventRecordStructs
{
    [Flags]
    public enum SpikeFlag : byte
    {

        V1          = 0x01,
        V2          = 0x02,
        V3          = 0x04,
        V4          = 0x08

    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct SpikeEventStruct
    {

        [FieldOffset(0)]
        public Byte S;

        [FieldOffset(1)]
        public ThreeByteUInt WaveformNumber;

        [FieldOffset(4)]
        public SpikeFlag SpikeFlag;

        [FieldOffset(5)]
        public DateStruct StartTime;

        /// <summary>
        /// Byte 13 is not mapped, so SamplesPerCycle starts at 14.
        /// </summary>
        [FieldOffset(12)]
        public Byte DirtyFlag;

        [FieldOffset(14)]
        public UInt16 SamplesPerCycle;

        [FieldOffset(16)]
        public EventGPSDateStruct GPSTime;

        [FieldOffset(26)]
        public UInt32 GPS_PPS;

        [FieldOffset(31)]
        public GPSMode GPSMode;

        /// <summary>
        /// Sits between GPSMode at 31 and PPS_Flag at 34, so the offsets do not follow the field
        /// order, and byte 30 is not mapped.
        /// </summary>
        [FieldOffset(32)]
        public UInt16 SampleOffset;

        [FieldOffset(34)]
        public PPS_Flag PPS_Flag;

    }
}
