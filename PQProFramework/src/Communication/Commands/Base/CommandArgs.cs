/*
 * Empty abstract base for the argument objects passed to commands.
 */
namespace PQProFramework.Communication.Commands.Base
{
    public abstract class CommandArgs
    {
        protected CommandArgs()
        {
        }
    }
}
