#region Usings

using System;
using System.Runtime.InteropServices;
using System.Text;
using PQProFramework.Helpers;

#endregion

namespace PQProFramework.Communication.Data.ResponseStructs.Common
{
    /// <summary>
    /// This struct has names of files, last modification date and time of them.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct FileTimeSDResponseDataStruct
    {
        /// <summary>
        /// Size of file name, can change in firmware.
        /// </summary>
        public const int FileNameSize = 8;
        /// <summary>
        /// Size of portion of struct that stores time, must not change.
        /// </summary>
        public const int TimeSize = 2;
        /// <summary>
        /// Size of portion of struct that stores date, must not change.
        /// </summary>
        public const int DateSize = 2;

        /// <summary>
        /// Size of each group which represent a single file name, date and time.
        /// </summary>
        public const int GroupSize = FileNameSize + TimeSize + DateSize;
        

        /// <summary>
        /// Fixed 4096-byte block of 12-byte groups: name, time, date.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)]
        public byte[] Data;



        #region Public Methods

        /// <summary>
        /// This method returns file name from specified segment.
        /// </summary>
        /// <param name="Index">Index of file names segment in memory.</param>
        /// <returns>String that contains required file name.</returns>
        public string GetFileName(int Index)
        {
            // Index must stay below 4096/12, which is 341 whole groups, or the read runs past the
            // array.
            return Encoding.UTF8.GetString(Data, Index * GroupSize, FileNameSize);
        }

        /// <summary>
        /// This method returns value of last modification time from specified segment.
        /// </summary>
        /// <param name="Index">Index of segment in memory.</param>
        /// <returns>Required value as a <see cref="DateTime"/>.</returns>
        public DateTime GetDateTime(int Index)
        {
            // Time and date are little-endian 16-bit words that follow the name in each group.
            ushort time = ByteHelper.ReadUInt16LittleEndian(Index*GroupSize + FileNameSize, Data);
            ushort date = ByteHelper.ReadUInt16LittleEndian(Index*GroupSize + FileNameSize + TimeSize, Data);

            // FAT-style packing: date holds year since 1980 in bits 9-15, month in 5-8 and day in
            // 0-4; e.g. 0x5A21 gives 2025-1-1.
            int year = 1980 + ((date >> 9) & 0x7F);
            int month = (date >> 5) & 0xF;
            int day = date & 0x1F;

            int hour = (time >> 11) & 0x1F;
            int minute = (time >> 5) & 0x3F;
            // Seconds are stored halved, so only even seconds are represented.
            int second = (time & 0x1F) << 1;

            // A zero date gives month 0 and day 0, which makes the DateTime constructor throw.
            return new DateTime(year, month, day, hour, minute, second);
        }

        #endregion
    }
}
