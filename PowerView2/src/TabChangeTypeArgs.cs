/*
 * Event data naming a tab type by index, optionally with event, rush, sag, spike and file numbers.
 */
using System;

namespace PowerView2
{
    public class TabChangeTypeArgs : EventArgs
    {
        public int index;
        public int rush;
        public int sag;
        public int spike;
        public int eventIndex;
        public int file;

        public TabChangeTypeArgs(int type)
        {
            index = type;
            // An eventIndex of -1 marks that no particular event was given; the other numbers stay
            // 0.
            eventIndex = -1;
        }

        public TabChangeTypeArgs(int type, int eventNum, int rushNum, int spikeNum, int sagNum, int fileNum)
        {
            index = type;
            eventIndex = eventNum;
            rush = rushNum;
            sag = sagNum;
            spike = spikeNum;
            file = fileNum;
        }
    }
}
