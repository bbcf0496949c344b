/*
 * Holds one inrush event detected on a current channel. It turns the channel enum into a display
 * label and keeps both magnitudes unscaled until a caller supplies scale factors. CWInrushEvent
 * and SummarizedCWInrushEvent convert into each other. GenerateSummary copies the label and
 * magnitudes into the serializable summary, and GenerateDetailed rebuilds a full event from that
 * summary plus headers info passed to the base record. The label text carries the channel identity
 * that the scaling methods later read back.
 */
using System;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;

namespace PowerView2.Records.EventRecords.Inrush
{
    public class CWInrushEvent : CWEventRecord
    {
        /// <summary>
        /// Display label such as "I3 Inrush". It stays null if the channel flag matches none of the
        /// four cases, and GetMagnitude and GetRelativeMagnitude then fail when they call Contains
        /// on it.
        /// </summary>
        public string Flag { get; private set; }
        public float UnscaledMagnitude { get; private set; }
        public float UnscaledRelativeMagnitude { get; private set; }

        public CWInrushEvent(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo, int TheEventNumber, DateTime TheTriggerTime, int TheStartSample,
            int TheNumberOfSamples, float[][] TheUnscaledVoltageRMSValues, float[][] TheUnscaledCurrentRMSValues,
            PQProFramework.Data.EventRecordStructs.InrushChannelFlag TheFlag, float TheUnscaledMagnitude, float TheUnscaledRelativeMagnitude)
            : base(HeadersInfo, TheEventNumber, TheTriggerTime, TheStartSample, TheNumberOfSamples, TheUnscaledVoltageRMSValues,
                TheUnscaledCurrentRMSValues)
        {
            // Each channel enum value maps to a fixed English label, and the digit in that label
            // is what the scaling methods test for later.
            switch (TheFlag)
            {
                case PQProFramework.Data.EventRecordStructs.InrushChannelFlag.Ch1:
                    Flag = "I1 Inrush";
                    break;
                case PQProFramework.Data.EventRecordStructs.InrushChannelFlag.Ch2:
                    Flag = "I2 Inrush";
                    break;
                case PQProFramework.Data.EventRecordStructs.InrushChannelFlag.Ch3:
                    Flag = "I3 Inrush";
                    break;
                case PQProFramework.Data.EventRecordStructs.InrushChannelFlag.Ch4:
                    Flag = "I4 Inrush";
                    break;
            }
            UnscaledMagnitude = TheUnscaledMagnitude;
            UnscaledRelativeMagnitude = TheUnscaledRelativeMagnitude;
        }

        /// <summary>
        /// Rebuilds a detailed event from a summary, copying the label as text rather than deriving
        /// it again from the channel enum.
        /// </summary>
        public CWInrushEvent(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo, SummarizedCWInrushEvent Event)
            : base(HeadersInfo, Event)
        {
            Flag = Event.Flag;
            UnscaledMagnitude = Event.UnscaledMagnitude;
            UnscaledRelativeMagnitude = Event.UnscaledRelativeMagnitude;
        }

        public override string GetDescription()
        {
            // Gives the label, "#", the event number and the trigger time. The time format depends
            // on whether the open file has GPS time stamps.
            return (string.Format("{0} #{1} {2}", Flag, GetEventNumber(), GetEventTriggerTime().ToString(GetTimeFormat(AppContext.File.HasGPSTimeStamps))));
        }

        public override string GetDisplayedType()
        {
            return Flag;
        }

        public override SummarizedCWEventRecord GenerateSummary()
        {
            return new SummarizedCWInrushEvent(this);
        }

        public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
        {
            return PQProFramework.Data.Info.TSQ.EventType.Inrush;
        }

        public override double GetNumPreTriggerCycles()
        {
            return GetNumberOfPreTriggerCycles(GetCycleAmount());
        }

        public float GetMagnitude(float TheIScale, float TheI4Scale)
        {
            // Channel 4 has its own scale, so any label containing the digit 4 uses TheI4Scale
            // instead. Example: with unscaled 2.0, IScale 10 and I4Scale 5, "I1 Inrush" gives 20
            // and "I4 Inrush" gives 10.
            var magnitude = UnscaledMagnitude * TheIScale;
            if (Flag.Contains("4"))
            {
                magnitude = UnscaledMagnitude * TheI4Scale;
            }
            return magnitude;
        }

        public float GetRelativeMagnitude(float TheIScale, float TheI4Scale)
        {
            // Applies the same channel-4 rule as GetMagnitude, this time to the relative
            // magnitude.
            var relativeMagnitude = UnscaledRelativeMagnitude * TheIScale;
            if (Flag.Contains("4"))
            {
                relativeMagnitude = UnscaledRelativeMagnitude * TheI4Scale;
            }
            return relativeMagnitude;
        }

        public static double GetNumberOfPreTriggerCycles(int TheCycleAmount)
        {
            // A quarter of the cycle amount plus half a cycle: 8 cycles gives 0.25*8+0.5 = 2.5.
            return (0.25*TheCycleAmount) + 0.5;
        }
    }

    [Serializable]
    public class SummarizedCWInrushEvent : SummarizedCWEventRecord
    {
        public string Flag { get; private set; }
        public float UnscaledMagnitude { get; private set; }
        public float UnscaledRelativeMagnitude { get; private set; }

        /// <summary>
        /// Copies only the label and unscaled magnitudes here; the base summary constructor
        /// receives the event for the rest.
        /// </summary>
        public SummarizedCWInrushEvent(CWInrushEvent Event)
            : base(Event)
        {
            Flag = Event.Flag;
            UnscaledMagnitude = Event.UnscaledMagnitude;
            UnscaledRelativeMagnitude = Event.UnscaledRelativeMagnitude;
        }

        /// <summary>
        /// Takes headers info from the caller and hands it, with this summary, to the detailed
        /// constructor.
        /// </summary>
        public override CWEventRecord GenerateDetailed(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo)
        {
            return new CWInrushEvent(HeadersInfo, this);
        }
    }
}
