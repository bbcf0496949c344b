using System;
using Maker.Elements.FAT.Field;

namespace Maker.Elements.FAT
{
    /// <summary>
    /// One 32-byte directory slot. The same bytes can also be reinterpreted as a long-name entry.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1, Size = 32)]
    internal struct FATDirectoryEntry
    {
        public static readonly int Length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(FATDirectoryEntry));

        [System.Runtime.InteropServices.FieldOffset(0)]
        public FATShortName DIR_Name;

        [System.Runtime.InteropServices.FieldOffset(11)]
        public FATFileAttribute DIR_Attr;

        [System.Runtime.InteropServices.FieldOffset(13)]
        public byte /* B */ DIR_CrtTimeTenth;

        [System.Runtime.InteropServices.FieldOffset(14)]
        public ushort /* W2B */ DIR_CrtTime;

        [System.Runtime.InteropServices.FieldOffset(16)]
        public ushort /* W2B */ DIR_CrtDate;

        [System.Runtime.InteropServices.FieldOffset(18)]
        public ushort /* W2B */ DIR_LstAccDate;

        [System.Runtime.InteropServices.FieldOffset(20)]
        public ushort /* W2B */ DIR_FstClusHI;

        [System.Runtime.InteropServices.FieldOffset(22)]
        public ushort /* W2B */ DIR_WrtTime;

        [System.Runtime.InteropServices.FieldOffset(24)]
        public ushort /* W2B */ DIR_WrtDate;

        [System.Runtime.InteropServices.FieldOffset(26)]
        public ushort /* W2B */ DIR_FstClusLO;

        [System.Runtime.InteropServices.FieldOffset(28)]
        public uint /* W2B */ DIR_FileSize;

        /// <summary>
        /// 0xE5 marks a deleted slot. 0x00 marks the end of the directory, so that slot also counts
        /// as free.
        /// </summary>
        public bool IsFree
        {
            get
            {
                return (DIR_Name.Byte1 == 0xE5) || IsLast;
            }
        }

        public bool IsLast
        {
            get
            {
                return DIR_Name.Byte1 == 0x00;
            }
        }

        public DateTime CreationTimestamp
        {
            get
            {
                return GetDateTime(DIR_CrtDate, DIR_CrtTime);
            }
        }

        /// <summary>
        /// The entry stores only a date for last access, so the time comes out as midnight.
        /// </summary>
        public DateTime LastAccessTimestamp
        {
            get
            {
                return GetDateTime(DIR_LstAccDate, 0);
            }
        }

        public DateTime WriteTimestamp
        {
            get
            {
                return GetDateTime(DIR_WrtDate, DIR_WrtTime);
            }
        }

        /// <summary>
        /// Date bits are 15–9 for years after 1980, 8–5 for month and 4–0 for day. Time bits are
        /// 15–11 for hour, 10–5 for minute and 4–0 for seconds divided by two. For example, time
        /// 0x63E0 gives hour 12, minute 31 and seconds 0. A zero month or day, as in an all-zero
        /// date, or an hour above 23, makes the DateTime constructor throw.
        /// </summary>
        private DateTime GetDateTime(ushort Date, ushort Time)
        {
            var TheYear = 1980 + ((Date >> 9) & 0x7F);
            var TheMonth = (Date >> 5) & 0xF;
            var TheDay = Date & 0x1F;
            var TheHour = (Time >> 11) & 0x1F;
            var TheMinute = (Time >> 5) & 0x3F;
            var TheSecond = (Time & 0x1F) * 2;

            return new DateTime(TheYear, TheMonth, TheDay, TheHour, TheMinute, TheSecond);
        }

        /// <summary>
        /// Round-trips through on-disk bytes so both structs read the same 32 bytes, each with its
        /// own field layout.
        /// </summary>
        public static explicit operator FATLongNameDirectoryEntry(FATDirectoryEntry E)
        {
            return FATEndianConverter.ConvertBytesToStructure<FATLongNameDirectoryEntry>(FATEndianConverter.ConvertStructureToBytes<FATDirectoryEntry>(E));
        }
    }
}
