/*
 * Places the inrush event record at explicit byte offsets. The channel flag uses one bit per
 * channel, Ch1 to Ch4 at bits 0 to 3, so 0x05 marks channels 1 and 3.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Data.EventRecordStructs
{
    [Flags]
    public enum InrushChannelFlag : byte
    {
        Ch1 = 0x01,
        Ch2 = 0x02,
        Ch3 = 0x04,
        Ch4 = 0x08
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct InrushEventStruct
    {

        [FieldOffset(0)]
        public Byte C;

        [FieldOffset(1)]
        public ThreeByteUInt WaveformNumber;

        [FieldOffset(4)]
        public DateStruct StartTime;

        [FieldOffset(11)]
        public InrushChannelFlag InrushChannelFlag;

        [FieldOffset(12)]
        public UInt16 NumHalfCyclesPerEventRMS;

        
        /// <summary>
        /// Ten-byte slot, offsets 14 to 23; byte 28 after GPS_PPS is not mapped, so GPSMode sits at
        /// 29.
        /// </summary>
        [FieldOffset(14)]
        public EventGPSDateStruct GPSTime;

        [FieldOffset(24)]
        public UInt32 GPS_PPS;

        [FieldOffset(29)]
        public GPSMode GPSMode;

        [FieldOffset(30)]
        public PPS_Flag PPS_Flag;

    }

}
