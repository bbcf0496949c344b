/*
 * Event data describing an x-axis change in one of three ways: a record count with a start record,
 * a record count with a start time, or a start and end time. Each constructor sets only its own
 * fields and leaves the rest at their defaults.
 */
using System;

namespace PowerView2
{
	public class XAxisChangedArgs : EventArgs
	{
		public XAxisChangedArgs(int numRecords, int start)
		{
			records = numRecords;
			startRecord = start;
		}

		public XAxisChangedArgs(int numRecords, int start, bool wasForced)
		{
			records = numRecords;
			startRecord = start;
			forced = wasForced;
		}

		public XAxisChangedArgs(int numRecords, double start)
		{
			records = numRecords;
			startTime = start;
		}

		public XAxisChangedArgs(double start, double end)
		{
			endTime = end;
			startTime = start;
		}

		public XAxisChangedArgs()
		{
		}

		public int records;

		public int startRecord;

		public double startTime;

		public double endTime;

		public bool forced;
	}
}
