/*
 * Fixed-size byte buffers for a wireless MAC address, network name and password. The fields are
 * laid out sequentially with Pack 1, so each struct's marshalled size equals its byte count. Bytes
 * copies the fields into a new array or loads them from one by position. For the name and
 * password, Value sits on top of Bytes and converts between a .NET string and a zero-padded ASCII
 * buffer. Text set through Value is cut to one byte less than the buffer so a terminating zero
 * remains, and reading stops at the first zero byte.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Data.WiFi
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WiFiMACAddress
    {
        /// <summary>
        /// Marshal.SizeOf of six packed bytes gives 6, and this value follows the field list if it
        /// ever changes.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(WiFiMACAddress));

        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;

        /// <summary>
        /// The getter returns a fresh copy each time, so changing the returned array leaves the
        /// struct unchanged. The setter reads indices 0–5, ignores any extra elements and throws
        /// IndexOutOfRangeException for a shorter array.
        /// </summary>
        public byte[] Bytes
        {
            get { return new byte[] { Byte1, Byte2, Byte3, Byte4, Byte5, Byte6 }; }
            set
            {
                Byte1 = value[0];
                Byte2 = value[1];
                Byte3 = value[2];
                Byte4 = value[3];
                Byte5 = value[4];
                Byte6 = value[5];
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WiFiName
    {
        /// <summary>
        /// Thirty-two one-byte fields give a Length of 32, which the Value setter uses to size its
        /// buffer.
        /// </summary>
        public static readonly int Length = Marshal.SizeOf(typeof(WiFiName));
        /// <summary>
        /// At most 31 characters, so the last byte of a name set through Value is always zero and
        /// acts as the terminator.
        /// </summary>
        public static readonly int MaximumCharacterAmount = Length - 1;
        /// <summary>
        /// ASCII uses one byte per character, which is what lets Value compare string length with
        /// the byte limit. Characters outside ASCII encode as '?', and bytes above 127 decode as
        /// '?'.
        /// </summary>
        public static readonly Encoding Encoding = Encoding.ASCII;

        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
        public byte Byte7;
        public byte Byte8;
        public byte Byte9;
        public byte Byte10;
        public byte Byte11;
        public byte Byte12;
        public byte Byte13;
        public byte Byte14;
        public byte Byte15;
        public byte Byte16;
        public byte Byte17;
        public byte Byte18;
        public byte Byte19;
        public byte Byte20;
        public byte Byte21;
        public byte Byte22;
        public byte Byte23;
        public byte Byte24;
        public byte Byte25;
        public byte Byte26;
        public byte Byte27;
        public byte Byte28;
        public byte Byte29;
        public byte Byte30;
        public byte Byte31;
        public byte Byte32;


        /// <summary>
        /// Same copy semantics as WiFiMACAddress.Bytes.
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                return new[]
                {
                    Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14,
                    Byte15, Byte16, Byte17, Byte18, Byte19, Byte20, Byte21, Byte22, Byte23, Byte24, Byte25, Byte26,
                    Byte27, Byte28, Byte29, Byte30, Byte31, Byte32
                };
            }
            // Needs an array of at least 32 elements and reads only the first 32.
            set
            {
                Byte1 = value[0];
                Byte2 = value[1];
                Byte3 = value[2];
                Byte4 = value[3];
                Byte5 = value[4];
                Byte6 = value[5];
                Byte7 = value[6];
                Byte8 = value[7];
                Byte9 = value[8];
                Byte10 = value[9];
                Byte11 = value[10];
                Byte12 = value[11];
                Byte13 = value[12];
                Byte14 = value[13];
                Byte15 = value[14];
                Byte16 = value[15];
                Byte17 = value[16];
                Byte18 = value[17];
                Byte19 = value[18];
                Byte20 = value[19];
                Byte21 = value[20];
                Byte22 = value[21];
                Byte23 = value[22];
                Byte24 = value[23];
                Byte25 = value[24];
                Byte26 = value[25];
                Byte27 = value[26];
                Byte28 = value[27];
                Byte29 = value[28];
                Byte30 = value[29];
                Byte31 = value[30];
                Byte32 = value[31];
            }
        }

        public string Value
        {
            get
            {
                // Decodes all 32 bytes first, then cuts at the first NUL: bytes
                // 'H','o','m','e',0,… give "Home". If no byte is zero, which can only happen when
                // Bytes was set directly, all 32 characters are returned.
                var valueInString = Encoding.GetString(Bytes);
                var stringTerminator = valueInString.IndexOf('\0');
                if (stringTerminator >= 0)
                {
                    valueInString = valueInString.Substring(0, stringTerminator);
                }
                return valueInString;
            }
            // A null value throws NullReferenceException at the length check. An empty string
            // stores 32 zero bytes and reads back as "".
            set
            {
                var valueInString = value;
                // The buffer starts zero-filled and replaces all 32 bytes, so a shorter new name
                // also clears the tail left by a longer earlier one.
                var valueInBytes = new byte[Length];
                // Truncation counts characters, which equals bytes under ASCII, so a 40-character
                // name keeps its first 31.
                if (valueInString.Length > MaximumCharacterAmount)
                {
                    valueInString = valueInString.Substring(0, MaximumCharacterAmount);
                }
                Encoding.GetBytes(valueInString).CopyTo(valueInBytes, 0);
                Bytes = valueInBytes;
            }
        }

        /// <summary>
        /// this() zero-initialises every field before the Value setter runs, because a struct
        /// constructor must fully assign the struct before calling members on it.
        /// </summary>
        public WiFiName(string TheValue)
            : this()
        {
            Value = TheValue;
        }
    }

    /// <summary>
    /// Same scheme as WiFiName but with a 64-byte buffer, so Length is 64 and
    /// MaximumCharacterAmount is 63.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WiFiPassword
    {
        public static readonly int Length = Marshal.SizeOf(typeof(WiFiPassword));
        public static readonly int MaximumCharacterAmount = Length - 1;
        public static readonly Encoding Encoding = Encoding.ASCII;

        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
        public byte Byte7;
        public byte Byte8;
        public byte Byte9;
        public byte Byte10;
        public byte Byte11;
        public byte Byte12;
        public byte Byte13;
        public byte Byte14;
        public byte Byte15;
        public byte Byte16;
        public byte Byte17;
        public byte Byte18;
        public byte Byte19;
        public byte Byte20;
        public byte Byte21;
        public byte Byte22;
        public byte Byte23;
        public byte Byte24;
        public byte Byte25;
        public byte Byte26;
        public byte Byte27;
        public byte Byte28;
        public byte Byte29;
        public byte Byte30;
        public byte Byte31;
        public byte Byte32;
        public byte Byte33;
        public byte Byte34;
        public byte Byte35;
        public byte Byte36;
        public byte Byte37;
        public byte Byte38;
        public byte Byte39;
        public byte Byte40;
        public byte Byte41;
        public byte Byte42;
        public byte Byte43;
        public byte Byte44;
        public byte Byte45;
        public byte Byte46;
        public byte Byte47;
        public byte Byte48;
        public byte Byte49;
        public byte Byte50;
        public byte Byte51;
        public byte Byte52;
        public byte Byte53;
        public byte Byte54;
        public byte Byte55;
        public byte Byte56;
        public byte Byte57;
        public byte Byte58;
        public byte Byte59;
        public byte Byte60;
        public byte Byte61;
        public byte Byte62;
        public byte Byte63;
        public byte Byte64;


        public byte[] Bytes
        {
            get
            {
                return new[]
                {
                    Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7, Byte8, Byte9, Byte10, Byte11, Byte12, Byte13, Byte14,
                    Byte15, Byte16, Byte17, Byte18, Byte19, Byte20, Byte21, Byte22, Byte23, Byte24, Byte25, Byte26,
                    Byte27, Byte28, Byte29, Byte30, Byte31, Byte32, Byte33, Byte34, Byte35, Byte36, Byte37, Byte38, Byte39, Byte40,
                    Byte41, Byte42, Byte43, Byte44, Byte45, Byte46, Byte47, Byte48, Byte49, Byte50, Byte51, Byte52, Byte53, Byte54,
                    Byte55, Byte56, Byte57, Byte58, Byte59, Byte60, Byte61, Byte62, Byte63, Byte64
                };
            }
            // Indexes 0–63, so it needs at least Length elements; the Value setter always supplies
            // exactly that many.
            set
            {
                Byte1 = value[0];
                Byte2 = value[1];
                Byte3 = value[2];
                Byte4 = value[3];
                Byte5 = value[4];
                Byte6 = value[5];
                Byte7 = value[6];
                Byte8 = value[7];
                Byte9 = value[8];
                Byte10 = value[9];
                Byte11 = value[10];
                Byte12 = value[11];
                Byte13 = value[12];
                Byte14 = value[13];
                Byte15 = value[14];
                Byte16 = value[15];
                Byte17 = value[16];
                Byte18 = value[17];
                Byte19 = value[18];
                Byte20 = value[19];
                Byte21 = value[20];
                Byte22 = value[21];
                Byte23 = value[22];
                Byte24 = value[23];
                Byte25 = value[24];
                Byte26 = value[25];
                Byte27 = value[26];
                Byte28 = value[27];
                Byte29 = value[28];
                Byte30 = value[29];
                Byte31 = value[30];
                Byte32 = value[31];
                Byte33 = value[32];
                Byte34 = value[33];
                Byte35 = value[34];
                Byte36 = value[35];
                Byte37 = value[36];
                Byte38 = value[37];
                Byte39 = value[38];
                Byte40 = value[39];
                Byte41 = value[40];
                Byte42 = value[41];
                Byte43 = value[42];
                Byte44 = value[43];
                Byte45 = value[44];
                Byte46 = value[45];
                Byte47 = value[46];
                Byte48 = value[47];
                Byte49 = value[48];
                Byte50 = value[49];
                Byte51 = value[50];
                Byte52 = value[51];
                Byte53 = value[52];
                Byte54 = value[53];
                Byte55 = value[54];
                Byte56 = value[55];
                Byte57 = value[56];
                Byte58 = value[57];
                Byte59 = value[58];
                Byte60 = value[59];
                Byte61 = value[60];
                Byte62 = value[61];
                Byte63 = value[62];
                Byte64 = value[63];
            }
        }

        public string Value
        {
            get
            {
                // Returns the text up to the first zero byte, or all 64 characters if none is
                // zero.
                var valueInString = Encoding.GetString(Bytes);
                var stringTerminator = valueInString.IndexOf('\0');
                if (stringTerminator >= 0)
                {
                    valueInString = valueInString.Substring(0, stringTerminator);
                }
                return valueInString;
            }
            // Writes a zeroed 64-byte buffer holding at most 63 ASCII bytes, so a 70-character
            // password keeps its first 63 and the final byte stays zero. A null value throws.
            set
            {
                var valueInString = value;
                var valueInBytes = new byte[Length];
                if (valueInString.Length > MaximumCharacterAmount)
                {
                    valueInString = valueInString.Substring(0, MaximumCharacterAmount);
                }
                Encoding.GetBytes(valueInString).CopyTo(valueInBytes, 0);
                Bytes = valueInBytes;
            }
        }

        /// <summary>
        /// Chained to this() so that all fields are zero before Value assigns them.
        /// </summary>
        public WiFiPassword(string TheValue)
            : this()
        {
            Value = TheValue;
        }
    }
}
