/*
 * Reads a four-byte marker as text and checks it against "EPSD", padding short input with zeros
 * and cutting long input to four bytes.
 */
using System.Runtime.InteropServices;
using System.Text;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Helper
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPERRSignature2
    {
        public byte B0;
        public byte B1;
        public byte B2;
        public byte B3;

        /// <summary>
        /// Uses the size of EP4ByteCode, whose packed layout is the same four bytes, so this is 4.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(EP4ByteCode));
        public static readonly Encoding Encoding = Point.EPPoint.Encoding;

        public EPERRSignature2(string TheString)
        {
            // This zeroing is required so that any field the checks below skip is still definitely
            // assigned.
            this = new EPERRSignature2();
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

        public bool IsLegal()
        {
            // Compares the full decoded string, so "EPS" padded with a zero byte does not match.
            return ToString() == "EPSD";
        }

        public override string ToString()
        {
            byte[] Bytes = { B0, B1, B2, B3 };
            return Encoding.GetString(Bytes);
        }
    }
}
