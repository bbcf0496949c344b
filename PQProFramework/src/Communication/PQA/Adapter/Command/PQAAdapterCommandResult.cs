/*
 * Abstract adapter-result base that adds one thing to the XMODEM result type: a mandatory ToString
 * override.
 */
using PQProFramework.Communication.PQA.Adapter.XMODEM;

namespace PQProFramework.Communication.PQA.Adapter.Command
{
    internal abstract class PQAAdapterCommandResult
        : PQAXMODEMResult
    {
        public PQAAdapterCommandResult()
        { }

        public abstract override string ToString();
    }
}
