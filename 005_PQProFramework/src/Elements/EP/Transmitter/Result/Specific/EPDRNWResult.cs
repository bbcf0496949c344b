using PQProFramework.Data.Info.TSS;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get file record in normal mode result.
    /// </summary>
    public class EPDRNWResult : EPResult
    {
    }
}
