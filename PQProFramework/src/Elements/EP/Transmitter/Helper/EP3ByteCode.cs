/*
 * Holds a three-byte code as raw bytes in a packed struct and converts it to and from text with
 * the shared EPPoint encoding.
 */
using System.Runtime.InteropServices;
using System.Text;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct EP3ByteCode
    {
        public byte B0;
        public byte B1;
        public byte B2;

        public static readonly int Length = Marshal.SizeOf(typeof(EP3ByteCode));
        public static readonly Encoding Encoding = Point.EPPoint.Encoding;

        public EP3ByteCode(string TheString)
        {
            // Zeroes all three bytes first, so input that encodes to fewer than three bytes leaves
            // the rest as zero and longer input is cut to its first three bytes; in an
            // ASCII-compatible encoding, "AB" gives 0x41, 0x42, 0x00.
            this = new EP3ByteCode();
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
        }

        public override string ToString()
        {
            byte[] Bytes = { B0, B1, B2 };
            return Encoding.GetString(Bytes);
        }
    }
}
