/*
 * Computes interharmonic current levels for one channel (1, 2 or 3 for phases A, B or C) over
 * back-to-back windows of 10 cycles when the source frequency is below 55 and 12 cycles otherwise.
 * Each record's samples are decimated, anti-alias filtered with history carried between windows
 * when there are at least 256 samples per cycle, halved again, and passed bin by bin to
 * IECTransformHelper.DFT. A window may spill into the next record. When a window ends past a tick
 * pair from UTC10MinTicks, the next record pass closes the interval and rewinds so windows restart
 * at the boundary sample. Returns per-window, 15-window and interval values in one array, or null
 * on cancellation.
 */
using System;
using System.Collections.Generic;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using RMS = PowerView2.RMSRecords;
using Math = System.Math;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECIInterharmonicsCalculator
    {
        #region Public Methods

        /// <summary>
        /// Performs the Interharmonic calculations for half order interharmonics
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf, int[] inter_order_display, int channel)
        {
            //Temporary variables used in calculations
            int numCurrents = TheDataSource.GetIAmount();   //Number of current channles in the system
            float iScale = TheDataSource.GetIScale();      //IScale of the system
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();   //Full spc of the file
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();   //Full cpr of the file
            int recordAmount = TheDataSource.GetRecordAmount(); //Full record amount of the file

            int index = 0;
            int num_interharms = inter_order_display.Length;
            // For order i the output holds three blocks of recordAmount floats starting at
            // 3·recordAmount·i: interval values, then per-window values, then 15-window values,
            // each indexed by zero-based record.
            var irms = new float[recordAmount * num_interharms * 3];

            RMS.RMSRecord record;
            float[] Iwave;

            // Caps the analysis rate at 256 samples per cycle; the filter path runs only when this
            // cap is reached.
            var returnedSpc = Math.Min(samplesPerCycle, 256);
            // This is the amount of 50/60 Hz cycles wide of the window displayed.
            // And it is the max amount of cycles that can be measured.
            var totalCycles = 12;
            // The analysed window spans totalCycles fundamental cycles, so DFT bin totalCycles·k
            // falls on harmonic k. offset and count pick the bins from two past that harmonic up
            // to two before the next one. At 50 Hz, order 1 gives bins 12 to 18 and skips 11 and
            // 19, which sit beside harmonics 10 and 20.
            int offset = 2;
            int count = 9;
            if (TheDataSource.GetFrequency() < 55)
            {
                totalCycles = 10;
                count = 7;
            }
            // Raw samples per window; at 256 samples per cycle and 50 Hz this is 2560.
            var measureSPC = totalCycles * samplesPerCycle;

            int min10 = 0;

            int lastDec = 0;

            // One raw sample in every decFactor is kept. For example, 512 samples per cycle gives
            // 2 and 128 gives 1.
            int decFactor = Math.Max(samplesPerCycle / returnedSpc, 1);

            // Samples in one record (samples per cycle × cycles per record), the limit for every
            // window position.
            int cyclesInRecord = samplesPerCycle * cyclesPerRecord;

            //get clock ticks at start and end of the first 10 min interval
            int clockstart = UTC10MinTicks[min10];
            // UTC10MinTicks holds pairs. The even entry is a one-based record number compared with
            // count10, and the odd entry is a sample position in that record compared with n and
            // m. min10 steps through the pairs two at a time.
            int clockend = UTC10MinTicks[min10 + 1];

            // Set when the last completed window reached the current boundary; the interval is
            // closed at the start of the next record pass.
            bool cycle10min = false;

            int count10 = 1;

            // n and m bound the raw sample range of the current window piece within the record.
            int n = 0;
            int m = 0;

            // Raw samples of the current window still to be read from following records; zero
            // means no window is split.
            int worksetSize = 0;

            // One-based record number of the last boundary closed. It stays zero until the first
            // boundary, which suppresses writing interval values.
            int prev = 0;
            int threeValsCount = 0;

            double[] filterCoefficients = IECFilterHelper.getAliasingButterworthCoeff(samplesPerCycle);
            // Number of raw and filtered samples kept between windows as filter history.
            int halfWindow = filterCoefficients.Length / 2 - 1;

            // -999 marks every slot that is never filled.
            for (int i = 0; i < irms.Length; i++)
            {
                irms[i] = -999f;
            }

            PowerView2.Framework.ChannelInfo channels = null;
            if (channel == 1)
                channels = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.A);
            if (channel == 2)
                channels = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.B);
            if (channel == 3)
                channels = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.C);

            var minavgList = new List<double>();   //The list that holds the decimated samples of the current 10/12 cycle window
            double[] xtempSpace;
            // HarmVals sums squared window values toward the next 15-window value. TenVals holds
            // the sum for the 15-window value that straddles a boundary. ThreeValsAccumulated sums
            // every window since the last boundary for the interval value.
            float[] HarmVals = new float[num_interharms];
            float[] TenVals = new float[num_interharms];
            float[] ThreeValsAccumulated = new float[num_interharms];

            // ct3 is the last one-based record already given a 15-window value; count3 counts
            // windows toward the next one.
            int ct3 = 0, count3 = 0;

            // Unfiltered and filtered tails of the previous window, prepended to the input and
            // passed as filter state so filtering continues across windows; empty before the first
            // window.
            double[] avgBuff = new double[0];
            double[] filterState = new double[0];

            // Nonzero only while the 15-window value that straddles a boundary is being completed:
            // it starts at the number of windows counted before the boundary and counts up to 15.
            int fcount = 0;
            // LOOPING THROUGH ENTIRE RECORD ARRAY
            for (count10 = 1; count10 <= recordAmount; count10++)
            {
                record = TheDataSource.GetRecord(count10 - 1, true);
                Iwave = record.ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default);

                // If it's the last recordtime and in cycle10min
                if ((count10 == clockstart && n >= clockend && cycle10min) || (count10 > clockstart && cycle10min))
                {
                    // Closing the interval turns each order's sum into an RMS over threeValsCount
                    // windows.
                    for (int i = 0; i < num_interharms; i++)
                    {
                        ThreeValsAccumulated[i] = (float)Math.Sqrt(ThreeValsAccumulated[i] / threeValsCount);
                        // Written only once a previous boundary exists, to slots prev through
                        // count10 − 2 of the interval block.
                        if (((min10 + 2) <= UTC10MinTicks.Length) && prev > 0)
                        {
                            for (int j = prev; j <= count10 - 2; j++)
                            {
                                index = j + recordAmount * 3 * i;

                                irms[index] = ThreeValsAccumulated[i];
                            }
                        }
                    }

                    // Windows counted since the last 15-window value carry over into TenVals, and
                    // fcount is seeded with their number so the straddling value can be finished
                    // after the boundary. If count3 was zero, fcount stays zero and no straddling
                    // value is made.
                    Array.Copy(HarmVals, TenVals, num_interharms);
                    fcount = count3;
                    Array.Clear(HarmVals, 0, num_interharms);
                    count3 = 0;
                    min10 += 2;         // Advance to the next tick clock
                    prev = clockstart;  // MIN10.IRMS.prevClock = clocks[MIN10.IRMS.clockIndex]
                    // The next window starts at the boundary sample rather than where the last
                    // window ended.
                    n = clockend;
                    clockstart = UTC10MinTicks[min10];
                    clockend = UTC10MinTicks[min10 + 1];

                    worksetSize = 0;
                    threeValsCount = 0;
                    Array.Clear(ThreeValsAccumulated, 0, num_interharms);

                    cycle10min = false;

                    // Clock back the record count
                    if (count10 > prev)
                    {
                        // Rewinds to the boundary record and clears the partial window, so windows
                        // already taken past the boundary are recomputed on the new alignment.
                        count10 = prev;
                        record = TheDataSource.GetRecord(count10 - 1, true);
                        Iwave = record.ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default);

                        minavgList.Clear();
                    }
                }
                else
                {
                    // With no boundary to close, each record is scanned from sample 0; a split
                    // window resumes through worksetSize.
                    n = 0;
                }

                var nA = n;
                // Each pass reads one window piece. The loop ends when a window completes at the
                // record end, or through nA = m + 1 when a window spills into the next record.
                while (nA < cyclesInRecord)
                {
                    //This part handles records that have too many samples and need to be broken up
                    // This is illustrated on page 5 of the algorithm outline
                    if (worksetSize > cyclesInRecord)
                    { // We overshot the number of cycles we need for the 10 minute average
                        // We accumulated too many cycles, and must finish the avg in the next record
                        n = 0;
                        // The remainder is longer than a whole record, so the entire record is
                        // consumed and the rest is carried on.
                        m = cyclesInRecord;
                        worksetSize = worksetSize - cyclesInRecord;
                    }
                    else if (worksetSize != 0)
                    { // We're missing cycles from a prior run
                        // We didn't have enough cycles, so we have to finish the 10-minute avg in this record
                        n = 0;
                        // Finishes the split window with the first worksetSize samples of this
                        // record.
                        m = worksetSize;
                        worksetSize = 0;
                    }
                    else
                    {
                        // Starts a new window at n. For example, with 5120 samples per record and
                        // a 2560-sample window from 3840, m would be 6400, so m stops at 5120 and
                        // 1280 samples carry to the next record.
                        m = n + measureSPC;
                        if (m > cyclesInRecord)
                        {
                            worksetSize = m - cyclesInRecord;
                            m = cyclesInRecord;
                        }
                        else
                        {
                            worksetSize = 0;
                        }
                    }

                    nA = n;
                    while (nA < m)
                    {
                        // lastDec runs across window pieces, so decimation keeps its phase when a
                        // window spans records; it is reset only when a window completes.
                        if (lastDec % decFactor == 0)
                        {
                            minavgList.Add(Iwave[nA]);
                        }

                        lastDec++;
                        nA++;
                    }

                    // Reached only when the window is complete.
                    if (worksetSize == 0)
                    {
                        //We know the entire window for a interharmonic vector is contained in the array (minavgList)
                        // so we simple perform a dot product with the TDFT vectors to get our interharmonic vectors

                        if ((count10 == clockstart && m >= clockend) || count10 > clockstart)
                        {
                            // The boundary counts as reached when this window ends at or after
                            // clockend in the boundary record, or ends in any later record.
                            cycle10min = true;
                        }
                        else
                        {
                            cycle10min = false;
                        }

                        var minAvgArray = minavgList.ToArray();
                        minavgList.Clear();
                        lastDec = 0;

                        // The previous tail is followed by the new window, so the filter sees
                        // continuous input.
                        double[] preWave = new double[avgBuff.Length + minAvgArray.Length];
                        Array.Copy(avgBuff, 0, preWave, 0, avgBuff.Length);
                        Array.Copy(minAvgArray, 0, preWave, avgBuff.Length, minAvgArray.Length);


                        // True only when samplesPerCycle is at least 256; below that, the
                        // decimated samples go straight to the DFT.
                        if (returnedSpc == 256)
                        {
                            //First perform anti aliasing filtering on the waveform
                            xtempSpace = IECFilterHelper.Filter_Waveform_Function(preWave, filterCoefficients, filterState);

                            // The new tails are filled below according to where the next window
                            // will start.
                            avgBuff = new double[halfWindow];
                            filterState = new double[halfWindow];
                            // The next window restarts at the boundary, so the tails must end at
                            // the boundary sample rather than at the window end.
                            if (cycle10min)
                            {
                                // nA equals m here. If the boundary lies inside this window,
                                // clockend − m is negative, and adding the window length gives the
                                // boundary's offset from the window start. For a 2560-sample
                                // window from 5120 to 7680 with clockend 6000: −1680 + 2560 = 880.
                                int counterTracker = clockend - nA;
                                if (counterTracker < 0)
                                {
                                    counterTracker += samplesPerCycle * totalCycles;
                                }

                                if (decFactor > 1)
                                {
                                    // Converts the offset to decimated samples.
                                    counterTracker /= decFactor;
                                }
                                // Fewer than halfWindow samples precede the boundary in this
                                // window. The older part of each tail therefore comes from a
                                // window rebuilt from the two preceding records and filtered from
                                // empty state.
                                if (counterTracker < halfWindow)
                                {
                                    // Create the extended window
                                    double[] extendedWindow = new double[samplesPerCycle * totalCycles];

                                    // The rebuilt window takes samples from m onward in record
                                    // count10 − 3, followed by the first m samples of record
                                    // count10 − 2.
                                    if (m < cyclesInRecord)
                                    {
                                        Array.Copy(TheDataSource.GetRecord(count10 - 3, true).ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default),
                                            m, extendedWindow, 0, samplesPerCycle * totalCycles - m);
                                    }
                                    Array.Copy(TheDataSource.GetRecord(count10 - 2, true).ReadWaveCurrent(channels.Channel, iScale, true, PowerView2.Constants.I4Mode.Default),
                                        0, extendedWindow, samplesPerCycle * totalCycles - m, m);
                                    double[] filteredBuffer = IECFilterHelper.Filter_Waveform_Function(extendedWindow, filterCoefficients, new double[0]);

                                    //#Copy only the portion we need since we don't have enough samples to
                                    //#filter, we just want to waste them in the avg buffer
                                    Array.Copy(extendedWindow, samplesPerCycle * totalCycles - halfWindow + counterTracker, avgBuff, 0, halfWindow - counterTracker);
                                    // The newest counterTracker slots of each tail come from the
                                    // start of this window and its filtered output.
                                    Array.Copy(minAvgArray, 0, avgBuff, halfWindow - counterTracker, counterTracker);

                                    Array.Copy(filteredBuffer, samplesPerCycle * totalCycles - halfWindow + counterTracker, filterState, 0, halfWindow - counterTracker);
                                    Array.Copy(xtempSpace, 0, filterState, halfWindow - counterTracker, counterTracker);
                                }
                                else
                                {
                                    // Enough samples precede the boundary, so each tail is the
                                    // halfWindow samples ending at it.
                                    Array.Copy(minAvgArray, counterTracker - halfWindow, avgBuff, 0, halfWindow);
                                    Array.Copy(xtempSpace, counterTracker - halfWindow, filterState, 0, halfWindow);
                                }
                            }
                            else
                            {
                                // No boundary was reached, so each tail is the last halfWindow
                                // samples of this window.
                                Array.Copy(minAvgArray, minAvgArray.Length - halfWindow, avgBuff, 0, halfWindow);
                                Array.Copy(xtempSpace, xtempSpace.Length - halfWindow, filterState, 0, halfWindow);
                            }
                        }
                        else
                        {
                            // Without filtering, the decimated window is used as it is, and the
                            // tails stay empty.
                            xtempSpace = (double[])minAvgArray.Clone();
                        }

                        var fixedSizedWork = new List<double>(); //Preparation of minavg array
                        // Keeps every second sample of one window length to give a fixed DFT
                        // input. For example, at 512 samples per cycle and 12 cycles, 256·12 =
                        // 3072 decimated samples become 1536.
                        for (int k = 0; k < ((samplesPerCycle / decFactor) * totalCycles); k += 2)
                        {                                    // each cycle contains (samplesPerCycle / decFactor) samples in the array
                            fixedSizedWork.Add(xtempSpace[k]); // Keep every second sample of the window
                        }

                        xtempSpace = fixedSizedWork.ToArray();

                        for (int i = 0; i < num_interharms; i++)
                        {
                            float Boost = 0;
                            // At 60 Hz, order 2 covers bins 26 to 34 and skips 25 and 35, which
                            // sit beside harmonics 24 and 36.
                            var interharmNumber = inter_order_display[i] * totalCycles + offset;
                            for (int next = interharmNumber; next < interharmNumber + count; next++)
                            {
                                var toMagnitude = IECTransformHelper.DFT(xtempSpace, next);
                                double magnitude = toMagnitude.Magnitude();
                                Boost += (float)(magnitude * magnitude);
                            }

                            // The bins' squared magnitudes are summed, halved and square-rooted
                            // into one value for the window.
                            var mysteryRMS = (float)Math.Sqrt((double)Boost / 2);

                            // Per-window block; when several windows end in one record, the last
                            // one is kept.
                            index = count10 - 1 + recordAmount + recordAmount * 3 * i;

                            irms[index] = mysteryRMS;

                            HarmVals[i] = HarmVals[i] + (mysteryRMS * mysteryRMS);
                            ThreeValsAccumulated[i] = ThreeValsAccumulated[i] + (mysteryRMS * mysteryRMS);
                            // Also feeds the straddling 15-window sum while it is being completed.
                            if (fcount != 0)
                            {
                                TenVals[i] += mysteryRMS * mysteryRMS;
                            }
                        }

                        count3++;
                        threeValsCount++;

                        if (fcount != 0)
                        {
                            fcount++;
                        }

                        // Every 15 windows, the RMS is written to each record since the previous
                        // 15-window value, from ct3 + 1 to count10 (one-based).
                        if (count3 == 15)
                        { // If it's been 15 windows, perform a 3-second measurement
                            for (int i = 0; i < num_interharms; i++)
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
                            Array.Clear(HarmVals, 0, num_interharms);

                        }
                        else if (fcount == 15)
                        { // If it's been 10-minutes, perform a 10-min averaging
                            // Finishes the straddling value. With 6 windows counted before the
                            // boundary, fcount starts at 6 and reaches 15 after 9 more, giving the
                            // RMS over those 15 windows, written after ct3 up to the boundary
                            // record. It arrives before count3 reaches 15 because fcount started
                            // above zero.
                            for (int i = 0; i < num_interharms; i++)
                            {
                                TenVals[i] = (float)Math.Sqrt((double)TenVals[i] / fcount);
                                for (int j = ct3 + 1; j <= prev; j++)
                                {
                                    index = j - 1 + recordAmount * 2 + recordAmount * 3 * i;
                                    irms[index] = TenVals[i];
                                }
                            }

                            ct3 = prev;
                            fcount = 0; // Reset accumulator count

                            // Reset the accumlated values
                            Array.Clear(TenVals, 0, num_interharms);
                        }

                        // The next window continues where this one ended.
                        n = m;
                        nA = n;
                    }
                    else
                    {
                        // The window spills into the next record; ending the loop leaves
                        // worksetSize to resume it there.
                        nA = m + 1;
                    }
                }

                // Checked once per record; cancelling discards all results.
                if (pf.Cancelled)
                {
                    return null;
                }
                // Progress uses count10, which can step back after a rewind.
                pf.ReportSpecific((double)count10 / recordAmount, IECFunctions.ActionType.ComputingIInterharmonics);
            }

            return irms;

        }

        #endregion
    }
}
