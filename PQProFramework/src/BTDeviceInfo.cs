/*
 * Holds a Bluetooth device's name, address string and paired flag.
 */
namespace PQProFramework
{
	namespace Wireless
	{
		public struct BTDeviceInfo
		{
			public string DeviceName;
			public string Address;
			public bool IsPaired;
		}
	}
}
