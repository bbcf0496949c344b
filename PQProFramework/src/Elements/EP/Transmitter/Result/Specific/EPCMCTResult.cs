/*
 * Reply to SetCTRatingUsingIndex; the constructor ignores the received bytes.
 */
namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    public class EPCMCTResult : EPResult
    {
        public EPCMCTResult(byte[] TheBytes)
        { }
    }
}
