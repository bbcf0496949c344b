using System;
using System.Runtime.InteropServices;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Helpers;

namespace PQProFramework.Data.HeaderStructs.TSS
{
    /// <summary>
    /// Fixed 512-byte header of a TSS (EPsd) file, one card sector, little-endian like the rest
    /// of the EPsd data: texts at 0, start time at 48, wiring at 56, waveform flag at 57,
    /// sampling rate at 58, storage interval at 60, scales at 62, record count at 70, CT rating
    /// at 74, CT indicator at 76, file indicator at 77 and the appended-content flag at 509.
    /// Each record that follows is an <c>RMSRecordStructTSS</c>, then, unless NoWaveforms is
    /// set, one cycle of V1, V2, V3, I1, I2 and I3 samples.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 512)]
    [Endianness(Endianness.LittleEndian)]
    public struct HeaderStructTSS
    {
        public static readonly int Length = Marshal.SizeOf(typeof(HeaderStructTSS));

        /// <summary>
        /// Bytes 0-47 hold the three 16-byte texts read by the methods below.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        public byte[] HeadSection;

        [FieldOffset(48)] public TSSDate Date;
        [FieldOffset(56)] public ConnectionTypeTSS ConnectionType;
        /// <summary>
        /// 1 when the records carry no waveforms, 0 when they do.
        /// </summary>
        [FieldOffset(57)] public byte NoWaveforms;
        [FieldOffset(58)] public UInt16 SamplesPerCycle;
        /// <summary>
        /// Seconds between records.
        /// </summary>
        [FieldOffset(60)] public UInt16 Interval;
        [FieldOffset(62)] public UInt16 VDecScale;
        [FieldOffset(64)] public UInt16 VBinScale;
        [FieldOffset(66)] public UInt16 IDecScale;
        [FieldOffset(68)] public UInt16 IBinScale;
        /// <summary>
        /// Record count written by the software into a finished file; 0 when the count comes
        /// from the file length.
        /// </summary>
        [FieldOffset(70)] public UInt32 NumberOfRecordsBySoftware;
        /// <summary>
        /// Amps of the clamp CT; read only with the C indicator.
        /// </summary>
        [FieldOffset(74)] public UInt16 CTRating;
        [FieldOffset(76)] public TSSCTIndicator CTIndicator;
        [FieldOffset(77)] public TSSFileIndicator FileIndicator;
        [FieldOffset(509)] public UDFFlag HasUDFContent;

        /// <summary>
        /// Reads bytes 0-15.
        /// </summary>
        public string DeviceName()
        {
            return GetText(0);
        }

        /// <summary>
        /// Reads bytes 16-31.
        /// </summary>
        public string FirmwareVersion()
        {
            return GetText(16);
        }

        /// <summary>
        /// Reads bytes 32-47.
        /// </summary>
        public string SerialNumber()
        {
            return GetText(32);
        }

        public byte[] GetInFileBytes()
        {
            return EndianConverter.StructToBytes(this);
        }

        /// <summary>
        /// A text ends at its first zero byte or after 16 bytes.
        /// </summary>
        private string GetText(int TheStart)
        {
            string text = "";
            for (int idx = TheStart; idx < TheStart + 16 && HeadSection[idx] != 0; idx++)
            {
                text += Convert.ToChar(HeadSection[idx]);
            }

            return text;
        }
    }
}
