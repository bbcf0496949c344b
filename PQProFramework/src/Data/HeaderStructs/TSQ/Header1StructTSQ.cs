/*
 * Maps the first 128-byte TSQ header block onto named fields at fixed byte offsets with
 * single-byte packing, so marshaling a raw block fills them directly. The first 45 bytes arrive as
 * a raw array, and three accessors cut fixed-width text out of it. The other fields hold the start
 * time, record counts and wrap data, the voltage, current and frequency scales, the flicker and CT
 * and PT settings, and assorted flags.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 128)]
    public struct Header1StructTSQ
    {
        public const byte THDDividerValue = 100;
        /// <summary>
        /// Computed once when the type loads; with Size = 128 and every field inside that range, it
        /// is 128.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof (Header1StructTSQ));

        /// <summary>
        /// ByValArray makes marshaling copy exactly 45 bytes into a new array. A
        /// default-constructed struct leaves the array null, and the accessors below then throw.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 45)]
        public byte[] HeadSection;

        [FieldOffset(45)] public DateStruct DataFileStartTime;
        [FieldOffset(59)] public UInt32 NumRecords;
        [FieldOffset(63)] public RecordingFlag RecordingFlag;
        [FieldOffset(64)] public UInt32 NumRecordsStoredBeforeWrapping;
        [FieldOffset(68)] public Int16 TimeBetweenRecords;
        [FieldOffset(70)] public byte NumWaveForms;
        [FieldOffset(71)] public UInt16 NumSamplesPerCycle;
        [FieldOffset(73)] public ConnectionTypeTSQ ConnectionType;
        [FieldOffset(74)] public UInt16 VDecScale;
        [FieldOffset(76)] public UInt16 VBinScale;
        [FieldOffset(78)] public UInt16 V4DecScale;
        [FieldOffset(80)] public UInt16 V4BinScale;
        [FieldOffset(82)] public UInt16 IDecScale;
        [FieldOffset(84)] public UInt16 IBinScale;
        [FieldOffset(86)] public UInt16 I4DecScale;
        [FieldOffset(88)] public UInt16 I4BinScale;
        [FieldOffset(90)] public UInt16 FreqDecScale;
        [FieldOffset(92)] public UInt16 FreqBinScale;
        [FieldOffset(94)] public byte FlickerPSTMins;
        [FieldOffset(95)] public byte FlickerPLTHours;
        [FieldOffset(96)] public CTFlag PhaseCTFlag;
        [FieldOffset(97)] public CTFlag Ch4CTFlag;
        [FieldOffset(98)] public byte Ch1P2WNumCT;
        [FieldOffset(99)] public WrapFlag WrapFlag;
        [FieldOffset(101)] public Int32 ExtPTPrimary;
        [FieldOffset(105)] public byte ExtPTSecondary;
        [FieldOffset(106)] public UInt16 ExtCTPrimary;
        [FieldOffset(108)] public byte ExtCTSecondary;
        [FieldOffset(109)] public SystemFreq SystemFreqPointer;
        [FieldOffset(111)] public byte StpRecFlag;
        [FieldOffset(112)] public byte ExtendedTimeSeconds;
        [FieldOffset(113)] public UInt16 ExtendedTimeMillis;
        [FieldOffset(115)] public CompressedFileFlag CompressedFileFlag;
        [FieldOffset(116)] public byte SoftwareRevisionCompressedFile_Major;
        [FieldOffset(117)] public byte SoftwareRevisionCompressedFile_Minor;
        [FieldOffset(118)] public UInt16 SoftwareRevisionCompressedFile_Build;
        [FieldOffset(120)] public byte NumChannels;
        [FieldOffset(121)] public byte Language;
        [FieldOffset(122)] public byte ConcatenatedFilesFlag;
        [FieldOffset(123)] public byte NoWaveFormDataFlag;
        [FieldOffset(124)] public byte KVarAtBeginningFlag;
        [FieldOffset(125)] public byte THDDivider;
        [FieldOffset(126)] public byte PSTInDataFlag;
        [FieldOffset(127)] public byte DownloadedFlag;

        /// <summary>
        /// Builds text from bytes 0 through 9, one char per byte with no trimming, so any padding
        /// bytes stay in the result.
        /// </summary>
        public string FirmwareVersion()
        {
            string build = "";
            for (int idx = 0; idx < 10; idx++)
            {
                build += Convert.ToChar(HeadSection[idx]);
            }

            return build;
        }

        public string DeviceName()
        {
            string devicename = "";
            // Reads the 11 bytes 11 through 21. Byte 10 and bytes 22 to 32 are read by no accessor
            // here.
            for (int idx = 11; idx < 22; idx++)
            {
                devicename += Convert.ToChar(HeadSection[idx]);
            }

            return devicename;
        }

        public string DataFileName()
        {
            string datafilename = "";
            // Reads bytes 33 through 43, so byte 44 is never part of the result.
            for (int idx = 33; idx < 44; idx++)
            {
                datafilename += Convert.ToChar(HeadSection[idx]);
            }

            return datafilename;
        }
    }
}
