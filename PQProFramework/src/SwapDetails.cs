/*
 * Describes a four-phase swap: each of the four UDFPhase entries pairs a phase number with a
 * target made of a number and an inverted flag, all laid out sequentially with one-byte packing.
 */
using System.Runtime.InteropServices;

namespace PQProFramework
{
	namespace Elements
	{
		namespace UDF
		{
			namespace Phase_Swap
			{
				[StructLayout(LayoutKind.Sequential, Pack = 1)]
				public struct UDFPhase
				{
					public int Number;
					public UDFPhaseTarget Target;
				}

				[StructLayout(LayoutKind.Sequential, Pack = 1)]
				public struct UDFPhaseTarget
				{
					public int Number;

					public bool Inverted;
				}

				[StructLayout(LayoutKind.Sequential, Pack = 1)]
				public struct UDFSwapDetails
				{
					public UDFPhase _1;

					public UDFPhase _2;

					public UDFPhase _3;

					public UDFPhase _4;
				}
			}
		}
	}
}
