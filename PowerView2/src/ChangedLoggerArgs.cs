/*
 * Event data holding a logger's index and whether that logger is in use, both set at construction.
 */
using System;

namespace PowerView2
{
    public class ChangedLoggerArgs : EventArgs
    {
        public int loggerIndex;
        public bool used;
        public ChangedLoggerArgs(int logIndex, bool isUsed)
        {
            loggerIndex = logIndex;
            used = isUsed;
        }

    }
}
