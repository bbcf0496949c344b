using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using System.Linq;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP command set time result.
    /// </summary>
    public class EPCMSRResult : EPResult
    {
        /// <summary>
        /// Creates a new EP command set time result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPCMSRResult(byte[] TheBytes)
        {
        }
    }
}
