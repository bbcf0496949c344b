/*
 * Computes current unbalance for three-phase current data. For each window of 10 cycles (below 55
 * Hz) or 12 cycles, a phasor sum is built for phases A, B and C and passed to
 * IECTransformHelper.Fortesque_Transform. Negative- and zero-sequence results are expressed as
 * percentages of the middle output and capped at 100. Waveforms are read decimated to 64 samples
 * per cycle, and windows may span records. Per-window values are combined into 15-window RMS
 * averages and into 10-minute RMS values bounded by UTC10MinTicks pairs, with reading rewound to
 * each crossed tick record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Constants;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using PowerView2.RMSRecords;
using PowerView2.Files.IEC.Helpers;
using PQProFramework.Helpers;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECIUnbalanceCalculator
    {
        /// <summary>
        /// Returns six columns of totalNumRecords each. Columns 0 to 2 are negative-sequence values
        /// and columns 3 to 5 are zero-sequence values, each as 10-minute, per-window and 15-window
        /// average. Returns null when cancelled, and all -999 with fewer than three current channels.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf)
        {
            int totalNumPhases = TheDataSource.GetIAmount();
            float scale = TheDataSource.GetIScale();
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int totalNumRecords = TheDataSource.GetRecordAmount();
            //negative sequence unbalance in the first 3 cols and zero sequence unbalance in the last 3 cols (10min, per window, average)
            int numFields = 6;
            float[] finalfields = new float[totalNumRecords * numFields];
            RMSRecord TheRecord;
            List<float[]> TheChannelData = new List<float[]>();
            int numCyclesInMinute;
            if (TheDataSource.GetFrequency() < 55)
            {
                numCyclesInMinute = 10;
            }
            else //60hz
            {
                numCyclesInMinute = 12;
            }
            // numSamplesinMin is the divisor applied to every phase's sums, half the raw samples
            // in a window; 128 samples per cycle at 50 Hz gives 640.
            int numSamplesinMin = numCyclesInMinute * samplesPerCycle / 2;
            double[] i_transformed = new double[3];
            // fftinfo holds a sine sum (index 0) and a cosine sum (index 1) for each of the three
            // phases.
            List<float[]> fftinfo = new List<float[]>();

            for (int iPD = 0; iPD < 3; iPD++)
            {
                fftinfo.Add(new float[2]);
            }

            // The ...Sqr10Sum values sum squares toward the next 15-window average, the
            // ...MaxSqr10 values sum squares for the current 10-minute interval, and the
            // ...PrevSum values carry a 15-window group over a tick. The Perc variants hold the
            // zero-sequence value.
            float IPseqRMSSqr10Sum = 0;
            float IPseqRMSPercSqr10Sum = 0;
            float IPseqRMSMaxSqr10 = 0;
            float IPseqRMSPercMaxSqr10 = 0;
            float IPseqRMSSqrPrevSum = 0;
            float IPseqRMSPercSqrPrevSum = 0;

            float Ipseq = 0;
            float Ipseqperc = 0;

            int recordInd = 1;
            int validWavesIn15 = 0;
            int num10mmaxes = 0;
            int validWavesPrev = 0;
            int RecordInd10 = 0;
            int lastAvgRecordInd = 0;
            int previousEndTickIndex = 0;
            bool after10Max = false;

            // Here startsamp is the next window's start in decimated samples, and carrysamp counts
            // the samples a straddling window still needs from later records.
            int startsamp = 0;
            int stopSampBeforeComplete = 0;
            int lastsamp = 0;
            int carrysamp = 0;
            int incrementsamples = 0;
            int decimatedSamplesPerCycle = 64;
            // amtOfSamples is the ratio of raw to decimated samples; 256 samples per cycle gives
            // 4. Below 64 samples per cycle it is 0, and the integer division below throws
            // DivideByZeroException.
            int amtOfSamples = samplesPerCycle / decimatedSamplesPerCycle;
            List<float> Channel1 = new List<float>();
            List<float> Channel2 = new List<float>();
            List<float> Channel3 = new List<float>();
            float[] cleanChannel1 = null;
            float[] cleanChannel2 = null;
            float[] cleanChannel3 = null;
            int realStop = UTC10MinTicks[RecordInd10];
            // The tick offset is scaled to decimated samples: offset 10240 with a ratio of 4 gives
            // 2560. Convert.ToInt16 throws OverflowException for a scaled offset above 32767.
            int stopsamp10min = Convert.ToInt16(UTC10MinTicks[RecordInd10 + 1] / amtOfSamples);

            for (int groupInd = 0; groupInd < numFields / 3; groupInd++)
            {
                for (int recordPos = 0; recordPos < totalNumRecords; recordPos++)
                {
                    // Layout: slot recordPos + totalNumRecords × column. Columns 0 to 2 hold
                    // negative-sequence values and columns 3 to 5 hold zero-sequence values, each
                    // as 10-minute, per-window and average.
                    finalfields[recordPos + totalNumRecords * 3 * groupInd] = -999; //10min Values are in the 1st col
                    finalfields[recordPos + totalNumRecords + totalNumRecords * 3 * groupInd] = -999; //Per Window Values are in 2nd col
                    finalfields[recordPos + totalNumRecords * 2 + totalNumRecords * 3 * groupInd] = -999; //Averaged Values are in the 3rd col
                }
            }

            int maxChannels = Math.Min(totalNumPhases, 3);
            ChannelInfo[] Ichans = new ChannelInfo[maxChannels];
            Ichans[0] = new ChannelInfo(ChannelType.I, PQProFramework.Data.Info.Channel.A);
            if (maxChannels > 1)
            {
                Ichans[1] = new ChannelInfo(ChannelType.I, PQProFramework.Data.Info.Channel.B);
                if (maxChannels > 2)
                    Ichans[2] = new ChannelInfo(ChannelType.I, PQProFramework.Data.Info.Channel.C);
            }

            // Unbalance needs three phases; with fewer every column keeps its -999 marker.
            if (maxChannels < 3)
            {
                return finalfields;
            }

            while (recordInd <= totalNumRecords)
            {
                // Closes the 10-minute interval once a window has reached the tick (after10Max).
                // That happens when either the tick record is current and startsamp is at or past
                // the tick's decimated offset, or the tick record has been passed.
                if ((recordInd == realStop && startsamp >= stopsamp10min || recordInd > realStop) && after10Max)
                {
                    // The 10-minute value is the RMS of the interval's window values; windows of
                    // 1% and 2% give sqrt(5 / 2) ≈ 1.58%.
                    IPseqRMSMaxSqr10 = (float)(Math.Sqrt(IPseqRMSMaxSqr10 / num10mmaxes));
                    IPseqRMSPercMaxSqr10 = (float)(Math.Sqrt(IPseqRMSPercMaxSqr10 / num10mmaxes));
                    if ((RecordInd10 + 2) <= UTC10MinTicks.Length)
                    {
                        //fill in everything between the last two 10 mins
                        if (previousEndTickIndex > 0)
                        {
                            for (int fillInd = previousEndTickIndex; fillInd <= recordInd - 2; fillInd++)
                            {
                                finalfields[fillInd] = IPseqRMSMaxSqr10;
                                finalfields[fillInd + totalNumRecords * 3] = IPseqRMSPercMaxSqr10;
                            }
                        }

                        // The unfinished 15-window sums and count move to the Prev variables, so
                        // that group can be completed after the tick while a new group starts at
                        // zero.
                        IPseqRMSSqrPrevSum = IPseqRMSSqr10Sum;
                        IPseqRMSPercSqrPrevSum = IPseqRMSPercSqr10Sum;
                        validWavesPrev = validWavesIn15;
                        IPseqRMSSqr10Sum = 0;
                        IPseqRMSPercSqr10Sum = 0;
                        validWavesIn15 = 0;

                        //iterating through our next 10 min
                        RecordInd10 += 2;
                        previousEndTickIndex = realStop;
                        // The next interval's first window starts at the tick's decimated offset.
                        startsamp = stopsamp10min;
                        realStop = UTC10MinTicks[RecordInd10];
                        stopsamp10min = Convert.ToInt16(UTC10MinTicks[RecordInd10 + 1] / amtOfSamples);
                    }

                    carrysamp = 0;
                    num10mmaxes = 0;
                    IPseqRMSMaxSqr10 = 0;
                    IPseqRMSPercMaxSqr10 = 0;
                    after10Max = false;
                    // Reading rewinds to the tick record, so records after it are read again and
                    // their per-window values recomputed.
                    if (recordInd > previousEndTickIndex)
                    {
                        recordInd = previousEndTickIndex;
                    }
                }
                else
                {
                    // Away from an interval close, every record's windows start at decimated
                    // sample 0.
                    startsamp = 0;
                }

                TheChannelData.Clear();
                TheRecord = TheDataSource.GetRecord(recordInd - 1, WantWaveforms: true);

                for (int addsamp = 0; addsamp < maxChannels; addsamp++)
                {
                    // Each channel is read at 64 samples per cycle, so the positions below run up
                    // to decimatedSamplesPerCycle × cyclesPerRecord.
                    TheChannelData.Add(TheRecord.ReadDecimatedWaveCurrent(Ichans[addsamp].Channel, scale, factorRoot2: true, i4Mode: I4Mode.Default, decimatedSamplesPerCycle: 64));
                }

                lastsamp = startsamp;
                // Once a window reaches the tick, the rest of the record is skipped and the next
                // outer pass closes the interval.
                while (lastsamp < decimatedSamplesPerCycle * cyclesPerRecord && !after10Max)
                {
                    // Carry example: 12 cycles per record gives 768 decimated samples. At 50 Hz
                    // the window starting at 640 copies 128 samples and leaves carrysamp at 512,
                    // so the next record copies 0..511 and completes it. A carry longer than a
                    // record takes the whole record.
                    if (carrysamp > decimatedSamplesPerCycle * cyclesPerRecord)
                    {
                        startsamp = 0;
                        stopSampBeforeComplete = decimatedSamplesPerCycle * cyclesPerRecord;
                        carrysamp -= decimatedSamplesPerCycle * cyclesPerRecord;
                    }
                    else if (carrysamp != 0)
                    {
                        startsamp = 0;
                        stopSampBeforeComplete = carrysamp;
                        carrysamp = 0;
                    }
                    else
                    {
                        // The window length is 640 decimated samples at 50 Hz or 768 at 60 Hz.
                        incrementsamples = Convert.ToInt32(numCyclesInMinute * decimatedSamplesPerCycle);
                        stopSampBeforeComplete = startsamp + incrementsamples;
                        if (stopSampBeforeComplete > decimatedSamplesPerCycle * cyclesPerRecord)
                        {
                            carrysamp = stopSampBeforeComplete - decimatedSamplesPerCycle * cyclesPerRecord;
                            stopSampBeforeComplete = decimatedSamplesPerCycle * cyclesPerRecord;
                        }
                        else
                        {
                            carrysamp = 0;
                        }
                    }

                    lastsamp = startsamp;
                    for (; lastsamp < stopSampBeforeComplete; lastsamp++)
                    {
                        // Three current channels are present; fewer were returned above.
                        Channel1.Add(TheChannelData[0][lastsamp]);
                        Channel2.Add(TheChannelData[1][lastsamp]);
                        Channel3.Add(TheChannelData[2][lastsamp]);
                    }

                    if (carrysamp == 0)
                    {
                        if (recordInd == realStop && stopSampBeforeComplete >= stopsamp10min || recordInd > realStop)
                        {
                            after10Max = true;
                        }
                        else
                        {
                            after10Max = false;
                        }
                        cleanChannel1 = Channel1.ToArray();
                        cleanChannel2 = Channel2.ToArray();
                        cleanChannel3 = Channel3.ToArray();

                        Channel1.Clear();
                        Channel2.Clear();
                        Channel3.Clear();

                        //ACTUAL UNBALANCE CALCULATION IS BELOW
                        for (int iter = 0; iter < incrementsamples; iter++)
                        {
                            // The angle advances 360 / 64 = 5.625 per sample, one full turn per
                            // decimated cycle, so the sums follow the fundamental; for example,
                            // iter 16 gives 90.
                            float kad = (float)(numCyclesInMinute * iter * 360) / incrementsamples;
                            double sinIndex = MathHelper.Sin(kad);
                            double cosIndex = MathHelper.Cos(kad);

                            //Phase A magnitude phasors
                            fftinfo[0][0] += (float)(cleanChannel1[iter] * sinIndex);
                            fftinfo[0][1] += (float)(cleanChannel1[iter] * cosIndex);

                            //Phase B magnitude phasors
                            fftinfo[1][0] += (float)(cleanChannel2[iter] * sinIndex);
                            fftinfo[1][1] += (float)(cleanChannel2[iter] * cosIndex);

                            //Phase C magnitude phasors
                            fftinfo[2][0] += (float)(cleanChannel3[iter] * sinIndex);
                            fftinfo[2][1] += (float)(cleanChannel3[iter] * cosIndex);
                        }
                        for (int iter = 0; iter < fftinfo.Count; iter++)
                        {
                            fftinfo[iter][0] /= numSamplesinMin;
                            fftinfo[iter][1] /= numSamplesinMin;
                        }

                        i_transformed = IECTransformHelper.Fortesque_Transform(fftinfo);
                        // The ratio of element 2 to element 1 is stored as the negative-sequence
                        // percentage, and element 0 to element 1 below as zero-sequence; 1 over 50
                        // gives 2%.
                        Ipseq = Convert.ToSingle(i_transformed[2] / (i_transformed[1]) * 100);
                        if (Ipseq > 100)
                        {
                            Ipseq = 100;
                        }
                        // Only the last window finished within a record stays in the per-window
                        // columns.
                        finalfields[recordInd - 1 + totalNumRecords] = Ipseq;
                        Ipseqperc = Convert.ToSingle(i_transformed[0] / (i_transformed[1]) * 100);
                        if (Ipseqperc > 100)
                        {
                            Ipseqperc = 100;
                        }
                        finalfields[recordInd - 1 + totalNumRecords * 4] = Ipseqperc;

                        IPseqRMSSqr10Sum += Ipseq * Ipseq;
                        IPseqRMSPercSqr10Sum += Ipseqperc * Ipseqperc;
                        IPseqRMSMaxSqr10 += Ipseq * Ipseq;
                        IPseqRMSPercMaxSqr10 += Ipseqperc * Ipseqperc;

                        validWavesIn15 += 1;
                        num10mmaxes += 1;

                        // While a group carried over the tick is open, each new window also counts
                        // toward it.
                        if (validWavesPrev != 0)
                        {
                            IPseqRMSSqrPrevSum += Ipseq * Ipseq;
                            IPseqRMSPercSqrPrevSum += Ipseqperc * Ipseqperc;
                            validWavesPrev += 1;
                        }

                        // After 15 windows, the RMS fills the average columns from record
                        // lastAvgRecordInd through the current record, and the next group begins
                        // with the record after it.
                        if (validWavesIn15 == 15)
                        {
                            IPseqRMSSqr10Sum = (float)(Math.Sqrt(IPseqRMSSqr10Sum / validWavesIn15));
                            IPseqRMSPercSqr10Sum = (float)(Math.Sqrt(IPseqRMSPercSqr10Sum / validWavesIn15));

                            for (int itc = lastAvgRecordInd; itc <= recordInd; itc++)
                            {
                                finalfields[itc - 1 + totalNumRecords * 2] = IPseqRMSSqr10Sum;
                                finalfields[itc - 1 + totalNumRecords * 5] = IPseqRMSPercSqr10Sum;
                            }
                            lastAvgRecordInd = recordInd + 1;
                            validWavesIn15 = 0;
                            IPseqRMSSqr10Sum = 0;
                            IPseqRMSPercSqr10Sum = 0;
                        }
                        else if (validWavesPrev == 15)
                        {
                            IPseqRMSSqrPrevSum = (float)Math.Sqrt(IPseqRMSSqrPrevSum / validWavesPrev);
                            IPseqRMSPercSqrPrevSum = (float)Math.Sqrt(IPseqRMSPercSqrPrevSum / validWavesPrev);

                            for (int itc = lastAvgRecordInd; itc <= previousEndTickIndex; itc++)
                            {
                                finalfields[itc - 1 + totalNumRecords * 2] = IPseqRMSSqrPrevSum;
                                finalfields[itc - 1 + totalNumRecords * 5] = IPseqRMSPercSqrPrevSum;
                            }

                            lastAvgRecordInd = previousEndTickIndex + 1;
                            IPseqRMSSqrPrevSum = 0;
                            IPseqRMSPercSqrPrevSum = 0;
                            validWavesPrev = 0;
                        }

                        // The next window begins where this one ended.
                        startsamp = stopSampBeforeComplete;
                        lastsamp = startsamp;
                    }
                    else
                    {
                        // Moving past the record's end exits the loop; the window continues in the
                        // next record.
                        lastsamp = stopSampBeforeComplete + 1;
                    }
                }
                // Cancellation is checked once per record and discards all results.
                if (pf.Cancelled)
                {
                    return null;
                }
                pf.ReportSpecific(((double)recordInd) / totalNumRecords, IECFunctions.ActionType.ComputingIUnbalance);
                recordInd++;
            }

            return finalfields;
        }
    }
}
