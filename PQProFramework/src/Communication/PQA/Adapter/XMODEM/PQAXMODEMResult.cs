/*
 * Abstract base for command results; it holds no state.
 */
namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    internal abstract class PQAXMODEMResult
    {
        public PQAXMODEMResult() { }
    }
}
