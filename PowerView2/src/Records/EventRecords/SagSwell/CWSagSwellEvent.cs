/*
 * Holds one voltage sag or swell event. It maps the channel-and-direction enum to a localized
 * label and stores the duration and unscaled magnitudes. CWSagSwellEvent and
 * SummarizedCWSagSwellEvent round-trip through GenerateSummary and GenerateDetailed, copying
 * duration, label and both magnitudes. GetFormatted converts the stored duration into readable
 * text using the file's frequency at the trigger time. For events of two seconds or more it also
 * rewrites the label with the Over or Under resource text, and GetDisplayedType shows that result.
 * The scaling methods choose a channel-4 scale by finding the digit 4 in the label.
 */
using System;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Properties;

namespace PowerView2.Records.EventRecords.SagSwell
{
    public class CWSagSwellEvent : CWEventRecord
    {
        /// <summary>
        /// Raw count that GetFormatted halves to get cycles, then divides by frequency to get
        /// seconds.
        /// </summary>
        public long Duration { get; private set; }
        /// <summary>
        /// Label made of the channel, a space and a resource word, such as "V2 " followed by the
        /// Swell resource text. GetFormatted relies on the first three characters being that
        /// channel prefix.
        /// </summary>
        public string Flag { get; private set; }
        public float UnscaledMagnitude { get; private set; }
        public float UnscaledRelativeMagnitude { get; private set; }

        public CWSagSwellEvent(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo, int TheEventNumber, DateTime TheTriggerTime, int TheStartSample,
            int TheNumberOfSamples, float[][] TheUnscaledVoltageRMSValues, float[][] TheUnscaledCurrentRMSValues, long TheDuration,
            PQProFramework.Data.EventRecordStructs.VoltageEventFlag TheFlag, float TheUnscaledMagnitude, float TheUnscaledRelativeMagnitude)
            : base(HeadersInfo, TheEventNumber, TheTriggerTime, TheStartSample, TheNumberOfSamples, TheUnscaledVoltageRMSValues,
                TheUnscaledCurrentRMSValues)
        {
            // The local named swell holds the SagWord resource, and over holds the Swell resource.
            // As a result, Over flags are labeled with the Swell text and Under flags with the
            // SagWord text.
            var swell = PowerView2.Properties.Resources.SagWord;
            var over = PowerView2.Properties.Resources.Swell;
            Duration = TheDuration;
            // If TheFlag matches none of the eight cases, Flag stays null, and GetFormatted and
            // the magnitude methods fail when they read it.
            switch (TheFlag)
            {
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V1Over:
                    Flag = "V1 " + over;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V1Under:
                    Flag = "V1 " + swell;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V2Over:
                    Flag = "V2 " + over;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V2Under:
                    Flag = "V2 " + swell;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V3Over:
                    Flag = "V3 " + over;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V3Under:
                    Flag = "V3 " + swell;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V4Over:
                    Flag = "V4 " + over;
                    break;
                case PQProFramework.Data.EventRecordStructs.VoltageEventFlag.V4Under:
                    Flag = "V4 " + swell;
                    break;
            }
            UnscaledMagnitude = TheUnscaledMagnitude;
            UnscaledRelativeMagnitude = TheUnscaledRelativeMagnitude;
        }

        /// <summary>
        /// Rebuilds a detailed event from a summary, copying the stored label and duration as they
        /// are.
        /// </summary>
        public CWSagSwellEvent(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo, SummarizedCWSagSwellEvent Event)
            : base(HeadersInfo, Event)
        {
            Duration = Event.Duration;
            Flag = Event.Flag;
            UnscaledMagnitude = Event.UnscaledMagnitude;
            UnscaledRelativeMagnitude = Event.UnscaledRelativeMagnitude;
        }

        public override string GetDescription()
        {
            return (string.Format("{0} #{1} {2}", Flag, GetEventNumber(), GetEventTriggerTime().ToString(GetTimeFormat(AppContext.File.HasGPSTimeStamps))));
        }

        /// <summary>
        /// Discards the formatted duration and shows only the flag, which may have been relabeled.
        /// </summary>
        public override string GetDisplayedType()
        {
            string TheFormattedDuration;
            string TheFormattedFlag;
            GetFormatted(out TheFormattedDuration, out TheFormattedFlag);
            return TheFormattedFlag;
        }

        public override SummarizedCWEventRecord GenerateSummary()
        {
            return new SummarizedCWSagSwellEvent(this);
        }

        public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
        {
            return PQProFramework.Data.Info.TSQ.EventType.SagSwell;
        }

        public override double GetNumPreTriggerCycles()
        {
            return GetNumberOfPreTriggerCycles(GetCycleAmount());
        }

