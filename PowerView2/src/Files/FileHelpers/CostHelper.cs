/*
 * Turns a run of per-interval kilowatt readings into cost and energy series for charting, at
 * interval, hourly, daily and weekly resolution. Each public method reads the same flat input
 * layout (channel, then entry, then interval) and multiplies each reading by the interval length
 * in hours to get kWh. It prices that energy with the rate of the demand period in force, stepping
 * through the period and rate lists from TheDemand.getTimesRunThroughPeriods as intervals are
 * consumed. Values are summed per bucket into per-channel, per-entry lists, then copied into flat
 * arrays of the same layout, with one timestamp per bucket. Only channels flagged in
 * TheChannelUsedDescriptor are filled; other slots stay zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using PQProFramework.Extensions;
using PowerView2.Elements.Pair;

namespace PowerView2.Files.FileHelpers
{
	/// <summary>
	/// Used to create cost-related charts.
	/// </summary>
	public static class CostHelper
	{
		/// <summary>
		/// Creates data to plot cost chart based on load interval.
		/// </summary>
		/// <param name="TheStartTime">Data start time.</param>
		/// <param name="TheFinishTime">Data finish time.</param>
		/// <param name="TheEntriesPerChannel">Entries per channel.</param>
		/// <param name="TheChannelUsedDescriptor">Array that tracks channel use.</param>
		/// <param name="TheDemand">Demand form, for finding periods and rates.</param>
		/// <param name="TheIntervalInMinutes">Load interval in minutes.</param>
		/// <param name="TheIntervalAmount">Load interval amount.</param>
		/// <param name="TheIntervalWholeYData">Kilowatts per interval.</param>
		/// <param name="TheIntervalXData">Returns the timestamps of the Y data.</param>
		/// <param name="TheIntervalWholeRateYData">Returns rates per interval.</param>
		/// <param name="TheIntervalWholeCostYData">Returns costs per interval.</param>
		/// <param name="TheIntervalWholeEnergyYData">Returns energy in kWh per interval.</param>
		public static void GetIntervalXYData(DateTime TheStartTime, DateTime TheFinishTime,
			int TheEntriesPerChannel, bool[] TheChannelUsedDescriptor, DemandForm TheDemand,
			int TheIntervalInMinutes, int TheIntervalAmount, float[] TheIntervalWholeYData,
			out double[] TheIntervalXData, out float[] TheIntervalWholeRateYData,
			out float[] TheIntervalWholeCostYData, out float[] TheIntervalWholeEnergyYData)
		{
			// The input holds TheIntervalAmount values for each entry of each channel, so the
			// channel count comes from its length; e.g. 2880 values with 96 intervals and 6
			// entries gives 5 channels. Integer division drops any leftover values.
			int ChannelAmount = TheIntervalWholeYData.Length / TheIntervalAmount / TheEntriesPerChannel;
			// Converts a kW reading into kWh for one interval: a 15-minute interval gives 0.25, so
			// 8 kW counts as 2 kWh.
			float IntervalWeightInHours = TheIntervalInMinutes / 60.0F;

			// Element 0 of the returned list holds how many intervals each demand period lasts and
			// element 3 holds each period's rate, in matching order; both lists are consumed from
			// the front below.
			ArrayList TimesTheRunThroughPeriods = TheDemand.getTimesRunThroughPeriods(TheStartTime, TheFinishTime);
			List<float> thePriceTraversedList = (List<float>)TimesTheRunThroughPeriods[3];
			List<int> runThroughList = (List<int>)TimesTheRunThroughPeriods[0];

			// ins counts the intervals spent in the current period and TempPer is that period's
			// rate; the first period's rate applies from the first interval.
			int ins = 0;
			float TempPer = thePriceTraversedList[0];
			float RealPer;
			int ind = 0;
			DateTime LoadStart = TheStartTime;
			List<DateTime> TheTimestampList = new List<DateTime>();
			List<float> TheIntervalRateYData = new List<float>();

			// For each used channel and entry there is one list of costs and one of energies, each
			// gaining one value per interval; rows of unused channels stay null and are never
			// read.
			List<float>[][] TheIntervalCostYDataLists = new List<float>[ChannelAmount][];
			List<float>[][] TheIntervalEnergyYDataLists = new List<float>[ChannelAmount][];

			// We will have an array of lists, per channel each.
			for (int ch = 0; ch < ChannelAmount; ch++)
			{
				if (TheChannelUsedDescriptor[ch])
				{
					TheIntervalCostYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					TheIntervalEnergyYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					for (int inw = 0; inw < TheEntriesPerChannel; inw++)
					{
						TheIntervalCostYDataLists[ch][inw] = new List<float>();
						TheIntervalEnergyYDataLists[ch][inw] = new List<float>();
					}
				}
			}

			while (ind < TheIntervalAmount)
			{
				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							// The flat index runs channel block, then entry block, then interval:
							// with 96 intervals and 6 entries, channel 1, entry 2, interval 5
							// reads 96*6*1 + 96*2 + 5 = 773.
							RealPer = TheIntervalWholeYData[TheIntervalAmount * TheEntriesPerChannel * i + TheIntervalAmount * ii + ind] * IntervalWeightInHours;
							// Cost is the current period's rate times the interval's kWh.
							TheIntervalCostYDataLists[i][ii].Add(TempPer * RealPer);
							TheIntervalEnergyYDataLists[i][ii].Add(RealPer);
						}
					}
				}

				// The clock advances before the timestamp is stored, so each timestamp marks the
				// end of its interval: a 00:00 start with 15-minute intervals gives 00:15 first.
				LoadStart = LoadStart.AddMinutes(TheIntervalInMinutes);
				TheTimestampList.Add(LoadStart);
				TheIntervalRateYData.Add(TempPer);

				ind = ind + 1;
				ins = ins + 1;
				// No period switch is tried after the final interval, so runThroughList[0] is not
				// read once the data is used up.
				if (ind < TheIntervalAmount)
				{
					// Once the current period has lasted its run-through count, the head entries
					// of both lists are dropped and the next rate applies; e.g. counts {4, 8}
					// switch the rate after the 4th interval.
					if (ins >= runThroughList[0])
					{
						ins = 0;
						thePriceTraversedList.RemoveAt(0);
						runThroughList.RemoveAt(0);
						TempPer = thePriceTraversedList[0];
					}
				}
			}

			// Each timestamp goes through ToDaysOffset to give the double X values.
			TheIntervalXData = TheTimestampList.Select((DateTime Timestamp) => { return Timestamp.ToDaysOffset(); }).ToArray();
			TheIntervalWholeRateYData = TheIntervalRateYData.ToArray();
			// The outputs use the input's layout and length, and slots of unused channels stay at
			// zero.
			TheIntervalWholeCostYData = new float[TheEntriesPerChannel * ChannelAmount * TheIntervalAmount];
			TheIntervalWholeEnergyYData = new float[TheEntriesPerChannel * ChannelAmount * TheIntervalAmount];

			for (int i = 0; i < ChannelAmount; i++)
			{
				if (TheChannelUsedDescriptor[i])
				{
					for (int ii = 0; ii < TheEntriesPerChannel; ii++)
					{
						// Each list is copied into its channel and entry block, at the same offset
						// as in the input layout.
						Array.Copy(TheIntervalCostYDataLists[i][ii].ToArray(),
							0, TheIntervalWholeCostYData,
							TheIntervalAmount * TheEntriesPerChannel * i + TheIntervalAmount * ii,
							TheIntervalAmount);
						Array.Copy(TheIntervalEnergyYDataLists[i][ii].ToArray(),
							0, TheIntervalWholeEnergyYData,
							TheIntervalAmount * TheEntriesPerChannel * i + TheIntervalAmount * ii,
							TheIntervalAmount);
					}
				}
			}

		}

		/// <summary>
		/// Creates data to plot cost chart based on hourly.
		/// </summary>
		/// <param name="TheStartTime">Data start time.</param>
		/// <param name="TheFinishTime">Data finish time.</param>
		/// <param name="TheEntriesPerChannel">Entries per channel.</param>
		/// <param name="TheChannelUsedDescriptor">Array that tracks channel use.</param>
		/// <param name="TheDemand">Demand form, for finding periods and rates.</param>
		/// <param name="TheIntervalInMinutes">Load interval in minutes.</param>
		/// <param name="TheIntervalAmount">Load interval amount.</param>
		/// <param name="TheIntervalWholeYData">Kilowatts per interval.</param>
		/// <param name="TheHourlyXData">Timestamps of each hour during given time period.</param>
		/// <param name="TheHourlyWholeCostYData">Costs, hourly.</param>
		/// <param name="TheHourlyWholeEnergyYData">Energy in kWh, hourly.</param>
		public static void GetHourlyXYData(DateTime TheStartTime, DateTime TheFinishTime,
			int TheEntriesPerChannel, bool[] TheChannelUsedDescriptor, DemandForm TheDemand,
			int TheIntervalInMinutes, int TheIntervalAmount, float[] TheIntervalWholeYData,
			out double[] TheHourlyXData, out float[] TheHourlyWholeCostYData,
			out float[] TheHourlyWholeEnergyYData)
		{
			int ChannelAmount = TheIntervalWholeYData.Length / TheIntervalAmount / TheEntriesPerChannel;
			float IntervalWeightInHours = TheIntervalInMinutes / 60.0F;

			ArrayList TimesTheRunThroughPeriods = TheDemand.getTimesRunThroughPeriods(TheStartTime, TheFinishTime);
			List<float> thePriceTraversedList = (List<float>)TimesTheRunThroughPeriods[3];
			List<int> runThroughList = (List<int>)TimesTheRunThroughPeriods[0];

			int ins = 0;
			float TempPer = thePriceTraversedList[0];
			float RealPer;
			// Appender sums cost and Appender2 sums energy for the current hour, per used channel
			// and entry; both are zeroed at the start of every hour.
			float[][] Appender = new float[ChannelAmount][];
			float[][] Appender2 = new float[ChannelAmount][];

			int ind = 0;
			// HourlyAmount counts the hour buckets produced and becomes the stride of the output
			// layout.
			int HourlyAmount = 0;
			int InnerIndex = 0;
			DateTime LoadStart = TheStartTime;
			DateTime TimestampMaker;
			List<DateTime> TheTimestampList = new List<DateTime>();

			#region Instantiate lists
			List<float>[][] TheHourlyCostYDataLists = new List<float>[ChannelAmount][];
			List<float>[][] TheHourlyEnergyYDataLists = new List<float>[ChannelAmount][];

			for (int ch = 0; ch < ChannelAmount; ch++)
			{
				if (TheChannelUsedDescriptor[ch])
				{
					Appender[ch] = new float[TheEntriesPerChannel];
					Appender2[ch] = new float[TheEntriesPerChannel];
					TheHourlyCostYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					TheHourlyEnergyYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					for (int inw = 0; inw < TheEntriesPerChannel; inw++)
					{
						TheHourlyCostYDataLists[ch][inw] = new List<float>();
						TheHourlyEnergyYDataLists[ch][inw] = new List<float>();
					}
				}
			}
			#endregion

			// Each outer pass builds one hour bucket from consecutive intervals.
			while (ind < TheIntervalAmount)
			{
				#region Reset Appenders every time
				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							Appender[i][ii] = 0;
							Appender2[i][ii] = 0;
						}
					}
				}
				#endregion

				// The bucket ends at the next whole hour strictly after LoadStart. From 10:45 the
				// ceiling is 11:00, so a 15-minute series puts one interval in this bucket. From
				// 11:00 the ceiling equals LoadStart, so one hour is added and the bucket runs to
				// 12:00 with four intervals.
				TimestampMaker = LoadStart.CeilToTicks(TimeSpan.TicksPerHour);
				if (LoadStart == TimestampMaker)
				{
					TimestampMaker = TimestampMaker.AddHours(1);
				}

				// Intervals are added until the clock reaches that boundary or the data runs out,
				// so the last bucket can be partial.
				while (ind < TheIntervalAmount && LoadStart < TimestampMaker)
				{
					try
					{
						for (int i = 0; i < ChannelAmount; i++)
						{
							if (TheChannelUsedDescriptor[i])
							{
								for (int ii = 0; ii < TheEntriesPerChannel; ii++)
								{
									RealPer = TheIntervalWholeYData[TheIntervalAmount * TheEntriesPerChannel * i + TheIntervalAmount * ii + ind] * IntervalWeightInHours;
									Appender[i][ii] = Appender[i][ii] + TempPer * RealPer;
									Appender2[i][ii] = Appender2[i][ii] + RealPer;
								}
							}
						}

						LoadStart = LoadStart.AddMinutes(TheIntervalInMinutes);

						ind = ind + 1;
						ins = ins + 1;
						if (ind < TheIntervalAmount)
						{
							// This period switch works as in GetIntervalXYData; ins is not reset
							// per hour, so a period can begin partway through an hour and its rate
							// applies from the next interval.
							if (ins >= runThroughList[0])
							{
								ins = 0;
								thePriceTraversedList.RemoveAt(0);
								runThroughList.RemoveAt(0);
								TempPer = thePriceTraversedList[0];
							}
						}
					}
					catch { break; } // There must have been a problem with the data.
				}

				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							TheHourlyCostYDataLists[i][ii].Add(Appender[i][ii]);
							TheHourlyEnergyYDataLists[i][ii].Add(Appender2[i][ii]);
						}
					}
				}
				// The stored timestamp is the clock after the bucket's last interval, which is
				// either the hour boundary or the end of the data.
				TheTimestampList.Add(LoadStart);
				HourlyAmount++;
			}

			InnerIndex = HourlyAmount;


			TheHourlyXData = TheTimestampList.Select((DateTime Timestamp) => { return Timestamp.ToDaysOffset(); }).ToArray();

			// There is one value per hour for each entry of each channel, in channel, entry, hour
			// order with the hour count as stride; e.g. 3 hours and 6 entries put channel 1, entry
			// 2 at offset 3*6 + 3*2 = 24.
			TheHourlyWholeCostYData = new float[TheEntriesPerChannel * ChannelAmount * InnerIndex];
			TheHourlyWholeEnergyYData = new float[TheEntriesPerChannel * ChannelAmount * InnerIndex];

			for (int i = 0; i < ChannelAmount; i++)
			{
				if (TheChannelUsedDescriptor[i])
				{
					for (int ii = 0; ii < TheEntriesPerChannel; ii++)
					{
						Array.Copy(TheHourlyCostYDataLists[i][ii].ToArray(),
							0, TheHourlyWholeCostYData,
							InnerIndex * TheEntriesPerChannel * i + InnerIndex * ii,
							InnerIndex);
						Array.Copy(TheHourlyEnergyYDataLists[i][ii].ToArray(),
							0, TheHourlyWholeEnergyYData,
							InnerIndex * TheEntriesPerChannel * i + InnerIndex * ii,
							InnerIndex);
					}
				}
			}
		}

		/// <summary>
		/// Creates data to plot cost chart based on daily.
		/// </summary>
		/// <param name="TheStartTime">Data start time.</param>
		/// <param name="TheFinishTime">Data finish time.</param>
		/// <param name="TheEntriesPerChannel">Entries per channel.</param>
		/// <param name="TheChannelUsedDescriptor">Array that tracks channel use.</param>
		/// <param name="TheDemand">Demand form, for finding periods and rates.</param>
		/// <param name="TheIntervalInMinutes">Load interval in minutes.</param>
		/// <param name="TheIntervalAmount">Load interval amount.</param>
		/// <param name="TheIntervalWholeYData">Kilowatts per interval.</param>
		/// <param name="TheDailyRangesWithHours">Ranges of hours in day for contributing to creation of one day bar.</param>
		/// <param name="TheDailyXData">Timestamps of each day during given time period.</param>
		/// <param name="TheDailyWholeCostYData">Costs, daily.</param>
		/// <param name="TheDailyWholeEnergyYData">Energy in kWh, daily.</param>
		public static void GetDailyXYData(DateTime TheStartTime, DateTime TheFinishTime,
			int TheEntriesPerChannel, bool[] TheChannelUsedDescriptor, DemandForm TheDemand,
			int TheIntervalInMinutes, int TheIntervalAmount, float[] TheIntervalWholeYData,
			out MinMaxPair<int>[] TheDailyRangesWithHours, out double[] TheDailyXData,
			out float[] TheDailyWholeCostYData, out float[] TheDailyWholeEnergyYData)
		{
			int ChannelAmount = TheIntervalWholeYData.Length / TheIntervalAmount / TheEntriesPerChannel;
			float IntervalWeightInHours = TheIntervalInMinutes / 60F;

			ArrayList TimesTheRunThroughPeriods = TheDemand.getTimesRunThroughPeriods(TheStartTime, TheFinishTime);
			List<float> thePriceTraversedList = (List<float>)TimesTheRunThroughPeriods[3];
			List<int> runThroughList = (List<int>)TimesTheRunThroughPeriods[0];

			int ins = 0;
			float TempPer = thePriceTraversedList[0];
			float RealPer;
			float[][] Appender = new float[ChannelAmount][];
			float[][] Appender2 = new float[ChannelAmount][];

			int ind = 0;
			// InnerIndC counts the hour boundaries passed over the whole run, with the same
			// ceiling rule as GetHourlyXYData, so it numbers hour buckets across day buckets.
			int InnerIndC = 0;
			int DailyAmount = 0;
			int InnerIndex = 0;
			int TempInd;
			DateTime LoadStart = TheStartTime;
			DateTime TimestampMaker = DateTime.MinValue;
			DayOfWeek TempDOW;
			List<DateTime> TheTimestampList = new List<DateTime>();
			List<MinMaxPair<int>> TheListOfDailyRangesWithHours = new List<MinMaxPair<int>>();

			// We will have an array of lists, per channel each, then further subdivided
			// by entry.
			#region Instantiate lists
			List<float>[][] TheDailyCostYDataLists = new List<float>[ChannelAmount][];
			List<float>[][] TheDailyEnergyYDataLists = new List<float>[ChannelAmount][];

			for (int ch = 0; ch < ChannelAmount; ch++)
			{
				if (TheChannelUsedDescriptor[ch])
				{
					Appender[ch] = new float[TheEntriesPerChannel];
					Appender2[ch] = new float[TheEntriesPerChannel];
					TheDailyCostYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					TheDailyEnergyYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					for (int inw = 0; inw < TheEntriesPerChannel; inw++)
					{
						TheDailyCostYDataLists[ch][inw] = new List<float>();
						TheDailyEnergyYDataLists[ch][inw] = new List<float>();
					}
				}
			}
			#endregion

			// The first hour boundary is set once before the loop and then moved forward inside
			// the day loop, so hour counting does not restart each day.
			TimestampMaker = LoadStart.CeilToTicks(TimeSpan.TicksPerHour);
			if (LoadStart == TimestampMaker)
			{
				TimestampMaker = TimestampMaker.AddHours(1);
			}

			while (ind < TheIntervalAmount)
			{
				#region Reset Appenders every iteration

				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							Appender[i][ii] = 0;
							Appender2[i][ii] = 0;
						}
					}
				}
				#endregion

				// A day bucket holds every interval that starts on the same weekday as its first
				// interval, so it closes when the clock reaches midnight; its timestamp is that
				// midnight or the end of the data.
				TempDOW = LoadStart.DayOfWeek;

				// TempInd keeps the hour count at the start of this day.
				TempInd = InnerIndC;

				while (ind < TheIntervalAmount && LoadStart.DayOfWeek == TempDOW)
				{
					try
					{
						for (int i = 0; i < ChannelAmount; i++)
						{
							if (TheChannelUsedDescriptor[i])
							{
								for (int ii = 0; ii < TheEntriesPerChannel; ii++)
								{
									RealPer = TheIntervalWholeYData[TheIntervalAmount * TheEntriesPerChannel * i + TheIntervalAmount * ii + ind] * IntervalWeightInHours;
									Appender[i][ii] = Appender[i][ii] + TempPer * RealPer;
									Appender2[i][ii] = Appender2[i][ii] + RealPer;
								}
							}
						}

						LoadStart = LoadStart.AddMinutes(TheIntervalInMinutes);

						ind = ind + 1;
						ins = ins + 1;
						if (ind < TheIntervalAmount)
						{
							if (ins >= runThroughList[0])
							{
								ins = 0;
								thePriceTraversedList.RemoveAt(0);
								runThroughList.RemoveAt(0);
								TempPer = thePriceTraversedList[0];
							}
						}

						// Reaching the hour boundary completes one more hour and moves the
						// boundary on; from 00:00 with 60-minute intervals each interval completes
						// an hour, so a full day raises InnerIndC by 24.
						if (LoadStart >= TimestampMaker)
						{
							InnerIndC = InnerIndC + 1;

							TimestampMaker = LoadStart.CeilToTicks(TimeSpan.TicksPerHour);
							if (LoadStart == TimestampMaker)
							{
								TimestampMaker = TimestampMaker.AddHours(1);
							}
						}

					}
					catch { break; } // There must have been a problem with the data.
				}

				// Records the day's first and last completed hour numbers: from 0, the 24-hour day
				// above gives (0, 23) and the next day starts at 24. If no hour completed during
				// the day, the maximum is one below the minimum.
				TheListOfDailyRangesWithHours.Add(new MinMaxPair<int>(TempInd, InnerIndC - 1));

				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							TheDailyCostYDataLists[i][ii].Add(Appender[i][ii]);
							TheDailyEnergyYDataLists[i][ii].Add(Appender2[i][ii]);
						}
					}
				}
				TheTimestampList.Add(LoadStart);
				DailyAmount++;
			}


			InnerIndex = DailyAmount;

			TheDailyRangesWithHours = TheListOfDailyRangesWithHours.ToArray();

			TheDailyXData = TheTimestampList.Select((DateTime Timestamp) => { return Timestamp.ToDaysOffset(); }).ToArray();


			// Same channel, entry, day layout as the other outputs, with the day count as stride.
			TheDailyWholeCostYData = new float[TheEntriesPerChannel * ChannelAmount * InnerIndex];
			TheDailyWholeEnergyYData = new float[TheEntriesPerChannel * ChannelAmount * InnerIndex];

			for (int i = 0; i < ChannelAmount; i++)
			{
				if (TheChannelUsedDescriptor[i])
				{
					for (int ii = 0; ii < TheEntriesPerChannel; ii++)
					{
						Array.Copy(TheDailyCostYDataLists[i][ii].ToArray(),
							0, TheDailyWholeCostYData,
							InnerIndex * TheEntriesPerChannel * i + InnerIndex * ii,
							InnerIndex);
						Array.Copy(TheDailyEnergyYDataLists[i][ii].ToArray(),
							0, TheDailyWholeEnergyYData,
							InnerIndex * TheEntriesPerChannel * i + InnerIndex * ii,
							InnerIndex);
					}
				}
			}

		}

		/// <summary>
		/// Creates data to plot cost chart based on weekly.
		/// </summary>
		/// <param name="TheStartTime">Data start time.</param>
		/// <param name="TheFinishTime">Data finish time.</param>
		/// <param name="TheEntriesPerChannel">Entries per channel.</param>
		/// <param name="TheChannelUsedDescriptor">Array that tracks channel use.</param>
		/// <param name="TheDemand">Demand form, for finding periods and rates.</param>
		/// <param name="TheIntervalInMinutes">Load interval in minutes.</param>
		/// <param name="TheIntervalAmount">Load interval amount.</param>
		/// <param name="TheIntervalWholeYData">Kilowatts per interval.</param>
		/// <param name="TheWeeklyXData">Timestamps of each week during given time period.</param>
		/// <param name="TheWeeklyWholeCostYData">Costs, weekly.</param>
		/// <param name="TheWeeklyWholeEnergyYData">Energy in kWh, weekly.</param>
		public static void GetWeeklyXYData(DateTime TheStartTime, DateTime TheFinishTime,
			int TheEntriesPerChannel, bool[] TheChannelUsedDescriptor, DemandForm TheDemand,
			int TheIntervalInMinutes, int TheIntervalAmount, float[] TheIntervalWholeYData,
			out double[] TheWeeklyXData, out float[] TheWeeklyWholeCostYData,
			out float[] TheWeeklyWholeEnergyYData)
		{
			int ChannelAmount = TheIntervalWholeYData.Length / TheIntervalAmount / TheEntriesPerChannel;
			float IntervalWeightInHours = TheIntervalInMinutes / 60.0F;
			// Number of intervals in one day; with 15-minute intervals this is 1440 / 15 = 96.
			// Integer division drops any part interval.
			int TheIntervalsForPeriodOfADay = 1440 / TheIntervalInMinutes;

			ArrayList TimesTheRunThroughPeriods = TheDemand.getTimesRunThroughPeriods(TheStartTime, TheFinishTime);
			List<float> thePriceTraversedList = (List<float>)TimesTheRunThroughPeriods[3];
			List<int> runThroughList = (List<int>)TimesTheRunThroughPeriods[0];

			int ins = 0;
			float TempPer = thePriceTraversedList[0];
			float RealPer;
			float[][] Appender = new float[ChannelAmount][];
			float[][] Appender2 = new float[ChannelAmount][];

			int ind = 0;
			int TempIntervalCount;
			int WeeklyAmount = 0;
			int InnerIndex = 0;
			DateTime LoadStart = TheStartTime;
			List<DateTime> TheTimestampList = new List<DateTime>();

			#region Instantiate lists
			List<float>[][] TheWeeklyCostYDataLists = new List<float>[ChannelAmount][];
			List<float>[][] TheWeeklyEnergyYDataLists = new List<float>[ChannelAmount][];

			for (int ch = 0; ch < ChannelAmount; ch++)
			{
				if (TheChannelUsedDescriptor[ch])
				{
					Appender[ch] = new float[TheEntriesPerChannel];
					Appender2[ch] = new float[TheEntriesPerChannel];
					TheWeeklyCostYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					TheWeeklyEnergyYDataLists[ch] = new List<float>[TheEntriesPerChannel];
					for (int inw = 0; inw < TheEntriesPerChannel; inw++)
					{
						TheWeeklyCostYDataLists[ch][inw] = new List<float>();
						TheWeeklyEnergyYDataLists[ch][inw] = new List<float>();
					}
				}
			}
			#endregion

			while (ind < TheIntervalAmount)
			{
				#region Reset Appenders every iteration

				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							Appender[i][ii] = 0;
							Appender2[i][ii] = 0;
						}
					}
				}
				#endregion

				// TempIntervalCount counts this bucket's intervals, so the Sunday test below
				// closes a week only after at least one day's worth of intervals.
				TempIntervalCount = 0;

				// A week closes when the clock stands on a Sunday after at least one day of
				// intervals. Starting Sunday 00:00 with 15-minute intervals, the count reaches 96
				// at Monday 00:00, which is not a Sunday, so the bucket runs on to the next Sunday
				// 00:00 with 672 intervals. Without the count, a bucket starting on a Sunday would
				// close at once with no intervals.
				while (ind < TheIntervalAmount && (TempIntervalCount < TheIntervalsForPeriodOfADay || LoadStart.DayOfWeek != DayOfWeek.Sunday))
				{
					try
					{
						for (int i = 0; i < ChannelAmount; i++)
						{
							if (TheChannelUsedDescriptor[i])
							{
								for (int ii = 0; ii < TheEntriesPerChannel; ii++)
								{
									RealPer = TheIntervalWholeYData[TheIntervalAmount * TheEntriesPerChannel * i + TheIntervalAmount * ii + ind] * IntervalWeightInHours;
									Appender[i][ii] = Appender[i][ii] + TempPer * RealPer;
									Appender2[i][ii] = Appender2[i][ii] + RealPer;
								}
							}
						}

						LoadStart = LoadStart.AddMinutes(TheIntervalInMinutes);

						ind = ind + 1;
						TempIntervalCount = TempIntervalCount + 1;
						ins = ins + 1;
						if (ind < TheIntervalAmount)
						{
							if (ins >= runThroughList[0])
							{
								ins = 0;
								thePriceTraversedList.RemoveAt(0);
								runThroughList.RemoveAt(0);
								TempPer = thePriceTraversedList[0];
							}
						}
					}
					catch { break; } // There must have been a problem with the data.
				}

				for (int i = 0; i < ChannelAmount; i++)
				{
					if (TheChannelUsedDescriptor[i])
					{
						for (int ii = 0; ii < TheEntriesPerChannel; ii++)
						{
							TheWeeklyCostYDataLists[i][ii].Add(Appender[i][ii]);
							TheWeeklyEnergyYDataLists[i][ii].Add(Appender2[i][ii]);
						}
					}
				}
				// The timestamp is the clock after the week's last interval: the Sunday that ended
				// the week, or the end of the data.
				TheTimestampList.Add(LoadStart);
				WeeklyAmount++;
			}

			InnerIndex = WeeklyAmount;

			TheWeeklyXData = TheTimestampList.Select((DateTime Timestamp) => { return Timestamp.ToDaysOffset(); }).ToArray();
			// Same channel, entry, week layout as the other outputs, with the week count as
			// stride.
			TheWeeklyWholeCostYData = new float[TheEntriesPerChannel * ChannelAmount * InnerIndex];
			TheWeeklyWholeEnergyYData = new float[TheEntriesPerChannel * ChannelAmount * InnerIndex];

			for (int i = 0; i < ChannelAmount; i++)
			{
				if (TheChannelUsedDescriptor[i])
				{
					for (int ii = 0; ii < TheEntriesPerChannel; ii++)
					{
						Array.Copy(TheWeeklyCostYDataLists[i][ii].ToArray(),
							0, TheWeeklyWholeCostYData,
							InnerIndex * TheEntriesPerChannel * i + InnerIndex * ii,
							InnerIndex);
						Array.Copy(TheWeeklyEnergyYDataLists[i][ii].ToArray(),
							0, TheWeeklyWholeEnergyYData,
							InnerIndex * TheEntriesPerChannel * i + InnerIndex * ii,
							InnerIndex);
					}
				}
			}

		}
	}
}
