/*
 * Lists six real-time data application kinds, Main through LinuxDSP, numbered from zero.
 */
namespace PQProFramework
{
	namespace Helpers
	{
		public enum RealTimeDataApplication
		{
			Main,
			Meter,
			TSQ,
			TSE,
			DSP,
			LinuxDSP
		}
	}
}
