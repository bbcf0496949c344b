/*
 * Places the sag/swell event record at explicit offsets. VoltageEventFlag gives each channel two
 * bits, over on the even bit and under on the odd bit, so 0x06 means V1Under and V2Over together.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Data.EventRecordStructs
{
    [Flags]
    public enum VoltageEventFlag : byte
    {

        V1Over          = 0x01,
        V1Under         = 0x02,
        V2Over          = 0x04,
        V2Under         = 0x08,
        V3Over          = 0x10,
        V3Under         = 0x20,
        V4Over          = 0x40,
        V4Under         = 0x80

    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct SagSwellEventStruct
    {
        [FieldOffset(0)]
        public Byte V;

        [FieldOffset(1)]
        public ThreeByteUInt WaveformNumber;

        [FieldOffset(4)]
        public VoltageEventFlag VoltageEventFlag;

        [FieldOffset(5)]
        public DateStruct StartTime;

        [FieldOffset(12)]
        public UInt32 EventDurationInHalfCycles;

        [FieldOffset(16)]
        public Int16 EventMagnitude;
        
        /// <summary>
        /// One byte at 18 leaves byte 19 unmapped, so the next UInt16 starts at 20.
        /// </summary>
        [FieldOffset(18)]
        public Byte EventOver;
        
        [FieldOffset(20)]
        public UInt16 NumHalfCyclesPerEventRMS;

        /// <summary>
        /// Byte 23 stays unmapped, so GPSTime starts at 24; GPSTime then spans ten bytes to 33.
        /// </summary>
        [FieldOffset(22)]
        public Byte DirtyFlag;

        [FieldOffset(24)]
        public EventGPSDateStruct GPSTime;

        [FieldOffset(34)]
        public UInt32 GPS_PPS;

        [FieldOffset(39)]
        public GPSMode GPSMode;

        [FieldOffset(40)]
        public PPS_Flag PPS_Flag;

    }

}
