using PQProFramework.Elements.EP.Transmitter.Point;
using PQProFramework.Helpers;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    /// <summary>
    /// This structure defines a file name, eight bytes long.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPFileName
    {
        /// <summary>
        /// The EP encoding.
        /// </summary>
        public static readonly Encoding Encoding = EPPoint.Encoding;

        /// <summary>
        /// The length of the structure in bytes.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(EPFileName));

        /// <summary>
        /// The length of the name in characters.
        /// </summary>
        public static readonly int TextLength = Length;

        /// <summary>
        /// Byte 1 of the name.
        /// </summary>
        public byte B0;

        /// <summary>
        /// Byte 2 of the name.
        /// </summary>
        public byte B1;

        /// <summary>
        /// Byte 3 of the name.
        /// </summary>
        public byte B2;

        /// <summary>
        /// Byte 4 of the name.
        /// </summary>
        public byte B3;

        /// <summary>
        /// Byte 5 of the name.
        /// </summary>
        public byte B4;
        
        /// <summary>
        /// Byte 6 of the name.
        /// </summary>
        public byte B5;

        /// <summary>
        /// Byte 7 of the name.
        /// </summary>
        public byte B6;

        /// <summary>
        /// Byte 8 of the name.
        /// </summary>
        public byte B7;

        /// <summary>
        /// Creates an EP file name.
        /// </summary>
        /// <param name="TheText">The text of the name.</param>
        public EPFileName(string TheText)
        {
            // The length is checked in characters; with ASCII each character becomes one byte, and
            // characters outside ASCII are encoded as '?'.
            if (TheText.Length != TextLength)
            {
                throw new ArgumentException(string.Format("The provided text must have {0} characters.", TextLength));
            }

            byte[] Bytes = Encoding.GetBytes(TheText);

            B0 = Bytes[0];
            B1 = Bytes[1];
            B2 = Bytes[2];
            B3 = Bytes[3];
            B4 = Bytes[4];
            B5 = Bytes[5];
            B6 = Bytes[6];
            B7 = Bytes[7];
        }

        /// <summary>
        /// A textual representation of the instance.
        /// </summary>
        /// <returns>The text.</returns>
        public override string ToString()
        {
            byte[] Bytes = new byte[] { B0, B1, B2, B3, B4, B5, B6, B7 };
            // Padding bytes are kept as they are, so a shorter name keeps any trailing zeros or
            // spaces.
            return Encoding.GetString(Bytes, 0, TextLength);
        }
    }
}
