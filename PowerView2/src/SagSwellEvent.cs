using System;
using System.Linq;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.EventRecords;

namespace PowerView2
{
    public abstract class SagSwellEvent : EventRecord
    {

        #region Members
        public uint Duration;
        public string sagFlag;
        public bool over;
        /// <summary>
        /// used for bit state events - indicate an dirty condition occure - should be used to signal
        /// that the event is a bit state with more then two value and NOT a simple bit sate
        /// </summary>
        public bool dirty;
        public ushort ActualRMS;

        public float vOver;
        public float vUnder;
        public float Magnitude;
        public float RelativeMagnitude;
        protected float m_ActualMagnitude;

        #endregion

        public SagSwellEvent(byte[] data, HeadersInfoTSQ headersInfo)
            : base(data, headersInfo)
        {
        }

        public override PQProFramework.Data.Info.TSQ.EventType GetEventType()
        {
            return PQProFramework.Data.Info.TSQ.EventType.SagSwell;
        }

        public override EventInfo GetEventInfo()
        {
            return new SagSwellEventInfo(m_FilePosition, m_StartTime, m_Channel, over);
        }

        public override double GetNumPreTriggerCycles()
        {
            // Pre-trigger cycles equal a quarter of the configured sag/swell cycle count plus half
            // a cycle. For example, 20 configured cycles gives 5.5.
            return m_HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell*0.25 + 0.5;
        }

        public override DateTime GetEventTriggerTime()
        {
            return m_StartTime.Time;
        }

        public override string GetDisplayedType()
        {
            string format;
            string nonFormat;
            GetFormatted(out format, out nonFormat);
            return nonFormat;
        }

        public void SetMagnitudeScale(float vScale, float v4Scale, double InternalPTRatio, double InternalPT4Ratio, double ExternalPTRatio)
        {
            Magnitude = m_ActualMagnitude * vScale;
            // Flags containing "4" use the fourth-channel scale and PT ratio instead of the phase
            // values.
            if (sagFlag != null && sagFlag.Contains("4"))
            {
                Magnitude = m_ActualMagnitude * v4Scale;
            }
            // set relative Magnitude				
            SetRelativeMagnitude(InternalPTRatio, InternalPT4Ratio, ExternalPTRatio);

        }




        protected void SetRelativeMagnitude(double InternalPTRatio, double InternalPT4Ratio, double ExternalPTRatio)
        {
            // The setpoints vOver/vUnder are scaled by the PT ratio so they are in the same units
            // as Magnitude. RelativeMagnitude is then the signed distance from the threshold
            // chosen by over.
            double ptRatio = 1; // Even in FF, the setpoints are always already ratioed.
            ptRatio = InternalPTRatio * ExternalPTRatio;
            if (sagFlag != null && sagFlag.Contains("4"))
            {
                // The fourth channel uses only its internal ratio; the external ratio is not
                // applied.
                ptRatio = InternalPT4Ratio;
            }
            if (over) RelativeMagnitude = Magnitude - (float)(vOver * ptRatio);
            else RelativeMagnitude = Magnitude - (float)(vUnder * ptRatio);
        }

        #region Global Methods

        public void GetFormatted(out string TheFormattedDuration, out string TheFormattedFlag)
        {
            // To get the duration into seconds, we take the duration in cycles and divide the frequency by two
            // to get half cycles per second, as the duration is measured in half cycles.  Ugh.
            // Note: 60HZ or 50hz... except if we're at an offnominal frequency, in which case we really need
            // to know the frequency at the time of the event.
            double hz = AppContext.File.GetFrequency(this.GetStartTime().Time) * 2; //Half cycles per second, not cycles
            // Duration counts half cycles, so it is divided by twice the frequency at the event
            // start. For example, 240 half cycles at 60 Hz gives 2 s.
            double durSeconds = Duration / hz;
            // Doing the addition before the subtraction will give us accurate leap year and day lights savings time handling.
            TimeSpan dur = GetStartTime().Time.AddSeconds(durSeconds) - GetStartTime().Time;

            string _strDuration;
            if (dur.Days > 0)
            {
                _strDuration = string.Format("{3:D1} d {0:D1} h {1:D1} m {2:D1} s", dur.Hours, dur.Minutes, dur.Seconds, dur.Days);
            }
            else if (dur.Hours > 0)
            {
                _strDuration = string.Format("{0:D1} h {1:D1} m {2:D1} s", dur.Hours, dur.Minutes, dur.Seconds);
            }
            else if (dur.Minutes > 0)
            {
                _strDuration = string.Format("{0:D1} m {1:D1} s", dur.Minutes, dur.Seconds);
            }
            else if (dur.Seconds > 2)
            {
                // Durations of 2 s or less are shown in cycles instead, e.g. 240 half cycles shows
                // "120 Cycles". Exactly 2 s also falls through to cycles.
                _strDuration = string.Format("{0:D1} s", dur.Seconds);  // They really only want seconds if it's 2 seconds or greater.  Otherwise: cycles
            }
            else
            {
                _strDuration = ((float)Duration / 2f).ToString() + " " + Properties.Resources.Cycles;
            }
            string _strFlag = sagFlag;
            // Durations of at least 2 s replace the flag's unit suffix with an over/under word.
            // This assumes sagFlag is non-null and at least 3 characters long.
            if (dur.TotalSeconds >= 2)
            {
                string flag2 = sagFlag.Substring(3);
                _strFlag = sagFlag.Substring(0, 3);// take off the unit
                if (flag2 == Properties.Resources.Swell)
                {
                    _strFlag += Properties.Resources.Over;
                }
                else
                {
                    _strFlag += Properties.Resources.Under;
                }
            }
            TheFormattedDuration = _strDuration;
            TheFormattedFlag = _strFlag;
        }


