using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System;
using System.Linq;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get record statistics at byte-stuffing rate result.
    /// </summary>
    public class EPGRMSResult : EPResult
    {
        /// <summary>
        /// The length in bytes that a record will occupy at the byte-stuffing rate.
        /// </summary>
        public static readonly int Length = RMSRecordStructTSS.Length;

        /// <summary>
        /// The record statistics, decoded once in the constructor.
        /// </summary>
        private RMSRecordStructTSS RMS;

        /// <summary>
        /// Creates a new EP get record statistics at byte-stuffing rate result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPGRMSResult(byte[] TheBytes)
        {
            // The payload must be exactly one record structure; no waveform follows in this
            // result.
            if (TheBytes.Length != Length)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length of {1} bytes.", "GRMS", Length));
            }

            // Decoded by the struct's declared layout and byte order.
            RMS = EndianConverter.BytesToStruct<RMSRecordStructTSS>(TheBytes, RealTimeDataApplication.Main);
        }

        /// <summary>
        /// Gets the record statistics in the result.
        /// </summary>
        /// <returns>The GRMS structure.</returns>
        public RMSRecordStructTSS GetRMS()
        {
            return RMS;
        }
    }
}
