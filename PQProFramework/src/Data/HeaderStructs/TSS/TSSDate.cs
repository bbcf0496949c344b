using System;
using System.Runtime.InteropServices;
using PQProFramework.Helpers;

namespace PQProFramework.Data.HeaderStructs.TSS
{
    /// <summary>
    /// Eight-byte EPsd time stamp, little-endian: year, month, day, hour, minute, second and
    /// hundredths of a second.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct TSSDate
    {
        public UInt16 Year;
        public byte Month;
        public byte Day;
        public byte Hour;
        public byte Minute;
        public byte Second;
        public byte HundSecond;

        public TSSDate(DateTime TheDate)
        {
            Year = (UInt16)TheDate.Year;
            Month = (byte)TheDate.Month;
            Day = (byte)TheDate.Day;
            Hour = (byte)TheDate.Hour;
            Minute = (byte)TheDate.Minute;
            Second = (byte)TheDate.Second;
            HundSecond = (byte)(TheDate.Millisecond / 10);
        }

        /// <summary>
        /// An invalid stamp, such as an all-zero one, throws ArgumentOutOfRangeException.
        /// </summary>
        public DateTime ToDateTime()
        {
            return new DateTime(Year, Month, Day, Hour, Minute, Second, HundSecond * 10);
        }
    }
}
