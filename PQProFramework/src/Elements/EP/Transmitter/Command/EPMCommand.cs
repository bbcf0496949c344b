/*
 * Fixes the kind of every command derived from it to Modify, and the sealed override stops
 * subclasses from changing that.
 */
using PQProFramework.Elements.EP.Transmitter.Result;

namespace PQProFramework.Elements.EP.Transmitter.Command
{
    public abstract class EPMCommand : EPCommand
    {
        public sealed override Kind Type
        {
            get
            {
                return Kind.Modify;
            }
        }
    }
}
