using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Helpers;
using System;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get file record in byte-stuffing mode with no waveform result.
    /// </summary>
    public class EPDRMSResult : EPResult
    {
        /// <summary>
        /// The length in bytes that a record will occupy.
        /// </summary>
        public static readonly int Length = RMSRecordStructTSS.Length;

        /// <summary>
        /// One record statistics structure per record, in the order the records arrived.
        /// </summary>
        private RMSRecordStructTSS[] Records;

        /// <summary>
        /// Creates a new EP get file record in byte-stuffing mode with no waveform result from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the records, one after another.</param>
        public EPDRMSResult(byte[] TheBytes)
        {
            if (TheBytes.Length % Length != 0)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length that is a whole multiple of {1} bytes.", "DRMS", Length));
            }

            Records = new RMSRecordStructTSS[TheBytes.Length / Length];

            for (int I = 0; I < Records.Length; I++)
            {
                byte[] RecordBytes = new byte[Length];
                Array.Copy(TheBytes, I * Length, RecordBytes, 0, Length);
                Records[I] = EndianConverter.BytesToStruct<RMSRecordStructTSS>(RecordBytes, RealTimeDataApplication.Main);
            }
        }

        /// <summary>
        /// Gets the record statistics in the result.
        /// </summary>
        /// <returns>All the records as an array.</returns>
        public RMSRecordStructTSS[] GetRecords()
        {
            return (RMSRecordStructTSS[])Records.Clone();
        }
    }
}
