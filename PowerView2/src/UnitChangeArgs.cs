/*
 * Event data with a unit string, a Ch4 flag and a right-side flag that is false by default.
 */
using System;

namespace PowerView2
{
	public class UnitChangeArgs : EventArgs
	{
		public UnitChangeArgs(string Unit, bool Ch4, bool Right = false)
		{
			unit = Unit;
			ch4 = Ch4;
			right = Right;
		}

		public string unit;

		public bool ch4;

		public bool right;
	}
}
