/*
 * Handler signature taking the sender and server connect request arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void RequestedServerConnectEventHandler(object Sender, RequestedServerConnectEventArgs EventArguments);
	}
}
