using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System;
using System.Linq;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get current transformer (CT) ratings result.
    /// </summary>
    public class EPGCTOResult : EPResult
    {
        /// <summary>
        /// The length in bytes of an EP get current transformer (CT) ratings result structure.
        /// </summary>
        public static readonly int Length = 128;

        /// <summary>
        /// Ratings up to, but excluding, the first zero word.
        /// </summary>
        private ushort[] CTRatings;

        /// <summary>
        /// Creates a new EP get current transformer (CT) ratings result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPGCTOResult(byte[] TheBytes)
        {
            // The payload is 64 little-endian 16-bit words; any other length is rejected.
            if (TheBytes.Length != Length)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length of {1} bytes.", "GCTO", Length));
            }

            CTRatings = EndianConverter.ByteArrayToUInt16Array(TheBytes, Endianness.LittleEndian);
            // The list ends at the first zero. If no zero is present, all 64 words are kept.
            CTRatings = CTRatings.TakeWhile(r => r != 0).ToArray();
        }

        /// <summary>
        /// Gets the current transformer (CT) ratings in the result.
        /// </summary>
        /// <returns>The current transformer (CT) ratings as an array.</returns>
        public int[] GetCTRatings()
        {
            // Widened to int so callers get signed values; each input is at most 65535.
            return Array.ConvertAll(CTRatings, Convert.ToInt32);
        }
    }
}
