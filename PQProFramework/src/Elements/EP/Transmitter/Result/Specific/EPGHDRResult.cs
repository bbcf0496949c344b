using PQProFramework.Data.Info.TSS;
using System;
using System.Linq;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get file header result.
    /// </summary>
    public class EPGHDRResult : EPResult
    {
        /// <summary>
        /// The length in bytes that a file header will occupy.
        /// </summary>
        public static readonly int Length = HeadersInfoTSS.GetLengthInFile();

        /// <summary>
        /// Parsed once in the constructor and returned as is by GetHeader.
        /// </summary>
        private HeadersInfoTSS Header;

        /// <summary>
        /// Creates a new EP get file header result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPGHDRResult(byte[] TheBytes)
        {
            // The header is parsed with a fixed layout, so only its exact file length is accepted.
            if (TheBytes.Length != Length)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length of {1} bytes.", "GHDR", Length));
            }
            Header = new HeadersInfoTSS(TheBytes, true);
        }

        /// <summary>
        /// Gets the header in the result.
        /// </summary>
        /// <returns>The header.</returns>
        public HeadersInfoTSS GetHeader()
        {
            return Header;
        }
    }
}
