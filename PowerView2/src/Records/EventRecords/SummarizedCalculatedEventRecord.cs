/*
 * Serializable copy of a calculated event's values without its file. CreateDetailed reattaches a
 * file to produce a working CalculatedEventRecord, which again computes scales, times and data
 * from that file.
 */
using System;

namespace PowerView2.Records.EventRecords
{
    [Serializable]
    public class SummarizedCalculatedEventRecord
    {
        public QUANTITY Quantity { get; private set; }



        /// <summary>
        /// Number and StartRecord are the only settable values, so a summary can be renumbered or
        /// pointed at a different start record before it is rebuilt.
        /// </summary>
        public int Number { get; set; }



        public DateTime TriggerTime { get; private set; }



        public int Duration { get; private set; }



        public int ChannelNumber { get; private set; }



        public int EntriesPerChannel { get; private set; }



        public int ChannelAmount { get; private set; }



        /// <summary>
        /// Flag is kept as finished text, so the event type used to build it is not stored.
        /// </summary>
        public string Flag { get; private set; }



        public float RawMagnitude { get; private set; }



        public int StartRecord { get; set; }



        public int RecordAmount { get; private set; }



        public SummarizedCalculatedEventRecord(CalculatedEventRecord TheEventRecord)
        {
            Quantity            = TheEventRecord.Quantity;
            Number              = TheEventRecord.Number;
            TriggerTime         = TheEventRecord.TriggerTime;
            Duration            = TheEventRecord.Duration;
            ChannelNumber       = TheEventRecord.ChannelNumber;
            EntriesPerChannel   = TheEventRecord.EntriesPerChannel;
            ChannelAmount       = TheEventRecord.ChannelAmount;
            Flag                = TheEventRecord.Flag;
            RawMagnitude        = TheEventRecord.RawMagnitude;
            StartRecord         = TheEventRecord.StartRecord;
            RecordAmount        = TheEventRecord.RecordAmount;
        }



        public CalculatedEventRecord CreateDetailed(FileBase TheFile)
        {
            return new CalculatedEventRecord(TheFile, this);
        }
    }
}
