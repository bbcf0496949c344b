/*
 * Estimates power-system frequency per record from the first voltage phase and reports the
 * interval boundaries it used. With GPS timestamps, it low-pass filters the decimated waveform
 * record by record, carrying filter state across records, and counts whole cycles between zero
 * crossings. The PPS counter places each 10-second boundary at a sample inside a record. Without
 * GPS timestamps, it averages each record's stored frequency over the records between 10-second
 * marks. Each result is written to every record of its interval, other records stay -999, and
 * tenSec_Array receives (record, sample) pairs ending with (nM_Records, 0).
 */
using PowerView2.Files.IEC.Sources;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Framework;
using PowerView2.Forms.IEC;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;



namespace PowerView2.Files.IEC.Calculators
{
    public static class IECFrequencyCalculator
    {
        /// <summary>
        /// Returns null on cancellation. nCounter marks the first record of the current interval
        /// and hh the record being processed; both are one-based, so record number minus one is
        /// read.
        /// </summary>
        public static float[] Calculate(IECDataSource TheDataSource, IECProgressForm pf, ref int[] tenSec_Array)
        {
            //Dataset values
            float fM_Scale = TheDataSource.GetVScale();
            int nSamplesPerCycle = TheDataSource.GetSamplesPerCycle();
            int nCyclesPerRecord = TheDataSource.GetCyclesPerRecord();
            int nM_Records = TheDataSource.GetRecordAmount();
            int nFrequency = TheDataSource.GetFrequency();
            //In this function only voltage is used

            float[] f_Freq = new float[nM_Records];

            int search_flag = 1;             //set to 0 once the first 10s timestamp is found
            int nCounter = 1;              //Index for records
            int hh = 0;
            int blk_idxcounter = 0;
            uint[] counters = new uint[2];
            double PPS_pulsecount_record = 0;
            double Frequency = 0;
            int iter_flag_counter = 0;
            bool flag_timestamp_found = false;
            bool trepplet = false;
            int count_iter = 0;
            int num_samp_cycle_new_d = 0;
            double Frequency_10sec = 0;

            //Make sure that frequency calculation is only run once every 10sec         




            DateTime st = TheDataSource.RecordTimes[0].Time;
            DateTime ed = TheDataSource.RecordTimes[nM_Records - 1].Time;

            // Four seconds' worth of records. Example: 50 Hz with 10 cycles per record gives 50 /
            // 10 × 4 = 20 records, so records that share the same second on a 10-second mark do
            // not each start a new interval.
            int triple_flag = (int)((Decimal)nFrequency / nCyclesPerRecord * (Decimal)4.0);

            // Number of 10-second intervals spanned by the recording, used to size the
            // per-interval arrays; a year is counted as 365 days.
            int allrecords10s = Convert.ToInt32((ed.TimeOfDay.TotalSeconds - st.TimeOfDay.TotalSeconds + (ed.DayOfYear - st.DayOfYear) * 86400 + (ed.Year - st.Year) * 86400 * 365) / 10);
            double[] Dum_array = new double[allrecords10s];
            int[] Dummy_counter = new int[allrecords10s];
            int iGoToIndex = 0;
            double[] block_sec = new double[allrecords10s];
            bool running_cycle_flag = false;
            int zero_crossing = 0;
            int index_cent = 0;
            int last_crossing = 0;
            int nSamplesPerCycleDivisor = 64;
            // Decimation factor from the source rate down to 64 samples per cycle. Example: 256
            // samples per cycle gives 4.
            int no_records_skiped = nSamplesPerCycle / nSamplesPerCycleDivisor;
            double[] y1 = null;
            // arg1 holds the last two samples of the previous record and is prepended so the
            // filter has input history; q holds the matching last two filter outputs.
            double[] arg1 = new double[2];
            arg1[0] = 1;
            arg1[1] = 2;
            float[] wave;
            wave = new float[nSamplesPerCycle * nCyclesPerRecord];
            double[] lp_buttern = new double[6];
            double[] q = new double[2];
            List<int> tensec_record_idx = new List<int>();

            ChannelInfo[] tempInfos = new ChannelInfo[]   //Return only voltage for now...  
            {
                new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.Phase0),
            };

