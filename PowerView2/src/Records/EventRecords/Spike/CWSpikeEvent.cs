/*
 * Spike event over a waveform window. It carries no RMS values, since both arrays are passed to
 * the base as null, and it labels itself with the voltage channels that triggered it. The label is
 * built once from the channel list, then copied into and back out of the SummarizedCWSpikeEvent
 * that GenerateSummary creates.
 */
using System;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;

namespace PowerView2.Records.EventRecords.Spike
{
    public class CWSpikeEvent : CWEventRecord
    {
        public string Flag { get; private set; }



        /// <summary>
        /// Channels 1 and 3 give "V1 V3 " followed by the localized spike word; an empty channel
        /// list gives the word alone.
        /// </summary>
        public CWSpikeEvent(HeadersInfoTSQ HeadersInfo, int TheEventNumber, DateTime TheTriggerTime, int[] Channels, int TheStartSample, int TheNumberOfSamples)
            : base(HeadersInfo, TheEventNumber, TheTriggerTime, TheStartSample, TheNumberOfSamples, null, null)
        {
            Flag = string.Empty;
            foreach (int Channel in Channels)
                Flag += string.Format("V{0} ", Channel);

            Flag += Properties.Resources.SpikeWord;
        }



        public CWSpikeEvent(HeadersInfoTSQ HeadersInfo, SummarizedCWSpikeEvent Event)
            : base(HeadersInfo, Event)
        {
            Flag = Event.Flag;
        }



        public override string GetDescription()
        {
            return string.Format("{0} #{1} {2}", Flag, GetEventNumber(), GetEventTriggerTime().ToString(GetTimeFormat(AppContext.File.HasGPSTimeStamps)));
        }



        public override string GetDisplayedType()
        {
            return Flag;
        }



        public override SummarizedCWEventRecord GenerateSummary()
        {
            return new SummarizedCWSpikeEvent(this);
        }



        public override EventType GetEventType()
        {
            return EventType.Spike;
        }



        public override double GetNumPreTriggerCycles()
        {
            return GetNumberOfPreTriggerCycles();
        }



        /// <summary>
        /// Spike events report one cycle before the trigger.
        /// </summary>
        public static double GetNumberOfPreTriggerCycles()
        {
            return 1;
        }
    }
}
