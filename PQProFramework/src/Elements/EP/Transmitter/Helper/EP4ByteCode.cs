/*
 * Holds the four-byte code placed at offset 0 of every command frame here, and converts it to and
 * from text with the shared EPPoint encoding.
 */
using System.Runtime.InteropServices;
using System.Text;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct EP4ByteCode
    {
        public byte B0;
        public byte B1;
        public byte B2;
        public byte B3;

        /// <summary>
        /// The packed sequential layout has four bytes, so this is 4, matching the four bytes
        /// before offset 4 in the command frames.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(EP4ByteCode));
        public static readonly Encoding Encoding = Point.EPPoint.Encoding;

        public EP4ByteCode(string TheString)
        {
            // Zeroes every byte first, so short input is padded with zeros and input longer than
            // four bytes is cut, for example keeping only the first four bytes of a five-character
            // code.
            this = new EP4ByteCode();
            var TheBytes = Encoding.GetBytes(TheString);

            if (TheBytes.Length >= 1)
            {
                B0 = TheBytes[0];
            }
            if (TheBytes.Length >= 2)
            {
                B1 = TheBytes[1];
            }
            if (TheBytes.Length >= 3)
            {
                B2 = TheBytes[2];
            }
            if (TheBytes.Length >= 4)
            {
                B3 = TheBytes[3];
            }
        }

        public override string ToString()
        {
            byte[] Bytes = { B0, B1, B2, B3 };
            // Decodes all four bytes including any zero padding, so the result is not trimmed.
            return Encoding.GetString(Bytes);
        }
    }
}
