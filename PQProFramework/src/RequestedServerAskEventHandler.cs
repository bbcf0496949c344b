/*
 * Handler signature for a server ask request, carrying only plain EventArgs.
 */
using System;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void RequestedServerAskEventHandler(object Sender, EventArgs EventArguments);
	}
}