            for (int k = 0; k < nM_Records; k++)
            {
                f_Freq[k] = -999;
            }

            lp_buttern = IECFilterHelper.get_Butterworth_Coef(nSamplesPerCycleDivisor);

            // Searches for the first record on a 10-second mark whose PPS sample position lies
            // within reach. That record becomes hh, and zero_crossing becomes the sample where
            // counting begins. Without GPS, start_zerocros stays 0, so the first 10-second record
            // is accepted.
            while (search_flag == 1 && nCounter < nM_Records)
            {
                var rec = TheDataSource.RecordTimes[nCounter - 1].Time;
                if (rec.Second % 10 == 0)
                {
                    var record = TheDataSource.GetRecord(nCounter - 1, true);
                    wave = record.ReadDecimatedWaveVoltage(tempInfos[0].Channel, fM_Scale, false, nSamplesPerCycleDivisor);    //This will not be int16

                    counters[0] = record.getPPScounter();
                    counters[1] = record.getPPScounter_prev();
                    // When the previous counter exceeds the current one, the counter has wrapped,
                    // so the wrap span is added before dividing. The quotient is counter ticks per
                    // sample, which turns a counter value into a sample position.
                    if (counters[1] > counters[0])
                    {
                        PPS_pulsecount_record = (1.3333333333333334e8 + counters[0] - counters[1]) / (nSamplesPerCycle / 2 * nCyclesPerRecord / 12);
                    }
                    else
                    {
                        PPS_pulsecount_record = (counters[0] - counters[1]) / (nSamplesPerCycle / 2 * nCyclesPerRecord / 12);
                    }

                    int start_zerocros = 0;
                    if (TheDataSource.HasGPSTimeStamps)
                        start_zerocros = Convert.ToInt32(counters[0] / PPS_pulsecount_record);


                    if (start_zerocros <= nSamplesPerCycleDivisor * nCyclesPerRecord * nCounter)
                    {
                        search_flag = 0;
                        hh = nCounter;
                        zero_crossing = nSamplesPerCycleDivisor * nCyclesPerRecord - Convert.ToInt16(start_zerocros / no_records_skiped);

                        tensec_record_idx.Add(nCounter);
                        tensec_record_idx.Add(zero_crossing);
                    }
                    else
                    {
                        // Not yet in reach: the search jumps ten records ahead.
                        nCounter = nCounter + 10;
                    }
                }
                else
                {
                    nCounter = nCounter + 1;

                }

            }

