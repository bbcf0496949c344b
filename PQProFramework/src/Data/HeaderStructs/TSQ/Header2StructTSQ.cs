/*
 * Maps the second 128-byte TSQ header block with single-byte packing, each field at a fixed byte
 * offset. It holds the event counts and event window lengths, nominal voltages and trigger
 * thresholds, capacity limits, storage and Bluetooth details, three time stamps, and status
 * values.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 128)]
    public struct Header2StructTSQ
    {
        /// <summary>
        /// This is 128 because Size fixes the block length despite the unmapped gaps.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof (Header2StructTSQ));

        /// <summary>
        /// The three event counts are three-byte values packed back to back at offsets 0, 3 and 6,
        /// so the following UInt16 starts at 9.
        /// </summary>
        [FieldOffset(0)] public ThreeByteInt NumSagEvents;
        [FieldOffset(3)] public ThreeByteInt NumSpikeEvents;
        [FieldOffset(6)] public ThreeByteInt NumRushEvents;
        [FieldOffset(9)] public UInt16 NumCyclesPerVSagSwell;
        [FieldOffset(11)] public UInt16 NumHalfCyclesPerVSpike;
        [FieldOffset(13)] public UInt16 NumCyclesPerIRush;
        [FieldOffset(15)] public UInt16 NumHalfCyclesPerIRushRMS;
        [FieldOffset(17)] public UInt16 NominalVoltage;
        [FieldOffset(19)] public UInt16 NominalCh4Voltage;
        [FieldOffset(21)] public Int16 VoltEventROCPercent;
        [FieldOffset(23)] public Int16 VoltEventRelativePercent;
        [FieldOffset(25)] public Int16 V1PhaseOverVoltage;
        [FieldOffset(27)] public Int16 V1PhaseUnderVoltage;
        [FieldOffset(29)] public Int16 V2PhaseOverVoltage;
        [FieldOffset(31)] public Int16 V2PhaseUnderVoltage;
        [FieldOffset(33)] public Int16 V3PhaseOverVoltage;
        [FieldOffset(35)] public Int16 V3PhaseUnderVoltage;
        [FieldOffset(37)] public Int16 V4PhaseOverVoltage;
        [FieldOffset(39)] public Int16 V4PhaseUnderVoltage;
        [FieldOffset(41)] public Int16 V1SpikeTrigger;
        [FieldOffset(43)] public Int16 V4SpikeTrigger;
        [FieldOffset(45)] public Int16 I1InrushTrigger;
        [FieldOffset(47)] public UInt16 I4InrushTrigger;
        [FieldOffset(49)] public UInt16 VSagSwellFlag;
        [FieldOffset(51)] public UInt16 NumHalfCyclesPerVUORMS;
        [FieldOffset(53)] public EventEnableFlag EventEnableFlag;
        /// <summary>
        /// The four capacity limits also take three bytes each, covering offsets 55 through 66.
        /// </summary>
        [FieldOffset(55)] public ThreeByteUInt MaxNumRecords;
        [FieldOffset(58)] public ThreeByteUInt MaxNumSagEvents;
        [FieldOffset(61)] public ThreeByteUInt MaxNumSpikeEvents;
        [FieldOffset(64)] public ThreeByteUInt MaxNumInrushEvents;
        [FieldOffset(67)] public UInt16 SDCardSize;
        [FieldOffset(69)] public UInt16 NumFilesInSDCard;
        /// <summary>
        /// Bytes 71 through 76 belong to no field, so marshaling leaves them unread.
        /// </summary>
        [FieldOffset(77)] public BTFlag BTFlag;
        [FieldOffset(79)] public Int16 TimeZoneOffset;
        /// <summary>
        /// Each of the three time stamps has its own YearHi byte at the offset just before it.
        /// </summary>
        [FieldOffset(81)] public byte YearHi;
        [FieldOffset(82)] public DateStruct GPSTime;
        [FieldOffset(89)] public byte YearHi2;
        [FieldOffset(90)] public DateStruct ComputerTime;
        [FieldOffset(97)] public byte YearHi3;
        [FieldOffset(98)] public DateStruct ManualTime;
        [FieldOffset(105)] public Int16 SpikeSamplesPerCycle;
        /// <summary>
        /// Bytes 107 through 118 are also unmapped.
        /// </summary>
        [FieldOffset(119)] public Option Options;
        [FieldOffset(123)] public SummaryFlag SummaryType;
        [FieldOffset(124)] public UDFFlag HasUDFContent;
        [FieldOffset(125)] public IECFlag IECType;
        [FieldOffset(126)] public byte StatusSymbol;
        [FieldOffset(127)] public byte StatusPercent;
    }
}
