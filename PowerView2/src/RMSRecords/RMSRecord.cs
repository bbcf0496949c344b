using System;
using PQProFramework.Data.Info;

namespace PowerView2.RMSRecords
{
    /// <summary>
    /// Base class for one decoded record; every reader returns -999 values when Filler is set, and
    /// unsupported readers throw NotSupportedException.
    /// </summary>
    public abstract class RMSRecord
    {
        #region Public Fields

        /// <summary>
        /// Set by subclasses when the record holds no measurement.
        /// </summary>
        public bool Filler;
        /// <summary>
        /// Position of the record in its file, used to fetch it again.
        /// </summary>
        public int Number;
        protected HeadersInfoBase HeadersInfoBase;
        /// <summary>
        /// Set by Process: one more than the pass count it was given.
        /// </summary>
        public int timeThrough;
        /// <summary>
        /// Set by Process: how many of the record's samples went into the buffer, and how many
        /// were left over because the buffer was full.
        /// </summary>
        public int dataLocation;
        public int dataLocation2;
        private float[] m_Processed = new float[0];

        #endregion

        #region Public API

        public RMSRecord(int number, HeadersInfoBase headersInfoBase)
        {
            Number = number;
            HeadersInfoBase = headersInfoBase;
        }

        public abstract bool IsGood();

        public abstract uint getPPScounter();
        public abstract uint getPPScounter_prev();
        /// <summary>
        /// Array readers return min, avg, max per channel in order unless noted.
        /// </summary>
        public abstract float[] ReadACVoltage(float vScale, int numChannels, float v4Scale);
        public abstract float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale);

        public abstract float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale);

        public abstract float[] ReadACCurrent(float iScale, int numChannels, float i4Scale, PowerView2.Constants.I4Mode i4Mode);
        public abstract float[] ReadKVAR(float scale, int numChannels);
        public abstract float ReadCh4KVAR(float scale);
        public abstract float[] ReadTHDIAvg(int numChannels);

        public abstract double[] ReadPeriod();
        public abstract float[] ReadTHDI(int numChannels);
        public abstract float[] ReadTHDV(int numChannels);
        public abstract float[] ReadAPower(float scale, int numChan);
        public abstract float[] ReadRPower(float scale, int numChan);
        public abstract float ReadR4Power(float scale);
        public abstract float ReadA4Power(float scale);
        public abstract float ReadPF4(float scale, bool oneMiddle);

        public abstract float[] GetCurrentFundamentals(int harmonic, float scale, float scale4, int numWaves, PowerView2.Constants.I4Mode i4Mode);

        public abstract float[] ReadUnbalV();
        public abstract float[] ReadUnbalI();
        public abstract float[] ReadFrequency();
        public abstract float[] ReadPowerFactor(float powScale, int numChan, bool oneMiddle);

        public abstract float[] ReadWaveVoltage(Channel channel, float vScale, bool factorRoot2);
        public abstract float[] ReadDecimatedWaveVoltage(Channel channel, float vScale, bool factorRoot2, int decimatedSamplesPerCycle);
        public abstract float[] ReadWaveCurrent(Channel channel, float iScale, bool factorRoot2, PowerView2.Constants.I4Mode i4Mode);
        public abstract float[] ReadDecimatedWaveCurrent(Channel channel, float iScale, bool factorRoot2, PowerView2.Constants.I4Mode i4Mode, int decimatedSamplesPerCycle);

        public abstract float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2);
        public abstract float[] ReadDCHarmonic(float scale, float scale4, int numChan, bool volt, PowerView2.Constants.I4Mode i4Mode);

        public abstract float[] ReadPST(int numChan);
        public abstract float[] ReadPSTInst(int numChan);
        public abstract float[] ReadPLT(int numChan);

        /// <summary>
        /// Default gives offset 0 for any requested sample.
        /// </summary>
        public virtual int GetSafeSampleOffset(int desiredSampleNum)
        {
            return 0;
        }

        /// <summary>
        /// Puts the voltage waveform of channel (1-based), less offset, at the start of buffer,
        /// and records the pass in timeThrough, dataLocation and dataLocation2. A filler record
        /// puts nothing.
        /// </summary>
        public void Process(double[] buffer, float vScale, int channel, double offset, int timeThrough)
        {
            this.timeThrough = timeThrough + 1;
            m_Processed = Filler ? new float[0] : ReadWaveVoltage((Channel)(channel - 1), vScale, false);
            dataLocation = Math.Min(m_Processed.Length, buffer.Length);
            dataLocation2 = m_Processed.Length - dataLocation;
            for (int i = 0; i < dataLocation; i++)
            {
                buffer[i] = m_Processed[i] - offset;
            }
        }

        /// <summary>
        /// RMS of the first count samples that the last Process took (at most all of them); 0
        /// before Process or for a filler record.
        /// </summary>
        public double GetDatum(int count)
        {
            count = Math.Min(count, m_Processed.Length);
            double sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += m_Processed[i] * m_Processed[i];
            }
            return count > 0 ? Math.Sqrt(sum / count) : 0;
        }

        #endregion
    }
}
