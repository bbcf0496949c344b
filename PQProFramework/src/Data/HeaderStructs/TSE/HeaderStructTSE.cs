using System;
using System.Runtime.InteropServices;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Helpers;

namespace PQProFramework.Data.HeaderStructs.TSE
{
    /// <summary>
    /// Fixed 512-byte header of a TSE (EP600i) file, big-endian. The places are those the
    /// program's older TSE reader uses: texts at 0, scales at 52 and 76, interval at 112, start
    /// time at 114, interval unit at 128, wiring at 252, appended-content flag at 509 and the
    /// record count at 510. The sampling rate has no place there (older files hold 32 samples
    /// per cycle); it is taken from byte 129, which reads 0 in those files.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 512)]
    public struct HeaderStructTSE
    {
        public static readonly int Length = Marshal.SizeOf(typeof(HeaderStructTSE));

        /// <summary>
        /// Bytes 0-51 hold the fixed-width texts read by the methods below.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] HeadSection;

        [FieldOffset(52)] public UInt16 VDecScale;
        [FieldOffset(54)] public UInt16 VBinScale;
        [FieldOffset(76)] public UInt16 IDecScale;
        [FieldOffset(78)] public UInt16 IBinScale;
        [FieldOffset(112)] public byte Interval;
        [FieldOffset(114)] public DateStruct2 StartTime;
        [FieldOffset(128)] public IntervalQuantityTSE IntervalQuantity;
        [FieldOffset(129)] public byte SamplesPerCycle;
        [FieldOffset(252)] public ConnectionTypeTSE ConnectionType;
        [FieldOffset(509)] public UDFFlag HasUDFContent;
        [FieldOffset(510)] private UInt16 m_NumRecords;

        /// <summary>
        /// Record count of a finished (compressed) file; 0 when the count comes from the file
        /// length.
        /// </summary>
        public uint NumRecords
        {
            get { return m_NumRecords; }
            set { m_NumRecords = (UInt16)value; }
        }

        /// <summary>
        /// Reads bytes 0-11.
        /// </summary>
        public string DeviceName()
        {
            return GetText(0, 12);
        }

        /// <summary>
        /// Reads bytes 13-16.
        /// </summary>
        public string FirmwareVersion()
        {
            return GetText(13, 4);
        }

        /// <summary>
        /// Reads bytes 18-27.
        /// </summary>
        public string SerialNumber()
        {
            return GetText(18, 10);
        }

        public byte[] GetInFileBytes()
        {
            return EndianConverter.StructToBytes(this);
        }

        private string GetText(int TheStart, int TheLength)
        {
            string text = "";
            for (int idx = TheStart; idx < TheStart + TheLength; idx++)
            {
                text += Convert.ToChar(HeadSection[idx]);
            }

            return text;
        }
    }
}