        #endregion
        public override float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2)
        {
            // The length comes from the header sample count, so v1 and v2 are expected to hold at
            // least that many samples.
            var rtn = new float[m_HeadersInfo.NumSagSwellEventSamplesPerChannel];
            var v1 = ReadWaveVoltage(ch1, vScale, factorRoot2);
            var v2 = ReadWaveVoltage(ch2, vScale, factorRoot2);
            for (int i = 0; i < rtn.Length; i++)
            {
                rtn[i] = v1[i] - v2[i];
            }
            return rtn;
        }

        public override float[] ReadRMSLLVoltage(float vScale)
        {
            var numRMSPerChannel = m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS;
            // The result holds three blocks of numRMSPerChannel values each, in the order AB, BC,
            // CA. Block j starts at numRMSPerChannel*j.
            var rtn = new float[numRMSPerChannel*3];
            for (int i = 0; i < rtn.Length; i++)
            {
                // -999 marks slots that no full window reached.
                rtn[i] = -999;
            }

            var aVoltages = ReadWaveVoltage(Channel.Ch1, vScale, true);
            var bVoltages = ReadWaveVoltage(Channel.Ch2, vScale, true);
            var cVoltages = ReadWaveVoltage(Channel.Ch3, vScale, true);

            var abVolatages = new float[aVoltages.Length];
            var bcVolatages = new float[aVoltages.Length];
            var caVolatages = new float[aVoltages.Length];
            for (int i = 0; i < aVoltages.Length; i++)
            {
                var a = aVoltages[i];
                var b = bVoltages[i];
                var c = cVoltages[i];

                var ab = a - b;
                var bc = b - c;
                // The differences are squared here, so the arrays hold squared line-to-line values
                // rather than voltages.
                var ca = c - a;
                ab *= ab;
                bc *= bc;
                ca *= ca;

                abVolatages[i] = ab;
                bcVolatages[i] = bc;
                caVolatages[i] = ca;
            }

            for (int j = 0; j < 3; j++)
            {
                float[] voltages;
                if (j == 0) voltages = abVolatages;
                else if (j == 1) voltages = bcVolatages;
                else voltages = caVolatages;
                var index = 0;
                var i = 0;
                // The loop stops before a full window could run past the end, so a short recording
                // leaves trailing slots at -999. The loop does not check i against
                // numRMSPerChannel, so a longer recording would write into the next line pair's
                // block.
                while (index < (voltages.Length - m_HeadersInfo.NumSamplesPerCycle - 1))
                {
                    var line = new float[m_HeadersInfo.NumSamplesPerCycle];
                    Array.Copy(voltages, index, line, 0, m_HeadersInfo.NumSamplesPerCycle);
                    // Each RMS value is taken over one full cycle of squared line-to-line samples,
                    // sqrt(sum/N). The window then steps by half a cycle, so consecutive values
                    // overlap by half a cycle. For example, with 128 samples per cycle the windows
                    // start at 0, 64, 128, and so on.
                    rtn[numRMSPerChannel*j + i] = (float) Math.Sqrt(line.Sum()/m_HeadersInfo.NumSamplesPerCycle);
                    index += m_HeadersInfo.NumSamplesPerCycle/2;
                    i++;
                }
            }
            return rtn;
        }
    }
}
