/*
 * A seven-byte ASCII tag. Standard is built from the seven-letter text "utility", and IsValid
 * compares a record's decoded tag against it. The constructor is private, so Standard is the only
 * instance built from text; other values come from marshalled bytes.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Elements.UDF
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UDFSignature
    {
        public static readonly int Length = Marshal.SizeOf(typeof(UDFSignature));
        public static readonly Encoding Encoding = Encoding.ASCII;
        /// <summary>
        /// Static initializers run in textual order, and the constructor reads Length and Encoding,
        /// so Standard must stay after both fields.
        /// </summary>
        public static readonly UDFSignature Standard = new UDFSignature("utility");
        public byte B1;
        public byte B2;
        public byte B3;
        public byte B4;
        public byte B5;
        public byte B6;
        public byte B7;

        private UDFSignature(string TheText)
        {
            this = default(UDFSignature);
            // The text must be exactly 7 characters, one for each byte field.
            if (TheText.Length != Length)
                throw new System.ArgumentException(string.Format("The provided text must have exactly {0} characters.", Length));
            var TheBytes = Encoding.GetBytes(TheText);
            // With ASCII, each character encodes to one byte, so 7 characters yield 7 bytes.
            Trace.Assert(TheBytes.Length == Length);
            this.B1 = TheBytes[0];
            this.B2 = TheBytes[1];
            this.B3 = TheBytes[2];
            this.B4 = TheBytes[3];
            this.B5 = TheBytes[4];
            this.B6 = TheBytes[5];
            this.B7 = TheBytes[6];
        }

        public bool IsValid()
        {
            // Compares decoded strings. A zero-filled signature decodes to seven '\0' characters
            // and does not match.
            return this.ToString() == Standard.ToString();
        }

        public override string ToString()
        {
            return Encoding.GetString(new byte[] { this.B1, this.B2, this.B3, this.B4, this.B5, this.B6, this.B7 });
        }
    }
}
