/*
 * Internal enums that number connection types 1 to 5 and voltage connection types 1 to 2, each
 * using None for 0.
 */
namespace PQProFramework
{
	namespace Elements
	{
		namespace UDF
		{
			namespace Connection_Type_Change
			{
				internal enum UDFConnectionType
				{
					None=0,
					_1P2W=1,
					_1P3W=2,
					_25E=3,
					_3P3W=4,
					_3P4W=5
				}

				internal enum UDFVoltageConnectionType
				{
					None = 0,
					LineToLine = 1,
					LineToNeutral = 2
				}
			}
		}
	}
}
