using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get file directory entries result.
    /// </summary>
    public class EPDEPDResult : EPResult
    {
        /// <summary>
        /// The length in bytes of an EP get file directory entries result structure.
        /// </summary>
        public static readonly int Length = Structure.Length;

        /// <summary>
        /// One entry per 512-byte directory block, in the order the blocks arrived.
        /// </summary>
        private Structure[] Directories;

        /// <summary>
        /// Creates a new EP get file directory entries result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPDEPDResult(byte[] TheBytes)
        {
            // A trailing partial block would be unreadable, so any length that is not a whole
            // number of blocks is rejected; an empty payload passes and gives no directories.
            if (TheBytes.Length % Length != 0)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length that is a whole multiple of {1} bytes.", "DEPD", Length));
            }

            // For example, 1536 bytes give three blocks of 512 bytes, each with fifteen entries.
            int Amount = TheBytes.Length / Length;

            Directories = new Structure[Amount];

            using (MemoryStream MS = new MemoryStream(TheBytes))
            using (BinaryReader BR = new BinaryReader(MS))
            {
                Structure Dir;

                for (int I = 0; I < Amount; I++)
                {
                    // Each block is read in turn; the reader advances exactly Length bytes per
                    // block.
                    Dir = EndianConverter.BytesToStruct<Structure>(BR.ReadBytes(Length), RealTimeDataApplication.Main);
                    Directories[I] = Dir;
                }
            }
        }

        /// <summary>
        /// Gets the directories in the result.
        /// </summary>
        /// <returns>All the directories as an array.</returns>
        public Structure[] GetDirectories()
        {
            // A copy is returned so callers cannot replace the stored blocks.
            return (Structure[])Directories.Clone();
        }

        /// <summary>
        /// This structure defines a file entry.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 32, Pack = 1)]
        [Endianness(Endianness.LittleEndian)]
        public struct Entry
        {
            /// <summary>
            /// The length in bytes that an entry will occupy.
            /// </summary>
            public static readonly int Length = Marshal.SizeOf(typeof(Entry));

            /// <summary>
            /// The name of the file.
            /// </summary>
            [FieldOffset(0)]
            public EPFileName FileName;

            /// <summary>
            /// The date that the file was created.
            /// </summary>
            [FieldOffset(8)]
            public TSSDate Date;

            /// <summary>
            /// The sector in which the file starts.
            /// </summary>
            [FieldOffset(16)]
            public UInt32 StartSector;

            /// <summary>
            /// The number of sectors in the file header data.
            /// </summary>
            [FieldOffset(20)]
            public byte HeaderLengthInSectors;

            /// <summary>
            /// The number of sectors of a record.
            /// </summary>
            [FieldOffset(21)]
            public byte RecordLengthInSectors;
        }

        /// <summary>
        /// This structure defines the directory entries in the get file directory entries result.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 512, Pack = 1)]
        [Endianness(Endianness.LittleEndian)]
        public struct Structure
        {
            /// <summary>
            /// The length in bytes that the structure will occupy.
            /// </summary>
            public static readonly int Length = Marshal.SizeOf(typeof(Structure));

            /// <summary>
            /// The amount of entries for files.
            /// </summary>
            public static readonly int FileAmount = 15;

            /// <summary>
            /// The entry for the first file.
            /// </summary>
            public Entry E00;

            /// <summary>
            /// The entry for the second file.
            /// </summary>
            public Entry E01;

            /// <summary>
            /// The entry for the third file.
            /// </summary>
            public Entry E02;

            /// <summary>
            /// The entry for the fourth file.
            /// </summary>
            public Entry E03;

            /// <summary>
            /// The entry for the fifth file.
            /// </summary>
            public Entry E04;

            /// <summary>
            /// The entry for the sixth file.
            /// </summary>
            public Entry E05;

            /// <summary>
            /// The entry for the seventh file.
            /// </summary>
            public Entry E06;

            /// <summary>
            /// The entry for the eighth file.
            /// </summary>
            public Entry E07;

            /// <summary>
            /// The entry for the ninth file.
            /// </summary>
            public Entry E08;

            /// <summary>
            /// The entry for the tenth file.
            /// </summary>
            public Entry E09;

            /// <summary>
            /// The entry for the eleventh file.
            /// </summary>
            public Entry E10;

            /// <summary>
            /// The entry for the twelfth file.
            /// </summary>
            public Entry E11;

            /// <summary>
            /// The entry for the thirteenth file.
            /// </summary>
            public Entry E12;

            /// <summary>
            /// The entry for the fourteenth file.
            /// </summary>
            public Entry E13;

            /// <summary>
            /// The entry for the fifteenth file.
            /// </summary>
            public Entry E14;

            /// <summary>
            /// Converts the structure instance to an entry array.
            /// </summary>
            /// <returns>The entry array.</returns>
            public Entry[] ToArray()
            {
                // The order matches the field order, so index 0 is E00 and index 14 is E14;
                // FileAmount must stay at 15 to match this list.
                return new[] { E00, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, E11, E12, E13, E14 };
            }
        }
    }
}
