/*
 * Abstract adapter-command base that adds one thing to the XMODEM command contract: a mandatory
 * ToString override.
 */
using PQProFramework.Communication.PQA.Adapter.XMODEM;

namespace PQProFramework.Communication.PQA.Adapter.Command
{
    internal abstract class PQAAdapterCommand
        : PQAXMODEMCommand
    {
        public PQAAdapterCommand()
        { }

        public abstract override string ToString();
    }
}
