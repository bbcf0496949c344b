/*
 * Carries the quantity a tab asks for, whether it wants y data, the rightFile flag and usually a
 * starting record. It also has extra fields that vary by kind of view. Each constructor fills a
 * different subset, and the fields it skips keep their defaults: 0, null, false or
 * DateTime.MinValue.
 */
using System;
namespace PowerView2
{
    public class TabWantsDataArgs : EventArgs // for tab events that need info from the power file
    {
        public QuantityUUID type;
        public bool yData, right;
        public int startRec;
        public double[] harmonics;
        public int numRecord;
        /// <summary>
        /// No constructor sets this field, so it stays DateTime.MinValue unless assigned directly.
        /// </summary>
        public DateTime synchTime;
        public double minHarm;
        public double maxHarm;
        public double startHarm;
        public bool showDC;
        public int[] vectorChannels;
        public int numHarmWave;
        public int recordsToShow;

        /// <summary>
        /// Harmonics form: adds the harmonic array and a record count to the common fields.
        /// </summary>
        public TabWantsDataArgs(QuantityUUID measurement, bool ydata, bool rightFile, int rec, double[] harms, int numRecords)
        {
            type = measurement;
            yData = ydata;
            right = rightFile;
            startRec = rec;
            harmonics = harms;
            numRecord = numRecords;
        }

        public TabWantsDataArgs(QuantityUUID measurement, bool ydata, bool rightFile, int rec, int[] chans)
        {
            type = measurement;
            yData = ydata;
            right = rightFile;
            startRec = rec;
            vectorChannels = chans;
        }

        public TabWantsDataArgs(QuantityUUID measurement, bool ydata, bool rightFile, int rec)
        {
            type = measurement;
            yData = ydata;
            right = rightFile;
            startRec = rec;
        }

        /// <summary>
        /// Stores the count in recordsToShow, not numRecord.
        /// </summary>
        public TabWantsDataArgs(QuantityUUID measurement, bool ydata, bool rightFile, int rec, int numRecordsToShow)
        {
            type = measurement;
            yData = ydata;
            right = rightFile;
            startRec = rec;
            recordsToShow = numRecordsToShow;
        }

        /// <summary>
        /// Harmonic-range form sets no starting record, so startRec stays 0.
        /// </summary>
        public TabWantsDataArgs(QuantityUUID measurement, bool ydata, bool rightFile, double StartHarm, int numHarmWaves, double minH, double maxH, bool dc)
        {
            type = measurement;
            yData = ydata;
            right = rightFile;
            startHarm = StartHarm;
            numHarmWave = numHarmWaves;
            minHarm = minH;
            maxHarm = maxH;
            showDC = dc;
        }
    }
}
