/*
 * Record extends Header with a set of virtual readers for voltage, current, power, harmonic,
 * flicker, waveform and timestamp values, and every body here returns a fixed empty or zero result
 * without reading anything. A derived type must override a method to give it real data. Callers
 * get an empty array, zero, an empty string or one constant date for any member that is not
 * overridden.
 */
namespace PowerView2
{
    using System;


    /// <summary>
    /// Record adds no fields of its own, so its only state comes from Header, and none of the
    /// default bodies below touch that state.
    /// </summary>
    public class Record : Header
    {
        /// <summary>
        /// No argument is read here, so a zero or negative channel count or any scale value returns
        /// the same zero-length array without throwing.
        /// </summary>
        public virtual float[] ReadACVoltage(float vScale, int numChannels, float v4Scale)
        {
            // The result has length zero, so a caller that indexes element 0 of it without
            // checking Length gets an IndexOutOfRangeException.
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadDCVoltage(float vScale, int numChannels, float v4Scale)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadDCCurrent(float iScale, int numChannels, float i4Scale)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadACCurrent(float iScale, int numChannels, float i4Scale)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// This overload takes a scale array plus a bool in place of the scalar pair above; a null
        /// array is not dereferenced by this default.
        /// </summary>
        public virtual float[] ReadACVoltage(float[] vScales, int numChannels, bool ch4)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadACCurrent(float[] iScales, int numChannels, bool ch4)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// Each array-returning reader in this class builds a fresh zero-length array on every call
        /// rather than sharing one instance.
        /// </summary>
        public virtual float[] ReadRPower(float[] scales, int numChannels)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadAPower(float[] scales, int numChannels)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadLLVoltage(float vScale)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadKVAR(float scale, int numChannels)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// The scalar readers here return 0, which a caller cannot tell apart from a real reading
        /// of zero.
        /// </summary>
        public virtual float ReadCh4KVAR(float scale)
        {
            return 0;
        }
        /// <summary>
        /// The flag is ignored, and the same constant DateTime comes back on every call, so records
        /// read through this default all carry one identical timestamp and sort as equal.
        /// </summary>
        public virtual DateTime GetDate(bool readMillisecond)
        {
            return new DateTime(1492, 12, 25);
        }
        /// <summary>
        /// The waveform parameters (wave count, channel pair, root-two flag, samples per cycle) are
        /// not checked here, so inconsistent values do not throw.
        /// </summary>
        public virtual float[] ReadWaveLLVoltage(float vScale, int numWave, int ch1, int ch2, bool factorRoot2, int samplesPerCycle)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadTHDIAvg(int numChannels)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual double[] ReadPeriod()
        {
            double[] retArr = new double[0];
            return retArr;
        }
        public virtual float[] ReadTHDI(int numChannels)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadTHDV(int numChannels)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// This scalar-scale overload sits beside the array-scale ReadAPower above; which overload
        /// runs depends on the argument's static type at compile time.
        /// </summary>
        public virtual float[] ReadAPower(float scale, int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadRPower(float scale, int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// A value of type float defaults to 0, so this returns the same result as the other scalar
        /// readers.
        /// </summary>
        public virtual float ReadR4Power(float scale)
        {
            float retVal = 0;
            return retVal;
        }
        public virtual float ReadA4Power(float scale)
        {
            float retVal = 0;
            return retVal;
        }
        public virtual float ReadPF4(float scale)
        {
            return 0;
        }
        public virtual float[] ReadAngV()
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// The sine table and the sample counts are unused here; a null sinThis does not cause an
        /// exception in this default.
        /// </summary>
        public virtual float[] GetFundamental(int numWave, bool volt, int numChan, double[] sinThis, float scale, float scale4, int harm, int numSamples)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadAngI()
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadUnbalV()
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadUnbalI()
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadFrequency(float fScale)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadPowerFactor(float powScale, int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadPowerFactor(float[] powScales, int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadKVAR(float[] powScales, int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// This returns an empty string for every channel number, including out-of-range ones.
        /// </summary>
        public virtual string ReadPowerFlag(int channel)
        {
            return "";
        }
        /// <summary>
        /// A derived type that does not override this reports 0 for every record, so record numbers
        /// cannot tell records apart.
        /// </summary>
        public virtual uint ReadRecordNumber()
        {
            return 0;
        }
        public virtual float[] ReadWaveVoltage(float vScale, int numWave, int ch, bool factorRoot2, int samplesPerCycle)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadWaveCurrent(float iScale, int numWave, int ch, bool factorRoot2, int samplesPerCycle)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// The maximum readers use different return types (short for voltages, uint for current),
        /// and each default returns 0 for any channel index.
        /// </summary>
        public virtual short ReadMaxVoltage(int ch)
        {
            return 0;
        }
        public virtual uint ReadMaxCurrent(int ch)
        {
            return 0;
        }
        public virtual short ReadMaxLLVoltage(int ch)
        {
            return 0;
        }
        public virtual float[] ReadDCHarmonic(float scale, float scale4, int numWave, int numChan, bool volt, int samplesPerCycle)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadPST(int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadPLT(int numChan)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// This overload takes a sample count and an offset in place of the wave count, and it is
        /// still unaffected by values outside any range.
        /// </summary>
        public virtual float[] ReadWaveVoltage(float vScale, int ch, bool factorRoot2, int numSamples, int waveOffset)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        public virtual float[] ReadWaveCurrent(float vScale, int ch, bool factorRoot2, int numSamples, int waveOffset)
        {
            float[] retArr = new float[0];
            return retArr;
        }
        /// <summary>
        /// This adds a recordLength argument and a per-channel scale array to the earlier
        /// GetFundamental, and it ignores both here.
        /// </summary>
        public virtual float[] GetFundamental(int numWave, bool volt, int numChan, double[] sinThis, float[] scale, float scale4, int harm, int numSamples, int recordLength)
        {
            float[] retArr = new float[0];
            return retArr;
        }

        
    }
}
