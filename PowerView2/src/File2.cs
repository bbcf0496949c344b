/*
 * Computes harmonic magnitudes and phase angles from sampled waveforms by correlating the samples
 * with sine and cosine. It also averages logged records into demand blocks, reports header scales
 * and event counts, extracts the bytes that follow the record data, and forwards plot requests to
 * the worker object bw. GetHarmonics and GetDemand share the cached angle table sinThis. Each
 * resizes it to its own sample count, so alternating calls rebuild it. GetHarmonics leaves its
 * phase results in harmAngles, which GetHarmAngles returns. GetDemandONE fills kWTotal, which
 * getTotalkW returns, so it must run first. Record reads go through the shared reader br, using
 * the offsets in address and the shared buffer data.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using PQDCOM4Lib;
using System.Reflection;

using System.Runtime.InteropServices;

namespace PowerView2 {
    public partial class File {
        #region Helper Methods
        /// <summary>
        /// Calculates all of the RMS of each harmonic by performing a FFT algorithm on the sampled data.
        /// This method will, if desired, split out the DC component, see the boolean showDC.
        /// </summary>
        /// <param name="minHarm">The minimum harmonic to calculate</param>
        /// <param name="maxHarm">The maximum harmonic to calculate</param>
        /// <param name="numWave">The number of cycles of waveform sampled</param>
        /// <param name="numSamples">The number of samples of the waveform</param>
        /// <param name="waveData">The sampled waveform data</param>
        /// <param name="showDC">If this parameter is true the number of points returned is one larger, and the first
        /// value in the array is the DC</param>
        /// <param name="mode">what type of data to return</param>
        /// <returns>The RMS values of all the harmonics</returns>
        private float[] GetHarmonics(double minHarm, double maxHarm, int numWave, int numSamples, List<float[]> waveData, bool showDC, SECOND_QUALIFIER mode) {
            // The buffer spans numWave cycles, so bin k of the transform completes k periods
            // across it. With 128 samples per cycle and 10 cycles, numTotal is 1280 and numPoints
            // is 640 slots per channel.
            int numTotal = numSamples * numWave; // number of samples collected
            int numPoints = numTotal / 2; // number of points per channel, up to half the samples collected
            // Harmonic orders become bin numbers by multiplying by the cycle count. With numWave
            // 10, minHarm 1 gives bin 10 and minHarm 0.5 gives bin 5, so fractional orders reach
            // bins between harmonics.
            int startPt = (int)Math.Round(minHarm * numWave, MidpointRounding.AwayFromZero); // the first harmonic to calculate
            int endPt = (int)Math.Round(maxHarm * numWave, MidpointRounding.AwayFromZero); // the last harmonics to calculate
            float totRMS = 0f;
            int numSamp = 0;
            int num = waveData.Count;
            // Results are channel-major: channel c occupies slots c*numPoints up to
            // (c+1)*numPoints. harmAngles is replaced on every call, so earlier angle arrays are
            // no longer updated.
            float[] returnVal = new float[numPoints * num];
            harmAngles = new float[numPoints * num];
            float[] comp = new float[num];
            double pi2 = Math.PI * 2;

            // The table holds 2π(q+1)/numTotal and is rebuilt only when its length differs.
            // CalcComponents(int, int, float[]) reads it directly, so it must be sized before that
            // call.
            if (sinThis.Length != numTotal) {
                sinThis = new double[numTotal];
                for (int q = 0; q < numTotal; q++) {
                    sinThis[q] = pi2 * (q + 1) / numTotal;
                }
            }

            // ***** calculate the angle *****
            float[] myArray1 = CalcComponents(numWave, numTotal, waveData[0]);
            float real = myArray1[0];
            float imaginary = myArray1[1];
            // Dividing by numTotal/2 converts the raw sums over all sampled cycles into peak
            // amplitude.
            real /= numTotal / 2f;
            imaginary /= numTotal / 2f;
            // The value CalcAngle returns for channel 0's fundamental is passed as the reference
            // argument to every later CalcAngle call below.
            totRMS = CalcAngle(real, imaginary);


            // Now Calc the RMS values
            if (mode == SECOND_QUALIFIER.DEFAULT_OR_STANDARD) {
                // In DEFAULT_OR_STANDARD mode comp holds each channel's fundamental magnitude
                // squared from SumSquares. Its square root is the divisor for the percent-of-fundamental
                // values below, so a zero fundamental yields Infinity or NaN.
                comp[0] = MyMath.SumSquares(real, imaginary);
                // Fills comp for the remaining channels with the same fundamental bin, so each
                // channel's percentages use its own fundamental.
                for (int q = 1; q < num; q++) {
                    myArray1 = CalcComponents(numWave, numTotal, waveData[q]);
                    real = myArray1[0];
                    imaginary = myArray1[1];
                    real /= numTotal / 2f;
                    imaginary /= numTotal / 2f;
                    comp[q] = MyMath.SumSquares(real, imaginary);

                }
            }
                

            // j is 1-based, so every index into comp, waveData and returnVal subtracts one.
            for (int j = 1; j <= num; j++) {
                float r = 0f;
                float PercentThis = comp[j - 1];
                float[] inputArray = waveData[j - 1];
                numSamp = 0;
                // endPt is exclusive. With numWave 10, minHarm 1 and maxHarm 50, bins 10 through
                // 499 are computed, giving 490 values per channel. numSamp restarts at zero for
                // each channel.
                for (int i = startPt; i < endPt; i++) {
                    // Here the first argument is a bin number applied to the sinThis table over
                    // the whole buffer, not a harmonic order over one cycle.
                    myArray1 = CalcComponents(i, numTotal, inputArray);
                    real = myArray1[0];
                    imaginary = myArray1[1];
                    real /= numTotal / 2f;
                    imaginary /= numTotal / 2f;

                    int index = (j - 1) * numPoints + numSamp;
                    // The squared magnitude is also added to r, the channel total used by the
                    // PERCENT_RMS scaling after the loop.
                    float radical = real * real + imaginary * imaginary;
                    float mag = (float)Math.Sqrt(radical);

                    if (mode == SECOND_QUALIFIER.DEFAULT_OR_STANDARD) {
                        // Worked example: a bin magnitude of 5 against a fundamental magnitude of
                        // 100 becomes 5, meaning five percent.
                        mag = (mag / (float)Math.Sqrt(PercentThis)) * 100;
                    }
                    r += radical;

                    // The bin number plus one and the channel 0 reference value are both passed to
                    // CalcAngle.
                    float angle = CalcAngle(real, imaginary, totRMS, i + 1);
                    // Wraps the angle into the range (-180, 180]. For example, 190 becomes -170
                    // and -180 becomes 180.
                    while (angle <= -180f)
                        angle += 360f;
                    while (angle > 180f)
                        angle -= 360f;

                    harmAngles[index] = angle;
                    returnVal[index] = mag;
                    numSamp++;
                }
                // PERCENT_RMS divides each magnitude by the square root of the channel's summed
                // squared magnitudes and scales the result by 100. Unfilled trailing
                // slots stay at 0.
                if (mode == SECOND_QUALIFIER.PERCENT_RMS) {
                    for (int i = numPoints * (j - 1); i < numPoints * j; i++) {
                        // r includes every bin in the computed range, including the fundamental
                        // bin when it is in range. The results are therefore shares of the total
                        // of the bins shown.
                        returnVal[i] = returnVal[i] / (float)Math.Sqrt(r) * 100;
                    }
                }
                
            }
            // The DC value is inserted in front of each channel's block. Each channel then has
            // numPoints + 1 values and the array grows by num. harmAngles is not shifted to match.
            if (showDC) {
                // harmAvoid is the per-channel block length before any insertion, which is
                // numPoints.
                int harmAvoid = returnVal.Length / num;
                float rootTwo = (float)Math.Sqrt(2);
                for (int q = 0; q < num; q++) {
                    float DCWave = 0;
                    float[] fArray = waveData[q];
                    int o;
                    for (o = 0; o < fArray.Length; o++) {
                        DCWave += fArray[o];
                    }

                    // The √2 factor and the absolute value are applied to the raw sum before it is
                    // divided by the sample count on the insert below. A channel of 1280 samples
                    // all equal to 1.0 gives 1280 × 1.414 / 1280 ≈ 1.414.
                    DCWave = Math.Abs(DCWave * rootTwo);
                    List<float> myList = returnVal.ToList<float>();
                    // The DC sum is divided by the channel's sample count. The returned array is
                    // rebuilt once for each channel.
                    myList.Insert(harmAvoid * q + q, DCWave / fArray.Length);
                    DCWave = 0;
                    returnVal = myList.ToArray<float>();
                }
            }
            return returnVal;
        }
        #endregion

        #region Public Methods
        #region Control Functions
        
        /// <summary>
        /// Cancels an IsBusy()-scanning operation.
        /// </summary>
        public void CancelBW() {
            // Asks bw to stop; the operation checks for cancellation on its own schedule, so work
            // may continue briefly after this returns.
            bw.CancelAsync();
        }

        /// <summary>
        /// Returns true if an IsBusy()-scanning operation is running.
        /// </summary>
        public bool IsBusy() {
            // Reports bw's running state directly; it is not cached here.
            return bw.IsBusy;
        }
        #endregion

        #region Header Methods
        /// <summary>
        /// The divisor depends on the logger type: type 0 uses 2.5, type 3 uses 12.5 and all others
        /// use 1.25. Math.Round uses banker's rounding here, so 6.25 / 2.5 = 2.5 rounds to 2.
        /// </summary>
        public int GetVDecScale() {
            if (h1.loggerType == 0) {
                return (int)Math.Round(h1.vDecScale/2.5f);
            }
            if (h1.loggerType == 3) {
                return (int)Math.Round(h1.vDecScale/12.5f);
            }
            return (int)Math.Round(h1.vDecScale / 1.25f);
        }
        /// <summary>
        /// Only logger type 0 uses the 2.5 divisor here; every other type, including 3, uses 1.25.
        /// </summary>
        public int GetV4DecScale() {
            if (h1.loggerType != 0) {
                return (int)Math.Round(h1.v4DecScale/1.25f);
            }
            return (int)Math.Round(h1.v4DecScale/2.5f);
        }
        #endregion

        /// <summary>
        /// Returns the shared table itself, so callers that modify it change this object's state.
        /// </summary>
        public Hashtable GetReportTable() {
            return  reportTable;
        }

        /// <summary>
        /// Returns the array from the most recent GetHarmonics call, or whatever harmAngles held
        /// before the first call. Its layout is channel-major, with numPoints slots per channel and
        /// no DC slot.
        /// </summary>
        public float[] GetHarmAngles() {
            return harmAngles;
        }
        #region Data Gathering Methods
        /// <summary>
        /// This is to get demand values.
        /// </summary>
        float[] GetDemand(string methodName, int record, int recordsToShow, int numRecords) {
            // The switch builds the argument list for the record method named by methodName and
            // sets count_, the number of values per record. The argument order must match that
            // method's parameters, because it is invoked by reflection.
            float powScale_ = powScale;
            int count_ = h1.fakeIChan + 1;
            bool isRMS = false;
            object[] passedParams;
            switch (methodName) {
                case "GetFundamental":
                    double pi2 = 2 * Math.PI;
                    // The record's fundamental is taken over one cycle, so the angle table is
                    // sized to samplesPerCycle. A following GetHarmonics call will rebuild it to
                    // its own length.
                    if (sinThis.Length != h1.samplesPerCycle) {
                        sinThis = new double[h1.samplesPerCycle];
                        for (int q = 0; q < h1.samplesPerCycle; q++) {
                            sinThis[q] = pi2 * (q + 1) / h1.samplesPerCycle;
                        }
                    }
                    passedParams = new object[] { h1.numWave, false, h1.fakeIChan + 1, sinThis, iScale, i4Scale, 1, h1.samplesPerCycle };
                    break;
                case "ReadRPower":
                case "ReadAPower":
                    if (h1.loggerType == 3) {
                        if (methodName == "ReadRPower") {
                            passedParams = new object[] { h1.powScales, h1.fakeIChan };
                        }
                        else {
                            passedParams = new object[] { h1.vaScales, h1.fakeIChan };
                        }
                    }
                    else {
                        // When universalConnection is 2, a single combined value is read, so
                        // count_ drops to one channel.
                        if (h1.universalConnection != 2) {
                            passedParams = new object[] { powScale_, h1.fakeIChan + 1 };
                        }
                        else {
                            passedParams = new object[] { powScale_, 1 };
                            count_ = 1;

                        }
                    }
                    break;
                case "ReadTHDIAvg":
                    passedParams = new object[] { h1.fakeIChan + 1};
                    break;
                case "ReadACVoltage":
                    // RMS methods return three values per channel. isRMS makes the loops below
                    // keep only the middle one, at index channel*3+1.
                    isRMS = true;
                    if (h1.loggerType == 3) {
                        passedParams = new object[] { h1.vScales, h1.numVChan, false};
                    }
                    else {
                        passedParams = new object[] { vScale, h1.numVChan, v4Scale};
                    }

                    count_ = h1.numVChan;
                    break;
                case "ReadACCurrent":
                    isRMS = true;
                    if (h1.loggerType == 3) {
                        passedParams = new object[] { h1.iScales, h1.numIChan, false };
                    }
                    else {
                        passedParams = new object[] { iScale, h1.numIChan, i4Scale };
                    }

                    count_ = h1.numIChan;
                    break;
                default:
                    passedParams = new object[0];
                    break;
            }

            // The logger type selects the record class. InvokeMember then calls methodName on it
            // by name and throws if that class has no matching method.
            Type rmsType = GetRMSType();
            // The record's timestamp is OLD plus time[record] days. min is the number of seconds
            // past the hour, used to find the next block boundary.
            DateTime dt = this.OLD.AddDays(time[record]);
            int min = (dt.Minute * 60) + dt.Second;
            // recordsToShow arrives as a block length in minutes and becomes a record count. For
            // 15 minutes with a 60-second interval, aa is 900 and each block holds 15 records.
            int aa = recordsToShow * 60;
            recordsToShow = (int)(aa / h1.interval);
            // This counts the records until the next block boundary. At 10:07:00, min is 420, so
            // (900 - 420) / 60 = 8. At exactly 10:00:00 it gives 15, which the modulo test resets
            // to 0.
            int newRecord = (int)(((aa - (min % aa)) / h1.interval));
            if (newRecord % recordsToShow == 0) {
                newRecord = 0;
            }
            record = newRecord;
            // This counts the blocks after the leading partial block, rounded up. With 100
            // records, 8 leading records and blocks of 15, it is ceil(92 / 15) = 7.
            int n = (int)Math.Ceiling((decimal)(numRecords - record) / (decimal)recordsToShow);
            // One value per record per channel, channel-major. Every record in a block receives
            // that block's average, so the result plots as steps.
            float[] eachDemand = new float[numRecords * count_];
            data = new byte[recordLength + h1.numWave * h1.waveLength];
            float[] sum = new float[count_];


            int startRecord = record;
            // adjustment for the demand interval
            if (startRecord % recordsToShow == 0) { // if it is abuts a boundary interval
                startRecord = 0; // no adjustment necessary
            }
            // Initialize counter for starting position
            int p = 0;
            // Clamps the leading block so a short file never reads past numRecords.
            if (startRecord > numRecords) {
                startRecord = numRecords;
            }
            if (h1.loggerType == 2) {
                powScale_ = h1.universalConnection;
            }

            // The leading partial block always reads from address[0] onward. It does not advance
            // record, which already points past these records.
            for (int i = 0; i < startRecord; i++) {
                // fill the first record with the starting values
                br.BaseStream.Seek(address[i], System.IO.SeekOrigin.Begin);
                br.Read(data, 0, data.Length);
                Record rec1 = InstantiateRecord(data);
                float[] n1 = (float[])rmsType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, rec1, passedParams);
                if (isRMS) {
                    float[] newfArray = new float[count_];
                    for (int z = 0; z < count_; z++) {
                        newfArray[z] = n1[z * 3 + 1];
                    }
                    n1 = newfArray;
                }
                for (int z = 0; z < n1.Length; z++) {
                    sum[z] = sum[z] + n1[z];
                }

            }

            // Start calculation here.
            if (startRecord > 0) {
                for (int i = 0; i < count_; i++) {
                    // The partial block is divided by startRecord, so the result is the mean of
                    // the records read.
                    sum[i] = sum[i] / startRecord;
                }
                p = count_;
                // Set the starting block to the average between the averages
                for (int i = 0; i < startRecord; i++) {
                    for (int x = 0; x < count_; x++) {
                        eachDemand[numRecords * x + i] = sum[x];
                    }
                }
            }
            
            for (int i = startRecord; i < (n + startRecord); i++) {
                for (int w = 0; w < count_; w++) {
                    sum[w] = 0;
                }
                // A block is processed only when at least a full block of records remains, counted
                // against bw.numRecord. A final partial block is left to the tail loop below.
                if ((bw.numRecord - record) >= recordsToShow) {
                    for (int w = 0; w < recordsToShow; w++) {
                        br.BaseStream.Seek(address[record], System.IO.SeekOrigin.Begin);
                        br.Read(data, 0, data.Length);
                        Record rec = InstantiateRecord(data);
                        float[] f = (float[])rmsType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, rec, passedParams);
                        if (isRMS) {
                            float[] newfArray = new float[count_];
                            for (int j = 0; j < count_; j++) {
                                newfArray[j] = f[j * 3 + 1];
                            }
                            f = newfArray;
                        }
                        for (int j = 0; j < f.Length; j++) {
                            sum[j] = sum[j] + f[j];
                        }
                        record++;
                    }
                    for (int r = 0; r < count_; r++) {
                        sum[r] = sum[r] / recordsToShow;
                    }
                    p += count_;
                    // The first full block starts right after the leading records. With 8 leading
                    // records and blocks of 15, block i=8 fills slots 8 to 22 and i=9 fills slots
                    // 23 to 37.
                    int blocking = (startRecord + (i - startRecord) * recordsToShow);
                    for (int q = 0; q < recordsToShow; q++) {
                        for (int t = 0; t < count_; t++) {
                            eachDemand[numRecords * t + blocking + q] = sum[t];
                        }
                    }
                }

            }
            
            
            for (int i = 0; i < count_; i++) {
                sum[i] = 0;
            }
            // calculate the last demand block.
            int x1 = 0;
            // Reads whatever records remain after the full blocks. x1 counts them and record ends
            // at numRecords.
            for (; record < numRecords; record++) {
                x1++;
                br.BaseStream.Seek(address[record], System.IO.SeekOrigin.Begin);
                br.Read(data, 0, data.Length);
                Record rec = InstantiateRecord(data);
                float[] f = (float[])rmsType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, rec, passedParams);
                if (isRMS) {
                    float[] newfArray = new float[count_];
                    for (int i = 0; i < count_; i++) {
                        newfArray[i] = f[i * 3 + 1];
                    }
                    f = newfArray;
                }
                for (int i = 0; i < f.Length; i++) {
                    sum[i] = sum[i] + f[i];
                }
            }
            for (int i = 0; i < x1; i++) {
                for (int j = 0; j < count_; j++) {
                    // The tail average fills the last x1 slots of each channel's row. With
                    // numRecords 100 and x1 2, channel 0 gets slots 98 and 99. When x1 is 0
                    // nothing is written.
                    eachDemand[numRecords * (j + 1) - x1 + i] = sum[j] / x1 ;
                }
            }
            return eachDemand;
        }

        /// <summary>
        /// Builds the same reflection arguments as GetDemand but without the samples-per-cycle
        /// argument for GetFundamental. It returns one average per block rather than one per
        /// record. Record counts and the block length come from bw, and each block's sum is also
        /// stored in kWTotal.
        /// </summary>
        float[] GetDemandONE(string methodName, int record, int recordsToShow, int numRecords) {
            float powScale_ = powScale;
            int count_ = h1.fakeIChan + 1;
            bool isRMS = false;
            object[] passedParams;
            switch (methodName) {
                case "GetFundamental":
                    double pi2 = 2 * Math.PI;
                    if (sinThis.Length != h1.samplesPerCycle) {
                        sinThis = new double[h1.samplesPerCycle];
                        for (int q = 0; q < h1.samplesPerCycle; q++) {
                            sinThis[q] = pi2 * (q + 1) / h1.samplesPerCycle;
                        }
                    }
                    passedParams = new object[] { h1.numWave, false, h1.fakeIChan + 1, sinThis, iScale, i4Scale, 1 };
                    break;
                case "ReadRPower":
                case "ReadAPower":
                    if (h1.loggerType == 3) {
                        if (methodName == "ReadRPower") {
                            passedParams = new object[] { h1.powScales, h1.fakeIChan };
                        }
                        else {
                            passedParams = new object[] { h1.vaScales, h1.fakeIChan };
                        }
                    }
                    else {
                        if (h1.universalConnection != 2) {
                            passedParams = new object[] { powScale_, h1.fakeIChan + 1 };
                        }
                        else {
                            passedParams = new object[] { powScale_, 1 };
                            count_ = 1;

                        }
                    }
                    break;
                case "ReadTHDIAvg":
                    passedParams = new object[] { h1.fakeIChan + 1 };
                    break;
                case "ReadACVoltage":
                    isRMS = true;
                    if (h1.loggerType == 3) {
                        passedParams = new object[] { h1.vScales, h1.numVChan, false };
                    }
                    else { 
                        passedParams = new object[] { vScale, h1.numVChan, v4Scale };
                    }
                    count_ = h1.numVChan;
                    break;
                case "ReadACCurrent":
                    isRMS = true;
                    if (h1.loggerType == 3) {
                        passedParams = new object[] { h1.iScales, h1.numIChan, false };
                    }
                    else {
                        passedParams = new object[] { iScale, h1.numIChan, i4Scale };
                    }
                    count_ = h1.numIChan;
                    break;
                default:
                    passedParams = new object[0];
                    break;
            }

            Type rmsType = GetRMSType();
            DateTime dt = this.OLD.AddDays(time[record]);
            int min = (dt.Minute * 60) + dt.Second;
            // bw.recordsToShow is overwritten with the per-block record count, so it holds minutes
            // on entry and records afterward. A second call without resetting it converts the
            // value again.
            int aa = bw.recordsToShow * 60; // convert requested recordShow val to seconds
            bw.recordsToShow = (int)(aa / h1.interval); // we get this number of demand records in requested minute interval
            int newRecord = (int)(((aa - (min % aa)) / h1.interval)) ; //record to return
            // && binds tighter than ||. The reset happens either for one-minute blocks at a
            // 60-second interval, or whenever the record sits exactly on a block boundary.
            if ((aa == 60) && (h1.interval == 60.0) || newRecord == bw.recordsToShow)
            {
                newRecord = 0;
            }
            // Counts blocks over all of bw.numRecord, rounded up. The leading block, when present,
            // is counted as one of them.
            int n = (int)Math.Ceiling((decimal)bw.numRecord / (decimal)bw.recordsToShow);
            // Create a queue for enqueueing started
            Queue<float> eachDemand = new Queue<float>();

            // Each record read here uses a fixed 256-byte buffer, unlike GetDemand, which sizes
            // the buffer from the header.
            data = new byte[256];
            float[] sum = new float[count_];
            int startRecord = newRecord;
            // adjustment for the demand interval
            powScale_ = this.powScale;
            int kWIndex = 0;
            // kWTotal holds four slots per block, with room for n, n+1 or n+2 blocks depending on
            // whether a tail block and a leading block can occur. With n = 7 and a tail, it has 36
            // slots.
            if ((bw.numRecord - record) % bw.recordsToShow != 0) { // if it is abuts a boundary interval
                kWTotal = new float[(n + 2) * 4];
            }
            else if(bw.recordsToShow != 1) {
                kWTotal = new float[(n+1) * 4];
            }
            else {
                kWTotal = new float[(n) * 4];
            }
            // Start from the first record
            if (startRecord > bw.numRecord) {
                startRecord = bw.numRecord;
            }
            // For logger type 2 the value count is the current channel count, whatever the switch
            // chose.
            if (h1.loggerType == 2) {
                count_ = h1.numIChan;
                sum = new float[count_];
            }
            if (h1.loggerType == 2) {
                powScale_ = h1.universalConnection;
            }


            // Unlike GetDemand, this leading block reads sequentially from the given record and
            // advances it. Each record read reports one unit of progress.
            for (int i = 0; i < startRecord; i++) {
                // fill the first record with the starting values
                br.BaseStream.Seek(address[record], System.IO.SeekOrigin.Begin);
                br.Read(data, 0, 256);
                Record rec1 = InstantiateRecord(data);
                float[] n1 = (float[])rmsType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, rec1, passedParams);
                if (isRMS) {
                    float[] newfArray = new float[count_];
                    for (int z = 0; z < count_; z++) {
                        newfArray[z] = n1[z*3 + 1];
                    }
                    n1 = newfArray;
                }
                for (int z = 0; z < n1.Length; z++) {
                    sum[z] = sum[z] + n1[z];
                }

                record++;
                bw.ReportProgress(1);
            }
            int start = 0;
            // Start calculation here.
            if (startRecord > 0) {
                start = 1;
                for (int i = 0; i < count_; i++) {
                    // kWTotal keeps the block sum before division, while the queue gets the
                    // average.
                    kWTotal[i] = sum[i];
                    sum[i] = sum[i] / startRecord;
                }
                // kWIndex points to the next free kWTotal slot. It advances by count_ per block,
                // although each block's share of the array is sized as four slots.
                kWIndex = count_;
                // Set the starting block to the average between the averages

                for (int i = 0; i < count_; i++) {
                    eachDemand.Enqueue(sum[i]);
                }
            }

            // start is 1 when the leading block was counted, so the loop does not produce more
            // than n blocks in total.
            for (int i = start; i < (n); i++) {
                // Fill in the rest of the values.
                for (int w = 0; w < count_; w++) {
                    sum[w] = 0;
                }
                // Records already consumed are counted from bw.startRecord, so a full block is
                // read only when at least bw.recordsToShow records remain.
                if ((bw.numRecord - (record - bw.startRecord)) >= bw.recordsToShow) {
                    for (int w = 0; w < bw.recordsToShow; w++) {
                        br.BaseStream.Seek(address[record], System.IO.SeekOrigin.Begin);
                        br.Read(data, 0, 256);
                        Record rec = InstantiateRecord(data);
                        float[] f = (float[])rmsType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, rec, passedParams);
                        if (isRMS) {
                            float[] newfArray = new float[count_];
                            for (int j = 0; j < count_; j++) {
                                newfArray[j] = f[j*3 + 1];
                            }
                            f = newfArray;
                        }
                        for (int j = 0; j < f.Length; j++) {
                            sum[j] = sum[j] + f[j];
                        }
                        bw.ReportProgress(1);
                        record++;
                    }
                    for (int r = 0; r < count_; r++) {
                        kWTotal[kWIndex + r] = sum[r];
                        sum[r] = sum[r] / bw.recordsToShow;
                    }
                    kWIndex += count_;

                    for (int j = 0; j < count_; j++) {
                        eachDemand.Enqueue(sum[j]);
                    }
                }

            }
            
            // calculate the last demand block.
            for (int i = 0; i < count_; i++) {
                sum[i] = 0;
            }

            int x1 = 0;
            // Reads the remaining records while fewer than bw.numRecord have been consumed,
            // counting one more than the records read. x1 counts how many it read.
            for (; record - bw.startRecord + 1 < bw.numRecord; record++) {
                x1++;
                br.BaseStream.Seek(address[record], System.IO.SeekOrigin.Begin);
                br.Read(data, 0, 256);
                Record rec = InstantiateRecord(data);
                float[] f = (float[])rmsType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, rec, passedParams);
                if (isRMS) {
                    float[] newfArray = new float[count_];
                    for (int i = 0; i < count_; i++) {
                        newfArray[i] = f[i*3 + 1];
                    }
                    f = newfArray;
                }
                for (int i = 0; i < f.Length; i++) {
                    sum[i] = sum[i] + f[i];
                }
                bw.ReportProgress(1);
            }
            if (x1 > 0) {
                // The tail sum is stored only if a full four-slot group still fits in kWTotal,
                // which keeps the write inside the array.
                if (kWIndex + 3 <= kWTotal.Length) {
                    for (int i = 0; i < count_; i++) {
                        kWTotal[kWIndex + i] = sum[i];
                    }
                }
                for (int i = 0; i < count_; i++) {
                    eachDemand.Enqueue(sum[i] / x1);
                }
            }
            // The queue is block-major and the result is channel-major. With three channels and
            // five blocks, the queue order b0c0, b0c1, b0c2, b1c0 and so on becomes channel 0 in
            // slots 0 to 4, channel 1 in slots 5 to 9, and channel 2 in slots 10 to 14.
            float[] returningF = new float[eachDemand.Count];
            int newNum = returningF.Length / count_;
            if (methodName != "ReadACCurrent" && methodName != "ReadACVoltage") {
                // The nested checks dequeue one value per channel for up to four channels per
                // block.
                for (int i = 0; i < newNum; i++) {
                    returningF[i] = eachDemand.Dequeue();
                    if (count_ > 1) {
                        returningF[newNum + i] = eachDemand.Dequeue();
                        if (count_ > 2) {
                            returningF[newNum * 2 + i] = eachDemand.Dequeue();
                            if (count_ > 3) {
                                returningF[newNum * 3 + i] = eachDemand.Dequeue();
                            }
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < newNum; i++) {
                    returningF[i] = eachDemand.Dequeue();
                    if (count_ > 1) {
                        returningF[newNum + i] = eachDemand.Dequeue();
                        if (count_ > 2) {
                            returningF[newNum * 2 + i] = eachDemand.Dequeue();
                            if (count_ > 3) {
                                returningF[newNum * 3 + i] = eachDemand.Dequeue();
                            }
                        }
                    }
                }
            }
        return returningF;
        }


        /// <summary>
        /// Gets the type of rms datatype of the record currently.
        /// </summary>
        private Type GetRMSType() {
            // For logger type 0 the record class depends on whether a waveform holds more than six
            // cycles of samples. Unknown logger types fall back to File itself.
            Type rmsType;
            if (h1.loggerType == 0) {
                if (h1.waveLength > h1.samplesPerCycle * 6) {
                    rmsType = typeof(RMS_Data_Record);
                }
                else {
                    rmsType = typeof(_64GB_PQProRecord);
                }
            }
            else if (h1.loggerType == 1) {
                rmsType = typeof(EP600iRecord);
            }
            else if (h1.loggerType == 2) {
                rmsType = typeof(EP350Record);
            }
            else if (h1.loggerType == 3) {
                rmsType = typeof(PowerPro_Record);
            }
            else {
                rmsType = typeof(File);
            }
            return rmsType;
        }

        /// <summary>
        /// Manual calculation of the In-phase and Out-of-phase components of the signal.
        /// </summary>
        /// <param name="h">The desired harmonic</param>
        /// <param name="volts">Sampled Voltage Data</param>
        /// <param name="amps">Sampled Current Data</param>
        /// <returns>An array containing the voltage and current's in-phase and out-of-phase components</returns>
        float[] CalcComponents(int h, float[] volts, float[] amps) {
            // Because totalSamples is samplesPerCycle × h, the angle h·2π(j+1)/totalSamples
            // reduces to 2π(j+1)/samplesPerCycle. With 128 samples per cycle and h = 3, it sums
            // 384 samples at one period per 128 samples. An empty array is skipped and its pair
            // stays 0. Non-empty arrays need at least totalSamples values. The sums are returned
            // unscaled.
            double pi2 = 2 * Math.PI;
            double Vi = 0, Vo = 0, Ai = 0, Ao = 0;
            int totalSamples = h1.samplesPerCycle * h;
            bool isV = (volts.Length > 0);
            bool isA = (amps.Length > 0);
            for (int j = 0; j < totalSamples; j++) {
                double myValue = Math.Sin(h * pi2 * (j + 1) / totalSamples);
                double myCosValue = Math.Cos(h * pi2 * (j + 1) / totalSamples);
                if (isV) {
                    Vi += volts[j] * myValue;
                    Vo += volts[j] * myCosValue;
                }
                if (isA) {
                    Ai += amps[j] * myValue;
                    Ao += amps[j] * myCosValue;
                }
                
            }
            float[] cs = new float[] { (float)Vi, (float)Vo, (float)Ai, (float)Ao };
            return cs;
        }

        
        /// <summary>
        /// Angles come from sinThis, so the multiplier h sets how many periods are completed across
        /// the sinThis length. With a 1280-entry table and 10 cycles, h = 10 is one period per
        /// cycle. sinThis and volts must each hold at least nmax values. The sums are unscaled.
        /// </summary>
        float[] CalcComponents(int h, int nmax, float[] volts) {
            double Vi = 0, Vo = 0;
            for (int i = 0; i < nmax; i++) {
                double myValue = Math.Sin(h * sinThis[i]);
                double myCosValue = Math.Cos(h * sinThis[i]);

                Vi += volts[i] * myValue;
                Vo += volts[i] * myCosValue;
            }

            float[] cs = new float[] { (float)Vi, (float)Vo };
            return cs;
        }


        /// <summary>
        /// Manual calculation of the In-phase and Out-of-phase components of the signal.
        /// </summary>
        /// <param name="h">The desired harmonic</param>
        /// <param name="volts">Sampled Voltage Data</param>
        /// <param name="amps">Sampled Current Data</param>
        /// <param name="llVolt">Sampled Line-to-Line Voltage Data</param>
        /// <returns>An array containing the voltage and current's in-phase and out-of-phase components</returns>
        float[] CalcComponents(int  h, float[] volts, float[] amps, float[] llVolt) {
            // Works like the two-array overload, with the same reduction of the angle to one
            // period per samplesPerCycle samples over h cycles. A third, line-to-line array is
            // summed the same way into the last pair of the six results.
            double pi2 = 2 * Math.PI;
            double Vi = 0, Vo = 0, Ai = 0, Ao = 0, LLVi = 0, LLVo = 0;
            int totalSamples = h1.samplesPerCycle * h;
            bool isV = (volts.Length > 0);
            bool isA = (amps.Length > 0);
            bool isLL = (llVolt.Length > 0);
            for (int j = 0; j < totalSamples; j++) {
                double myValue = Math.Sin(h * pi2 * (j + 1) / totalSamples);
                double myCosValue = Math.Cos(h * pi2 * (j + 1) / totalSamples);
                if (isV) {
                    Vi += volts[j] * myValue;
                    Vo += volts[j] * myCosValue;
                }
                if (isA) {
                    Ai += amps[j] * myValue;
                    Ao += amps[j] * myCosValue;
                }
                if (isLL) {
                    LLVi += llVolt[j] * myValue;
                    LLVo += llVolt[j] * myCosValue;
                }
                
            }
            float[] cs = new float[] { (float)Vi, (float)Vo, (float)Ai, (float)Ao, (float)LLVi, (float)LLVo};
            return cs;
        }

        /// <summary>
        /// Manual calculation of the magnitude of the desired harmonic over one cycle.
        /// </summary>
        /// <param name="h">The desired harmonic</param>
        /// <param name="volts">Sampled Voltage Data</param>
        /// <param name="amps">Sampled Current Data</param>
        /// <param name="llVolt">Sampled Line-to-Line Voltage Data</param>
        /// <returns>An array containing the voltage, current and line-to-line voltage magnitudes</returns>
        float[] CalcHarmonic(int h, float[] volts, float[] amps, float[] llVolt) {
            // Correlates a single cycle, so harmonic h completes h periods across samplesPerCycle
            // samples. Dividing by half the sample count turns the sums into peak amplitude: with
            // 128 samples, a sine of amplitude A sums to 64A and becomes A. The division is
            // integer division, so an odd count is truncated. Empty inputs give magnitude 0.
            double pi2 = 2 * Math.PI;
            double Vi = 0, Vo = 0, Ai = 0, Ao = 0, LLVi = 0, LLVo = 0;
            int totalSamples = h1.samplesPerCycle;
            bool isV = (volts.Length > 0);
            bool isA = (amps.Length > 0);
            bool isLL = (llVolt.Length > 0);
            for (int j = 0; j < totalSamples; j++) {
                double myValue = Math.Sin(h * pi2 * (j + 1) / totalSamples);
                double myCosValue = Math.Cos(h * pi2 * (j + 1) / totalSamples);
                if (isV) {
                    Vi += volts[j] * myValue;
                    Vo += volts[j] * myCosValue;
                }
                if (isA) {
                    Ai += amps[j] * myValue;
                    Ao += amps[j] * myCosValue;
                }
                if (isLL) {
                    LLVi += llVolt[j] * myValue;
                    LLVo += llVolt[j] * myCosValue;
                }
            }
            Vi /= (h1.samplesPerCycle / 2);
            Vo /= (h1.samplesPerCycle / 2);
            Vi = Math.Sqrt(Vi * Vi + Vo * Vo);
            Ai /= (h1.samplesPerCycle / 2);
            Ao /= (h1.samplesPerCycle / 2);
            Ai = Math.Sqrt(Ai * Ai + Ao * Ao);
            LLVi /= (h1.samplesPerCycle / 2);
            LLVo /= (h1.samplesPerCycle / 2);
            LLVi = Math.Sqrt(LLVi * LLVi + LLVo * LLVo);
            float[] cs = new float[] { (float)Vi, (float)Ai, (float)LLVi};
            return cs;
        }
        #endregion
        #region Meta Data
        /// <summary>
        /// Returns the type of logger this is
        /// </summary>
        /// <returns>Logger type</returns>
        public int GetLogger() {
            return h1.loggerType;
        }
        /// <summary>
        /// Calculate the maximum number of cycles to calculate the RMS on.
        /// </summary>
        public int GetNumEventCycles(TABTYPE key) {
            // Logger type 0 derives the count from the event header. Spikes use cycles times spike
            // samples per cycle, halved. Sags and, in the final branch, every other tab type use
            // the larger of cycles times samples per cycle and the stored RMS count. Other loggers
            // always return 1280.
            if (h1.loggerType == 0) {
                if (key == TABTYPE.VOLTAGE_SPIKE) {
                    return h2.numCycleSpike * h2.spikeSamplesPerCycle / 2;
                }
                else if (key == TABTYPE.VOLTAGE_UO) {
                    return Math.Max((h2.numCycleSag * h1.samplesPerCycle), (int)h2.numSagRMS);
                }
                else {
                    return Math.Max((h2.numCycleRush * h1.samplesPerCycle), (int)h2.numRushRMS);
                }
            }
            else {
                return 1280;
            }
        }
        /// <summary>
        /// Returns a list of the events
        /// </summary>
        public int[] getNumEvents() {
            // The array always has three entries, in the order spike, sag and surge counts. Types
            // 0 and 3 read them from different headers; other loggers return zeros.
            int[] returnMe;
            if (h1.loggerType == 0) {
                returnMe = new int[3];
                returnMe[0] = h2.numSpike;
                returnMe[1] = h2.numSag;
                returnMe[2] = h2.numRush;
                return returnMe;
            }
            else if (h1.loggerType == 3) {
                returnMe = new int[3];
                returnMe[0] = this.tsuFile.numSpike;
                returnMe[1] = this.tsuFile.numSag;
                returnMe[2] = this.tsuFile.numRush;
                return returnMe;
            }
            else {
                returnMe = new int[3];
                return returnMe;
            }
        }
        /// <summary>
        /// Gets the number of events the logger captured if supported.
        /// </summary>
        /// <returns>Number of Events</returns>
        public int getNumberOfEvents() {
            // Sums the same three counts that getNumEvents reports, and returns 0 for loggers
            // other than types 0 and 3.
            if (h1.loggerType == 0) {
                return (h2.numSpike + h2.numSag + h2.numRush);
            }
            else if (h1.loggerType == 3) {
                return (this.tsuFile.numRush + this.tsuFile.numSag + this.tsuFile.numSpike);
            }
            else {
                return 0;
            }
        }
        /// <summary>
        /// Gets the fileName of this particular file
        /// </summary>
        /// <returns>Filename</returns>
        public override string ToString() {
            return fileName;
        }
        /// <summary>
        /// Returns the stream of remaining data.
        /// </summary>
        public MemoryStream getTabData() {

            // Reading starts where the record data ends. If the four marker bytes match, a title
            // and notes are read as length-prefixed strings. If any byte differs, the && stops
            // reading and the position is restored. The returned stream is left positioned at its
            // end, so callers must rewind it before reading.
            long offset = this.GetDataEnd();
            this.br.BaseStream.Seek(offset, SeekOrigin.Begin);
            if (h1.loggerType == 0) {
                // Type 0 returns trailing data only for compressed files that have bytes past the
                // data end; otherwise it returns an empty stream.
                if (compressed && (br.BaseStream.Length > offset)) {
                    // Create Stream
                    MemoryStream returnMe = new MemoryStream();
                    BinaryWriter writeMe = new BinaryWriter(returnMe);
                    br.BaseStream.Seek(offset, SeekOrigin.Begin);

                    if (br.ReadByte() == 10 && br.ReadByte() == 10 && br.ReadByte() == 19 && br.ReadByte() == 86) {

                        this.title = br.ReadString();
                        this.notes = br.ReadString();

                    }
                    else {
                        br.BaseStream.Seek(offset, SeekOrigin.Begin);
                    }
                    if (h1.tabInfo) {
                        byte[] myByte = new byte[br.BaseStream.Length - offset];
                        br.Read(myByte, 0, myByte.Length);
                        writeMe.Write(myByte);
                    }
                    return returnMe;
                }
                return new MemoryStream();
            }
            else if (h1.loggerType == 1) {
                if (br.BaseStream.Length > offset) {
                    // Create Stream
                    MemoryStream returnMe = new MemoryStream();
                    BinaryWriter writeMe = new BinaryWriter(returnMe);
                    br.BaseStream.Seek(offset, SeekOrigin.Begin);

                    if (br.ReadByte() == 10 && br.ReadByte() == 10 && br.ReadByte() == 19 && br.ReadByte() == 86) {

                        this.title = br.ReadString();
                        this.notes = br.ReadString();

                    }
                    else {
                        br.BaseStream.Seek(offset, SeekOrigin.Begin);
                    }
                    if (h1.tabInfo) {
                        byte[] myByte = new byte[br.BaseStream.Length - offset];
                        br.Read(myByte, 0, myByte.Length);
                        writeMe.Write(myByte);
                    }
                    return returnMe;
                }
                return new MemoryStream();
            }
            else if (h1.loggerType == 2) {
                MemoryStream returnMe = new MemoryStream();
                BinaryWriter writeMe = new BinaryWriter(returnMe);
                // Records are grouped 47 to a block, rounded up. With 100 records, 3 blocks follow
                // a 4096-byte header, so the data ends at 4096 + 3 × waveLength.
                int numBlocks = h1.numRecord / 47;
                if (h1.numRecord % 47 != 0) {
                    numBlocks++;
                }
                long startData = 4096 + numBlocks*h1.waveLength;
                br.BaseStream.Seek(startData, SeekOrigin.Begin);
                // The marker is checked only when more than six bytes remain.
                if (br.BaseStream.Position + 6 < br.BaseStream.Length)  {
                    if (br.ReadByte() == 10 && br.ReadByte() == 10 && br.ReadByte() == 19 && br.ReadByte() == 86) {
                        this.title = br.ReadString();
                        this.notes = br.ReadString();
                    }
                    else {
                        br.BaseStream.Seek(startData, SeekOrigin.Begin);
                    }
                }

                try {
                    byte[] myByte = new byte[br.BaseStream.Length - br.BaseStream.Position];
                    br.Read(myByte, 0, myByte.Length);
                    writeMe.Write(myByte);
                }
                catch(System.OverflowException) {
                    // A position past the end of the stream makes the array size negative. The
                    // resulting OverflowException is turned into an empty stream.
                    returnMe = new MemoryStream(0);
                }
                return returnMe;
            }
            return new MemoryStream();
        }
        
        /// <summary>
        /// This method is used to return the VBulk / other X-array values that some loggers capture.
        /// </summary>
        /// <returns>The X-array values used for plotting.</returns>
        public double[] getXData() {
            // Returns the shared time array itself, not a copy.
            return time;
        }

        public void getRMSData(QuantityUUID code, int numRecord, bool indy4, object extraInfo) {
            // The channel-4 scale is switched on for the duration of the Work call and switched
            // back after it returns. The start record passed to Work is 0.
            if (indy4) {
                this.ChangeCh4Scale(true);

            }
            bw.Work(code, numRecord, 0, extraInfo);
            if (indy4) {
                this.ChangeCh4Scale(false);
            }
        }
        /// <summary>
        /// This is used to calculate the fundamental/harmonics RMS for the newest PowerPro.
        /// </summary>
        /// <param name="code">QuantityUUID</param>
        /// <param name="channel">Channel</param>
        /// <param name="harms">Harmonics.  If all harms, pass null</param>
        /// <param name="numRecord">Number of records</param>
        public void getRMSData(QuantityUUID code, int channel, double[] harms, int numRecord, int recordsShowing) {
            // Passes harms to the worker unchanged; per the documentation above, null requests all
            // harmonics.
            bw.Work(code, channel, harms, numRecord, recordsShowing);
        }
        public void getRMSData(QuantityUUID code, int channel, int[] vectors, int numRecord) {
            bw.Work(code, channel, vectors, numRecord);
        }
        

        /// <summary>
        /// Same as the first overload, except that the start record is supplied by the caller.
        /// </summary>
        public void getRMSData(QuantityUUID code, int numRecord, int startRecord, bool indy4, object extraInfo) {
            if (indy4) {
                this.ChangeCh4Scale(true);
            }
            bw.Work(code, numRecord, startRecord, extraInfo);
            if (indy4) {
                this.ChangeCh4Scale(false);
            }
        }
        public void getRMSData(QuantityUUID code, int numRecord, int startRecord, int integrationPeriod, object extraInfo) {
            bw.Work(code, numRecord, startRecord, integrationPeriod, extraInfo);
        }

        public void getWaveData(QuantityUUID code, int record, int numRecord) {
            // The caller's 1-based number becomes the 0-based index stored in currentChan and
            // passed to the worker.
            currentChan = record - 1;
            bw.Work(record - 1, code, numRecord);
        }
        public void getWaveData(QuantityUUID code, int record, int numRecord, object info) {
            currentChan = record - 1;
            bw.Work(record - 1, code, numRecord, info);
        }
        public void getWaveData(QuantityUUID code, double startCycle, int numRecord, double minH, double maxH, bool DC) {
            // The channel index is the number of whole waveforms before startCycle. With numWave
            // 10, startCycle 25 gives 2.
            currentChan = (int)Math.Floor((decimal)(double)startCycle / (decimal)h1.numWave);
            bw.Work(startCycle, code, numRecord, minH, maxH, DC);
        }
        /// <summary>
        /// This is used particularly for the two channel type plots for limits and demand.
        /// </summary>
        public float[] getTotalkW() {
            // Returns the block sums left by the most recent GetDemandONE call, four slots per
            // block, or null if it has never run.
            return kWTotal;
        }
        #endregion
        #endregion
    }


}
