/*
 * Result of the CON command; its constructor ignores the received bytes, so ToString always
 * returns "()".
 */
using PQProFramework.Communication.PQA.Adapter.Command;

namespace PQProFramework.Communication.PQA.Adapter.Command.Specific
{
    internal class PQAAdapterCONCommandResult
       : PQAAdapterCommandResult
    {
        public PQAAdapterCONCommandResult(byte[] TheBytes)
        { }
        public override string ToString()
        {
            return "()";
        }
    }

}
