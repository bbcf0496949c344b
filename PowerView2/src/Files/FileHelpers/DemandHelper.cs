using PowerView2.Elements.Pair;
using PQProFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.FileHelpers
{
    public static class DemandHelper
    {

        /***********************************************************************/
        /******* PUBLIC METHODS ***************************************/
        /***********************************************************************/

        public static void GetIntervalXData(
            DateTime TheStartTime,
            int TheIntervalInMinutes,
            int TheIntervalAmount,
            out double[] TheIntervalXData)
        {
            int I = 0;
            DateTime Timestamp = TheStartTime;
            List<DateTime> Timestamps = new List<DateTime>();
            while (I < TheIntervalAmount)
            {
                // The timestamp is advanced before it is stored, so each x value marks the end of
                // its interval: a start of 10:00 with 15-minute intervals gives 10:15, 10:30 and
                // so on, with no entry for 10:00 itself.
                Timestamp = Timestamp.AddMinutes(TheIntervalInMinutes);
                Timestamps.Add(Timestamp);
                I++;
            }
            // A zero or negative TheIntervalAmount leaves the list empty and gives an empty array.
            TheIntervalXData = Timestamps.Select(
                Timestamp => Timestamp.ToDaysOffset()).ToArray();
        }

        public static void GetDailyXYData(
            DateTime TheStartTime,
            int TheEntriesPerChannel,
            bool ComputeMinAvgMax,
            bool[] TheChannelUsedDescriptor,
            int TheIntervalInMinutes,
            int TheIntervalAmount,
            float[] TheIntervalWholeYData,
            out MinMaxPair<int>[] TheDailyRanges,
            out double[] TheDailyXData,
            out float[] TheDailyWholeYData)
        {
            int EntriesPerChannel = TheEntriesPerChannel;
            // The channel count comes from the flat array size by integer division; for example
            // 576 values with 96 intervals and 2 entries give 576 / 96 / 2 = 3 channels.
            int ChannelAmount = TheIntervalWholeYData.Length 
                / TheIntervalAmount / TheEntriesPerChannel;
            int I = 0;
            int J = 0;
            int K;
            float Entry;
            DateTime Timestamp = TheStartTime;
            int StartIndex;
            DayOfWeek FirstDay;
            List<DateTime> Timestamps = new List<DateTime>();
            List<MinMaxPair<int>> Ranges = new List<MinMaxPair<int>>();
            List<float>[][] EntriesArrays = new List<float>[ChannelAmount][];
            List<float>[][] WholeEntriesArrays = new List<float>[ChannelAmount][];
            if (ComputeMinAvgMax)
            {
                if (TheEntriesPerChannel != 1)
                {
                    throw new NotSupportedException(
                        "The min/avg/max can only be computed for " +
                        "when entries/channel is equal to one.");
                }
                // With min/avg/max, each channel's single input series widens to three output
                // series at indices 0, 1 and 2, while TheEntriesPerChannel still drives the
                // reading loops.
                EntriesPerChannel = 3;
            }
            for (int C = 0; C < ChannelAmount; C++)
            {
                // Lists are created only for flagged channels, so TheChannelUsedDescriptor needs
                // at least ChannelAmount entries; unused channels keep null slots here and zeros
                // in the output array.
                if (TheChannelUsedDescriptor[C])
                {
                    EntriesArrays[C] = new List<float>[TheEntriesPerChannel];
                    WholeEntriesArrays[C] = new List<float>[EntriesPerChannel];
                    for (int E = 0; E < TheEntriesPerChannel; E++)
                    {
                        EntriesArrays[C][E] = new List<float>();
                    }
                    for (int E = 0; E < EntriesPerChannel; E++)
                    {
                        WholeEntriesArrays[C][E] = new List<float>();
                    }
                }
            }
            while (I < TheIntervalAmount)
            {
                // This is the weekday of the bucket's first interval; the inner loop keeps taking
                // intervals until the stepped timestamp falls on a different weekday.
                FirstDay = Timestamp.DayOfWeek;
                for (int C = 0; C < ChannelAmount; C++)
                {
                    if (TheChannelUsedDescriptor[C])
                    {
                        for (int E = 0; E < TheEntriesPerChannel; E++)
                        {
                            // The scratch lists are reused for every bucket, so they must be
                            // emptied before a new day is gathered or the averages would mix days.
                            EntriesArrays[C][E].Clear();
                        }
                    }
                }
                StartIndex = I;
                // Example: starting Monday 22:00 with 60-minute intervals, intervals 0 and 1
                // (22:00 and 23:00) stay on Monday, the timestamp for interval 2 is Tuesday 00:00,
                // and so the first bucket is intervals 0 to 1.
                while (I < TheIntervalAmount
                    && Timestamp.DayOfWeek == FirstDay)
                {
                    // An exception while reading ends this bucket's scan without advancing I.
                    try
                    {
                        for (int C = 0; C < ChannelAmount; C++)
                        {
                            if (TheChannelUsedDescriptor[C])
                            {
                                for (int E = 0; E < TheEntriesPerChannel; E++)
                                {
                                    // This is the channel-major index; with 96 intervals and 2
                                    // entries, channel 1, entry 1, interval 5 reads 96*2*1 + 96*1
                                    // + 5 = 293.
                                    Entry = TheIntervalWholeYData[
                                                TheIntervalAmount * TheEntriesPerChannel * C
                                              + TheIntervalAmount * E + I];
                                    EntriesArrays[C][E].Add(Entry);
                                }
                            }
                        }
                        I++;
                        Timestamp = Timestamp.AddMinutes(TheIntervalInMinutes);
                    }
                    catch { break; }
                }
                // The inclusive range of interval indices that fed this bucket, from the first
                // interval of the day to I - 1.
                Ranges.Add(new MinMaxPair<int>(StartIndex, I - 1));
                for (int C = 0; C < ChannelAmount; C++)
                {
                    if (TheChannelUsedDescriptor[C])
                    {
                        for (int E = 0; E < TheEntriesPerChannel; E++)
                        {
                            // The min, average and max of the one input series go to output series
                            // 0, 1 and 2; otherwise each input series is averaged into the output
                            // series with the same index.
                            if (ComputeMinAvgMax)
                            {
                                WholeEntriesArrays[C][0].Add(
                                    EntriesArrays[C][E].Min());
                                WholeEntriesArrays[C][1].Add(
                                    EntriesArrays[C][E].Average());
                                WholeEntriesArrays[C][2].Add(
                                    EntriesArrays[C][E].Max());
                            }
                            else
                            {
                                WholeEntriesArrays[C][E].Add(
                                    EntriesArrays[C][E].Average());
                            }
                        }
                    }
                }
                // The timestamp is already one step past the bucket's last interval, so the x
                // value is the end of the bucket; in the Monday example it is Tuesday 00:00.
                Timestamps.Add(Timestamp);
                J++;
            }
            K = J;
            TheDailyRanges = Ranges.ToArray();
            TheDailyXData = Timestamps.Select(
                Timestamp => Timestamp.ToDaysOffset()).ToArray();
            // The array is sized for every channel, used or not. For example 3 output entries, 2
            // channels and 4 days give 24 floats, and output series E of channel C starts at
            // K*EntriesPerChannel*C + K*E.
            TheDailyWholeYData = new float[EntriesPerChannel * ChannelAmount * K];
            for (int C = 0; C < ChannelAmount; C++)
            {
                if (TheChannelUsedDescriptor[C])
                {
                    for (int E = 0; E < EntriesPerChannel; E++)
                    {
                        Array.Copy(
                            WholeEntriesArrays[C][E].ToArray(),
                            0,
                            TheDailyWholeYData,
                            K * EntriesPerChannel * C + K * E,
                            K);
                    }
                }
            }
        }

        public static void GetWeeklyXYData(
            DateTime TheStartTime,
            int TheEntriesPerChannel,
            bool ComputeMinAvgMax,
            bool[] TheChannelUsedDescriptor,
            int TheIntervalInMinutes,
            int TheIntervalAmount,
            float[] TheIntervalWholeYData,
            out MinMaxPair<int>[] TheWeeklyRanges,
            out double[] TheWeeklyXData,
            out float[] TheWeeklyWholeYData)
        {
            int EntriesPerChannel = TheEntriesPerChannel;
            // The number of intervals in one day, by integer division: 15-minute intervals give
            // 1440 / 15 = 96.
            int DayIntervalAmount = 60 * 24 / TheIntervalInMinutes;
            int ChannelAmount = TheIntervalWholeYData.Length
                / TheIntervalAmount / TheEntriesPerChannel;
            int I = 0;
            int J = 0;
            int L;
            int K = 0;
            float Entry;
            DateTime Timestamp = TheStartTime;
            int StartIndex;
            List<DateTime> Timestamps = new List<DateTime>();
            List<MinMaxPair<int>> Ranges = new List<MinMaxPair<int>>();
            List<float>[][] EntriesArrays = new List<float>[ChannelAmount][];
            List<float>[][] WholeEntriesArrays = new List<float>[ChannelAmount][];
            if (ComputeMinAvgMax)
            {
                if (TheEntriesPerChannel != 1)
                {
                    throw new NotSupportedException(
                        "The min/avg/max can only be computed for " +
                        "when entries/channel is equal to one.");
                }
                EntriesPerChannel = 3;
            }
            for (int C = 0; C < ChannelAmount; C++)
            {
                if (TheChannelUsedDescriptor[C])
                {
                    EntriesArrays[C] = new List<float>[TheEntriesPerChannel];
                    WholeEntriesArrays[C] = new List<float>[EntriesPerChannel];
                    for (int E = 0; E < TheEntriesPerChannel; E++)
                    {
                        EntriesArrays[C][E] = new List<float>();
                    }
                    for (int E = 0; E < EntriesPerChannel; E++)
                    {
                        WholeEntriesArrays[C][E] = new List<float>();
                    }
                }
            }
            while (I < TheIntervalAmount)
            {
                for (int C = 0; C < ChannelAmount; C++)
                {
                    if (TheChannelUsedDescriptor[C])
                    {
                        for (int E = 0; E < TheEntriesPerChannel; E++)
                        {
                            EntriesArrays[C][E].Clear();
                        }
                    }
                }
                // L counts the intervals taken into the current bucket and restarts at zero for
                // each bucket.
                L = 0;
                StartIndex = I;
                // A bucket first takes a full day's worth of intervals by count, then continues
                // until the stepped timestamp lands on a Sunday. Starting Sunday 00:00 with hourly
                // intervals, the first 24 are taken by count, Monday to Saturday follow, and the
                // scan stops at the next Sunday 00:00 after 168 intervals; starting Saturday 00:00
                // it stops after 24.
                while (I < TheIntervalAmount
                    && (L < DayIntervalAmount || Timestamp.DayOfWeek != DayOfWeek.Sunday))
                {
                    try
                    {
                        for (int C = 0; C < ChannelAmount; C++)
                        {
                            if (TheChannelUsedDescriptor[C])
                            {
                                for (int E = 0; E < TheEntriesPerChannel; E++)
                                {
                                    // This uses the same channel-major input index as the daily
                                    // method.
                                    Entry = TheIntervalWholeYData[
                                                TheIntervalAmount * TheEntriesPerChannel * C
                                              + TheIntervalAmount * E + I];
                                    EntriesArrays[C][E].Add(Entry);
                                }
                            }
                        }
                        I++;
                        L++;
                        Timestamp = Timestamp.AddMinutes(TheIntervalInMinutes);
                    }
                    catch { break; }
                }
                // The inclusive range of interval indices covered by this week bucket.
                Ranges.Add(new MinMaxPair<int>(StartIndex, I - 1));
                for (int C = 0; C < ChannelAmount; C++)
                {
                    if (TheChannelUsedDescriptor[C])
                    {
                        for (int E = 0; E < TheEntriesPerChannel; E++)
                        {
                            if (ComputeMinAvgMax)
                            {
                                WholeEntriesArrays[C][0].Add(
                                    EntriesArrays[C][E].Min());
                                WholeEntriesArrays[C][1].Add(
                                    EntriesArrays[C][E].Average());
                                WholeEntriesArrays[C][2].Add(
                                    EntriesArrays[C][E].Max());
                            }
                            else
                            {
                                WholeEntriesArrays[C][E].Add(
                                    EntriesArrays[C][E].Average());
                            }
                        }
                    }
                }
                // As in the daily method, the x value is the timestamp one step after the bucket's
                // last interval.
                Timestamps.Add(Timestamp);
                K++;
            }
            J = K;
            TheWeeklyRanges = Ranges.ToArray();
            TheWeeklyXData = Timestamps.Select(
                Timestamp => Timestamp.ToDaysOffset()).ToArray();
            // The output uses the same layout as the daily method, with J buckets per output
            // series and zeros left for unused channels.
            TheWeeklyWholeYData = new float[EntriesPerChannel * ChannelAmount * J];
            for (int C = 0; C < ChannelAmount; C++)
            {
                if (TheChannelUsedDescriptor[C])
                {
                    for (int E = 0; E < EntriesPerChannel; E++)
                    {
                        Array.Copy(
                            WholeEntriesArrays[C][E].ToArray(),
                            0,
                            TheWeeklyWholeYData,
                            J * EntriesPerChannel * C + J * E,
                            J);
                    }
                }
            }
        }

    }

}
