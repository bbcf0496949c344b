using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CFF_Library.Checkers;

namespace CFF_Library.Elements.CFF
{
    /// <summary>
    /// Represents a section creator of a file of the Common Format for Transient Data Exchange (COMTRADE).
    /// </summary>
    public abstract class CFFSectionCreator
        : IDisposable
    {
        /// <summary>
        /// An enumeration that specifies the endian of a binary number.
        /// </summary>
        private enum BinaryEndian
        {
            /// <summary>
            /// No endian specification.
            /// </summary>
            None,

            /// <summary>
            /// The big-endian convention (least significant byte at the highest address)
            /// </summary>
            Big,

            /// <summary>
            /// The little-endian convention (least significant byte at the lowest address).
            /// </summary>
            Little
        }

        /// <summary>
        /// The separator between elements of a line.
        /// </summary>
        private const string Separator = ",";

        /// <summary>
        /// The line delimiter.
        /// </summary>
        private const string Delimiter = "\r\n";

        /// <summary>
        /// The encoding format.
        /// </summary>
        private static readonly Encoding Encoding = Encoding.ASCII;

        /// <summary>
        /// The culture later used when parsing and writing values.
        /// </summary>
        private static readonly CultureInfo Culture = new CultureInfo("en-US");
        
        /// <summary>
        /// The sample file's binary numbers are always written least significant byte first,
        /// whatever the host order.
        /// </summary>
        private static readonly BinaryEndian Endian = BinaryEndian.Little;

        /// <summary>
        /// Compared against Endian so that bytes are reversed only on big-endian hosts.
        /// </summary>
        private static readonly BinaryEndian MachineEndian = (BitConverter.IsLittleEndian) ? BinaryEndian.Little : BinaryEndian.Big;
        
        /// <summary>
        /// The used opened stream.
        /// </summary>
        private Stream OpenedStream;

        /// <summary>
        /// The extension without its dot, compared case-sensitively with the file path's extension
        /// in the constructor.
        /// </summary>
        protected abstract string RequiredExtension { get; }

        /// <summary>
        /// Initializes this <see cref="CFFSectionCreator"/> with the specified parameters.
        /// </summary>
        /// <param name="TheFilePath">The file path.</param>
        public CFFSectionCreator(string TheFilePath)
        {
            // GetExtension keeps the leading dot ("REC01.CFG" gives ".CFG"), so it is trimmed
            // before comparing with RequiredExtension.
            string Ext = Path.GetExtension(TheFilePath).TrimStart(ShortNameChecker.Delimiter);

            // Only the file name is checked; the folder part of the path may be any length.
            if (!ShortNameChecker.Check(Path.GetFileName(TheFilePath)))
            {
                throw new ArgumentException("File name in path must be an 8.3 file name.");
            }

            if (Ext != RequiredExtension)
            {
                throw new ArgumentException(string.Format("File name in path must have extension '{0}'.", RequiredExtension));
            }

            // FileMode.Create truncates an existing file, and FileShare.None keeps other openers
            // out until disposal.
            this.OpenedStream = new FileStream(TheFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
        }

        /// <summary>
        /// Converts the specified data of a binary number between different endian conventions.
        /// </summary>
        /// <param name="Bytes">The binary number byte data.</param>
        private void ConvertEndian(byte[] Bytes)
        {
            if (Endian != MachineEndian)
            {
                // BitConverter returns bytes in machine order; reversing the whole array turns
                // that into the fixed Endian order.
                Array.Reverse(Bytes);
            }
        }

        /// <summary>
        /// Erases the section and resets the internal stream pointer to the beginning.
        /// </summary>
        protected void Clear()
        {
            // Truncating and rewinding lets Write be called again to replace earlier content
            // rather than append to it.
            this.OpenedStream.SetLength(0);
            this.OpenedStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Verifies that the specified value exists.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <exception cref="ArgumentException">If the value is off.</exception> 
        protected void VerifyExistence(object Value)
        {
            if (Value == null)
            {
                throw new ArgumentNullException("Value must not be null.");
            }
        }

        /// <summary>
        /// Verifies the length range of the specified value in the file.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <param name="Minimum">The minimum.</param>
        /// <param name="Maximum">The maximum.</param>
        /// <exception cref="ArgumentException">If the value is off.</exception> 
        protected void VerifyLength(string Value, int Minimum, int Maximum)
        {
            // Bounds are inclusive: Minimum 0 and Maximum 64 accept the empty string and 64
            // characters.
            if (!((Minimum <= Value.Length) && (Value.Length <= Maximum)))
            {
                throw new ArgumentException(string.Format("Value length must be within {0} and {1} characters.", Minimum, Maximum));
            }
        }

        /// <summary>
        /// Verifies the match range of the specified value in the file.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <param name="Matches">The values that must match.</param>
        /// <exception cref="ArgumentException">If the value is off.</exception> 
        protected void VerifyMatch(string Value, params string[] Matches)
        {
            // Matching is ordinal and case-sensitive, so each accepted casing has to be listed.
            if (!Matches.Contains(Value))
            {
                throw new ArgumentOutOfRangeException(string.Format("Value must be one of the following: {0}.", string.Join(",", Matches)));
            }
        }
        
        /// <summary>
        /// Verifies the number range of the specified value in the file.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <param name="Minimum">The minimum.</param>
        /// <param name="Maximum">The maximum.</param> 
        /// <exception cref="ArgumentOutOfRangeException">If the value is off.</exception> 
        protected void VerifyRange(long Value, long Minimum, long Maximum)
        {
            if (!((Minimum <= Value) && (Value <= Maximum)))
            {
                throw new ArgumentOutOfRangeException(string.Format("Value must be within {0} and {1}.", Minimum, Maximum));
            }
        }

        /// <summary>
        /// Verifies the summation range of the specified value in the file.
        /// </summary>
        /// <param name="Summation">The value.</param>
        /// <param name="Minimum">The minimum.</param>
        /// <param name="Maximum">The maximum.</param>
        /// <exception cref="ArgumentException">If the value is off.</exception> 
        protected void VerifySummation(int Summation, int Minimum, int Maximum)
        {
            if (!((Minimum <= Summation) && (Summation <= Maximum)))
            {
                throw new ArgumentException(string.Format("Summation must be within {0} and {1}.", Minimum, Maximum));
            }
        }

        /// <summary>
        /// Formats the specified floating-point value in scientific format with a precision of 15 decimal places.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns>The system formatted value.</returns>
        protected string FormatDouble(double Value)
        {
            // "E15" gives 16 significant digits, e.g. 50 becomes "5.000000000000000E+001"; the
            // fixed culture keeps the point as the decimal mark.
            return Value.ToString("E15", Culture);
        }

        /// <summary>
        /// Formats the specified date value.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns>The system formatted date.</returns>
        protected string FormatDateTimeDate(DateTime Value)
        {
            // The culture is passed because "/" in a custom format is the culture's date
            // separator; en-US gives "/".
            return Value.ToString("dd/MM/yyyy", Culture);
        }

        /// <summary>
        /// Formats the specified time value.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns>The system formatted time.</returns>
        protected string FormatDateTimeTime(DateTime Value)
        {
            // Six fraction digits give microsecond resolution; HH is the 24-hour clock.
            return Value.ToString("HH:mm:ss.ffffff", Culture);
        }

        /// <summary>
        /// Writes the specified element in ASCII format followed by the delimiter.
        /// </summary>
        /// <param name="Elements">The elements.</param>
        protected void WriteLine(params object[] Elements)
        {
            // Each element is converted with its own ToString, so numbers passed here unformatted
            // use the current thread culture rather than Culture.
            string Output = string.Join(",", Elements) + Delimiter;

            // ASCII encoding turns each character outside 0 to 127 into '?', so such text in names
            // or units is written changed.
            byte[] Bytes = Encoding.GetBytes(Output);

            this.OpenedStream.Write(Bytes, 0, Bytes.Length);
        }

        /// <summary>
        /// Writes the specified data as a signed 16-bit integer in little endian order.
        /// </summary>
        /// <param name="Value">The data.</param>
        protected void WriteInt16(short Value)
        {
            byte[] Bytes = BitConverter.GetBytes(Value);

            ConvertEndian(Bytes);

            this.OpenedStream.Write(Bytes, 0, Bytes.Length);
        }

        /// <summary>
        /// Writes the specified data as a unsigned 16-bit integer in little endian order.
        /// </summary>
        /// <param name="Value">The data.</param>
        protected void WriteUInt16(ushort Value)
        {
            byte[] Bytes = BitConverter.GetBytes(Value);

            ConvertEndian(Bytes);

            this.OpenedStream.Write(Bytes, 0, Bytes.Length);
        }

        /// <summary>
        /// Writes the specified data as a unsigned 32-bit integer in little endian order.
        /// </summary>
        /// <param name="Value">The data.</param>
        protected void WriteUInt32(uint Value)
        {
            byte[] Bytes = BitConverter.GetBytes(Value);

            ConvertEndian(Bytes);

            this.OpenedStream.Write(Bytes, 0, Bytes.Length);
        }
        
        /// <summary>
        /// Releases the specified value.
        /// </summary>
        /// <param name="Disposing">Whether managed code is being disposed.</param>
        protected void Dispose(bool Disposing)
        {
             if (Disposing)
             {
                 // Nulling the stream makes a second Dispose a no-op instead of disposing twice.
                 if (this.OpenedStream != null)
                 {
                     this.OpenedStream.Dispose();
                     this.OpenedStream = null;
                 }
             }
        }
        
        /// <summary>
        /// Releases the specified value.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Closes this <see cref="CFFSectionCreator"/>.
        /// </summary>
        public void Close()
        {
            Dispose();
        }
    }
}
