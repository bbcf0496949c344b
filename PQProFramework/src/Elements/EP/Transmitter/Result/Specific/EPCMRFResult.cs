/*
 * Reply to SetRecording; the constructor ignores the received bytes.
 */
namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    public class EPCMRFResult : EPResult
    {
        public EPCMRFResult(byte[] TheBytes)
        { }
    }
}
