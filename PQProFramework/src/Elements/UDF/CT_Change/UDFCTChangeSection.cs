/*
 * Defines fixed-size, packed layouts for a CT change record: a flag followed by two 33-byte ASCII
 * text slots for the old and new values. UDFCTDescription keeps its text as 33 separate byte
 * fields so that the marshalled size stays constant. Its constructor copies encoded bytes in and
 * zero-fills the rest, and ToString decodes up to the first zero byte. Each Length comes from
 * Marshal.SizeOf, so callers can size buffers without hard-coding numbers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Elements.UDF.CT_Change
{
    /// <summary>
    /// Contains UDF - CT Change section.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UDFCTChangeSection
    {
        /// <summary>
        /// Bytes length of this record.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(UDFCTChangeSection));

        /// <summary>
        /// True if UDF - CT Change section is filled or available.
        /// Otherwise, false.
        /// </summary>
        public bool Available;

        /// <summary>
        /// Old CT ratio.
        /// </summary>
        public UDFCTDescription OLDCT;

        /// <summary>
        /// New CT ratio.
        /// </summary>
        public UDFCTDescription CT;
    }

    /// <summary>
    /// A 33-byte inline text buffer. With Pack = 1 and 33 single-byte fields, Length is 33.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UDFCTDescription
    {
        public static readonly int Length = Marshal.SizeOf(typeof(UDFCTDescription));
        /// <summary>
        /// Leaves room for at least one trailing zero byte, which ToString needs as a terminator,
        /// so the limit is 32 characters.
        /// </summary>
        public static readonly int MaximumTextLength = UDFCTDescription.Length - 1;
        /// <summary>
        /// ASCII encodes one byte per character, so the character-count check in the constructor
        /// also bounds the byte count.
        /// </summary>
        public static readonly Encoding Encoding = Encoding.ASCII;
        /// <summary>
        /// The fields B1..B33 hold the text in order, and their declaration order is the byte order
        /// in the marshalled record.
        /// </summary>
        public byte B1;
        public byte B2;
        public byte B3;
        public byte B4;
        public byte B5;
        public byte B6;
        public byte B7;
        public byte B8;
        public byte B9;
        public byte B10;
        public byte B11;
        public byte B12;
        public byte B13;
        public byte B14;
        public byte B15;
        public byte B16;
        public byte B17;
        public byte B18;
        public byte B19;
        public byte B20;
        public byte B21;
        public byte B22;
        public byte B23;
        public byte B24;
        public byte B25;
        public byte B26;
        public byte B27;
        public byte B28;
        public byte B29;
        public byte B30;
        public byte B31;
        public byte B32;
        public byte B33;

        public UDFCTDescription(string TheText)
        {
            // Zeroes every byte first so that shorter text is zero-padded; this also satisfies the
            // rule that a struct constructor must assign all fields.
            this = default(UDFCTDescription);
            // A 33-character string throws here, and a null string fails on the Length access
            // before this check.
            if (TheText.Length > UDFCTDescription.MaximumTextLength)
                throw new System.ArgumentException(string.Format("The provided text must have less than or equal to {0} characters.", UDFCTDescription.MaximumTextLength));
            var TheBytes = UDFCTDescription.Encoding.GetBytes(TheText);
            // Each step copies one byte only if the encoded text reaches that position. For
            // example, "100/5" encodes to 5 bytes that fill B1..B5, and B6..B33 stay zero. Given
            // the 32-character limit, the B33 check never passes.
            if (TheBytes.Length >= 1) this.B1 = TheBytes[0];
            if (TheBytes.Length >= 2) this.B2 = TheBytes[1];
            if (TheBytes.Length >= 3) this.B3 = TheBytes[2];
            if (TheBytes.Length >= 4) this.B4 = TheBytes[3];
            if (TheBytes.Length >= 5) this.B5 = TheBytes[4];
            if (TheBytes.Length >= 6) this.B6 = TheBytes[5];
            if (TheBytes.Length >= 7) this.B7 = TheBytes[6];
            if (TheBytes.Length >= 8) this.B8 = TheBytes[7];
            if (TheBytes.Length >= 9) this.B9 = TheBytes[8];
            if (TheBytes.Length >= 10) this.B10 = TheBytes[9];
            if (TheBytes.Length >= 11) this.B11 = TheBytes[10];
            if (TheBytes.Length >= 12) this.B12 = TheBytes[11];
            if (TheBytes.Length >= 13) this.B13 = TheBytes[12];
            if (TheBytes.Length >= 14) this.B14 = TheBytes[13];
            if (TheBytes.Length >= 15) this.B15 = TheBytes[14];
            if (TheBytes.Length >= 16) this.B16 = TheBytes[15];
            if (TheBytes.Length >= 17) this.B17 = TheBytes[16];
            if (TheBytes.Length >= 18) this.B18 = TheBytes[17];
            if (TheBytes.Length >= 19) this.B19 = TheBytes[18];
            if (TheBytes.Length >= 20) this.B20 = TheBytes[19];
            if (TheBytes.Length >= 21) this.B21 = TheBytes[20];
            if (TheBytes.Length >= 22) this.B22 = TheBytes[21];
            if (TheBytes.Length >= 23) this.B23 = TheBytes[22];
            if (TheBytes.Length >= 24) this.B24 = TheBytes[23];
            if (TheBytes.Length >= 25) this.B25 = TheBytes[24];
            if (TheBytes.Length >= 26) this.B26 = TheBytes[25];
            if (TheBytes.Length >= 27) this.B27 = TheBytes[26];
            if (TheBytes.Length >= 28) this.B28 = TheBytes[27];
            if (TheBytes.Length >= 29) this.B29 = TheBytes[28];
            if (TheBytes.Length >= 30) this.B30 = TheBytes[29];
            if (TheBytes.Length >= 31) this.B31 = TheBytes[30];
            if (TheBytes.Length >= 32) this.B32 = TheBytes[31];
            if (TheBytes.Length >= 33) this.B33 = TheBytes[32];
        }

        public override string ToString()
        {
            // Gathers the fields back into an array in the same order the constructor filled them.
            var TheContent = new byte[]
            {
                this.B1,
                this.B2,
                this.B3,
                this.B4,
                this.B5,
                this.B6,
                this.B7,
                this.B8,
                this.B9,
                this.B10,
                this.B11,
                this.B12,
                this.B13,
                this.B14,
                this.B15,
                this.B16,
                this.B17,
                this.B18,
                this.B19,
                this.B20,
                this.B21,
                this.B22,
                this.B23,
                this.B24,
                this.B25,
                this.B26,
                this.B27,
                this.B28,
                this.B29,
                this.B30,
                this.B31,
                this.B32,
                this.B33,
            };
            // IndexOf returns -1 when there is no zero byte, and Max clamps that to 0, so a buffer
            // with all 33 bytes non-zero decodes to an empty string. For "100/5" followed by
            // zeros, the index is 5 and the result is "100/5".
            int TheIndexOfNULLChar = System.Math.Max(System.Array.IndexOf(TheContent, (byte)0), 0);
            return UDFCTDescription.Encoding.GetString(TheContent, 0, TheIndexOfNULLChar);
        }
    }
}
