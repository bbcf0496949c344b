/*
 * Reads a three-byte marker as text and checks it against "Er:", using the same zero-padding and
 * truncation rules as EP3ByteCode.
 */
using System.Runtime.InteropServices;
using System.Text;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPERRSignature1
    {
        public byte B0;
        public byte B1;
        public byte B2;

        /// <summary>
        /// Taken from EP3ByteCode, which has the same three-byte packed layout, so the value is 3.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(EP3ByteCode));
        public static readonly Encoding Encoding = Point.EPPoint.Encoding;

        public EPERRSignature1(string TheString)
        {
            this = new EPERRSignature1();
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

        public bool IsLegal()
        {
            // An exact comparison of all three decoded bytes; a different letter case, or a zero
            // byte in place of any character, makes it false.
            return ToString() == "Er:";
        }

        public override string ToString()
        {
            byte[] Bytes = { B0, B1, B2 };
            return Encoding.GetString(Bytes);
        }
    }
}
