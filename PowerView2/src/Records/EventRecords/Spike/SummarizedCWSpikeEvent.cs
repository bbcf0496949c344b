/*
 * Serializable summary that adds the spike label, so GenerateDetailed can restore the event
 * without the original channel list.
 */
using System;
using PQProFramework.Data.Info.TSQ;

namespace PowerView2.Records.EventRecords.Spike
{
    [Serializable]
    public class SummarizedCWSpikeEvent : SummarizedCWEventRecord
    {
        public string Flag { get; private set; }



        public SummarizedCWSpikeEvent(CWSpikeEvent Event)
            : base(Event)
        {
            Flag = Event.Flag;
        }



        public override CWEventRecord GenerateDetailed(HeadersInfoTSQ HeadersInfo)
        {
            return new CWSpikeEvent(HeadersInfo, this);
        }
    }
}
