using System;

namespace PowerView2
{
    /// <summary>
    /// Event data for BTGaugeTab.WantsScales: which gauge needs scales and from which logger.
    /// </summary>
    public class WantsScalesArgs: System.EventArgs
    {
        /// <summary>
        /// The type of gauge
        /// </summary>
        public int type;
        /// <summary>
        /// The index of the logger in the gauge tab.
        /// </summary>
        public int loggerIndex;
        /// <summary>
        /// The index of the gauge in the tab.
        /// </summary>
        public int gaugeIndex;
        /// <summary>
        /// True if the ch4 index can be called.
        /// </summary>
        public bool ch4;
        /// <summary>
        /// constructor to set the values
        /// </summary>
        /// <param name="typeIndex">the index of the gauge's selected appearance</param>
        /// <param name="logIndex">The index of the gauge's logger in the form.</param>
        /// <param name="gauge">the index of the gauge in the tab</param>
        /// <param name="chan4">True if calling the index of the ch4 is ok.</param>
        public WantsScalesArgs(int typeIndex, int logIndex, int gauge, bool chan4)
        {
            this.type = typeIndex;
            this.loggerIndex = logIndex;
            this.gaugeIndex = gauge;
            this.ch4 = chan4;
        }
    }
    /// <summary>
    /// Event data for WantsToRemoveLogger; index is -1 if the name is not in the tab's logger list.
    /// </summary>
    public class RemoveLoggerArgs : System.EventArgs
    {
        public int index;
        public string name;
        public RemoveLoggerArgs(string logName, int logIndex)
        {
            this.index = logIndex;
            this.name = logName;
        }
    }
}
