/*
 * Computes voltage THD in percent for up to three voltage channels by reading each record, cutting
 * the samples into 10-cycle (below 55 Hz) or 12-cycle windows that may run across record
 * boundaries, keeping every Nth sample so the rate is at most 256 per cycle, and taking DFT
 * magnitudes of the harmonic orders. Each window's THD is stored in the record where the window
 * ends, then combined as RMS over blocks of 15 windows and over 10-minute intervals. The interval
 * boundaries come from UTC10MinTicks pairs of (record number, sample offset). When a boundary is
 * crossed, the record loop steps back to the tick record so the next interval starts at that
 * offset. Window state such as the open window's buffered samples, its leftover sample count and
 * the decimation phase carries over from one record to the next.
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
    /// <summary>
    /// Computes voltage THD in percent for up to three channels: per window, per 15 windows and per
    /// 10-minute interval.
    /// </summary>
    public static class IECVTHDCalculator
    {
        /// <summary>
        /// UTC10MinTicks must hold at least two entries. VchArray[0] is always set, so at least one
        /// voltage channel is required. Returns numRecords × channels × 3 floats, or null if the
        /// progress form is cancelled.
        /// </summary>
        public static float[] Calculate(PowerView2.Files.IEC.Sources.IECDataSource TheDataSource, int[] UTC10MinTicks, PowerView2.Forms.IEC.IECProgressForm pf)
        {
            int vAmount = TheDataSource.GetVAmount();
            float vScale = TheDataSource.GetVScale();
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int numRecords = TheDataSource.GetRecordAmount();

            DateTime startTime = DateTime.Now;

            PowerView2.RMSRecords.RMSRecord TempBuffer;

            int VChannels = Math.Min(vAmount, 3);

            int harmSamplesPerCycle = Math.Min(samplesPerCycle, 256);
            int frequency = TheDataSource.GetFrequency();
            int cyclesForPeriod;
            if (frequency < 55)
                cyclesForPeriod = 10;
            else
                cyclesForPeriod = 12;
            int samples_in_filter_second = cyclesForPeriod * samplesPerCycle;
            int samples_in_filter_second_half = samples_in_filter_second / 2;
            int decimationFactor = Math.Max(samplesPerCycle / harmSamplesPerCycle, 1);
            // Raw samples in one record. Window start and end offsets are measured against it.
            int totalSamples = samplesPerCycle * cyclesPerRecord;

            // Order 1 is included so that harmMagnitude[0] holds the fundamental, which is the THD
            // denominator.
            int finding_low = 1;

            // Harmonics are evaluated up to order 50, or up to the Nyquist limit of half the
            // samples per cycle if that is lower. For example, 64 samples per cycle gives order
            // 32.
            int auxilyTHDorder = Math.Min(harmSamplesPerCycle / 2, 50);

            // Sizes harmMagnitude. Order h is stored at index h - 1, and auxilyTHDorder never
            // exceeds 50, so the index stays in range.
            int thd_order_max = 50;

            // For channel k the block at numRecords*3*k holds 10-minute values, +numRecords holds
            // per-window values and +2*numRecords holds 15-window values. Slots that never receive
            // a value keep -999.
            float[] data = new float[numRecords * (VChannels * 3)];

            for (int i = 0; i < VChannels; i++)
            {
                for (int j = 0; j < numRecords; j++)
                {
                    data[(j + (numRecords * 3 * i))] = -999;
                    data[(j + numRecords + (numRecords * 3 * i))] = -999;
                    data[(j + numRecords * 2 + (numRecords * 3 * i))] = -999;
                }
            }

            int channelsToProcess = Math.Min(vAmount, 3);

            PowerView2.Framework.ChannelInfo[] VchArray = new PowerView2.Framework.ChannelInfo[channelsToProcess];
            VchArray[0] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.A);
            if (channelsToProcess > 1)
            {
                VchArray[1] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.B);
                if (channelsToProcess > 2)
                    VchArray[2] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.C);
            }

            // vWaveformArray holds the current record's raw samples per channel.
            // vCycleWaveformWindowArray gathers the kept samples of the open window, possibly from
            // several records. vCycleWindowArray receives the finished window.
            float[][] firstCycleWindowArray = new float[VChannels][];
            float[][] vWaveformArray = new float[VChannels][];
            List<float>[] vCycleWaveformWindowArray = new List<float>[VChannels];
            float[][] vCycleWindowArray = new float[VChannels][];

            float[] magnitude = new float[2];

            float[] harmMagnitude = new float[thd_order_max];
            // Accumulators of squared per-window THD: for the current 15-window block, for the
            // 10-minute interval, and for the block carried over a boundary.
            float[] vthd_sq_sec = new float[VChannels];
            float[] vthd_sq_10min = new float[VChannels];
            float[] vthd = new float[VChannels];
            float[] vthd_sq_sec_exceptions = new float[VChannels];

            for (int i = 0; i < VChannels; i++)
                vCycleWaveformWindowArray[i] = new List<float>();

            // count10min is the tick record of the last boundary crossed, and last3secRecord is
            // the last record that received a 15-window value. filterSecond counts windows in the
            // current block, and countRecordCounter counts windows in the current interval.
            // secondsFilter counts windows in a block carried over a boundary.
            int count10min = 0;
            int last3secRecord = 0;
            int localCounter = 1;
            int filterSecond = 0;
            int countRecordCounter = 0;
            int secondsFilter = 0;
            // countLocalCounter is the raw offset in the current record where the next window
            // starts. dftCounter is where the current piece of the window ends. waveformExtras is
            // the number of raw samples the open window still needs from later records.
            int countLocalCounter = 0;
            int dftCounter = 0;
            int tempCount = 0;
            int waveformExtras = 0;
            int filter_2s = 0;

            bool FoundMinTickTarget = false;

            int totalCount10min = 0;
            int tick, dtick1;
            dtick1 = UTC10MinTicks[totalCount10min + 1];
            tick = UTC10MinTicks[totalCount10min];

            bool firstWindow = true;

            #region Calculation
            // Records are 1-based here (GetRecord takes localCounter - 1). The boundary code can
            // move localCounter backwards.
            for (; localCounter <= numRecords; localCounter++)
            {
                #region reading waveform
                TempBuffer = TheDataSource.GetRecord(localCounter - 1, true);
                List<float[]> temp = new List<float[]>();

                for (int i = 0; i < VChannels; i++)
                {
                    temp.Add(TempBuffer.ReadWaveVoltage(VchArray[i].Channel, vScale, true));
                    vWaveformArray[i] = temp[i].ToArray();
                }
                #endregion

                #region End of 10 minute interval
                // A 10-minute boundary is reached only after a window has ended on or past the
                // tick sample.
                if ((localCounter == tick && countLocalCounter >= dtick1 && FoundMinTickTarget) | (localCounter > tick && FoundMinTickTarget))
                {
                    // 10-minute value is the RMS of every window THD in the interval, because
                    // countRecordCounter counts those windows.
                    for (int j = 0; j < VChannels; j++)
                        vthd_sq_10min[j] = (float)Math.Sqrt(vthd_sq_10min[j] / countRecordCounter);

                    // The ticks advance only while a pair remains. The following indexing still
                    // requires the entry after the current pair to exist.
                    if (totalCount10min + 2 <= UTC10MinTicks.Length)
                    {
                        if (count10min > 0)
                        {
                            for (int j = 0; j < VChannels; j++)
                            {
                                // Fills from the previous tick record up to the record before the
                                // current one. The first interval is skipped while count10min is
                                // still 0.
                                for (int i = count10min; i <= localCounter - 2; i++)
                                    data[i + numRecords * 3 * j] = vthd_sq_10min[j];
                            }
                        }
                        totalCount10min += 2;
                        count10min = tick;
                        countLocalCounter = dtick1;
                        tick = UTC10MinTicks[totalCount10min];
                        dtick1 = UTC10MinTicks[totalCount10min + 1];
                    }

                    // The windows of the unfinished 15-window block move to the exception
                    // accumulator. secondsFilter takes their count so that block can still close
                    // after the boundary.
                    for (int j = 0; j < VChannels; j++)
                    {
                        vthd_sq_sec_exceptions[j] = vthd_sq_sec[j];
                        vthd_sq_sec[j] = 0;
                    }

                    secondsFilter = filterSecond;
                    filterSecond = 0;
                    waveformExtras = 0;
                    countRecordCounter = 0;
                    // A fresh zeroed array restarts the 10-minute accumulation.
                    vthd_sq_10min = new float[VChannels];

                    FoundMinTickTarget = false;

                    // Steps back to the tick record so the next interval starts at sample offset
                    // dtick1.
                    if (localCounter > count10min)
                    {
                        // This iteration continues on the tick record, with countLocalCounter
                        // already set to dtick1. The partly gathered window buffers are dropped.
                        localCounter = count10min - 0;
                        TempBuffer = TheDataSource.GetRecord(localCounter - 1, true);

                        List<float[]> temp2 = new List<float[]>();

                        for (int i = 0; i < VChannels; i++)
                        {
                            temp2.Add(TempBuffer.ReadWaveVoltage(VchArray[i].Channel, vScale, true));
                            vWaveformArray[i] = temp2[i].ToArray();
                            vCycleWaveformWindowArray[i].Clear();
                        }
                    }
                }
                else
                    countLocalCounter = 0; // If not end of the interval set this to zero again;
                #endregion
                tempCount = countLocalCounter;
                while (tempCount < totalSamples)
                {
                    #region calculate interval of samples 
                    // The outstanding remainder is longer than a whole record, so this record is
                    // consumed entirely and the rest carries forward.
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
                        // For example, with 256 samples per cycle, 12 cycles per record and a
                        // 10-cycle window, totalSamples is 3072 and the window length is 2560. A
                        // window starting at 1536 ends at 4096, so dftCounter becomes 3072 and
                        // waveformExtras becomes 1024. The next record then completes the window
                        // from offset 0 to 1024.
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

                    // tempCount restarts for each channel so that every channel reads the same raw
                    // sample range.
                    for (int j = 0; j < VChannels; j++)
                    {
                        tempCount = countLocalCounter;
                        while (tempCount < dftCounter)
                        {
                            // The decimation phase is shared across channels, so with
                            // decimationFactor > 1 later channels are sampled at a different phase
                            // than channel A.
                            if (filter_2s % decimationFactor == 0)
                            {
                                vCycleWaveformWindowArray[j].Add(vWaveformArray[j][tempCount]);
                            }
                            filter_2s++;
                            tempCount++;
                        }
                    }

                    if (waveformExtras == 0)
                    {
                        // Marks that this window ended on or after the tick sample. The boundary
                        // test at the top of the next record iteration reads this flag.
                        if (localCounter == tick && dftCounter >= dtick1 || localCounter > tick)
                            FoundMinTickTarget = true;
                        else
                            FoundMinTickTarget = false;

                        for (int j = 0; j < VChannels; j++)
                        {
                            vCycleWindowArray[j] = vCycleWaveformWindowArray[j].ToArray();
                            vCycleWaveformWindowArray[j].Clear();
                        }
                        filter_2s = 0;

                        float[] globalVTHD = new float[VChannels];

                        if (firstWindow)
                        {
                            for (int j = 0; j < VChannels; j++)
                            {
                                firstCycleWindowArray[j] = new float[vCycleWindowArray[j].Length];
                                Array.Copy(vCycleWindowArray[j], firstCycleWindowArray[j], vCycleWindowArray[j].Length);
                            }
                            firstWindow = false;
                        }

                        #region THD
                        float[] harmSumSq = new float[VChannels];
                        for (int k = 0; k < VChannels; k++)
                        {
                            for (int h = finding_low; h <= auxilyTHDorder; h++)
                            {
                                float dftValue = 0;
                                // With an N-cycle window, harmonic h lies at DFT bin h*N.
                                double dftMagnitude = IECTransformHelper.DFT(vCycleWindowArray[k], h * cyclesForPeriod).Magnitude();
                                dftValue = (float)(dftMagnitude * dftMagnitude);
                                // The squared magnitude is halved before the root, so the stored
                                // value is the DFT magnitude divided by √2.
                                harmMagnitude[h - 1] = (float)Math.Sqrt(dftValue / 2f);
                                // The fundamental is left out of the distortion sum.
                                if (h > 1)
                                    harmSumSq[k] += harmMagnitude[h - 1] * harmMagnitude[h - 1];
                            }
                            // THD = sqrt(sum of squared magnitudes of orders 2 and up) /
                            // fundamental × 100. A zero fundamental produces infinity or NaN.
                            vthd[k] = (float)Math.Sqrt(harmSumSq[k] / (harmMagnitude[0] * harmMagnitude[0])) * 100f;
                        }

                        for (int k = 0; k < VChannels; k++)
                        {
                            // A later window ending in the same record overwrites this slot. The
                            // accumulators still count both windows.
                            data[localCounter - 1 + numRecords + numRecords * 3 * k] = vthd[k];
                            vthd_sq_sec[k] += vthd[k] * vthd[k];
                            vthd_sq_10min[k] += vthd[k] * vthd[k];
                        }

                        filterSecond++;
                        countRecordCounter++;

                        // After a boundary with an open block, windows are also added to the
                        // exception group. For example, if 9 windows were open, 6 more windows
                        // raise secondsFilter to 15 and close that block over 15 windows.
                        if (secondsFilter != 0)
                        {
                            for (int k = 0; k < VChannels; k++)
                            {
                                vthd_sq_sec_exceptions[k] += vthd[k] * vthd[k];
                                vthd[k] = 0;
                            }
                            secondsFilter++;
                        }

                        // Fifteen windows make one 3-second block, which is written to every
                        // record since the last block.
                        if (filterSecond == 15)
                        {
                            for (int k = 0; k < VChannels; k++)
                            {
                                vthd_sq_sec[k] = (float)Math.Sqrt(vthd_sq_sec[k] / filterSecond);
                                // Writes the block RMS to every record after the previous block,
                                // up to and including the one where the 15th window ended.
                                for (int i = last3secRecord + 1; i <= localCounter; i++)
                                    data[i - 1 + numRecords * 2 + numRecords * 3 * k] = vthd_sq_sec[k];
                                vthd_sq_sec[k] = 0;
                            }
                            last3secRecord = localCounter;
                            filterSecond = 0;
                        }
                        else if (secondsFilter == 15)
                        {
                            for (int k = 0; k < VChannels; k++)
                            {
                                vthd_sq_sec_exceptions[k] = (float)Math.Sqrt(vthd_sq_sec_exceptions[k] / secondsFilter);
                                // The carried block fills only up to the tick record, because the
                                // records after it belong to blocks of the new interval.
                                for (int i = last3secRecord + 1; i <= count10min; i++)
                                    data[i - 1 + numRecords * 2 + numRecords * 3 * k] = vthd_sq_sec_exceptions[k];
                                vthd_sq_sec_exceptions[k] = 0;
                            }
                            last3secRecord = count10min;
                            secondsFilter = 0;
                        }
                        #endregion

                        // The next window starts where this one ended within the same record.
                        countLocalCounter = dftCounter;
                        tempCount = countLocalCounter;
                    }
                    else
                    {
                        // Forces the while loop to exit so the next record is read to complete the
                        // window.
                        tempCount = dftCounter + 1;
                    }
                }

                // Checked once per record. A cancelled run discards everything computed so far.
                if (pf.Cancelled) return null;
                pf.ReportSpecific((double)localCounter / (double)numRecords, IECFunctions.ActionType.ComputingVTHD);
            }
            #endregion

            TimeSpan timedif = DateTime.Now - startTime;
            double ms = timedif.TotalMilliseconds;

            return data;
        }
    }
}
