/*
 * Event data naming a hotspot by event index and by rush, spike, sag and file numbers. The
 * parameterless form sets eventIndex to -1 to mean no event and leaves every other number at 0.
 */
using System;
using System.Windows.Forms;

namespace PowerView2
{
    public class HotspotArgs : EventArgs
    {
        public int rush, sag, spike, eventIndex, file;

        public HotspotArgs()
            : base()
        {
            this.eventIndex = -1;
        }

        public HotspotArgs(int eventNum, int rushNum, int spikeNum, int sagNum, int fileNum)
            : base()
        {
            this.eventIndex = eventNum;
            this.rush = rushNum;
            this.spike = spikeNum;
            this.sag = sagNum;
            this.file = fileNum;
        }
    }
}
