/*
 * Detects mains signalling voltage events on voltage channel A. Each window of 10 cycles (below 55
 * Hz) or 12 cycles is transformed at the DFT bins around the signalling frequency taken from
 * flag_settings[12], and their combined RMS is compared with a threshold. An event starts when
 * this level exceeds the threshold and ends once flag_settings[13] seconds of record time have
 * passed; its highest level is then written to every record it covered. Returns one column of
 * totalNumRecords values, -999 outside events, or null when cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Constants;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using PowerView2.Files.IEC.Helpers;
using PowerView2.RMSRecords;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;

namespace PowerView2.Files.IEC.Calculators
{
    public static class IECMSVCalculator
    {
        /// <summary>
        /// flag_settings supplies the threshold factors at indices 1 and 11, the signalling
        /// frequency at index 12 and the event duration in seconds at index 13.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, float[] flag_settings, IECProgressForm pf)
        {
            int totalNumPhases = TheDataSource.GetVAmount();
            float scale = TheDataSource.GetVScale();
            int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int totalNumRecords = TheDataSource.GetRecordAmount();
            float[] finalfields = new float[totalNumRecords];
            int maxChannels = 1;
            float[] TheWave;

            int numCyclesInMinute;
            if (TheDataSource.GetFrequency() < 55)
            {
                numCyclesInMinute = 10;
            }
            else //60hz
            {
                numCyclesInMinute = 12;
            }
            // A window is numSamplesinMin raw samples, with no decimation; 10 cycles at 50 Hz and
            // 12 at 60 Hz both last 0.2 s at nominal frequency.
            int numSamplesinMin = numCyclesInMinute * samplesPerCycle;

            DateTime starttime;
            double starttimeStamp = 0;
            double endtimeStamp = 0;
            int totalSamples = samplesPerCycle * cyclesPerRecord;
            //SetUpParameters

            float thressag = flag_settings[1];
            // The threshold is flag_settings[11] scaled by flag_settings[1]; for example, 0.02 ×
            // 230 = 4.6.
            float threshold = flag_settings[11] * thressag;
            float mintimespan = flag_settings[13];
            bool inevent = false;
            float numBy5Seconds = flag_settings[12];

            // With a 0.2 s window, DFT bin k lies at 5k Hz, so the signalling frequency divided by
            // 5 gives the centre bin; 500 Hz gives bin 100. Math.Round rounds halves to the even
            // neighbour.
            int num5sec = (int)Math.Round(numBy5Seconds / 5);
            int slope;
            int slopetype;
            // An exact multiple of 5 uses only the centre bin. Otherwise four bins are summed
            // around the frequency: 316.7 Hz rounds down to 63 and uses bins 62..65, and 318 Hz
            // rounds up to 64 and also uses 62..65.
            if (num5sec * 5 == numBy5Seconds)
            {
                slope = 0;
                slopetype = 0;
            }
            else if (num5sec * 5 > numBy5Seconds)
            {
                slope = 1;
                slopetype = 2;
            }
            else if (num5sec * 5 < numBy5Seconds)
            {
                slope = 2;
                slopetype = 1;
            }
            else
            {
                slope = 0; ;
                slopetype = 0;
            }
            
            List<float> incompleteWave = new List<float>();
            float[] completeWaves;
            int startrecord = 1;
            int channelInd = -1;
            int startsamp;
            int stopsamp;
            int carrysamp;
            float TheSagDepth = 0;
            int starteventrecord = 1;

            for (int fieldInd = 0; fieldInd < maxChannels; fieldInd++)
            {
                for (int recordPos = 0; recordPos < totalNumRecords; recordPos++)
                {
                    finalfields[recordPos + totalNumRecords * fieldInd] = -999;
                }
            }

            // Only phase A is examined, so channelInd becomes 0 and selects the single output
            // column.
            ChannelInfo[] Vchans = new ChannelInfo[] { new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.A) };
            foreach (ChannelInfo Vchan in Vchans)
            {
                startrecord = 1;
                startsamp = 0;
                carrysamp = 0;
                channelInd++;
                // Record indices start at 1 and record recordInd - 1 is read, so the loop runs
                // up to and including totalNumRecords.
                for (int recordInd = startrecord; recordInd <= totalNumRecords; recordInd++)
                {
                    TheWave = TheDataSource.GetRecord(recordInd - 1, WantWaveforms: true).ReadWaveVoltage(Vchan.Channel, scale, factorRoot2: true);
                    // Windows start at sample 0 of every record, after any window begun in the
                    // previous record has been finished through carrysamp.
                    startsamp = 0;
                    int begin = startsamp;

                    while (begin < totalSamples)
                    {
                        // carrysamp counts the samples a straddling window still needs. A carry
                        // longer than a record takes the whole record and is reduced; otherwise
                        // the carry is copied and the window completes.
                        if (carrysamp > totalSamples)
                        {
                            startsamp = 0;
                            stopsamp = totalSamples;
                            carrysamp -= totalSamples;
                        }
                        else if (carrysamp != 0)
                        {
                            startsamp = 0;
                            stopsamp = carrysamp;
                            carrysamp = 0;
                        }
                        else
                        {
                            stopsamp = startsamp + numSamplesinMin;
                            if (stopsamp > totalSamples)
                            {
                                carrysamp = stopsamp - totalSamples;
                                stopsamp = totalSamples;
                            }
                            else
                            {
                                carrysamp = 0;
                            }
                        }

                        begin = startsamp;
                        while (begin < stopsamp) 
                        {
                            incompleteWave.Add(TheWave[begin]);
                            begin++;
                        }

                        //a complete window has been read
                        if (carrysamp == 0)
                        {
                            completeWaves = incompleteWave.ToArray();
                            incompleteWave.Clear();

                            float Sagmag = 0;
                            // During an event, the time stamp moves to the current record's time
                            // of day in seconds, which is what eventually ends the event.
                            if (inevent)
                            {
                                starttime = TheDataSource.RecordTimes[recordInd - 1].Time;
                                starttimeStamp = starttime.TimeOfDay.TotalSeconds;

                            }

                            //magnitude of the spectral lines around the signalling frequency
                            for (int harmInd = num5sec - slopetype; harmInd <= num5sec + slope; harmInd++)
                            {
                                Complex dftResults = IECTransformHelper.DFT(completeWaves, harmInd);
                                double doubleMagnitude = dftResults.Magnitude();
                                Sagmag += (float)(doubleMagnitude * doubleMagnitude);
                            }
                            // Dividing the summed squared magnitudes by 2 under the root gives the
                            // RMS of the selected bins.
                            Sagmag = (float)Math.Sqrt(Sagmag / 2);

                            //  THRESHOLDING ALGORITHM
                            if (Sagmag > threshold && !inevent)
                            {
                                inevent = true;
                                starteventrecord = recordInd;
                                TheSagDepth = Sagmag;
                                starttime = TheDataSource.RecordTimes[recordInd - 1].Time;
                                starttimeStamp = starttime.TimeOfDay.TotalSeconds;
                                endtimeStamp = starttimeStamp + mintimespan;
                            }
                            else if (inevent)
                            {
                                if (Sagmag > TheSagDepth) //store the maximum of the event
                                {
                                    TheSagDepth = Sagmag;
                                }

                                // The event ends only when record time passes the end time,
                                // whatever the level; for example, a start at 100 s with a span of
                                // 2 ends at the first window whose record time is past 102 s.
                                if (starttimeStamp > endtimeStamp)
                                {
                                    inevent = false;
                                    // The event's maximum level is written to every record from
                                    // the start record through the current one.
                                    for (int eventRecord = starteventrecord; eventRecord <= recordInd; eventRecord++)
                                    {
                                        finalfields[eventRecord - 1 + totalNumRecords * channelInd] = TheSagDepth;
                                    }
                                }
                            }
                        }
                        startsamp = stopsamp;
                    }
                    if (pf.Cancelled)
                    {
                        return null;
                    }
                    pf.ReportSpecific(((double)recordInd) / totalNumRecords, IECFunctions.ActionType.ComputingMSV);
                }
                // An event still open when the data ends is closed here, and its maximum is
                // written through the last record.
                if (inevent)
                {
                    inevent = false;
                    for (int eventRecord = starteventrecord; eventRecord <= totalNumRecords; eventRecord++)
                    {
                        finalfields[eventRecord - 1 + totalNumRecords * channelInd] = TheSagDepth;
                    }
                }
            }
            return finalfields;
        }
    }
}