            if (TheDataSource.HasGPSTimeStamps)
            {
                while (hh > 0 && hh < nM_Records)
                {

                    var record = TheDataSource.GetRecord(Convert.ToInt32(hh) - 1, true);
                    // The last two samples of the wave from the previous pass become the input
                    // history before record hh is read.
                    arg1[1] = wave[wave.Length - 1];
                    arg1[0] = wave[wave.Length - 2];


                    wave = record.ReadDecimatedWaveVoltage(tempInfos[0].Channel, fM_Scale, false, nSamplesPerCycleDivisor);    //This will not be int16
                    y1 = new double[wave.Length + 2];

                    Array.Copy(arg1, 0, y1, 0, arg1.Length); //fill up y1 with the last two values of the previous record
                    Array.Copy(wave, 0, y1, 2, wave.Length); //fill up the rest of y1 with wave values

                    var y2 = IECFilterHelper.Filter_Waveform_Function(y1, lp_buttern, q);  //Here the low-pass Butterworth filter is used
                    q[0] = y2[y2.Length - 2];
                    q[1] = y2[y2.Length - 1];

                    var rec = TheDataSource.RecordTimes[Convert.ToInt32(hh) - 1].Time;


                    // A boundary is looked for only more than ten records after the last one, and
                    // only in a record on a 10-second mark. iter_flag_counter is then the
                    // filtered-sample index of the PPS edge, where counting stops; otherwise the
                    // whole record is scanned.
                    if (hh - nCounter > 10)
                    {
                        if (rec.Second % 10 == 0)
                        {
                            counters[0] = record.getPPScounter();
                            counters[1] = record.getPPScounter_prev();
                            if (counters[1] > counters[0])
                            {
                                PPS_pulsecount_record = (1.3333333333333334e8 + counters[0] - counters[1]) / (nSamplesPerCycle / 2 * nCyclesPerRecord / 12);
                            }
                            else
                            {
                                PPS_pulsecount_record = (counters[0] - counters[1]) / (nSamplesPerCycle / 2 * nCyclesPerRecord / 12);
                            }

                            int start_zer_cro = 0;
                            if (TheDataSource.HasGPSTimeStamps && PPS_pulsecount_record > 0)
                            {
                                start_zer_cro = Convert.ToInt32(counters[0] / PPS_pulsecount_record / no_records_skiped);
                            }

                            iter_flag_counter = y2.Length - start_zer_cro;
                            flag_timestamp_found = true;
                            tensec_record_idx.Add(Convert.ToInt32(hh));
                            tensec_record_idx.Add(Convert.ToInt32(iter_flag_counter - 1));
                        }
                        else
                        {
                            iter_flag_counter = y2.Length;
                        }

                    }
                    else
                    {
                        iter_flag_counter = y2.Length;
                    }

                    trepplet = false;
                    // Counting starts at zero_crossing, which must be at least 1 because each step
                    // compares y2[u-1] with y2[u]. The first crossing fixes the direction in
                    // iGoToIndex and adds the time before it to Frequency. Each later crossing in
                    // the same direction counts one full cycle in index_cent.
                    for (int u = zero_crossing; u < iter_flag_counter; u++)
                    {
                        if (!running_cycle_flag)
                        {
                            if (y2[u - 1] >= 0 && y2[u] < 0 || y2[u - 1] <= 0 && y2[u] > 0)
                            {
                                running_cycle_flag = true;
                                index_cent = 0;

                                if (y2[u - 1] >= 0 && y2[u] < 0)
                                {
                                    iGoToIndex = -1;
                                }
                                else
                                {
                                    iGoToIndex = 1;
                                }

                                // Elapsed time is samples times ticks per sample times the tick
                                // scale times the decimation factor. Without GPS, a record is
                                // treated as 0.2 s.
                                if (TheDataSource.HasGPSTimeStamps)
                                {
                                    Frequency = Frequency + (u - zero_crossing) * PPS_pulsecount_record * 7.5e-9 * no_records_skiped; //Should actually be for both samples                               

                                    num_samp_cycle_new_d = u - zero_crossing;
                                }
                                else
                                {
                                    Frequency = Frequency + (u - zero_crossing) * 0.2 / y2.Length;
                                }
                            }
                        }
                        else if (y2[u - 1] >= 0 && y2[u] < 0 && iGoToIndex == -1)
                        {
                            index_cent = index_cent + 1;
                            last_crossing = u;
                            trepplet = true;
                        }
                        else if (y2[u - 1] <= 0 && y2[u] > 0 && iGoToIndex == 1)
                        {
                            index_cent = index_cent + 1;
                            last_crossing = u;
                            trepplet = true;
                        }
                    }

                    // No crossing yet: Frequency is set to the time of the whole scanned span,
                    // replacing any earlier value.
                    if (!running_cycle_flag)
                    {
                        Frequency = (y2.Length - zero_crossing) * PPS_pulsecount_record * 7.5e-9 * no_records_skiped;
                    }

                    if (flag_timestamp_found)// Need to adjust frequency only when timestamp or one hz pulse (i.e. PPS_pulsecount_record) is found
                    {
                        //Because of the IIR- filter additional samples need to be accounted for!  
                        double remaining_part = 0;

                        if (TheDataSource.HasGPSTimeStamps)
                        {
                            // Without a crossing in this record, last_crossing still refers to the
                            // previous record, so a full record length is included in the span.
                            if (!trepplet)
                            {
                                remaining_part = (y2.Length - last_crossing + iter_flag_counter + 1) * PPS_pulsecount_record * 7.5e-9 * no_records_skiped; //Because of the IIR- filter additional samples need to be accounted for!  
                            }
                            else
                            {
                                remaining_part = (iter_flag_counter - last_crossing + 1) * PPS_pulsecount_record * 7.5e-9 * no_records_skiped;
                            }

                        }
                        else
                        {
                            remaining_part = (iter_flag_counter - last_crossing + 1) * 0.2 / y2.Length;
                        }

                        Frequency = Frequency + remaining_part;

                        Dum_array[blk_idxcounter] = Frequency;
                        Dummy_counter[blk_idxcounter] = index_cent;

                        blk_idxcounter += 1;
                        num_samp_cycle_new_d += (iter_flag_counter - last_crossing);

                        // Frequency now holds the time within the 10 s window that is not covered
                        // by whole cycles, and the result is cycles divided by the time they took.
                        // Example: 499 cycles with 0.02 s left over give 499 / 9.98 = 50.0 Hz. A
                        // leftover above 1 s is treated as 0.
                        if (Frequency > 1)
                        {
                            Frequency = 0;
                        }
                        Frequency_10sec = (index_cent) / (10 - Frequency);

                        block_sec[count_iter] = Frequency_10sec;


                        // The value covers zero-based records nCounter-1 through hh-2.
                        for (int u = Convert.ToInt32(nCounter) - 1; u < hh - 1; u++)
                        {
                            f_Freq[u] = Convert.ToSingle(block_sec[count_iter]);
                        }

                        count_iter++;
                        // hh is not advanced, so the next pass re-reads the same record and counts
                        // its samples after the boundary, starting at iter_flag_counter + 1.
                        nCounter = hh;    //Move counter forward since we found a timestamp
                        zero_crossing = iter_flag_counter + 1;
                        Frequency = 0;
                        running_cycle_flag = false;
                        flag_timestamp_found = false;
                    }
                    else
                    {
                        // With no boundary, the next record is scanned from sample 1, the first
                        // that has a predecessor.
                        zero_crossing = 1;
                        hh = hh + 1;

                    }

                    if (pf.Cancelled) return null;

                    pf.ReportSpecific((double)hh / (double)nM_Records, IECFunctions.ActionType.ComputingFrequency);

                }

                if (count_iter == 0)
                {
                    // Shown when the GPS path reached no boundary at all.
                    MessageBox.Show("Record too short for IEC61000-4-30 frequency measurements.");
                }
            }
            else
            {
                bool s1_10 = false;
                float block_temp = 0;
                float block_temp2 = 0;
                float block_count = 0;
                int counter2 = 0;

                // Waits for the first record on a 10-second mark, then sums the second entry of
                // each record's frequency readings. At the next mark more than triple_flag records
                // later, the average is written to the records since the previous mark and a
                // (record, 0) pair is added. Boundary records themselves are not added to any
                // average.
                while (nCounter < nM_Records)
                {
                    var rec = TheDataSource.RecordTimes[Convert.ToInt32(nCounter) - 1].Time;
                    if (s1_10)
                    {
                        if ((rec.Second % 10 == 0) && ((nCounter - counter2) > triple_flag))
                        {
                            block_temp2 = block_temp / block_count;
                            block_sec[count_iter] = block_temp2;
                            //Just reset!
                            block_temp = 0;
                            block_count = 0;
                            count_iter = count_iter + 1;
                            for (int u = counter2 - 1; u < nCounter - 1; u++)
                            {
                                f_Freq[u] = Convert.ToSingle(block_temp2);
                            }
                            counter2 = Convert.ToInt32(nCounter);
                            tensec_record_idx.Add(Convert.ToInt32(counter2));
                            tensec_record_idx.Add(0);
                        }
                        else
                        {
                            var record = TheDataSource.GetRecord(Convert.ToInt32(nCounter) - 1, false);
                            float[] bl = record.ReadFrequency();

                            block_temp = block_temp + bl[1];
                            block_count += 1;
                        }
                    }
                    else
                    {
                        if (rec.Second % 10 == 0)
                        {

                            s1_10 = true;
                            counter2 = Convert.ToInt32(nCounter);

                        }
                    }

                    nCounter += 1;
                }
            }
            // Closing pair marking the end of the recording after the last interval.
            tensec_record_idx.Add(nM_Records);
            tensec_record_idx.Add(0);

            tenSec_Array = tensec_record_idx.ToArray();
            return f_Freq;
        }
    }
}
