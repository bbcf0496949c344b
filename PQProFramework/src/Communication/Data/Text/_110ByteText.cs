/*
 * Holds a fixed 110-byte text as 110 single-byte fields laid out in declaration order with no
 * padding, so the struct always occupies exactly 110 bytes. ToString copies the fields back into
 * an array in that same order and decodes the ASCII text that ends at the first zero byte, or at
 * the end of the field when there is none.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Communication.Data.Text
{
    /// <summary>
    /// Fixed 110-byte ASCII text field, one byte per field, so it can sit at any offset of an
    /// explicit-layout packet (the error text of a reply at 20, of a relay error packet at 4).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _110ByteText
    {
        /// <summary>
        /// Declaration order is byte order: B000 is the first character. Reordering, adding or
        /// removing a field shifts every later byte and changes the struct's size inside any packet
        /// that embeds it.
        /// </summary>
        public byte B000;
        public byte B001;
        public byte B002;
        public byte B003;
        public byte B004;
        public byte B005;
        public byte B006;
        public byte B007;
        public byte B008;
        public byte B009;
        public byte B010;
        public byte B011;
        public byte B012;
        public byte B013;
        public byte B014;
        public byte B015;
        public byte B016;
        public byte B017;
        public byte B018;
        public byte B019;
        public byte B020;
        public byte B021;
        public byte B022;
        public byte B023;
        public byte B024;
        public byte B025;
        public byte B026;
        public byte B027;
        public byte B028;
        public byte B029;
        public byte B030;
        public byte B031;
        public byte B032;
        public byte B033;
        public byte B034;
        public byte B035;
        public byte B036;
        public byte B037;
        public byte B038;
        public byte B039;
        public byte B040;
        public byte B041;
        public byte B042;
        public byte B043;
        public byte B044;
        public byte B045;
        public byte B046;
        public byte B047;
        public byte B048;
        public byte B049;
        public byte B050;
        public byte B051;
        public byte B052;
        public byte B053;
        public byte B054;
        public byte B055;
        public byte B056;
        public byte B057;
        public byte B058;
        public byte B059;
        public byte B060;
        public byte B061;
        public byte B062;
        public byte B063;
        public byte B064;
        public byte B065;
        public byte B066;
        public byte B067;
        public byte B068;
        public byte B069;
        public byte B070;
        public byte B071;
        public byte B072;
        public byte B073;
        public byte B074;
        public byte B075;
        public byte B076;
        public byte B077;
        public byte B078;
        public byte B079;
        public byte B080;
        public byte B081;
        public byte B082;
        public byte B083;
        public byte B084;
        public byte B085;
        public byte B086;
        public byte B087;
        public byte B088;
        public byte B089;
        public byte B090;
        public byte B091;
        public byte B092;
        public byte B093;
        public byte B094;
        public byte B095;
        public byte B096;
        public byte B097;
        public byte B098;
        public byte B099;
        public byte B100;
        public byte B101;
        public byte B102;
        public byte B103;
        public byte B104;
        public byte B105;
        public byte B106;
        public byte B107;
        public byte B108;
        /// <summary>
        /// B109 is byte 109, the last of the 110.
        /// </summary>
        public byte B109;

        /// <summary>
        /// For example, "OK" followed by 108 zero bytes gives ZeroIndex 2 and returns "OK". A text
        /// that fills all 110 bytes has no terminator and is returned whole.
        /// </summary>
        public override string ToString()
        {
            // The fields must be listed B000 to B109 in order, matching the layout. A skipped or
            // swapped field would shorten or scramble the decoded text.
            var Bytes = new byte[]
            {
                B000, B001, B002, B003, B004, B005, B006, B007, B008, B009,
                B010, B011, B012, B013, B014, B015, B016, B017, B018, B019,
                B020, B021, B022, B023, B024, B025, B026, B027, B028, B029,
                B030, B031, B032, B033, B034, B035, B036, B037, B038, B039,
                B040, B041, B042, B043, B044, B045, B046, B047, B048, B049,
                B050, B051, B052, B053, B054, B055, B056, B057, B058, B059,
                B060, B061, B062, B063, B064, B065, B066, B067, B068, B069,
                B070, B071, B072, B073, B074, B075, B076, B077, B078, B079,
                B080, B081, B082, B083, B084, B085, B086, B087, B088, B089,
                B090, B091, B092, B093, B094, B095, B096, B097, B098, B099,
                B100, B101, B102, B103, B104, B105, B106, B107, B108, B109
            };

            // Only the first zero counts. Any nonzero bytes after it are ignored.
            var ZeroIndex = Array.IndexOf<byte>(Bytes, 0);

            if (ZeroIndex < 0)
            {
                // With no zero byte found, all 110 bytes are taken as text.
                ZeroIndex = Bytes.Length;
            }

            // Encoding.ASCII decodes each byte above 127 as '?', so a non-ASCII byte does not
            // throw.
            return Encoding.ASCII.GetString(Bytes, 0, ZeroIndex);
        }
    }
}
