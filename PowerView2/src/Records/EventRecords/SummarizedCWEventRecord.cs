/*
 * Serializable snapshot of a waveform event's fields. A subclass rebuilds a detailed record from
 * it through GenerateDetailed, given the header info.
 */
using System;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Records.EventRecords
{
    [Serializable]
    public abstract class SummarizedCWEventRecord
    {
        public abstract CWEventRecord GenerateDetailed(HeadersInfoTSQ HeadersInfo);



        /// <summary>
        /// EventNumber and StartSample have public setters, so they can be changed after the
        /// snapshot is taken.
        /// </summary>
        public int EventNumber { get; set; }



        public DateTime TriggerTime { get; private set; }



        public int StartSample { get; set; }
        public int NumberOfSamples { get; private set; }



        public float[][] UnscaledVoltageRMSValues { get; private set; }
        public float[][] UnscaledCurrentRMSValues { get; private set; }



        public SummarizedCWEventRecord(CWEventRecord Event)
        {
            EventNumber = Event.GetEventNumber();
            TriggerTime = Event.TriggerTime;
            StartSample = Event.StartSample;
            NumberOfSamples = Event.NumberOfSamples;
            // These arrays are shared by reference with the source event.
            UnscaledVoltageRMSValues = Event.UnscaledVoltageRMSValues;
            UnscaledCurrentRMSValues = Event.UnscaledCurrentRMSValues;
        }
    }
}
