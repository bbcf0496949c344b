/*
 * Finds records that fall on 10-minute or 10-second wall-clock boundaries and pairs each one with
 * a sample offset derived from that record's PPS counter readings. The same counter arithmetic
 * also turns a record and sample index into a timestamp. Both finders return a flat array of
 * (record, sample) pairs that ends with the pair (record count, 0). The counter difference between
 * the current and previous PPS readings, corrected for a counter wrap, is divided by
 * (samples/2)*cycles/12 to give the increment that maps counter values to sample positions.
 */
using PQProFramework.Data;
using PQProFramework.Helpers;
using PowerView2.Files.IEC.Sources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.IEC.Helpers
{
    public static class IECTimeHelper
    {

        /// <summary>
        /// Obtains the sample index and file record for every 10 min point. 
        /// </summary>
        /// <param name="TheDataSource">The data source from where to acquire the information.</param>
        /// <returns>Returns the indexes array of the points.</returns>
        public static int[] GetUTC10MinTicks(IECDataSource TheDataSource)
        {
            int samples = TheDataSource.GetSamplesPerCycle();
            int cycles = TheDataSource.GetCyclesPerRecord();
            int rows = TheDataSource.GetRecordAmount();
            DateTime time;
            RMSRecords.RMSRecord rms;

            // Initialize
            List<int> list = new List<int>();
            uint[] pp = new uint[2];
            int total = samples * cycles;
            double increment = 0.0;

            // Find 10 Min
            for (int i = 0; i < rows; i++)
            {
                // Obtain 10 Minute Timestamps
                time = TheDataSource.RecordTimes[i].Time;
                // Matches records at exact boundaries such as 14:30:00; milliseconds are not
                // checked.
                if (time.TimeOfDay.Minutes % 10 == 0 && time.TimeOfDay.Seconds == 0)
                {
                    // Add Indexes
                    list.Add(i);
                    rms = TheDataSource.GetRecord(i, true);
                    // Without GPS timestamps the sample part of the pair is 0.
                    if (TheDataSource.HasGPSTimeStamps)
                    {
                        pp[0] = rms.getPPScounter();
                        pp[1] = rms.getPPScounter_prev();

                        // A previous reading larger than the current one means the counter
                        // wrapped, so the wrap span is added back. Example: 256 samples per cycle
                        // and 12 cycles give a divisor of (128*12)/12 = 128, and a counter
                        // difference of 128000 then makes the increment 1000.
                        if (pp[1] > pp[0]) increment = (133333333.3333333 + pp[0] - pp[1]) / ((samples / 2) * cycles / 12);
                        else increment = (pp[0] - pp[1]) / ((samples / 2) * cycles / 12);

                        // Turns the counter value into a sample index counted back from the
                        // record's last sample. With total 3072, pp[0] = 500000 and an increment
                        // of 1000, the index is 3072 - 1 - 500 = 2571.
                        if (increment > 0) list.Add((int)(total - 1 - pp[0] / increment));
                        else list.Add(0);
                    }
                    else list.Add(0);
                    // Together with the loop's own increment, this skips the next 1451 records
                    // before the search resumes.
                    i += 1450;
                }
                
            }

            // Add Last Sample
            list.Add(rows);
            // Terminating pair: the record count with sample 0.
            list.Add(0);

            return list.ToArray();
        }

        public static int[] Get10SecArray(IECDataSource TheDataSource)
        {
            int samples = TheDataSource.GetSamplesPerCycle();
            int cycles = TheDataSource.GetCyclesPerRecord();
            int rows = TheDataSource.GetRecordAmount();
            DateTime time;
            RMSRecords.RMSRecord rms;

            // Declarations
            List<int> list = new List<int>();
            uint[] pp = new uint[2];
            int index;
            int total = samples * cycles;
            double increment = 0;

            for (int i = 0; i < rows; i++)
            {
                // Obtain 10 Second Timestamps
                time = TheDataSource.RecordTimes[i].Time;
                // Matches any record whose seconds are 0, 10, 20, 30, 40 or 50, whatever the
                // minute. After a match, the index advances by 11 in total.
                if (time.Second % 10 == 0)
                {
                    // Calculate Increment
                    rms = TheDataSource.GetRecord(i, true);
                    pp[0] = rms.getPPScounter();
                    pp[1] = rms.getPPScounter_prev();
                    if (pp[1] > pp[0])
                        increment = (133333333.3333333 + pp[0] - pp[1]) / ((samples / 2) * cycles / 12);
                    else
                        increment = (pp[0] - pp[1]) / ((samples / 2) * cycles / 12);

                    // Get PPScounter Index
                    if (TheDataSource.HasGPSTimeStamps && increment > 0) index = Convert.ToInt32(pp[0] / increment);
                    else index = 0;

                    // Add
                    if (index <= total)
                    {
                        // A pair is added only when the counter-derived index does not exceed
                        // total. The stored record is i + 1, the record after the match, and the
                        // offset is total minus the index. The index comes from Convert.ToInt32,
                        // which rounds to the nearest integer rather than truncating.
                        list.Add(i + 1);
                        list.Add(total - index);
                    }

                    // Increment
                    i += 10;
                }
            }

            list.Add(rows);
            list.Add(0);

            return list.ToArray();
        }

        /// <summary>
        /// A stipulation to get time was made where sample index is calculated by dividing the PPS counter over the sample rate.
        /// </summary>
        public static DateTime GetSampleTime(FileBase TheFile, int record_index, int sample_index)
        {
            // Declarations
            PQProFramework.Data.Info.HeadersInfoBase info = TheFile.HeadersInfoBase;
            int samplesPerCycle = info.NumSamplesPerCycle;            
            int samples = info.NumWaveForms;
            // record_index is one-based: record 1 reads RecordTimes[0] and RMS record 0.
            DateTime res = TheFile.RecordTimes[record_index - 1].Time;
            PowerView2.RMSRecords.RMSRecord rms = TheFile.GetRMSRecord(record_index - 1, false);
            uint[] pp = new uint[2];
            double rate;

            // Calculate Sample Rate
            pp[0] = rms.getPPScounter();
            pp[1] = rms.getPPScounter_prev();
            if (pp[1] > pp[0])
                rate = (133333333.3333333 + pp[0] - pp[1]) / ((samplesPerCycle / 2) * samples / 12);
            else
                rate = (pp[0] - pp[1]) / ((samplesPerCycle / 2) * samples / 12);

            // Calculate Time
            int total = samplesPerCycle * samples;
            // Steps back from the record's PPS reading by (total - sample_index) increments, then
            // scales the result to seconds with the fixed factor.
            double moreTime = (pp[0] - rate * (total - sample_index)) * 0.0000000075;
            int addedSeconds = (int)moreTime;
            // Splits the value into whole seconds and milliseconds and drops anything finer. For
            // example, 2.3456 gives 2 s and 345 ms. A negative value such as -0.25 gives 0 s and
            // -250 ms, because both casts truncate toward zero.
            int addedMilliseconds = (int)((moreTime * 1000) % 1000);

            // Output
            res = res.AddSeconds(addedSeconds);
            res = res.AddMilliseconds(addedMilliseconds);
            return res;
        }

    }
}
