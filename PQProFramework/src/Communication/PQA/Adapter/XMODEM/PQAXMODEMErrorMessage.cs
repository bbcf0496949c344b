/*
 * Holds a fixed 110-byte, zero-padded text field that is marshalled inline as the error message of
 * the 132-byte response frame. The constructor encodes a string with the adapter encoding and
 * copies it byte by byte into the fields. It truncates at 110 bytes and leaves the rest zero.
 * ToString reverses this: it gathers the fields in declaration order and decodes up to the first
 * zero byte. With sequential layout and no padding, the field order is exactly the marshalled byte
 * order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using PQProFramework.Communication.PQA.Constant;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    /// <summary>
    /// Pack 1 with 110 byte fields leaves no padding, so Length is 110. Placed at offset 20 of the
    /// response frame, the field ends exactly at 130, where the checksum begins.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PQAXMODEMErrorMessage
    {
        /// <summary>
        /// Shared by the constructor and ToString, so encoding and decoding use the same byte
        /// mapping.
        /// </summary>
        private static readonly Encoding Encoding = PQAConstants.AdapterEncoding;
        public static readonly int Length = Marshal.SizeOf(typeof(PQAXMODEMErrorMessage));

        /// <summary>
        /// B000 is message byte 0, which sits at byte 20 of the response frame; each later field
        /// follows one byte on.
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
        /// <summary>
        /// B010 starts the second group of ten, frame bytes 30-39.
        /// </summary>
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
        /// <summary>
        /// B020 through B029 map to frame bytes 40-49.
        /// </summary>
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
        /// <summary>
        /// B030 through B039 map to frame bytes 50-59.
        /// </summary>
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
        /// <summary>
        /// B040 through B049 map to frame bytes 60-69.
        /// </summary>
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
        /// <summary>
        /// B050 through B059 map to frame bytes 70-79.
        /// </summary>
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
        /// <summary>
        /// B060 through B069 map to frame bytes 80-89.
        /// </summary>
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
        /// <summary>
        /// B070 through B079 map to frame bytes 90-99.
        /// </summary>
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
        /// <summary>
        /// B080 through B089 map to frame bytes 100-109.
        /// </summary>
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
        /// <summary>
        /// B090 through B099 map to frame bytes 110-119.
        /// </summary>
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
        /// <summary>
        /// B100 through B109, the last ten, map to frame bytes 120-129, just before the checksum.
        /// </summary>
        public byte B100;
        public byte B101;
        public byte B102;
        public byte B103;
        public byte B104;
        public byte B105;
        public byte B106;
        public byte B107;
        public byte B108;
        public byte B109;

        /// <summary>
        /// Starts from this() so every field is zero before copying. A message shorter than 110
        /// bytes is thus zero-padded, and that padding is what lets ToString find its end.
        /// </summary>
        public PQAXMODEMErrorMessage(string TheString)
            : this()
        {
            // A null string makes Encoding.GetBytes throw ArgumentNullException; an empty string
            // encodes to no bytes and leaves all 110 fields zero.
            var Bytes = Encoding.GetBytes(TheString);

            // Each guard copies byte i only when the encoded text has more than i bytes. For text
            // that encodes to 3 bytes, this block sets B000-B002 and every later guard fails.
            if (Bytes.Length >= 1) { B000 = Bytes[0]; }
            if (Bytes.Length >= 2) { B001 = Bytes[1]; }
            if (Bytes.Length >= 3) { B002 = Bytes[2]; }
            if (Bytes.Length >= 4) { B003 = Bytes[3]; }
            if (Bytes.Length >= 5) { B004 = Bytes[4]; }
            if (Bytes.Length >= 6) { B005 = Bytes[5]; }
            if (Bytes.Length >= 7) { B006 = Bytes[6]; }
            if (Bytes.Length >= 8) { B007 = Bytes[7]; }
            if (Bytes.Length >= 9) { B008 = Bytes[8]; }
            if (Bytes.Length >= 10) { B009 = Bytes[9]; }

            // A 15-byte text ends inside this block: B010-B014 are set, and B015 onward keep their
            // zero.
            if (Bytes.Length >= 11) { B010 = Bytes[10]; }
            if (Bytes.Length >= 12) { B011 = Bytes[11]; }
            if (Bytes.Length >= 13) { B012 = Bytes[12]; }
            if (Bytes.Length >= 14) { B013 = Bytes[13]; }
            if (Bytes.Length >= 15) { B014 = Bytes[14]; }
            if (Bytes.Length >= 16) { B015 = Bytes[15]; }
            if (Bytes.Length >= 17) { B016 = Bytes[16]; }
            if (Bytes.Length >= 18) { B017 = Bytes[17]; }
            if (Bytes.Length >= 19) { B018 = Bytes[18]; }
            if (Bytes.Length >= 20) { B019 = Bytes[19]; }

            // Only texts longer than 20 bytes reach any assignment from here on; shorter texts
            // leave these fields at zero.
            if (Bytes.Length >= 21) { B020 = Bytes[20]; }
            if (Bytes.Length >= 22) { B021 = Bytes[21]; }
            if (Bytes.Length >= 23) { B022 = Bytes[22]; }
            if (Bytes.Length >= 24) { B023 = Bytes[23]; }
            if (Bytes.Length >= 25) { B024 = Bytes[24]; }
            if (Bytes.Length >= 26) { B025 = Bytes[25]; }
            if (Bytes.Length >= 27) { B026 = Bytes[26]; }
            if (Bytes.Length >= 28) { B027 = Bytes[27]; }
            if (Bytes.Length >= 29) { B028 = Bytes[28]; }
            if (Bytes.Length >= 30) { B029 = Bytes[29]; }

            // Text byte 30 lands in B030, which is frame byte 50.
            if (Bytes.Length >= 31) { B030 = Bytes[30]; }
            if (Bytes.Length >= 32) { B031 = Bytes[31]; }
            if (Bytes.Length >= 33) { B032 = Bytes[32]; }
            if (Bytes.Length >= 34) { B033 = Bytes[33]; }
            if (Bytes.Length >= 35) { B034 = Bytes[34]; }
            if (Bytes.Length >= 36) { B035 = Bytes[35]; }
            if (Bytes.Length >= 37) { B036 = Bytes[36]; }
            if (Bytes.Length >= 38) { B037 = Bytes[37]; }
            if (Bytes.Length >= 39) { B038 = Bytes[38]; }
            if (Bytes.Length >= 40) { B039 = Bytes[39]; }

            if (Bytes.Length >= 41) { B040 = Bytes[40]; }
            if (Bytes.Length >= 42) { B041 = Bytes[41]; }
            if (Bytes.Length >= 43) { B042 = Bytes[42]; }
            if (Bytes.Length >= 44) { B043 = Bytes[43]; }
            if (Bytes.Length >= 45) { B044 = Bytes[44]; }
            if (Bytes.Length >= 46) { B045 = Bytes[45]; }
            if (Bytes.Length >= 47) { B046 = Bytes[46]; }
            if (Bytes.Length >= 48) { B047 = Bytes[47]; }
            if (Bytes.Length >= 49) { B048 = Bytes[48]; }
            if (Bytes.Length >= 50) { B049 = Bytes[49]; }

            // A text of exactly 55 bytes stops at B054, leaving B055-B109 zero. If the text has no
            // zero byte inside it, ToString returns all 55 bytes.
            if (Bytes.Length >= 51) { B050 = Bytes[50]; }
            if (Bytes.Length >= 52) { B051 = Bytes[51]; }
            if (Bytes.Length >= 53) { B052 = Bytes[52]; }
            if (Bytes.Length >= 54) { B053 = Bytes[53]; }
            if (Bytes.Length >= 55) { B054 = Bytes[54]; }
            if (Bytes.Length >= 56) { B055 = Bytes[55]; }
            if (Bytes.Length >= 57) { B056 = Bytes[56]; }
            if (Bytes.Length >= 58) { B057 = Bytes[57]; }
            if (Bytes.Length >= 59) { B058 = Bytes[58]; }
            if (Bytes.Length >= 60) { B059 = Bytes[59]; }

            // Text byte 60 lands in B060, which is frame byte 80.
            if (Bytes.Length >= 61) { B060 = Bytes[60]; }
            if (Bytes.Length >= 62) { B061 = Bytes[61]; }
            if (Bytes.Length >= 63) { B062 = Bytes[62]; }
            if (Bytes.Length >= 64) { B063 = Bytes[63]; }
            if (Bytes.Length >= 65) { B064 = Bytes[64]; }
            if (Bytes.Length >= 66) { B065 = Bytes[65]; }
            if (Bytes.Length >= 67) { B066 = Bytes[66]; }
            if (Bytes.Length >= 68) { B067 = Bytes[67]; }
            if (Bytes.Length >= 69) { B068 = Bytes[68]; }
            if (Bytes.Length >= 70) { B069 = Bytes[69]; }

            // Text byte 70 lands in B070, which is frame byte 90.
            if (Bytes.Length >= 71) { B070 = Bytes[70]; }
            if (Bytes.Length >= 72) { B071 = Bytes[71]; }
            if (Bytes.Length >= 73) { B072 = Bytes[72]; }
            if (Bytes.Length >= 74) { B073 = Bytes[73]; }
            if (Bytes.Length >= 75) { B074 = Bytes[74]; }
            if (Bytes.Length >= 76) { B075 = Bytes[75]; }
            if (Bytes.Length >= 77) { B076 = Bytes[76]; }
            if (Bytes.Length >= 78) { B077 = Bytes[77]; }
            if (Bytes.Length >= 79) { B078 = Bytes[78]; }
            if (Bytes.Length >= 80) { B079 = Bytes[79]; }

            // Text byte 80 lands in B080, which is frame byte 100.
            if (Bytes.Length >= 81) { B080 = Bytes[80]; }
            if (Bytes.Length >= 82) { B081 = Bytes[81]; }
            if (Bytes.Length >= 83) { B082 = Bytes[82]; }
            if (Bytes.Length >= 84) { B083 = Bytes[83]; }
            if (Bytes.Length >= 85) { B084 = Bytes[84]; }
            if (Bytes.Length >= 86) { B085 = Bytes[85]; }
            if (Bytes.Length >= 87) { B086 = Bytes[86]; }
            if (Bytes.Length >= 88) { B087 = Bytes[87]; }
            if (Bytes.Length >= 89) { B088 = Bytes[88]; }
            if (Bytes.Length >= 90) { B089 = Bytes[89]; }

            // Text byte 90 lands in B090, which is frame byte 110.
            if (Bytes.Length >= 91) { B090 = Bytes[90]; }
            if (Bytes.Length >= 92) { B091 = Bytes[91]; }
            if (Bytes.Length >= 93) { B092 = Bytes[92]; }
            if (Bytes.Length >= 94) { B093 = Bytes[93]; }
            if (Bytes.Length >= 95) { B094 = Bytes[94]; }
            if (Bytes.Length >= 96) { B095 = Bytes[95]; }
            if (Bytes.Length >= 97) { B096 = Bytes[96]; }
            if (Bytes.Length >= 98) { B097 = Bytes[97]; }
            if (Bytes.Length >= 99) { B098 = Bytes[98]; }
            if (Bytes.Length >= 100) { B099 = Bytes[99]; }

            // The last guard reads index 109; bytes at index 110 and beyond have no field. A
            // 120-byte text keeps only its first 110 bytes. If the encoding uses several bytes per
            // character, a character crossing that boundary is cut.
            if (Bytes.Length >= 101) { B100 = Bytes[100]; }
            if (Bytes.Length >= 102) { B101 = Bytes[101]; }
            if (Bytes.Length >= 103) { B102 = Bytes[102]; }
            if (Bytes.Length >= 104) { B103 = Bytes[103]; }
            if (Bytes.Length >= 105) { B104 = Bytes[104]; }
            if (Bytes.Length >= 106) { B105 = Bytes[105]; }
            if (Bytes.Length >= 107) { B106 = Bytes[106]; }
            if (Bytes.Length >= 108) { B107 = Bytes[107]; }
            if (Bytes.Length >= 109) { B108 = Bytes[108]; }
            if (Bytes.Length >= 110) { B109 = Bytes[109]; }
        }

        /// <summary>
        /// Rebuilds the 110 bytes in field order, then decodes them up to the first zero byte.
        /// </summary>
        public override string ToString()
        {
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

            // The first zero marks the end, so anything after an embedded zero is ignored; the
            // bytes E, R, R, 0, X yield "ERR".
            var ZeroIndex = Array.IndexOf<byte>(Bytes, 0);

            // With no zero at all, every one of the 110 bytes is decoded.
            if (ZeroIndex < 0)
            {
                ZeroIndex = Bytes.Length;
            }

            return Encoding.GetString(Bytes, 0, ZeroIndex);
        }
    }
}
