using System;
using System.Collections.Generic;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Extensions;
using PQProFramework.Helpers;

namespace PowerView2.EventRecords
{
    /// <summary>
    /// Maps an event type to its PQPro record class; any other type throws.
    /// </summary>
    public static class EventRecordFactory
    {
        public static EventRecord CreateEventRecord(EventType type, byte[] data, HeadersInfoTSQ headersInfo)
        {
            switch (type)
            {
                case EventType.Inrush:
                    return CreateInrushEventRecord(data, headersInfo);
                case EventType.SagSwell:
                    return CreateSagSwellEventRecord(data, headersInfo);
                case EventType.Spike:
                    return CreateSpikeEventRecord(data, headersInfo);
                default:
                    throw new Exception("Invalid event type");
            }
        }

        public static InrushEvent CreateInrushEventRecord(byte[] data, HeadersInfoTSQ headersInfo)
        {
            return new InrushEventPQPro(data, headersInfo);
        }

        public static SagSwellEvent CreateSagSwellEventRecord(byte[] data, HeadersInfoTSQ headersInfo)
        {
            return new SagSwellEventPQPro(data, headersInfo);
        }

        public static SpikeEvent CreateSpikeEventRecord(byte[] data, HeadersInfoTSQ headersInfo)
        {
            return new SpikeEventPQPro(data, headersInfo);
        }
    }

    /// <summary>
    /// Event record stripped of all CL-specific/integration-specific language/magic.
    /// </summary>
    public abstract class EventRecord
    {
        protected int m_EventNumber;
        protected RecordTime m_StartTime;
        protected bool m_IsGood;
        protected Channel m_Channel;
        protected long m_FilePosition;
        protected byte[] m_Data;
        protected HeadersInfoTSQ m_HeadersInfo;

        /// <summary>
        /// Called by the base constructor to perform any initialization steps required
        /// </summary>
        public abstract void Init();
        public abstract EventType GetEventType();
        public abstract string GetDisplayedType();
        /// <summary> Gets the RMS Voltage of the event </summary>
        /// <param name="vScale"> The voltage scale for PTs 1-3 </param>
        /// <param name="v4Scale"> The voltage scale for the 4th PT </param>
        /// <returns> The RMS Voltages for the event </returns>
        public abstract float[] ReadRMSVoltage(float vScale, float v4Scale);
        /// <summary> Gets the RMS Current of the event </summary>
        /// <param name="iScale"> The current scale for CTs 1-3 </param>
        /// <param name="i4Scale"> The current scale for the 4th CT </param>
        /// <returns> The RMS Current for the event </returns>
        public abstract float[] ReadRMSCurrent(float iScale, float i4Scale);
        /// <summary> Gets the RMS Line to Line Voltage of the event </summary>
        /// <param name="vScale"> The voltage scale for the event </param>
        /// <returns> The RMS Line to Line Voltages for the event </returns>
        public abstract float[] ReadRMSLLVoltage(float vScale);
        public abstract double GetNumPreTriggerCycles();
        /// <summary> Gets the waveform voltage of the event </summary>
        /// <param name="channel"> The the channel </param>
        /// <param name="vScale"> The voltage scale for this channel </param>
        /// <param name="rootTwo"> Multiply by Root Two </param>
        /// <returns> The waveform voltages for the event </returns>
        public abstract float[] ReadWaveVoltage(Channel channel, float vScale, bool rootTwo);
        /// <summary> Gets the waveform current of the event </summary>
        /// <param name="channel"> The the channel </param>
        /// <param name="iScale"> The current scale for this channel </param>
        /// <returns> The waveform currents for the event </returns>
        public abstract float[] ReadWaveCurrent(Channel channel, float iScale, bool rootTwo);
        /// <summary> Gets the waveform line to line voltage of the event </summary>
        /// <param name="ch1"> The first line </param>
        /// <param name="ch2"> The second line </param>
        /// <param name="vScale"> The voltage scale for the event </param>
        /// <param name="factorRoot2"> Whether or not to multiply by Root Two </param>
        /// <returns> The waveform line to line voltages for the event </returns>
        public abstract float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2);

        /// <summary>
        /// Init is virtual and runs inside this constructor, so subclass field initializers and
        /// constructor bodies have not run yet; Init may use only m_Data and m_HeadersInfo.
        /// </summary>
        public EventRecord(byte[] data, HeadersInfoTSQ headersInfo)
        {
            m_HeadersInfo = headersInfo;
            m_Data = data;
            Init();
        }

        /// <summary> Returns the digits in the displayed type of this event as channel numbers; e.g. Spike V123 -> [1,2,3] </summary>
        public int[] GetChannelNumbers()
        {
            // Every digit counts as a channel, so a type text like "I1 Inrush" yields [1];
            // multi-digit channel numbers would split into separate digits.
            string s = GetDisplayedType();
            List<int> channels = new List<int>();
            foreach (char c in s)
            {
                if (char.IsDigit(c))
                    channels.Add(int.Parse(c.ToString()));
            }
            return channels.ToArray();
        }

