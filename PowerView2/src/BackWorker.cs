/*
 * Runs a data-loading job on a background thread or inline, with its inputs passed through public
 * fields instead of the event argument. Each Work overload copies its parameters into fields and
 * then calls RunWorkerAsync, so the DoWork handler reads channel, code, numRecord and the rest
 * from the worker once it starts. Each WorkSynch overload writes the same fields and then calls
 * OnDoWork directly, so the same handler runs on the caller's thread before the call returns.
 * Fields an overload does not set keep whatever an earlier job left in them, so a handler should
 * read only the fields that its job's overload assigns.
 */
namespace PowerView2
{
    public class BackWorker : System.ComponentModel.BackgroundWorker
    {
        // dynamic information
        public int channel;
        public double[] harms;
        public QuantityUUID code;
        public bool right;
        public int numRecord;
        public int recordsToShow;
        public int startRecord;
        public double maxHarm;
        public double minHarm;
        public double startCycle;
        public bool showDC;
        public int[] vectorChannels;

        /// <summary>
        /// Only the overloads that take an info argument overwrite this field.
        /// </summary>
        public object extraInfo; // object that can be passed off and back on.



        public BackWorker()
        {           
        }

        /// <summary>
        /// The fields are written before RunWorkerAsync so that the handler sees them when it
        /// starts. The harmonics array is stored by reference, so the handler sees any change the
        /// caller makes to it afterwards.
        /// </summary>
        public void Work( QuantityUUID measurement, int ch, double[] harmonics, int numberOfRecords)
        {
            channel = ch;
            harms = harmonics;
            code = measurement;
            numRecord = numberOfRecords;
            startRecord = 0;
            RunWorkerAsync();
        }
        public void Work(QuantityUUID measurement, int ch, double[] harmonics, int numberOfRecords, int recordsShowing)
        {
            channel = ch;
            harms = harmonics;
            code = measurement;
            numRecord = numberOfRecords;
            recordsToShow = recordsShowing;
            startRecord = 0;
            RunWorkerAsync();
        }
        /// <summary>
        /// Unlike the harmonic overloads, this one does not reset startRecord, so the value from
        /// the previous job stays.
        /// </summary>
        public void Work(QuantityUUID measurement, int ch, int[] vectorChans, int numberOfRecords)
        {
            channel = ch;
            vectorChannels = vectorChans;
            code = measurement;
            numRecord = numberOfRecords;
            RunWorkerAsync();
        }

        public void Work(QuantityUUID measurement, int numberOfRecords)
        {
            code = measurement;
            numRecord = numberOfRecords;
            RunWorkerAsync();
        }
        public void Work(QuantityUUID measurement, int numberOfRecords, int start, object info)
        {
            extraInfo = info;
            code = measurement;
            numRecord = numberOfRecords;
            startRecord = start;
            RunWorkerAsync();
        }
        /// <summary>
        /// The integration period is stored in recordsToShow, so the handler reads the period from
        /// that field.
        /// </summary>
        public void Work(QuantityUUID measurement, int numberOfRecords, int start, int integrationPeriod, object info)
        {
            extraInfo = info;
            code = measurement;
            numRecord = numberOfRecords;
            startRecord = start;
            recordsToShow = integrationPeriod;
            RunWorkerAsync();
        }

        public void Work(int ch, QuantityUUID measurement, int recordstoshow)
        {
            code = measurement;
            channel = ch;
            recordsToShow = recordstoshow;
            RunWorkerAsync();
        }
        /// <summary>
        /// This overload has the same parameter types as Work(QuantityUUID, int, int, object). Only
        /// the order of the first two arguments selects it, and it sets channel and recordsToShow
        /// rather than numRecord and startRecord.
        /// </summary>
        public void Work(int ch, QuantityUUID measurement, int recordstoshow, object info)
        {
            code = measurement;
            channel = ch;
            recordsToShow = recordstoshow;
            extraInfo = info;
            RunWorkerAsync();
        }
        /// <summary>
        /// Sets only the harmonic-window fields; channel, numRecord and startRecord keep their
        /// earlier values.
        /// </summary>
        public void Work(double startWave, QuantityUUID measurement, int recordstoshow, double minH, double maxH, bool dc)
        {
            code = measurement;
            recordsToShow = recordstoshow;
            minHarm = minH;
            maxHarm = maxH;
            startCycle = startWave;
            showDC = dc;
            RunWorkerAsync();
        }
        /// <summary>
        /// OnDoWork raises DoWork on this thread with 1 as e.Argument, and RunWorkerCompleted is
        /// not raised. The DoWorkEventArgs is not kept, so anything the handler puts in e.Result is
        /// lost and results must come back through fields.
        /// </summary>
        public void WorkSynch(QuantityUUID measurement, int ch, double[] harmonics, int numberOfRecords)
        {
            channel = ch;
            harms = harmonics;
            code = measurement;
            numRecord = numberOfRecords;
            // The matching Work overload starts at 0, but here the start record comes from the
            // channel: ch = 3 gives startRecord = 2.
            startRecord = ch - 1;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));

        }
        public void WorkSynch(QuantityUUID measurement, int ch, int[] vectorChans, int numberOfRecords)
        {
            channel = ch;
            vectorChannels = vectorChans;
            code = measurement;
            numRecord = numberOfRecords;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));

        }

        public void WorkSynch(QuantityUUID measurement, int numberOfRecords)
        {
            code = measurement;
            numRecord = numberOfRecords;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));

        }
        public void WorkSynch(QuantityUUID measurement, int numberOfRecords, int start, object info)
        {
            extraInfo = info;
            code = measurement;
            numRecord = numberOfRecords;
            startRecord = start;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));

        }
        public void WorkSynch(QuantityUUID measurement, int numberOfRecords, int start, int integrationPeriod, object info)
        {
            extraInfo = info;
            code = measurement;
            numRecord = numberOfRecords;
            startRecord = start;
            recordsToShow = integrationPeriod;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));

        }

        public void WorkSynch(int ch, QuantityUUID measurement, int recordstoshow)
        {
            code = measurement;
            channel = ch;
            recordsToShow = recordstoshow;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));

        }
        public void WorkSynch(int ch, QuantityUUID measurement, int recordstoshow, object info)
        {
            code = measurement;
            channel = ch;
            recordsToShow = recordstoshow;
            extraInfo = info;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));
        }

        public void WorkSynch(double startWave, QuantityUUID measurement, int recordstoshow, double minH, double maxH, bool dc)
        {
            code = measurement;
            recordsToShow = recordstoshow;
            minHarm = minH;
            maxHarm = maxH;
            startCycle = startWave;
            showDC = dc;
            OnDoWork(new System.ComponentModel.DoWorkEventArgs(1));
        }
    }
}
