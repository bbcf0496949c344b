/*
 * Handler signature for a received cancel packet, carrying only plain EventArgs.
 */
using System;

namespace PQProFramework
{
	namespace Delegate
	{
		public delegate void ReceivedCancelPacketEventHandler(object Sender, EventArgs EventArguments);
	}
}
