using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Helpers;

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
    }
}
