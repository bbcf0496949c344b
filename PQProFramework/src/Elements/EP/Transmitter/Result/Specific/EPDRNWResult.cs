using PQProFramework.Data.Info.TSS;
using System;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get file record in normal mode result.
    /// </summary>
    public class EPDRNWResult : EPResult
    {
        /// <summary>
        /// One record statistics and waveform result per record, in the order the records arrived.
        /// </summary>
        private EPGRNWResult[] Records;

        /// <summary>
        /// Creates a new EP get file record in normal mode result from a byte array. Each record
        /// is laid out as the header describes, as in the get record statistics at normal rate
        /// result.
        /// </summary>
        /// <param name="TheHeader">The header of the file the records come from.</param>
        /// <param name="TheBytes">The byte array containing the records, one after another.</param>
        public EPDRNWResult(HeadersInfoTSS TheHeader, byte[] TheBytes)
        {
            int RecordLength = TheHeader.RecordLength;

            if (TheBytes.Length % RecordLength != 0)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length that is a whole multiple of {1} bytes.", "DRNW", RecordLength));
            }

            Records = new EPGRNWResult[TheBytes.Length / RecordLength];

            for (int I = 0; I < Records.Length; I++)
            {
                byte[] RecordBytes = new byte[RecordLength];
                Array.Copy(TheBytes, I * RecordLength, RecordBytes, 0, RecordLength);
                Records[I] = new EPGRNWResult(TheHeader, RecordBytes);
            }
        }

        /// <summary>
        /// Gets the records in the result.
        /// </summary>
        /// <returns>All the records as an array.</returns>
        public EPGRNWResult[] GetRecords()
        {
            return (EPGRNWResult[])Records.Clone();
        }
    }
}
