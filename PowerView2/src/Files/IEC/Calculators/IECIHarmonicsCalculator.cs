using System;
using System.Collections.Generic;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using RMS = PowerView2.RMSRecords;
using Math = System.Math;

namespace PowerView2.Files.IEC.Calculators
{
    /// <summary>
    /// Computes per-window, 3-second and 10-minute harmonic levels for one current channel. The
    /// result holds three blocks of recordAmount slots for each displayed order: the 10-minute
    /// values, then the per-window values, then the 3-second values.
    /// </summary>
    public static class IECIHarmonicsCalculator
    {
        #region Public Methods

        /// <summary>
        /// Calculates the harmonics Vectors for each harmonic order in the display list and returns
        /// them in one float array.  The layout of the return will be all data for harmonic order 0
        /// followed by all data for harmonic order one, ... and so on.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf, int[] harm_order_display, int channel)
        {
            //Temporary variables used in calculations
            int numCurrents = TheDataSource.GetIAmount();   //Number of current channles in the system
            float iScale = TheDataSource.GetIScale();      //IScale of the system
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();   //Full spc of the file
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();   //Full cpr of the file
            int recordAmount = TheDataSource.GetRecordAmount(); //Full record amount of the file

            var freqData = TheDataSource.GetFrequency();

            int numHarmDisplayed = harm_order_display.Length;
            int index = 0;
            // Three blocks of recordAmount floats per displayed order, so a displayed order i
            // starts at recordAmount * 3 * i.
            var irms = new float[recordAmount * numHarmDisplayed * 3];

            RMS.RMSRecord record;
            float[] Iwave;

            // Samples per cycle are reduced to at most 256. For example, a 1024 spc file gives
            // returnedSpc 256 and decFactor 4.
            var returnedSpc = Math.Min(samplesPerCycle, 256);
            // This is the amount of 50/60 Hz cycles wide of the window displayed.
            // And it is the max amount of cycles that can be measured.
            var measureCycles = freqData < 55 ? 10 : 12;
            // The window length in raw samples. At 50 Hz and 512 spc it is 10 * 512 = 5120
            // samples.
            var measureSPC = measureCycles * samplesPerCycle;

            int min10 = 0;

            int lastDec = 0;

            // Keeps every decFactor-th raw sample. Max(..., 1) keeps the modulo below from
            // dividing by zero when spc is under 256.
            int decFactor = Math.Max(samplesPerCycle / returnedSpc, 1);

            // This is the sample count of one record, not a cycle count. At 512 spc and 10 cycles
            // per record it is 5120.
            int cyclesInRecord = samplesPerCycle * cyclesPerRecord;

            //get clock ticks at start and end of the first 10 min interval
            int clockstart = UTC10MinTicks[min10];
            // Tick entries are read in start/end pairs, so the array needs at least two entries or
            // this read throws.
            int clockend = UTC10MinTicks[min10 + 1];

            bool cycle10min = false;

            int count10 = 1;

            int n = 0;
            int m = 0;

            int prev = 0;
            int minutes = 0;
            int threeValsCount = 0;

            double[] filterCoefficients = IECFilterHelper.getAliasingButterworthCoeff(samplesPerCycle);
            // The number of filtered and raw samples carried into the next window so the filter
            // runs across window boundaries.
            int halfWindow = filterCoefficients.Length / 2 - 1;

            for (int i = 0; i < irms.Length; i++)
            {
                // -999 marks a slot that no window has filled. Callers must treat it as no data,
                // not as a level.
                irms[i] = -999f;
            }

            int worksetSize = 0;

            PowerView2.Framework.ChannelInfo channels = null;
            // A channel value other than 1, 2 or 3 leaves channels null, and the first record read
            // then throws.
            if (channel == 1)
                channels = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.A);
            if (channel == 2)
                channels = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.B);
            if (channel == 3)
                channels = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.C);

            var minavgList = new List<double>();   //The list that holds the decimated samples of the current 10/12 cycle window
            double[] xtempSpace;
            float[] HarmVals = new float[numHarmDisplayed];
            float[] TenVals = new float[numHarmDisplayed];
            float[] ThreeValsAccumulated = new float[numHarmDisplayed];

            double[] avgBuff = new double[0];
            double[] filterState = new double[0];

            int count3 = 0;
            int ct3 = 0;

            // LOOPING THROUGH ENTIRE RECORD ARRAY
            for (count10 = 1; count10 <= recordAmount; count10++)
            {
                // Records are zero-based while count10 starts at 1, so record count10 - 1 is read
                // and the loop stops at recordAmount.
                record = TheDataSource.GetRecord(count10 - 1, true);
                Iwave = record.ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default);

                // If it's the last recordtime and in cycle10min
                if ((count10 == clockstart && n >= clockend && cycle10min) || (count10 > clockstart && cycle10min))
                {
                    for (int i = 0; i < numHarmDisplayed; i++)
                    {
                        // An RMS of window RMS values. threeValsCount of 0 gives NaN here, but
                        // cycle10min is only set after a window completes, so it is at least 1.
                        ThreeValsAccumulated[i] = (float)Math.Sqrt(ThreeValsAccumulated[i] / threeValsCount);
                        // prev is still 0 for the first interval, so the first interval's
                        // 10-minute value is never written.
                        if (((min10 + 2) <= UTC10MinTicks.Length) && prev > 0)
                        {
                            for (int j = prev; j <= count10 - 2; j++)
                            {
                                index = j + recordAmount * 3 * i;

                                irms[index] = ThreeValsAccumulated[i];
                            }
                        }
                    }

                    // Reading min10 + 1 throws when the tick array has no further pair.
                    min10 += 2;         // Advance to the next tick clock
                    prev = clockstart;  // MIN10.IRMS.prevClock = clocks[MIN10.IRMS.clockIndex]
                    n = clockend;
                    clockstart = UTC10MinTicks[min10];
                    clockend = UTC10MinTicks[min10 + 1];

                    // The open 3-second sum moves into TenVals, and minutes takes over its window
                    // count. The leftover windows finish as a 10-minute-aligned block when minutes
                    // reaches 15.
                    Array.Copy(HarmVals, TenVals, numHarmDisplayed);
                    minutes = count3;
                    Array.Clear(HarmVals, 0, numHarmDisplayed);
                    count3 = 0;
                    worksetSize = 0;
                    threeValsCount = 0;
                    Array.Clear(ThreeValsAccumulated, 0, numHarmDisplayed);

                    cycle10min = false;

                    // Clock back the record count
                    if (count10 > prev)
                    {
                        // Rewinds to the interval start so windows are re-aligned to the tick
                        // boundary. The loop increment then resumes at record prev + 1.
                        count10 = prev;
                        record = TheDataSource.GetRecord(count10 - 1, true);
                        Iwave = record.ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default);

                        minavgList.Clear();

                    }
                }
                else
                {
                    // Only a freshly closed interval starts mid-record, at sample clockend.
                    // Otherwise every record starts at sample 0.
                    n = 0;
                }

                var d = n;
                while (d < cyclesInRecord)
                {
                    //This part handles records that have too many samples and need to be broken up
                    // This is illustrated on page 5 of the algorithm outline
                    if (worksetSize > cyclesInRecord)
                    { // We overshot the number of cycles we need for the 10 minute average
                        // We accumulated too many cycles, and must finish the avg in the next record
                        n = 0;
                        // The window spans a whole further record, so all of it is consumed and
                        // the remainder carries forward.
                        m = cyclesInRecord;
                        worksetSize = worksetSize - cyclesInRecord;
                    }
                    else if (worksetSize != 0)
                    { // We're missing cycles from a prior run
                        // We didn't have enough cycles, so we have to finish the 10-minute avg in this record
                        n = 0;
                        // Finishes a window started in the previous record. It takes the first
                        // worksetSize samples here.
                        m = worksetSize;
                        worksetSize = 0;
                    }
                    else
                    {
                        m = n + measureSPC;
                        if (m > cyclesInRecord)
                        {
                            // The window runs past the record end. The overflow is taken from the
                            // next record before any analysis.
                            worksetSize = m - cyclesInRecord;
                            m = cyclesInRecord;
                        }
                        else
                        {
                            worksetSize = 0;
                        }
                    }

                    d = n;
                    while (d < m)
                    {
                        // lastDec persists across records, so decimation stays in phase when a
                        // window spans two records.
                        if (lastDec % decFactor == 0)
                        {
                            minavgList.Add(Iwave[d]);
                        }

                        lastDec++;
                        d++;
                    }

                    if (worksetSize == 0)
                    {
                        //We know the entire window for a harmonic vector is contained in the array (minavgList)
                        // so we simple perform a dot product with the TDFT vectors to get our harmonic vectors

                        if ((count10 == clockstart && m >= clockend) || count10 > clockstart)
                        {
                            // Once a window ends at or after the interval end, the interval is
                            // closed at the start of the next record.
                            cycle10min = true;
                        }
                        else
                        {
                            cycle10min = false;
                        }

                        var minAvgArray = minavgList.ToArray();
                        minavgList.Clear();
                        lastDec = 0;

                        // The carried-over tail comes first so the filter sees continuous samples
                        // across the window boundary.
                        double[] preWave = new double[avgBuff.Length + minAvgArray.Length];
                        System.Array.Copy(avgBuff, 0, preWave, 0, avgBuff.Length);
                        System.Array.Copy(minAvgArray, 0, preWave, avgBuff.Length, minAvgArray.Length);

                        // Filtering only runs when decimation caps spc at 256, that is when the
                        // file has 256 spc or more.
                        if (returnedSpc == 256)
                        {
                            //First perform anti aliasing filtering on the waveform
                            xtempSpace = IECFilterHelper.Filter_Waveform_Function(preWave, filterCoefficients, filterState);
                            // The carry buffers are always reallocated to halfWindow, so only the
                            // first window runs without history.
                            avgBuff = new double[halfWindow];
                            filterState = new double[halfWindow];

                            if (cycle10min)
                            {
                                // The number of samples between the current read position and the
                                // interval end, wrapped by one window length when negative. It
                                // picks which tail is carried into the re-aligned window.
                                int counterTracker = clockend - d;
                                if (counterTracker < 0)
                                {
                                    counterTracker += samplesPerCycle * measureCycles;
                                }

                                if (decFactor > 1)
                                {
                                    counterTracker /= decFactor;
                                }

                                //This can only happen when the samples requires overlap with an already filtered
                                // sample
                                if (counterTracker < halfWindow)
                                {
                                    // Create the extended window
                                    double[] extendedWindow = new double[samplesPerCycle * measureCycles];

                                    // When the window started inside this record, the part before
                                    // it comes from record count10 - 3, so count10 must be at
                                    // least 3 here.
                                    if (m < cyclesInRecord)
                                    {
                                        Array.Copy(TheDataSource.GetRecord(count10 - 3, true).ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default),
                                            m, extendedWindow, 0, samplesPerCycle * measureCycles - m);
                                    }
                                    Array.Copy(TheDataSource.GetRecord(count10 - 2, true).ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default),
                                        0, extendedWindow, samplesPerCycle * measureCycles - m, m);
                                    double[] filteredBuffer = IECFilterHelper.Filter_Waveform_Function(extendedWindow, filterCoefficients, new double[0]);

                                    //#Copy only the portion we need since we don't have enough samples to
                                    //#filter, we just want to waste them in the avg buffer
                                    Array.Copy(extendedWindow, samplesPerCycle * measureCycles - halfWindow + counterTracker, avgBuff, 0, halfWindow - counterTracker);
                                    Array.Copy(minAvgArray, 0, avgBuff, halfWindow - counterTracker, counterTracker);
                                    // The carried filter state is put together from the
                                    // re-filtered extended window and the start of this window's
                                    // output.
                                    Array.Copy(filteredBuffer, samplesPerCycle * measureCycles - halfWindow + counterTracker, filterState, 0, halfWindow - counterTracker);
                                    Array.Copy(xtempSpace, 0, filterState, halfWindow - counterTracker, counterTracker);
                                }
                                else
                                {
                                    Array.Copy(minAvgArray, counterTracker - halfWindow, avgBuff, 0, halfWindow);
                                    Array.Copy(xtempSpace, counterTracker - halfWindow, filterState, 0, halfWindow);
                                }
                            }
                            else
                            {
                                // Normal case: the last halfWindow raw and filtered samples seed
                                // the next window.
                                Array.Copy(minAvgArray, minAvgArray.Length - halfWindow, avgBuff, 0, halfWindow);
                                Array.Copy(xtempSpace, xtempSpace.Length - halfWindow, filterState, 0, halfWindow);
                            }
                        }
                        else
                        {
                            xtempSpace = (double[])minAvgArray.Clone();
                        }

                        var fixedSizedWork = new List<double>(); //Preparation of minavg array
                        // Takes every second sample across exactly measureCycles cycles. At 256
                        // spc and 10 cycles the result is 1280 samples.
                        for (int l = 0; l < ((samplesPerCycle / decFactor) * measureCycles); l += 2)
                        {                                    // each cycle contains (samplesPerCycle / decFactor) samples in the array
                            fixedSizedWork.Add(xtempSpace[l]); // Keep every second sample of the window
                        }

                        xtempSpace = fixedSizedWork.ToArray();

                        for (int i = 0; i < numHarmDisplayed; i++)
                        {
                            float Boost = 0;
                            // With a measureCycles-cycle window, DFT bin h * measureCycles falls
                            // on harmonic h. Order 5 at 50 Hz is bin 50, and bins 49 to 51 are
                            // summed as a group.
                            var harmNumber = harm_order_display[i] * measureCycles;
                            // Order 0 makes this loop request bin -1.
                            for (int next = harmNumber - 1; next <= harmNumber + 1; next++)
                            {
                                var toMagnitude = IECTransformHelper.DFT(xtempSpace, next);
                                double magnitude = toMagnitude.Magnitude();
                                Boost += (float)(magnitude * magnitude);
                            }

                            // Dividing the summed squared magnitudes by 2 turns peak amplitude
                            // into RMS, if the helper's DFT returns amplitude.
                            var mysteryRMS = (float)Math.Sqrt((double)Boost / 2);

                            // The middle block holds the per-window value for record count10 - 1.
                            // A later window in the same record overwrites it.
                            index = count10 - 1 + recordAmount + recordAmount * 3 * i;

                            irms[index] = mysteryRMS;

                            HarmVals[i] = HarmVals[i] + (mysteryRMS * mysteryRMS);
                            ThreeValsAccumulated[i] = ThreeValsAccumulated[i] + (mysteryRMS * mysteryRMS);
                            // TenVals only accumulates while a carried-over block is open, that is
                            // while minutes is non-zero.
                            if (minutes != 0)
                            {
                                TenVals[i] += mysteryRMS * mysteryRMS;
                            }
                        }

                        count3++;
                        threeValsCount++;

                        if (minutes != 0)
                        {
                            minutes++;
                        }

                        // 15 windows of 10 or 12 cycles give about 3 s at 50 or 60 Hz. The value
                        // is written to every record since the last 3-second write.
                        if (count3 == 15)
                        { // If it's been 15 windows, perform a 3-second measurement
                            for (int i = 0; i < numHarmDisplayed; i++)
                            {
                                HarmVals[i] = (float)Math.Sqrt((double)HarmVals[i] / count3);
                                for (int j = ct3 + 1; j <= count10; j++)
                                {
                                    index = j - 1 + recordAmount * 2 + recordAmount * 3 * i;
                                    irms[index] = HarmVals[i];
                                }
                            }

                            ct3 = count10;
                            count3 = 0;                   // Reset accumulator count

                            // Reset the accumlated values
                            Array.Clear(HarmVals, 0, numHarmDisplayed);

                        }
                        else if (minutes == 15)
                        { // If it's been 10-minutes, perform a 10-min averaging
                            for (int i = 0; i < numHarmDisplayed; i++)
                            {
                                TenVals[i] = (float)Math.Sqrt((double)TenVals[i] / minutes);
                                for (int j = ct3 + 1; j <= prev; j++)
                                {
                                    index = j - 1 + recordAmount * 2 + recordAmount * 3 * i;
                                    irms[index] = TenVals[i];
                                }
                            }

                            ct3 = prev;
                            minutes = 0; // Reset accumulator count

                            // Reset the accumlated values
                            Array.Clear(TenVals, 0, numHarmDisplayed);
                        }

                        n = m;
                        d = n;
                    }
                    else
                    {
                        // The window is incomplete, so this record's inner loop ends. The next
                        // record finishes the window.
                        d = m + 1;
                    }
                }

                // Cancellation is checked once per record, and the partial result is dropped.
                if (pf.Cancelled)
                {
                    return null;
                }
                pf.ReportSpecific((double)count10 / recordAmount, IECFunctions.ActionType.ComputingIHarmonics);
            }

            return irms;
        }


        #endregion
    }

}
