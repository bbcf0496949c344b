/*
 * Event data asking for a record either by number or by time; the time constructor sets record to
 * -1.
 */
using System;

namespace PowerView2
{
    public class WantsFreqArgs : EventArgs
    {
        public int record;
        public DateTime time;

        public WantsFreqArgs(int recordNum)
        {
            record = recordNum;
        }
        public WantsFreqArgs(DateTime start)
        {
            time = start;
            record =-1;
        }

    }
}