        /// <summary> Gets the time of a value from the start of the event </summary>
        public virtual RecordTime GetSampleTime(int sampleNumber)
        {
            int recordNumber = AppContext.File.GetRecordNumber(m_StartTime.Time);
            int freq = 246267631;
            int numEventSamples = (AppContext.File as TSQFile).GetNumEventSamples(GetEventType());
            double sampleRate = AppContext.File.GetSampleRate(recordNumber, numEventSamples, freq);
            double numPreTriggerCycles = GetNumPreTriggerCycles();
            // Pretrigger cycles times samples per cycle, less one, rounded. For example 2 cycles
            // of 128 samples gives 255.
            int numPreTriggerSamples = (int)(Math.Round(numPreTriggerCycles * numEventSamples - 1));
            // Negative before the trigger and zero at the trigger sample, so times are measured
            // from the trigger.
            int offsetIndex = sampleNumber - numPreTriggerSamples;
            return new RecordTime(this.m_StartTime.IsValidGPSTime, GetEventTriggerTime().AddSecondsHighResolution(offsetIndex * sampleRate));
        }

        /// <summary> Gets the time of the sample from the start of the event </summary>
        public virtual double[] GetRMSSampleTimes()
        {
            TSQFile file = (TSQFile)AppContext.File;
            float freq = file.GetFrequency(GetStartTime().Time);
            // RMS values are per half cycle, so the spacing is half a period. At 60 Hz, 1/60/2 is
            // about 8.33 ms.
            double sampleDifference = 1f / freq / 2;
            // Puts the last pretrigger RMS sample at time zero. With 128 pretrigger samples at 60
            // Hz the first sample is at -127 x 8.33 ms, about -1.058 s.
            double offset = -(this.GetNumPreTriggerRMSSamples() - 1) * sampleDifference;
            int numSamples = file.GetNumEventRMSSamples(this.GetEventType());
            // Filled by accumulation, so rounding error grows with index; a zero sample count
            // would throw on values[0].
            double[] values = new double[numSamples];
            values[0] = offset;
            for (int j = 1; j < values.Length; j++)
            {
                values[j] = values[j - 1] + sampleDifference;
            }
            return values;
        }

        /// <summary> Gets the time of the sample from the start of the event </summary>
        public virtual double[] GetWaveformSampleTimes()
        {
            TSQFile file = (TSQFile)AppContext.File;
            float freq = file.GetFrequency(GetStartTime().Time);
            // Despite its name, this holds samples per cycle, so the spacing below is one period
            // divided by it.
            int sampleRate = file.GetNumEventSamples(GetEventType());
            int cyclesPerEvent = GetCycleAmount();

            double sampleDifference = (double)(1f / freq / sampleRate);
            double offset;
            double[] values = new double[sampleRate * cyclesPerEvent];
            // Places the last pretrigger sample at the trigger, then shifts by the trigger's
            // offset from the start time so times are relative to the start.
            offset = -(GetNumPreTriggerCycles() * sampleRate - 1) * sampleDifference;
            offset += (GetEventTriggerTime() - GetStartTime().Time).TotalSeconds;
            values[0] = offset;
            for (int j = 1; j < values.Length; j++)
            {
                values[j] = values[j - 1] + sampleDifference;
            }
            return values;
        }

        /// <summary>Gets the number of cycles for a waveform for the event </summary>
        /// <returns>The number of cycles in a waveform</returns>
        public virtual int GetCycleAmount()
        {
            TSQFile file = (TSQFile)AppContext.File;
            // Spike events use half of the file's event cycle count for their waveform.
            int divisor = GetEventType() == EventType.Spike ? 2 : 1;
            return file.GetNumEventCycles(GetEventType()) / divisor;
        }

        /// <summary> Gets the number of pretrigger RMS samples this event has </summary>
        public virtual int GetNumPreTriggerRMSSamples()
        {
            // Fixed default; subclasses override it if their records hold a different pretrigger
            // RMS count.
            return 128;
        }

        /// <summary> Gets the time the event was triggered </summary>
        public virtual DateTime GetEventTriggerTime()
        {
            return GetStartTime().Time;
        }

        /// <summary> Gets event's data specific to a channel </summary>
        public virtual EventInfo GetEventInfo()
        {
            return new EventInfo(m_FilePosition, m_StartTime, m_Channel);
        }

        /// <summary> Gets the event number </summary>
        public virtual int GetEventNumber()
        {
            return m_EventNumber;
        }

        /// <summary> Gets the RecordTime indicating when the event began </summary>
        public virtual RecordTime GetStartTime()
        {
            return m_StartTime;
        }

        /// <summary> Represents if this is a valid event record or if the application should ignore it </summary>
        public virtual Boolean IsGood()
        {
            return m_IsGood;
        }

        /// <summary> Get's the channel that the event occured on </summary>
        public virtual Channel GetChannel()
        {
            return m_Channel;
        }

        /// <summary> Sets the event's channel </summary>
        public virtual void SetChannel(Channel channel)
        {
            m_Channel = channel;
        }

        /// <summary> Gets the event's position in the file, independent of any channel (e.g. TSQ file position); Used for channel-specific events such as Sag/Spike/etc. </summary>
        public virtual long GetFilePosition()
        {
            return m_FilePosition;
        }

        /// <summary> Sets the event's position in the file, independent of channel </summary>
        public virtual void SetFilePosition(long position)
        {
            m_FilePosition = position;
        }
    }
}
