using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System;
using System.Linq;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get storage rate options result.
    /// </summary>
    public class EPGSROResult : EPResult
    {
        /// <summary>
        /// The length in bytes of an EP get storage rate result structure.
        /// </summary>
        public static readonly int Length = 128;

        /// <summary>
        /// Rates up to, but excluding, the first zero word.
        /// </summary>
        private ushort[] StorageRates;

        /// <summary>
        /// Creates a new EP get storage rate result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPGSROResult(byte[] TheBytes)
        {
            // The payload is 64 little-endian 16-bit words; any other length is rejected.
            if (TheBytes.Length != Length)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length of {1} bytes.", "GSRO", Length));
            }

            StorageRates = EndianConverter.ByteArrayToUInt16Array(TheBytes, Endianness.LittleEndian);
            // The list ends at the first zero. If no zero is present, all 64 words are kept.
            StorageRates = StorageRates.TakeWhile(r => r != 0).ToArray();
        }

        /// <summary>
        /// Gets the storage rates in the result.
        /// </summary>
        /// <returns>The storage rates as an array.</returns>
        public int[] GetStorageRates()
        {
            // Widened to int; each input is at most 65535.
            return Array.ConvertAll(StorageRates, Convert.ToInt32);
        }
    }
}