        public void GetFormatted(out string TheFormattedDuration,
            out string TheFormattedFlag)
        {
            // Uses the frequency the file reports at this event's trigger time to turn cycles into
            // seconds.
            var frequency = AppContext.File.GetFrequency(GetEventTriggerTime());
            // Example: Duration 120 at 60 Hz gives 60 cycles and 1.0 s, while Duration 600 at 50
            // Hz gives 300 cycles and 6.0 s.
            var samples = Duration / 2.0;
            double duration = samples / frequency;
            // Converts seconds to TimeSpan ticks, at 10,000,000 per second, rounded to the nearest
            // tick.
            var time = new TimeSpan((long) Math.Round(duration*10000000));
            // Starts at the largest nonzero unit and lists the smaller units after it. Days sit in
            // format slot 3 so they still print first.
            if (time.Days > 0)
            {
                TheFormattedDuration = string.Format("{3:D1} d {0:D1} h {1:D1} m {2:D1} s", time.Hours, time.Minutes, time.Seconds, time.Days);
            }
            else if (time.Hours > 0)
            {
                TheFormattedDuration = string.Format("{0:D1} h {1:D1} m {2:D1} s", time.Hours, time.Minutes, time.Seconds);
            }
            else if (time.Minutes > 0)
            {
                TheFormattedDuration = string.Format("{0:D1} m {1:D1} s", time.Minutes, time.Seconds);
            }
            else if (time.Seconds > 2)
            {
                // Whole seconds appear only when the seconds part is above 2. Below that the cycle
                // count is shown, as in "60 Cycles" for the 1.0 s case.
                TheFormattedDuration = string.Format("{0:D1} s", time.Seconds);
            }
            else
            {
                TheFormattedDuration = string.Format("{0} Cycles", samples);
            }
            TheFormattedFlag = Flag;
            // Under two total seconds, the label keeps its Swell or SagWord text. This test uses
            // TotalSeconds while the text above uses the Seconds part, so 2.5 s is shown in cycles
            // but still gets the relabeled flag.
            if (time.TotalSeconds < 2) return;
            // Splits a prefix like "V1 " from the word after it. A word equal to the Swell
            // resource becomes the Over resource, and any other word becomes Under.
            var type = Flag.Substring(0, 3);
            var value = Flag.Substring(3);
            value = Equals(value, PowerView2.Properties.Resources.Swell) ? Resources.Over : Resources.Under;
            TheFormattedFlag = type + value;
        }

        public float GetMagnitude(float TheVScale, float TheV4Scale)
        {
            // Channel 4 uses TheV4Scale. Example: unscaled 1.1 with VScale 100 gives 110 on V1,
            // and with V4Scale 50 gives 55 on V4.
            var magnitude =  UnscaledMagnitude * TheVScale;
            if (Flag.Contains("4"))
            {
                magnitude = UnscaledMagnitude * TheV4Scale;
            }
            return magnitude;
        }

        public float GetRelativeMagnitude(float TheVScale, float TheV4Scale)
        {
            // Applies the same channel-4 rule to the relative magnitude.
            var relativeMagnitude = UnscaledRelativeMagnitude * TheVScale;
            if (Flag.Contains("4"))
            {
                relativeMagnitude = UnscaledRelativeMagnitude * TheV4Scale;
            }
            return relativeMagnitude;
        }

        public static double GetNumberOfPreTriggerCycles(int TheCycleAmount)
        {
            // Uses the same formula as the inrush event, so 12 cycles gives 0.25*12+0.5 = 3.5.
            return (0.25 * TheCycleAmount) + 0.5;
        }
    }

    [Serializable]
    public class SummarizedCWSagSwellEvent : SummarizedCWEventRecord
    {
        public long Duration { get; private set; }
        public string Flag { get; private set; }
        public float UnscaledMagnitude { get; private set; }
        public float UnscaledRelativeMagnitude { get; private set; }

        /// <summary>
        /// Copies duration, label and unscaled magnitudes; the base summary constructor receives
        /// the event for the rest.
        /// </summary>
        public SummarizedCWSagSwellEvent(CWSagSwellEvent Event)
            : base(Event)
        {
            Duration = Event.Duration;
            Flag = Event.Flag;
            UnscaledMagnitude = Event.UnscaledMagnitude;
            UnscaledRelativeMagnitude = Event.UnscaledRelativeMagnitude;
        }

        /// <summary>
        /// Takes headers info from the caller and passes it, with this summary, to the detailed
        /// constructor.
        /// </summary>
        public override CWEventRecord GenerateDetailed(PQProFramework.Data.Info.TSQ.HeadersInfoTSQ HeadersInfo)
        {
            return new CWSagSwellEvent(HeadersInfo, this);
        }
    }
}
