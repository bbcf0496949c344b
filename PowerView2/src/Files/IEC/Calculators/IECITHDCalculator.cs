/*
 * Computes current total harmonic distortion for up to three current channels from raw waveform
 * records. Samples are gathered into windows of 10 cycles (below 55 Hz) or 12 cycles, which may
 * span record boundaries, and each complete window yields one THD value per channel. Window values
 * are stored as they come, combined into RMS averages of 15 windows, and combined into 10-minute
 * RMS values bounded by pairs in UTC10MinTicks. When a tick is crossed, the interval is closed and
 * reading rewinds to the tick record so the next interval starts at the tick sample. Returns null
 * when the progress form reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Constants;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using PowerView2.Files.IEC.Helpers;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using PowerView2.RMSRecords;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECITHDCalculator
    {
        /// <summary>
        /// UTC10MinTicks is read in pairs: even entries are compared with the 1-based record number
        /// and odd entries with sample positions inside that record, so at least two entries are
        /// needed. The result holds one block of three totalNumRecords-long columns per processed
        /// channel.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf)
        {
            int totalNumPhases = TheDataSource.GetIAmount();
            float scale = TheDataSource.GetIScale();
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int totalNumRecords = TheDataSource.GetRecordAmount();
            RMSRecord TheRecord;

            // At most phases A, B and C are processed, even when the source has more current
            // channels.
            int maxChannels = Math.Min(totalNumPhases, 3);
            int numSamples = Math.Min(samplesPerCycle, 256);

            int numCyclesInMinute;
            if (TheDataSource.GetFrequency() < 55)
            {
                numCyclesInMinute = 10;
            }
            else //60hz
            {
                numCyclesInMinute = 12;
            }
            //number of samples in one measurement window
            int numSamplesinMin = numCyclesInMinute * samplesPerCycle;
            // Samples are thinned so that about 256 per cycle at most are kept. For example, 512
            // samples per cycle gives a factor of 2 (every second sample), 128 gives 1, and 384
            // also gives 1 because of integer division. The window length itself stays
            // numSamplesinMin raw samples.
            int decimationFactor = Math.Max(samplesPerCycle / numSamples, 1);
            // totalSamples is one record's raw sample count. For example, 128 samples × 12 cycles
            // = 1536 against a 1280-sample window at 50 Hz, so windows regularly straddle records.
            int totalSamples = samplesPerCycle * cyclesPerRecord;

            int firstHarmIndex = 1;
            // Harmonic orders run from 1 (the fundamental) up to 50, but no higher than half the
            // kept samples per cycle; 64 kept samples per cycle limit the orders to 32.
            int maxHarmFreqIndex = Math.Min(numSamples / 2, 50);

            float[] finalfields = new float[totalNumRecords * 3 * maxChannels];

            //value -999 means no value
            for (int channelInd = 0; channelInd < maxChannels; channelInd++)
            {
                for (int recordPos = 0; recordPos < totalNumRecords; recordPos++)
                {
                    // Layout: slot recordPos + totalNumRecords × (3 × channel + column), where
                    // column 0 is the 10-minute value, 1 is the per-window value and 2 is the
                    // 15-window average.
                    finalfields[recordPos + totalNumRecords * 3 * channelInd] = -999; //10min Values are in the 1st col
                    finalfields[recordPos + totalNumRecords + totalNumRecords * 3 * channelInd] = -999; //Per Window Values are in 2nd col
                    finalfields[recordPos + totalNumRecords * 2 + totalNumRecords * 3 * channelInd] = -999; //Averaged Values are in the 3rd col
                }
            }

            ChannelInfo[] Ichans = new ChannelInfo[maxChannels];
            Ichans[0] = new ChannelInfo(ChannelType.I, PQProFramework.Data.Info.Channel.A);
            if (maxChannels > 1)
            {
                Ichans[1] = new ChannelInfo(ChannelType.I, PQProFramework.Data.Info.Channel.B);
                if (maxChannels > 2)
                    Ichans[2] = new ChannelInfo(ChannelType.I, PQProFramework.Data.Info.Channel.C);
            }

            float[][] cleanWaves = new float[maxChannels][];
            float[][] completeWaves = new float[maxChannels][];
            List<float>[] incompleteWaves = new List<float>[maxChannels];

            // myMags holds the RMS magnitude of orders 1..50 for the channel being calculated;
            // index 0 is the fundamental.
            float[] myMags = new float[50];
            // thdPhases is the latest window's THD. sqrThdPhases sums squares toward the next
            // 15-window average, lastsqrThdPhases holds such a sum carried over from before the
            // last tick, and sqr10minMaxs sums squares for the current 10-minute interval.
            float[] thdPhases = new float[maxChannels];
            float[] sqrThdPhases = new float[maxChannels];
            float[] lastsqrThdPhases = new float[maxChannels];
            float[] sqr10minMaxs = new float[maxChannels];
            for (int channelInd = 0; channelInd < maxChannels; channelInd++)
            {
                incompleteWaves[channelInd] = new List<float>();
            }

            // previousEndTickIndex is the record number of the last crossed tick (0 before any),
            // and lastAvgRecordInd is the last record already given a 15-window average.
            int previousEndTickIndex = 0;
            int lastAvgRecordInd = 0;
            int startsamp10min = 0;
            int startsamp = 0;
            // Record indices start at 1 and record recordInd - 1 is read, up to and including
            // totalNumRecords.
            int recordInd = 1;
            // validWavesIn10 counts windows in the current 10-minute interval.
            // totalNumValidWavesIn10 counts windows toward the next 15-window average, and
            // validWavesInLim counts a group begun before the last tick (0 when there is none).
            int validWavesIn10 = 0;
            int validWavesInLim = 0;
            int totalNumValidWavesIn10 = 0;
            int stopSampBeforeComplete = 0;
            int lastsamp = 0;
            int sampleCount = 0;
            //set once the end of the current 10 minutes has been reached
            bool after10Max = false;
            int RecordInd10 = 0;
            // The first pair gives the record holding the first tick and the tick's sample offset
            // inside that record.
            int stopsamp10min = UTC10MinTicks[RecordInd10 + 1];
            int realrecordEnd = UTC10MinTicks[RecordInd10];

            //get the actual thd for every single wave
            while (recordInd <= totalNumRecords)
            {
                // completeWaves is rebuilt here for every record, so it always holds the raw
                // samples of the record being processed.
                TheRecord = TheDataSource.GetRecord(recordInd - 1, WantWaveforms: true);
                List<float[]> TheWaves = new List<float[]>();
                //go through all relevent waves in record
                for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                {
                    TheWaves.Add(TheRecord.ReadWaveCurrent(Ichans[channelInd].Channel, scale, factorRoot2: true, i4Mode: I4Mode.Default));
                    completeWaves[channelInd] = TheWaves[channelInd].ToArray();
                }

                // Closes the 10-minute interval once a window has reached the tick (after10Max).
                // That happens when either the current record is the tick record and
                // startsamp10min, which still holds where the last handled window ended, is at or
                // past the tick offset, or the tick record has already been passed.
                if ((recordInd == realrecordEnd && startsamp10min >= stopsamp10min) && after10Max == true || recordInd > realrecordEnd && after10Max == true)
                {
                    //this finishes calculation of 10 min max
                    for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                    {
                        // The 10-minute value is the RMS of the window THDs in the interval. For
                        // example, windows of 4% and 3% give sqrt((16 + 9) / 2) ≈ 3.54%.
                        sqr10minMaxs[channelInd] = (float)Math.Sqrt(sqr10minMaxs[channelInd] / validWavesIn10);
                    }

                    if (RecordInd10 + 2 <= UTC10MinTicks.Length)
                    {
                        // Nothing is written before a first tick has been passed, so records ahead
                        // of it keep -999 in the 10-minute column.
                        if (previousEndTickIndex > 0)
                        {
                            //loop through previous records to write new results
                            for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                            {
                                for (int record10ind = previousEndTickIndex; record10ind <= recordInd - 2; record10ind++)
                                {
                                    finalfields[record10ind + totalNumRecords * 3 * channelInd] = sqr10minMaxs[channelInd];
                                }
                            }
                        }

                        //iterate to next 10 minutes
                        RecordInd10 += 2;
                        // The tick record becomes previousEndTickIndex, and the tick offset
                        // becomes the start sample of the next interval's first window.
                        previousEndTickIndex = realrecordEnd;
                        startsamp10min = stopsamp10min;
                        realrecordEnd = UTC10MinTicks[RecordInd10];
                        stopsamp10min = UTC10MinTicks[RecordInd10 + 1];
                    }
                    for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                    {
                        // The unfinished 15-window sum and its count move to lastsqrThdPhases and
                        // validWavesInLim, so that group can be completed by windows after the
                        // tick while a new group starts at zero.
                        lastsqrThdPhases[channelInd] = sqrThdPhases[channelInd];
                        sqrThdPhases[channelInd] = 0;
                    }
                    validWavesInLim = totalNumValidWavesIn10;
                    totalNumValidWavesIn10 = 0;
                    startsamp = 0;
                    validWavesIn10 = 0;
                    sqr10minMaxs = new float[maxChannels];
                    after10Max = false;
                    // Reading rewinds to the tick record and half-built windows are discarded, so
                    // the next interval's windows start exactly at the tick sample. Records after
                    // it are processed again, and their per-window values are recomputed.
                    if (recordInd > previousEndTickIndex)
                    {
                        recordInd = previousEndTickIndex;
                        TheRecord = TheDataSource.GetRecord(recordInd - 1, WantWaveforms: true);
                        TheWaves = new List<float[]>();
                        //go through all relevent waves in record
                        for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                        {
                            TheWaves.Add(TheRecord.ReadWaveCurrent(Ichans[channelInd].Channel, scale, factorRoot2: true, i4Mode: I4Mode.Default));
                            completeWaves[channelInd] = TheWaves[channelInd].ToArray();
                            incompleteWaves[channelInd].Clear();
                        }
                    }
                }
                else
                {
                    // Away from an interval close, windows restart at sample 0 of each record,
                    // after any window carried from the previous record has been finished through
                    // startsamp.
                    startsamp10min = 0;
                }

                lastsamp = startsamp10min;
                //go through waves
                while (lastsamp < totalSamples)
                {
                    // startsamp carries how many raw samples a straddling window still needs.
                    // Example: with totalSamples 1536 and a 1280-sample window, the window
                    // starting at 1280 copies 256 samples, sets startsamp to 1024 and ends this
                    // record; the next record copies samples 0..1023 and completes it. A remainder
                    // longer than a record takes the whole record and is reduced by totalSamples.
                    if (startsamp > totalSamples)
                    {
                        startsamp10min = 0;
                        stopSampBeforeComplete = totalSamples;
                        startsamp -= totalSamples;
                    }
                    else if (startsamp != 0)
                    {
                        startsamp10min = 0;
                        stopSampBeforeComplete = startsamp;
                        startsamp = 0;
                    }
                    else
                    {
                        stopSampBeforeComplete = startsamp10min + numSamplesinMin;
                        if (stopSampBeforeComplete > totalSamples)
                        {
                            startsamp = stopSampBeforeComplete - totalSamples;
                            stopSampBeforeComplete = totalSamples;
                        }
                        else
                        {
                            startsamp = 0;
                        }
                    }

                    // sampleCount runs on across channels and records and is reset only when a
                    // window completes. Samples are kept where this running count is a multiple of
                    // decimationFactor.
                    for (int addsamp = 0; addsamp < maxChannels; addsamp++)
                    {
                        lastsamp = startsamp10min;
                        for (; lastsamp < stopSampBeforeComplete; lastsamp++)
                        {
                            if (sampleCount % decimationFactor == 0)
                            {
                                incompleteWaves[addsamp].Add(completeWaves[addsamp][lastsamp]);
                            }
                            sampleCount++;
                        }
                    }

                    if (startsamp == 0) //we found a complete window
                    {
                        //check for the end of the current 10 minutes
                        if ((recordInd == realrecordEnd && stopSampBeforeComplete >= stopsamp10min) || recordInd > realrecordEnd)
                        {
                            after10Max = true;
                        }
                        else
                        {
                            after10Max = false;
                        }
                        for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                        {
                            // The finished window is moved out and the buffers are emptied, so the
                            // next window starts empty.
                            cleanWaves[channelInd] = incompleteWaves[channelInd].ToArray();
                            incompleteWaves[channelInd].Clear();
                        }
                        sampleCount = 0;

                        //ACTUAL THD CALCULATION IS BELOW
                        float[] thdphasessubtrahend = new float[maxChannels];
                        for (int channelInd = 0; channelInd < maxChannels; channelInd++)
                        {
                            for (int harmInd = firstHarmIndex; harmInd <= maxHarmFreqIndex; harmInd++)
                            {
                                float thdMag = 0;
                                // With a 10- or 12-cycle window, harmonic order h falls in DFT bin
                                // h × numCyclesInMinute; at 50 Hz, for example, the 3rd harmonic
                                // is bin 30.
                                Complex DFTResult = IECTransformHelper.DFT(cleanWaves[channelInd], harmInd * numCyclesInMinute);
                                double doubleMagnitude = DFTResult.Magnitude();
                                thdMag = (float)(doubleMagnitude * doubleMagnitude);

                                // Taking the square root of half the squared magnitude divides it
                                // by √2. This factor is common to every order, so it cancels in
                                // the ratio below.
                                myMags[harmInd - 1] = (float)Math.Sqrt(thdMag / 2);
                                if (harmInd > 1)
                                {
                                    thdphasessubtrahend[channelInd] += (float)(myMags[harmInd - 1] * myMags[harmInd - 1]);
                                }
                            }
                            // THD in percent = sqrt(sum of squares of orders 2 and up) /
                            // fundamental × 100. For example, a fundamental of 10 with a 3rd of 1
                            // and a 5th of 0.5 gives sqrt(1.25) / 10 × 100 ≈ 11.2%.
                            thdPhases[channelInd] = (float)Math.Sqrt(thdphasessubtrahend[channelInd] / (myMags[0] * myMags[0])) * 100;
                        }
                        for (int ipd = 0; ipd < maxChannels; ipd++)
                        {
                            // The per-window column keeps only the last window finished within
                            // each record.
                            finalfields[recordInd - 1 + totalNumRecords + (totalNumRecords) * 3 * ipd] = thdPhases[ipd];
                            sqrThdPhases[ipd] += thdPhases[ipd] * thdPhases[ipd];
                            sqr10minMaxs[ipd] += thdPhases[ipd] * thdPhases[ipd];
                        }
                        validWavesIn10++;
                        totalNumValidWavesIn10++;

                        // While a group carried over the tick is open, each new window also counts
                        // toward it.
                        if (validWavesInLim != 0)
                        {
                            for (int ipd = 0; ipd < maxChannels; ipd++)
                            {
                                lastsqrThdPhases[ipd] += thdPhases[ipd] * thdPhases[ipd];
                                thdPhases[ipd] = 0;
                            }
                            validWavesInLim++;
                        }

                        // After 15 windows, the RMS is written to the average column of every
                        // record from the one after lastAvgRecordInd through the current one.
                        if (totalNumValidWavesIn10 == 15)
                        {
                            for (int ipd = 0; ipd < maxChannels; ipd++)
                            {
                                sqrThdPhases[ipd] = (float)Math.Sqrt(sqrThdPhases[ipd] / totalNumValidWavesIn10);
                                for (int itc = lastAvgRecordInd + 1; itc <= recordInd; itc++)
                                {
                                    finalfields[itc - 1 + totalNumRecords * 2 + totalNumRecords * 3 * ipd] = sqrThdPhases[ipd];
                                }
                                sqrThdPhases[ipd] = 0;
                            }
                            lastAvgRecordInd = recordInd;
                            totalNumValidWavesIn10 = 0;
                        }
                        else if (validWavesInLim == 15)
                        {
                            for (int ipd = 0; ipd < maxChannels; ipd++)
                            {
                                lastsqrThdPhases[ipd] = (float)Math.Sqrt(lastsqrThdPhases[ipd] / validWavesInLim);
                                for (int itc = lastAvgRecordInd + 1; itc <= previousEndTickIndex; itc++)
                                {
                                    finalfields[itc - 1 + totalNumRecords * 2 + totalNumRecords * 3 * ipd] = lastsqrThdPhases[ipd];
                                }
                                lastsqrThdPhases[ipd] = 0;
                            }
                            lastAvgRecordInd = previousEndTickIndex;
                            validWavesInLim = 0;
                        }

                        // The next window begins where this one ended.
                        startsamp10min = stopSampBeforeComplete;
                        lastsamp = startsamp10min;
                    }
                    else //incomplete window, continued in the next record
                    {
                        // This moves past totalSamples, which ends the record's loop; the window
                        // continues in the next record.
                        lastsamp = stopSampBeforeComplete + 1;
                    }
                }

                // Cancellation is checked once per record and discards all results.
                if (pf.Cancelled)
                {
                    return null;
                }
                pf.ReportSpecific(((double)recordInd) / totalNumRecords, IECFunctions.ActionType.ComputingITHD);

                recordInd++;
            }

            return finalfields;

        }
    }
}
