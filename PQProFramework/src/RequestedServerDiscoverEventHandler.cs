/*
 * Handler signature taking the sender and server discover request arguments.
 */
using PQProFramework.EventArgument;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void RequestedServerDiscoverEventHandler(object Sender, RequestedServerDiscoverEventArgs EventArguments);
	}
}
