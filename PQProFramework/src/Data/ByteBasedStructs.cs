/*
 * Maps small binary records onto structs whose fields sit at explicit byte offsets with no
 * padding, and converts them to and from .NET values: signed and unsigned 24-bit integers, several
 * timestamp layouts, a three-character code and nine signed calibration bytes. Each struct stands
 * alone and shares no state. Callers either fill the byte fields and call a getter, or call a
 * setter and read the fields back. Most date getters return DateTime.MinValue rather than throwing
 * when the stored fields do not form a valid date.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PQProFramework.Data
{
    //the following structures are method/function based, to have easy 
    //and standard functions when using these encapsulated data

    #region data structures
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct ThreeByteInt
    {
        /// <summary>
        /// Byte1 holds the most significant byte and Byte3 the least, so the three bytes read as a
        /// big-endian 24-bit value.
        /// </summary>
        [FieldOffset(0)]
        public byte Byte1;

        [FieldOffset(1)]
        public byte Byte2;

        [FieldOffset(2)]
        public byte Byte3;

        public Int32 Value()
        {
            // The top bit of Byte1 is the sign, and a set bit fills the fourth byte with 0xFF to
            // sign-extend. So FF FF FE gives -2, 80 00 00 gives -8388608 and 7F FF FF gives
            // 8388607. The reversed array order yields these values when the host is
            // little-endian, because BitConverter reads in host byte order.
            if ((Byte1 >> 7) == 0)
            {
                return BitConverter.ToInt32(new[] { Byte3, Byte2, Byte1, (byte)0x00, }, 0);
            }
            return BitConverter.ToInt32(new[] { Byte3, Byte2, Byte1, (byte)0xFF, }, 0);
        }

        /// <summary>
        /// Keeps only the low three bytes of val and drops the top byte, so values outside
        /// -8388608..8388607 wrap: 8388608 reads back as -8388608.
        /// </summary>
        public void SetValue(int val)
        {
            byte[] b = BitConverter.GetBytes(val);
            Byte1 = b[2];
            Byte2 = b[1];
            Byte3 = b[0];
        }

        public override string ToString()
        {
            return this.Value().ToString();
        }
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct ThreeByteUInt
    {
        [FieldOffset(0)]
        public byte Byte1;

        [FieldOffset(1)]
        public byte Byte2;

        [FieldOffset(2)]
        public byte Byte3;

        /// <summary>
        /// The fourth byte is always zero, so the result ranges over 0..16777215, with Byte1 most
        /// significant.
        /// </summary>
        public UInt32 Value()
        {
            return BitConverter.ToUInt32(new[] { Byte3, Byte2, Byte1, (byte)0x00, }, 0);
        }

        /// <summary>
        /// Stores the low three bytes of the signed argument, so SetValue(-1) stores FF FF FF and
        /// Value() then returns 16777215.
        /// </summary>
        public void SetValue(int val)
        {
            byte[] b = BitConverter.GetBytes(val);
            Byte1 = b[2];
            Byte2 = b[1];
            Byte3 = b[0];
        }

        public override string ToString()
        {
            return this.Value().ToString();
        }
    }

    /// <summary>
    /// A seven-byte timestamp with two encodings, told apart by YearLo. A value of 7 marks a packed
    /// form whose fields are shifted one place to carry the full year; any other value is a year
    /// low byte, with hundredths of a second in the last field.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct DateStruct
    {
        [FieldOffset(0)]
        public byte YearLo;
        [FieldOffset(1)]
        public byte Month;
        [FieldOffset(2)]
        public byte Day;
        [FieldOffset(3)]
        public byte Hour;
        [FieldOffset(4)]
        public byte Minute;
        [FieldOffset(5)]
        public byte Second;
        [FieldOffset(6)]
        public byte HundSecond;

        public DateTime GetDate()
        {
            DateTime res = DateTime.MinValue;
            if (YearLo != 7)
            {
                // In the hundredths form YearLo is the year modulo 256. Low bytes 208–255 decode
                // as 2000–2047 and 0–207 as 2048–2255, so 231 gives 2023 and 2 gives 2050.
                int year = (YearLo < 208 ? 2048 : 1792);
                try
                {
                    // HundSecond counts hundredths, so 45 becomes 450 ms. An invalid field, such
                    // as month 0 or 13, is swallowed and MinValue is returned.
                    res = new DateTime(YearLo + year, Month, Day, Hour, Minute, Second, (HundSecond * 10));
                }
                catch
                {
                }
            }
            else
            {
                int m = Month;
                // Packed form: YearLo*256 plus Month rebuilds the year, so 7 and 231 give 2023,
                // and Day through HundSecond carry month, day, hour, minute and second. There is
                // no sub-second part, and an invalid value here is not caught.
                res = new DateTime(m + (YearLo * 256), Day, Hour, Minute, Second, HundSecond);
            }
            return res;
        }
        /// <summary>
        /// hasMillis picks the encoding GetDate reads back: false writes the packed form and true
        /// writes the hundredths form.
        /// </summary>
        public void SetDate(DateTime date, bool hasMillis)
        {
            if (!hasMillis)
            {
                // Year/256 is 7 only for years 1792–2047, so only those years round-trip through
                // the packed form; 2023 is stored as 7 and 231.
                this.YearLo = (byte)(date.Year / 256);
                this.Month = (byte)(date.Year % 256);

                this.Day = (byte)(date.Month);
                this.Hour = (byte)(date.Day);
                this.Minute = (byte)(date.Hour);
                this.Second = (byte)(date.Minute);
                this.HundSecond = (byte)(date.Second);
            }
            else
            {
                this.YearLo = (byte)(date.Year % 256);
                this.Month = (byte)(date.Month);
                this.Day = (byte)(date.Day);
                this.Hour = (byte)(date.Hour);
                this.Minute = (byte)(date.Minute);
                this.Second = (byte)(date.Second);
                // Integer division drops the last millisecond digit, so 457 ms is stored as 45 and
                // reads back as 450.
                this.HundSecond = (byte)(date.Millisecond / 10);
            }
        }
    }

    /// <summary>
    /// Seven bytes: a two-byte year at offset 0, then single-byte month, day, hour, minute and
    /// second.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct DateStruct2
    {
        [FieldOffset(0)]
        public UInt16 Year;
        [FieldOffset(2)]
        public byte Month;
        [FieldOffset(3)]
        public byte Day;
        [FieldOffset(4)]
        public byte Hour;
        [FieldOffset(5)]
        public byte Minute;
        [FieldOffset(6)]
        public byte Second;
        
        /// <summary>
        /// Returns MinValue instead of throwing for an impossible date, such as one with month 0.
        /// </summary>
        public DateTime GetDate()
        {
            DateTime res = DateTime.MinValue;
            try
            {
                res = new DateTime(Year, Month, Day, Hour, Minute, Second); 
            }
            catch
            {
            }
            return res;
        }

        public void SetDate(DateTime date)
        {
            Year = (UInt16)(date.Year);
            Month = (byte)(date.Month);
            Day = (byte)(date.Day);
            Hour = (byte)(date.Hour);
            Minute = (byte)(date.Minute);
            Second = (byte)(date.Second);
        }
    } 

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct DateStruct3
    {
        [FieldOffset(0)]
        public UInt16 Year;
        [FieldOffset(2)]
        public byte Month;
        [FieldOffset(3)]
        public byte Day;
        [FieldOffset(4)]
        public byte Hour;
        [FieldOffset(5)]
        public byte Minute;
        [FieldOffset(6)]
        public byte Second;
        /// <summary>
        /// A two-byte millisecond follows Second, making nine bytes. A value above 999 makes
        /// GetDate return MinValue, and with no setter the fields are filled directly.
        /// </summary>
        [FieldOffset(7)]
        public UInt16 Millisecond;

        public DateTime GetDate()
        {
            DateTime res = DateTime.MinValue;
            try
            {
                res = new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond);
            }
            catch
            {
            }
            return res;
        }
    }     

    /// <summary>
    /// Same seven-byte layout and GetDate/SetDate behaviour as DateStruct2.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct RMSGPSDateStruct
    {
        [FieldOffset(0)]
        public UInt16 Year;
        [FieldOffset(2)]
        public byte Month;
        [FieldOffset(3)]
        public byte Day;
        [FieldOffset(4)]
        public byte Hour;
        [FieldOffset(5)]
        public byte Minute;
        [FieldOffset(6)]
        public byte Second;
        
        public DateTime GetDate()
        {
            DateTime res = DateTime.MinValue;
            try
            {
                res = new DateTime(Year, Month, Day, Hour, Minute, Second);
            }
            catch
            {
            }
            return res;
        }
        public void SetDate(DateTime date)
        {
            Year = (UInt16)(date.Year);
            Month = (byte)(date.Month);
            Day = (byte)(date.Day);
            Hour = (byte)(date.Hour);
            Minute = (byte)(date.Minute);
            Second = (byte)(date.Second);
        }
    }   

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct EventGPSDateStruct
    {
        [FieldOffset(0)]
        public UInt16 Year;
        [FieldOffset(2)]
        public byte Month;
        [FieldOffset(3)]
        public byte Day;
        [FieldOffset(4)]
        public byte Hour;
        [FieldOffset(5)]
        public byte Minute;
        /// <summary>
        /// Second is two bytes wide here, making the record eight bytes; a value above 59 makes
        /// GetDate return MinValue.
        /// </summary>
        [FieldOffset(6)]
        public UInt16 Second;
        
        public DateTime GetDate()
        {
            DateTime res = DateTime.MinValue;
            try
            {
                res = new DateTime(Year, Month, Day, Hour, Minute, Second);
            }
            catch
            {
            }
            return res;
        }
        public void SetDate(DateTime date)
        {
            Year = (UInt16)(date.Year);
            Month = (byte)(date.Month);
            Day = (byte)(date.Day);
            Hour = (byte)(date.Hour);
            Minute = (byte)(date.Minute);
            Second = (UInt16)(date.Second);
        }
    }   

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct CommandNameStruct
    {
        [FieldOffset(0)]
        public Byte Char1;
        [FieldOffset(1)]
        public Byte Char2;
        [FieldOffset(2)]
        public Byte Char3;

        /// <summary>
        /// Needs a string of at least three characters, otherwise IndexOutOfRangeException is
        /// thrown. Each char keeps only its low eight bits, so characters above 255 are altered.
        /// </summary>
        public void SetName(string name)
        {
            Char1 = (Byte)name.ToString()[0];
            Char2 = (Byte)name.ToString()[1];
            Char3 = (Byte)name.ToString()[2];
        }

        /// <summary>
        /// Each byte maps back to the char with the same code, so names made of characters up to
        /// 255 round-trip.
        /// </summary>
        public string GetName()
        {
            return "" + ((char)Char1) + ((char)Char2) + 
                   ((char)Char3);
        }
    }   

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct CTCalibrationValues
    {
        [FieldOffset(0)]
        public SByte Value1;
        
        [FieldOffset(1)]
        public SByte Value2;

        [FieldOffset(2)]
        public SByte Value3;

        [FieldOffset(3)]
        public SByte Value4;

        [FieldOffset(4)]
        public SByte Value5;

        [FieldOffset(5)]
        public SByte Value6;

        [FieldOffset(6)]
        public SByte Value7;

        [FieldOffset(7)]
        public SByte Value8;

        [FieldOffset(8)]
        public SByte Value9;

        /// <summary>
        /// Returns a new array in field order, Value1 to Value9, whose length matches
        /// NumberOfValues; editing it does not change the struct.
        /// </summary>
        public SByte[] GetValues()
        {
            return new SByte[] { Value1, Value2, Value3, Value4, Value5, Value6, Value7, Value8, Value9 };
        }

        public const int NumberOfValues = 9;

    } 
    #endregion
}
