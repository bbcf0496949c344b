/*
 * Six-byte response code at frame bytes 2-7, decoded with the adapter encoding to test for success
 * and to read the error number.
 */
using System.Runtime.InteropServices;
using System.Text;

using PQProFramework.Communication.PQA.Constant;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PQAXMODEMResponseCode
    {
        private static readonly Encoding Encoding = PQAConstants.AdapterEncoding;

        public static readonly int Length = Marshal.SizeOf(typeof(PQAXMODEMResponseCode));

        public byte B0;
        public byte B1;
        public byte B2;
        public byte B3;
        public byte B4;
        public byte B5;

        public PQAXMODEMResponseCode(string TheString)
            : this()
        {
            var Bytes = Encoding.GetBytes(TheString);

            if (Bytes.Length >= 1) { B0 = Bytes[0]; }
            if (Bytes.Length >= 2) { B1 = Bytes[1]; }
            if (Bytes.Length >= 3) { B2 = Bytes[2]; }
            if (Bytes.Length >= 4) { B3 = Bytes[3]; }
            if (Bytes.Length >= 5) { B4 = Bytes[4]; }
            if (Bytes.Length >= 6) { B5 = Bytes[5]; }
        }

        public override string ToString()
        {
            var Bytes = new byte[] { B0, B1, B2, B3, B4, B5 };

            return Encoding.GetString(Bytes);
        }

        /// <summary>
        /// All six bytes are decoded and zeros are not trimmed, so success requires "COK" to sit in
        /// B3-B5. "COK" in B0-B2 followed by zeros fails.
        /// </summary>
        public bool IsOK()
        {
            return this.ToString().EndsWith("COK");
        }

        /// <summary>
        /// Returns the raw value of the last byte, not a decoded digit.
        /// </summary>
        public int GetErrorNumber()
        {
            return B5;
        }
    }
}
