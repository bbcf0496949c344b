/*
 * Computes current RMS for up to three channels (A, then B, then C) over back-to-back windows of
 * 10 cycles when the frequency is below 55 and 12 cycles otherwise. Samples are read from each
 * record decimated to at most 128 per cycle. Each completed window gives a per-record value, and
 * its square feeds a 15-window RMS and an interval RMS bounded by record/sample pairs in
 * UTC10MinTicks. A window may spill into the next record. After a window ends past a boundary, the
 * next record pass closes the interval and rewinds so windows restart at the boundary sample.
 */
using System;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using RMS = PowerView2.RMSRecords;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECIMagnitudeCalculator
    {
        #region Public Methods

        /// <summary>
        /// Calculates the I RMS 3-sec, 10-min, and overall for file.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf)
        {
            int numCurrent = TheDataSource.GetIAmount();
            float iScale = TheDataSource.GetIScale();
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int recordAmount = TheDataSource.GetRecordAmount();

            RMS.RMSRecord record;
            // Channel A always fills slot 0, so numChannels needs to be at least 1.
            int numChannels = Math.Min(numCurrent, 3);

            PowerView2.Framework.ChannelInfo[] ichannel = new PowerView2.Framework.ChannelInfo[numChannels];
            ichannel[0] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.A);
            if (numChannels > 1)
            {
                ichannel[1] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.B);
                if (numChannels > 2)
                    ichannel[2] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.I, PQProFramework.Data.Info.Channel.C);
            }

            // Decimated rate used for reading. For example, 512 samples per cycle is read as 128,
            // giving decFactor 4.
            int returedSPC = Math.Min(samplesPerCycle, 128);
            int measureCycles = (TheDataSource.GetFrequency() < 55) ? 10 : 12;
            int measureSPC = Convert.ToInt32(measureCycles * samplesPerCycle);
            // Samples in one record, the limit for every window position.
            int cyclesInFile = samplesPerCycle * cyclesPerRecord;
            int decFactor = Math.Max(samplesPerCycle / returedSPC, 1);
            // For channel i the array holds three recordAmount blocks starting at
            // 3·recordAmount·i: interval values, then per-window values, then 15-window values,
            // each -999 until written.
            float[] imagVector = new float[recordAmount * (numChannels * 3)];
            for (int i = 0; i < numChannels; i++)
            {
                for (int j = 0; j < recordAmount; j++)
                {
                    imagVector[j + recordAmount * 3 * i + 0 * recordAmount] = -999f;
                    imagVector[j + recordAmount + recordAmount * 3 * i + 0 * recordAmount] = -999f;
                    imagVector[j + recordAmount * 2 + recordAmount * 3 * i + 0 * recordAmount] = -999f;
                }
            }
            float[] miniIWave = new float[cyclesInFile];
            float miniRMS = 0;
            float ThreeSecTemp = 0;
            float TenMinTemp = 0;
            // ThreeSecBuffer sums squared samples of the current window. TenMinBufferOne sums
            // squared window values toward the next 15-window RMS, and TenMinBufferTwo sums them
            // toward the interval RMS.
            double[] ThreeSecBuffer = new double[numChannels];
            double[] TenMinBufferOne = new double[numChannels];
            double[] TenMinBufferTwo = new double[numChannels];
            for (int i = 0; i < numChannels; i++)
            {
                ThreeSecBuffer[i] = TenMinBufferOne[i] = TenMinBufferTwo[i] = 0;
            }
            int ct1 = 1;

            // ct3 counts windows toward the next 15-window value and ct10 toward the interval.
            // firstIdx3 is the first interval slot to fill, and firstIdx10 is the first record for
            // the next 15-window value.
            int ct3 = 0; int firstIdx3 = 0;
            int ct10 = 0; int firstIdx10 = 0;
            // Samples of a split window still to be read from the next record.
            int remainingCyles = 0;
            int startSample = 0;
            int endSample = 0;
            int min10 = 0;
            // Even entries are one-based record numbers compared with ct1, and odd entries are
            // sample positions compared with startSample; min10 advances two at a time.
            int clockend = UTC10MinTicks[min10 + 1]; int clockstart = UTC10MinTicks[min10];

            bool notDone = false;
            bool secondSetStarted = false;
            bool perform10min = false;

            for (ct1 = 1; ct1 < recordAmount && (notDone == false || ct3 != 0); ct1++)
            {
                record = TheDataSource.GetRecord(ct1 - 1, true);
                if (notDone == false)
                {
                    // A boundary has been passed when this record is past clockstart, or is
                    // clockstart with the next window starting beyond clockend. The interval is
                    // closed only if perform10min shows that a window ended in or after the
                    // boundary record.
                    if ((ct1 == clockstart && startSample > clockend) || ct1 > clockstart)
                    {
                        if (perform10min == true)
                        {
                            notDone = true;
                            for (int i = 0; i < numChannels; i++)
                            {
                                // Interval RMS over ct10 windows. It is written to slots firstIdx3
                                // through ct1 − 2 only from the second boundary on, because
                                // secondSetStarted is false at the first.
                                TenMinTemp = (float)Math.Sqrt((Double)TenMinBufferTwo[i] / ct10);
                                if (secondSetStarted)
                                {
                                    for (int j = firstIdx3; j <= ct1 - 2; j++)
                                    {
                                        imagVector[j + recordAmount * 3 * i] = (float)TenMinTemp;
                                    }
                                }
                            }
                            perform10min = false;
                            secondSetStarted = true; // Mark start of second set of 10-minute avg values
                            // The boundary record just closed becomes the first slot of the next
                            // interval.
                            if (UTC10MinTicks.Length <= min10)
                                firstIdx3 = 0;
                            else
                                firstIdx3 = UTC10MinTicks[min10]; // START OF 10 MINUTE INTERVAL.

                            // Revert back to the start of the 10-minute interval
                            if (ct1 > clockstart)
                            {
                                // Rewinds to the boundary record and reloads it, so windows after
                                // the boundary are recomputed in alignment with it.
                                ct1 = clockstart;  // There are variables depending on this index,
                                record = TheDataSource.GetRecord(ct1 - 1, true);  // so we may need to reload the last record
                            }
                            // The next window starts at the boundary sample.
                            startSample = clockend;
                            ct10 = 0;                  // RESET 10-MINUTE ACCUMULATION COUNT
                            min10 += 2;

                            clockend = UTC10MinTicks[min10 + 1];     // END OF 10 MINUTE INTERVAL
                            clockstart = UTC10MinTicks[min10];    // START OF 10 minute INTERVAL.

                            remainingCyles = 0;
                            notDone = false;
                            // All accumulators restart at the boundary, including the 15-window
                            // sum, while firstIdx10 carries on.
                            for (int i = 0; i < numChannels; i++)
                            {
                                ThreeSecBuffer[i] = 0;
                                TenMinBufferTwo[i] = 0;
                                TenMinBufferOne[i] = 0;
                            }
                            ct3 = 0;
                        }
                        else
                        {
                            // With no pending split window, a new record is scanned from sample 0.
                            if (remainingCyles == 0)
                            {
                                startSample = 0;
                            }
                        }
                    }
                    else
                    {
                        startSample = 0;
                    }
                }
                else
                {
                    startSample = 0;
                }

                int i1 = startSample;
                while (i1 < cyclesInFile)
                {
                    // Finishes a split window with the first remainingCyles samples of this
                    // record.
                    if (remainingCyles != 0)
                    {
                        startSample = 0;
                        endSample = remainingCyles;
                        remainingCyles = 0;
                    }
                    else
                    {
                        // Starts a new window; if it runs past the record end, the overflow is
                        // carried in remainingCyles.
                        endSample = startSample + measureSPC;
                        if (endSample > cyclesInFile)
                        {
                            remainingCyles = endSample - cyclesInFile;
                            endSample = cyclesInFile;
                        }
                        else
                        {
                            remainingCyles = 0;
                        }
                    }

                    // Raw sample positions map to decimated indices. With 512 raw and 128
                    // decimated samples per cycle, raw position 6144 becomes 1536.
                    int high = endSample * returedSPC / samplesPerCycle;
                    int low = startSample * returedSPC / samplesPerCycle;

                    for (int i = 0; i < numChannels; i++)
                    {
                        // Each channel's decimated record is read again for every window piece.
                        miniIWave = record.ReadDecimatedWaveCurrent(ichannel[i].Channel, iScale, true, PowerView2.Constants.I4Mode.Default, returedSPC);

                        for (int j = low; j < high; j++)
                        {
                            ThreeSecBuffer[i] = ThreeSecBuffer[i] + (Double)(miniIWave[j] * miniIWave[j]);
                        }
                    }

                    if (remainingCyles == 0)
                    {
                        // The window is complete. Ending in or after the boundary record lets the
                        // next record pass close the interval.
                        if (ct1 >= clockstart)
                        {
                            perform10min = true;
                        }
                        for (int i = 0; i < numChannels; i++)
                        {
                            // Divides by the number of decimated samples in a full window, for
                            // example 12·512/4 = 1536.
                            ThreeSecTemp = (float)Math.Sqrt(ThreeSecBuffer[i] / (measureSPC / decFactor));
                            // If a window already ended in this record, the stored value and the
                            // new one are averaged pairwise, so windows a, b and c give ((a + b)/2
                            // + c)/2.
                            if (imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i] != -999f)
                            {
                                imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i] = imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i] + ThreeSecTemp;
                                imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i] = imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i] / 2.0f;
                                if (i == numChannels - 1 && imagVector[(ct1 - 1) + recordAmount + recordAmount * (numChannels - 1) * 3] != -999f)
                                    imagVector[(ct1 - 1) + recordAmount + recordAmount * (numChannels - 1) * 3] = imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i];

                            }
                            else
                            {
                                imagVector[(ct1 - 1) + recordAmount + recordAmount * 3 * i] = ThreeSecTemp;
                            }
                            ThreeSecBuffer[i] = 0;
                            TenMinBufferOne[i] = TenMinBufferOne[i] + ThreeSecTemp * ThreeSecTemp;
                            TenMinBufferTwo[i] = TenMinBufferTwo[i] + ThreeSecTemp * ThreeSecTemp;
                        }


                        ct3 += 1;
                        ct10 += 1;

                        // Every 15 windows, the RMS of the window values is written for records
                        // firstIdx10 through ct1, each shifted one slot forward, and the next run
                        // starts after ct1.
                        if (ct3 == 15)
                        {
                            for (int i = 0; i < numChannels; i++)
                            {
                                miniRMS = (float)Math.Sqrt(TenMinBufferOne[i] / 15.0);
                                for (int j = firstIdx10; j <= ct1; j++)
                                {
                                    imagVector[(j - 1) + recordAmount * 2 + recordAmount * 3 * i + 1] = miniRMS;
                                }
                                TenMinBufferOne[i] = 0;
                            }
                            firstIdx10 = ct1 + 1;
                            ct3 = 0;
                        }
                        startSample = endSample;
                        i1 = startSample;
                    }
                    else
                    {
                        // The window spills into the next record, so the scan of this record ends.
                        i1 = endSample + 1;
                    }
                }

                // Checked once per record; cancelling discards all results.
                if (pf.Cancelled)
                {
                    return null;
                }
                pf.ReportSpecific((double)ct1 / (double)recordAmount, IECFunctions.ActionType.ComputingIMagnitude);
            }

            return imagVector;
        }

        #endregion
    }
}
