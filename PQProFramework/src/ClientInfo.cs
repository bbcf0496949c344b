/*
 * Pairs a device address string with a radio object from wcl.
 */
using wcl;

namespace PQProFramework
{
	namespace Wireless
	{
		public struct ClientInfo
		{
			public string Address;
			public wclBluetoothRadio Radio;
		}
	}
}
