/*
 * Handler signature for a server disconnect request, carrying only plain EventArgs.
 */
using System;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void RequestedServerDisconnectEventHandler(object Sender, EventArgs EventArguments);
	}
}
