/*
 * Computes voltage interharmonic groups for one phase from recorded waveforms and returns them as
 * one flat float array. Records are read one at a time. Their samples are kept at no more than 256
 * per cycle and gathered into windows of 10 cycles (below 55 Hz) or 12 cycles, and a window may
 * span record boundaries. Each complete window is low-pass filtered at high sample rates, with
 * filter history carried between windows, then thinned by two and passed through a DFT over the
 * bins lying between adjacent harmonics. Window values are combined as root mean squares over
 * groups of 15 windows and over 10-minute intervals, whose boundaries arrive as record/sample
 * pairs in UTC10MinTicks; at each boundary the scan rewinds to the boundary record so windows
 * restart at the boundary sample.
 */
using PQProFramework.Mathematics;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECVInterharmonicsCalculator
    {
        /// <summary>
        /// Each interharmonic j owns a block of 3 * numRecords slots, each indexed by zero-based
        /// record. The first third holds 10-minute values, the second per-window values and the
        /// last the 15-window values. Slots never written stay at -999. UTC10MinTicks is read in
        /// pairs of (1-based record, sample offset in that record), and channel 1, 2 or 3 selects
        /// phase A, B or C.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf, int[] inter_order_display, int channel)
        {
            int vAmount = TheDataSource.GetVAmount();
            float vScale = TheDataSource.GetVScale();
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int numRecords = TheDataSource.GetRecordAmount();
            int rowNumber = 0;
            int numOfInterharm = inter_order_display.Length;

            float[] data = new float[numRecords * numOfInterharm * 3];

            PowerView2.RMSRecords.RMSRecord TempBuffer;
            float[] samples;

            // Rates above 256 samples per cycle are reduced by keeping every decimationFactor-th
            // sample; for example 512 per cycle gives a factor of 2, while 128 gives 1.
            int intHarmSamplesPerCycle = Math.Min(samplesPerCycle, 256);
            int frequency = TheDataSource.GetFrequency();
            int cyclesForPeriod;
            // Offset from a harmonic's DFT bin to the first bin of the interharmonic group above
            // it; see the bin loop below.
            int nonHarmFilterOrder = 2;
            int interharmBinCount;
            // A window holds cyclesForPeriod fundamental cycles, so DFT bin k makes k periods per
            // window and bin cyclesForPeriod is the fundamental; interharmBinCount is how many
            // bins are summed between two harmonics.
            if (frequency < 55)
            {
                cyclesForPeriod = 10;
                interharmBinCount = 7;
            }
            else
            {
                cyclesForPeriod = 12;
                interharmBinCount = 9;
            }
            // Window length in raw, undecimated samples, e.g. 10 * 512 = 5120.
            int samples_in_filter_second = cyclesForPeriod * samplesPerCycle;
            int samples_in_filter_second_half = samples_in_filter_second / 2;
            // Counts raw samples of the current window so decimation keeps every
            // decimationFactor-th sample even when the window continues into the next record; it
            // is reset when a window completes.
            int filter_2s = 0;
            int decimationFactor = Math.Max(samplesPerCycle / intHarmSamplesPerCycle, 1);
            int totalSamples = samplesPerCycle * cyclesPerRecord;

            int tick, dtick1;
            int totalCount10min = 0;
            int count10min = 0;
            int last3secRecord = 0;

            bool FoundMinTickTarget = false;

            int localCounter = 1;
            int filterSecond = 0;
            int countRecordCounter = 0;
            int secondsFilter = 0;

            int countLocalCounter = 0;
            int dftCounter = 0;
            int tempCount = 0;
            // Raw samples still owed to an unfinished window, to be taken from the start of the
            // following record or records.
            int waveformExtras = 0;

            tick = UTC10MinTicks[totalCount10min];
            dtick1 = UTC10MinTicks[totalCount10min + 1];

            // filterN is how many trailing input and output samples are kept between windows as
            // filter history in previousSamples and previousFiltered.
            double[] filter = IECFilterHelper.getAliasingButterworthCoeff(samplesPerCycle);
            int filterN = filter.Length / 2 - 1;

            for (int i = 0; i < data.Length; i++)
                data[i] = -999f;

            int channelsToProcess = Math.Min(vAmount, 3);

            PowerView2.Framework.ChannelInfo vch = null;
            if (channel == 1)
                vch = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.A);
            if (channel == 2)
                vch = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.B);
            if (channel == 3)
                vch = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.C);

            List<double> intHarmWindow = new List<double>();

            float[] magnitude = new float[2];

            // Scratch for the current window's values, the running sum of squares for the current
            // 15-window group, a carried sum for a group cut by a 10-minute boundary, and the
            // running sum of squares for the 10-minute interval.
            float[] interharm_mag_sq_10min = new float[numOfInterharm];
            float[] interharm_mag_sq_sec = new float[numOfInterharm];
            float[] interharm_mag_sq_sec_exceptions = new float[numOfInterharm];
            float[] interharm_mag_sq_dft = new float[numOfInterharm];

            double[] filteredSamples;
            double[] previousSamples;
            double[] previousFiltered;
            int count1sec, count3sec;

            #region Calculation
            // localCounter is 1-based, while GetRecord takes a zero-based index.
            localCounter = 1;
            countLocalCounter = waveformExtras = 0;
            count10min = 0;
            last3secRecord = 0;
            countRecordCounter = filterSecond = secondsFilter = 0;
            totalCount10min = 0;
            tick = UTC10MinTicks[totalCount10min];
            dtick1 = UTC10MinTicks[totalCount10min + 1];

            previousSamples = new double[0];
            previousFiltered = new double[0];
            count1sec = 0;
            count3sec = 0;

            for (; localCounter <= numRecords; localCounter++)
            {
                #region reading waveform

                TempBuffer = TheDataSource.GetRecord(localCounter - 1, true);

                samples = TempBuffer.ReadWaveVoltage(vch.Channel, vScale, true);

                #endregion

                #region End of 10 minute interval
                // An interval closes once a completed window has reached the boundary: either this
                // is the boundary record and the scan position is at or past its sample offset, or
                // the scan is beyond the boundary record. FoundMinTickTarget is only set when a
                // window finishes.
                if ((localCounter == tick && countLocalCounter >= dtick1 && FoundMinTickTarget) | (localCounter > tick && FoundMinTickTarget))
                {
                    for (int j = 0; j < numOfInterharm; j++)
                    {
                        // Interval value is the square root of the mean squared window value. It
                        // is written only when count10min > 0, so the partial interval before the
                        // first boundary keeps -999, and it fills records count10min to
                        // localCounter - 2.
                        interharm_mag_sq_dft[j] = (float)Math.Sqrt(interharm_mag_sq_dft[j] / countRecordCounter);
                        if (totalCount10min + 2 <= UTC10MinTicks.Length && count10min > 0)
                        {
                            for (int i = count10min; i <= localCounter - 2; i++)
                            {
                                rowNumber = i + numRecords * 3 * j;
                                data[rowNumber] = interharm_mag_sq_dft[j];
                            }
                        }
                    }

                    // The current 15-window group is cut by the boundary. Its partial sum moves to
                    // the exceptions accumulator, and secondsFilter keeps its window count so the
                    // group can be completed with windows from the new interval; an empty group
                    // leaves secondsFilter at 0.
                    Array.Copy(interharm_mag_sq_sec, interharm_mag_sq_sec_exceptions, numOfInterharm);
                    secondsFilter = filterSecond;
                    Array.Clear(interharm_mag_sq_sec, 0, numOfInterharm);
                    filterSecond = 0;
                    totalCount10min += 2;
                    // Move to the next tick pair; countLocalCounter makes the new interval start
                    // at the boundary's sample offset.
                    count10min = tick;
                    countLocalCounter = dtick1;
                    tick = UTC10MinTicks[totalCount10min];
                    dtick1 = UTC10MinTicks[totalCount10min + 1];
                    count1sec = count3sec = 0;

                    waveformExtras = 0;
                    countRecordCounter = 0;

                    Array.Clear(interharm_mag_sq_dft, 0, numOfInterharm);

                    FoundMinTickTarget = false;

                    // If the scan has passed the boundary record, it rewinds to that record and
                    // drops any partly gathered window so the new interval's windows begin exactly
                    // at the boundary sample.
                    if (localCounter > count10min)
                    {
                        localCounter = count10min - 0;
                        TempBuffer = TheDataSource.GetRecord(localCounter - 1, true);

                        samples = TempBuffer.ReadWaveVoltage(vch.Channel, vScale, true);
                        intHarmWindow.Clear();
                    }
                }
                else
                    countLocalCounter = 0; // If not end of the interval set this to zero again;
                #endregion
                // Sample position inside the current record; the loop cuts the record into window
                // pieces until the record is used up.
                tempCount = countLocalCounter;

                while (tempCount < totalSamples)
                {
                    #region calculate interval of samples 
                    // Choose the range [countLocalCounter, dftCounter) for this pass: continue an
                    // unfinished window, or start a new one and keep any overflow past the record
                    // end in waveformExtras. Example with 5120-sample windows and 3072-sample
                    // records: a window starting at 2048 takes 2048..3072 and owes 4096, the next
                    // record supplies all 3072 and owes 1024, and the one after supplies 0..1024.
                    if (waveformExtras > totalSamples)
                    {
                        countLocalCounter = 0;
                        dftCounter = totalSamples;
                        waveformExtras -= totalSamples;
                    }
                    else if (waveformExtras != 0)
                    {
                        countLocalCounter = 0;
                        dftCounter = waveformExtras;
                        waveformExtras = 0;
                    }
                    else
                    {
                        dftCounter = countLocalCounter + samples_in_filter_second;

                        if (dftCounter > totalSamples)
                        {
                            waveformExtras = dftCounter - totalSamples;
                            dftCounter = totalSamples;
                        }
                        else
                            waveformExtras = 0;
                    }
                    #endregion

                    tempCount = countLocalCounter;

                    while (tempCount < dftCounter)
                    {
                        if (filter_2s % decimationFactor == 0)
                        {
                            intHarmWindow.Add(samples[tempCount]);
                        }
                        filter_2s++;
                        tempCount++;
                    }

                    // Only a finished window is analysed; otherwise the record is exhausted and
                    // tempCount is pushed past its end to leave the loop.
                    if (waveformExtras == 0)
                    {
                        // Records whether this window reaches the next 10-minute boundary; this
                        // picks the filter history below and lets the interval close at the next
                        // record.
                        if (localCounter == tick && dftCounter >= dtick1 || localCounter > tick)
                            FoundMinTickTarget = true;
                        else
                            FoundMinTickTarget = false;

                        double[] intHarmSamples = intHarmWindow.ToArray();

                        intHarmWindow.Clear();
                        filter_2s = 0;
                        count1sec++;

                        // Prepend the previous window's trailing raw samples so the filter
                        // continues from where it stopped.
                        double[] fs = new double[previousSamples.Length + intHarmSamples.Length];

                        Array.Copy(previousSamples, 0, fs, 0, previousSamples.Length);
                        Array.Copy(intHarmSamples, 0, fs, previousSamples.Length, intHarmSamples.Length);

                        #region Sample filtering (only for 256 samples per cycle)
                        // Filtering runs only when the source has at least 256 samples per cycle;
                        // lower rates reach the DFT unfiltered.
                        if (intHarmSamplesPerCycle == 256)
                        {
                            filteredSamples = IECFilterHelper.Filter_Waveform_Function(fs, filter, previousFiltered);
                            previousSamples = new double[filterN];
                            previousFiltered = new double[filterN];

                            // At a boundary the kept history must be the filterN samples just
                            // before the boundary sample, because the next window starts there.
                            // tickOffset is the boundary's position in decimated samples. If fewer
                            // than filterN samples precede it here, the history is rebuilt from
                            // the two previous records' raw samples, filtered afresh, plus the
                            // start of this window.
                            if (FoundMinTickTarget)
                            {
                                int tickOffset = dtick1 - tempCount;
                                if (tickOffset < 0)
                                    tickOffset += samples_in_filter_second;
                                if (decimationFactor > 1)
                                    tickOffset /= decimationFactor;

                                if (tickOffset < filterN)
                                {
                                    double[] previousWindow = new double[samples_in_filter_second];
                                    if (dftCounter < totalSamples)
                                        Array.Copy(TheDataSource.GetRecord(localCounter - 3, true).ReadWaveVoltage(vch.Channel, vScale, true), dftCounter, previousWindow, 0, samples_in_filter_second - dftCounter);
                                    Array.Copy(TheDataSource.GetRecord(localCounter - 2, true).ReadWaveVoltage(vch.Channel, vScale, true), 0, previousWindow, samples_in_filter_second - dftCounter, dftCounter);

                                    double[] previousWindowFiltered = IECFilterHelper.Filter_Waveform_Function(previousWindow, filter, new double[0]);

                                    Array.Copy(previousWindow, samples_in_filter_second - filterN + tickOffset, previousSamples, 0, filterN - tickOffset);
                                    Array.Copy(intHarmSamples, 0, previousSamples, filterN - tickOffset, tickOffset);
                                    Array.Copy(previousWindowFiltered, samples_in_filter_second - filterN + tickOffset, previousFiltered, 0, filterN - tickOffset);
                                    Array.Copy(filteredSamples, 0, previousFiltered, filterN - tickOffset, tickOffset);
                                }
                                else
                                {
                                    Array.Copy(intHarmSamples, tickOffset - filterN, previousSamples, 0, filterN);
                                    Array.Copy(filteredSamples, tickOffset - filterN, previousFiltered, 0, filterN);
                                }
                            }
                            else
                            {
                                // No boundary: keep the last filterN raw and filtered samples for
                                // the next window.
                                Array.Copy(intHarmSamples, intHarmSamples.Length - filterN, previousSamples, 0, filterN);
                                Array.Copy(filteredSamples, filteredSamples.Length - filterN, previousFiltered, 0, filterN);
                            }
                        }
                        else
                        {
                            filteredSamples = (double[])intHarmSamples.Clone();
                        }
                        #endregion

                        // Keep every second of the first samplesPerCycle / decimationFactor *
                        // cyclesForPeriod samples, e.g. 2560 indices and 1280 kept samples at 256
                        // per cycle and 10 cycles. The window still spans cyclesForPeriod cycles,
                        // so the bin numbering is unchanged.
                        var ReducedList = new List<double>();
                        for (int i = 0; i < samplesPerCycle / decimationFactor * cyclesForPeriod; i += 2)
                            ReducedList.Add(filteredSamples[i]);
                        filteredSamples = ReducedList.ToArray();

                        for (int j = 0; j < numOfInterharm; j++)
                        {
                            float dft_value = 0;
                            // The group above harmonic n uses interharmBinCount bins from n *
                            // cyclesForPeriod + 2, skipping each harmonic bin and its nearest
                            // neighbour. Example with 10 cycles and n = 3: bins 32 to 38 are used,
                            // and 30, 31, 39 and 40 are left out.
                            int fundalPos = inter_order_display[j] * cyclesForPeriod + nonHarmFilterOrder;

                            for (int cyclesJ = fundalPos; cyclesJ < fundalPos + interharmBinCount; cyclesJ++)
                            {
                                Complex dftValue = IECTransformHelper.DFT(filteredSamples, cyclesJ);

                                double dftMagnitude = dftValue.Magnitude();

                                dft_value += (float)(dftMagnitude * dftMagnitude);
                            }
                            // Group value is the square root of half the summed squared bin
                            // magnitudes.
                            interharm_mag_sq_10min[j] = (float)Math.Sqrt(dft_value / 2f);

                            // Stored in the per-window third at the record where the window ended;
                            // a later window ending in the same record overwrites it.
                            rowNumber = localCounter - 1 + numRecords + numRecords * 3 * j;
                            data[rowNumber] = interharm_mag_sq_10min[j];

                            // The square feeds both the 15-window sum and the 10-minute sum; while
                            // a carried group is open it also goes into that group.
                            interharm_mag_sq_sec[j] += interharm_mag_sq_10min[j] * interharm_mag_sq_10min[j];
                            interharm_mag_sq_dft[j] += interharm_mag_sq_10min[j] * interharm_mag_sq_10min[j];

                            if (secondsFilter != 0)
                            {
                                interharm_mag_sq_sec_exceptions[j] += interharm_mag_sq_10min[j] * interharm_mag_sq_10min[j];
                            }
                        }

                        filterSecond++;
                        countRecordCounter++;
                        Array.Clear(interharm_mag_sq_10min, 0, numOfInterharm);

                        // secondsFilter starts at the carried window count k, so it reaches 15
                        // after 15 - k windows of the new interval.
                        if (secondsFilter != 0)
                            secondsFilter++;

                        // A full group of 15 windows gives the square root of their mean square,
                        // written to the last third for each record after the previous group's
                        // last record up to this one.
                        if (filterSecond == 15)
                        {
                            for (int j = 0; j < numOfInterharm; j++)
                            {
                                interharm_mag_sq_sec[j] = (float)Math.Sqrt(interharm_mag_sq_sec[j] / filterSecond);
                                for (int i = last3secRecord + 1; i <= localCounter; i++)
                                {
                                    rowNumber = i - 1 + numRecords * 2 + numRecords * 3 * j;
                                    data[rowNumber] = interharm_mag_sq_sec[j];
                                }
                            }
                            last3secRecord = localCounter;
                            count3sec++;
                            filterSecond = 0;
                            Array.Clear(interharm_mag_sq_sec, 0, numOfInterharm);
                        }
                        else if (secondsFilter == 15)
                        {
                            for (int j = 0; j < numOfInterharm; j++)
                            {
                                interharm_mag_sq_sec_exceptions[j] = (float)Math.Sqrt(interharm_mag_sq_sec_exceptions[j] / secondsFilter);
                                for (int i = last3secRecord + 1; i <= count10min; i++)
                                {
                                    rowNumber = i - 1 + numRecords * 2 + numRecords * 3 * j;
                                    data[rowNumber] = interharm_mag_sq_sec_exceptions[j];
                                }
                            }
                            last3secRecord = count10min;
                            secondsFilter = 0;
                            Array.Clear(interharm_mag_sq_sec_exceptions, 0, numOfInterharm);
                        }

                        // The next pass starts where this window ended.
                        countLocalCounter = dftCounter;
                        tempCount = countLocalCounter;
                    }
                    else
                    {
                        tempCount = dftCounter + 1;
                    }
                }

                // Progress is reported once per record as a fraction of numRecords.
                if (pf.Cancelled) return null;
                pf.ReportSpecific((double)localCounter / (double)numRecords, IECFunctions.ActionType.ComputingVInterharmonics);
            }
            #endregion
            return data;
        }
    }
}
