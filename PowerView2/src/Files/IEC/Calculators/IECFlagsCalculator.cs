/*
 * Detects voltage dips and swells in recorded waveforms and marks the aggregation windows they
 * touch. Calculate runs the per-channel detector over up to three voltage channels. Each run
 * yields a flat float list of eight-value event groups, which are then merged into combined events
 * and lists of record numbers. The detector carries two samples of filter history, the last two
 * half-cycle energies and the last two zero crossings from one record to the next, so records must
 * be processed in order. Results reach the caller through ref arrays and are also written into the
 * data source's Storage. The detector, the merge and Calculate each return null once the progress
 * form reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Files.IEC.Sources;
using PowerView2.Framework;
using PowerView2.RMSRecords;

namespace PowerView2.Files.IEC.Calculators;

/// <summary>
/// Holds no fields: all working state lives in the locals of each call, so calls share only the
/// data source and its Storage.
/// </summary>
public static class IECFlagsCalculator
{
	/// <summary>
	/// Scans one channel record by record and returns its events as consecutive groups of eight
	/// floats: start record, start sample, start ticks, extreme RMS, percent deviation from
	/// nominal, end record, end sample and end ticks. A start appends three values and an end
	/// appends five, so a group is complete only once its event closes. An event still open after
	/// the loop is closed there. Returns null when cancellation is seen after a record.
	/// </summary>
	private static float[] Get_ChannelFlags(IECDataSource TheDataSource, ChannelInfo channelInfo, float[] flag_settings, int chanNum, int totalChanNum, Forms.IEC.IECProgressForm pf)
	{
		int vAmount = TheDataSource.GetVAmount();
		float vScale = TheDataSource.GetVScale();
		int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
		int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
		int recordAmount = TheDataSource.GetRecordAmount();
		int samplesPerRecord = samplesPerCycle * cyclesPerRecord;
		int recordNumber = 1;
		int[] crossings = null;
		int[] prevCrossings = null;
		uint[] ppsCounters = new uint[2];
		bool swellActive = false;
		bool dipActive = false;
		int crossingCount = 0;
		int eventCount = 0;
		int filteredOffset = 0;
		float maxPosChange;
		float minPosChange;
		float maxNegChange;
		float cushionFactor;
		// flag_settings[0] selects which slots hold the nominal level and the limit factors.
		// Calculate only calls this with 0, and any value other than 0 or 1 zeroes every
		// threshold.
		if (flag_settings[0] == 0f)
		{
			maxPosChange = flag_settings[1];
			minPosChange = flag_settings[2];
			maxNegChange = flag_settings[3];
			cushionFactor = flag_settings[4];
		}
		else if (flag_settings[0] == 1f)
		{
			maxPosChange = flag_settings[5];
			minPosChange = flag_settings[6];
			maxNegChange = 0f;
			cushionFactor = flag_settings[7];
		}
		else
		{
			maxPosChange = 0f;
			minPosChange = 0f;
			maxNegChange = 0f;
			cushionFactor = 0f;
		}
		// All three limits scale the nominal level held in maxPosChange. For example, nominal 120
		// with factors 0.9, 1.1 and 0.02 gives a dip threshold of 108, a swell threshold of 132
		// and hysteresis of 2.4. A dip then ends above 110.4 and a swell ends below 129.6.
		float dipThreshold = minPosChange * maxPosChange;
		float swellThreshold = maxNegChange * maxPosChange;
		float hysteresis = cushionFactor * maxPosChange;
		float[] result = null;
		List<float> events = new List<float>();
		float[] prevWaveTail = null;
		float[] prevFilteredTail = null;
		float[] prevEnergyTail = null;
		float[] shifted = null;
		float rms = 0f;
		float maxSwell = 0f;
		float minDip = 0f;
		double[] coefficients = new double[6];
		// Six filter coefficients: [0] to [2] weight the inputs, [4] and [5] weight the past
		// outputs, and [3] divides the sum, as the recursion below uses them.
		coefficients = IECFilterHelper.get_Butterworth_Coef(samplesPerCycle);
		// recordNumber is one-based while GetRecord takes a zero-based index, and the loop stops
		// before recordNumber reaches recordAmount.
		while (recordNumber < recordAmount)
		{
			RMSRecord record = TheDataSource.GetRecord(recordNumber - 1, WantWaveforms: true);
			float[] src = record.ReadWaveVoltage(channelInfo.Channel, vScale, true);
			ppsCounters[0] = record.getPPScounter();
			ppsCounters[1] = record.getPPScounter_prev();
			double sampleTicks;
			// When the previous counter is larger than the current one, the fixed span is added
			// before taking the difference. The divisor is integer arithmetic: 256 samples per
			// cycle and 12 cycles per record give 128 * 12 / 12 = 128.
			if (ppsCounters[1] > ppsCounters[0])
			{
				sampleTicks = (133333333.33333334 + ppsCounters[0] - ppsCounters[1]) / (samplesPerCycle / 2 * cyclesPerRecord / 12);
			}
			else
			{
				sampleTicks = (long)(ppsCounters[0] - ppsCounters[1]) / (samplesPerCycle / 2 * cyclesPerRecord / 12);
			}
			float[] input;
			// Prepending the previous record's last two raw samples gives the filter its x[i-1]
			// and x[i-2] history across the record boundary. The first record has no history and
			// starts filtering at index 2.
			if (prevWaveTail == null)
			{
				input = new float[src.Length];
				Array.Copy(src, 0, input, 0, src.Length);
			}
			else
			{
				input = new float[prevWaveTail.Length + src.Length];
				Array.Copy(prevWaveTail, 0, input, 0, prevWaveTail.Length);
				Array.Copy(src, 0, input, prevWaveTail.Length, src.Length);
			}
			float[] filtered;
			// The output buffer likewise begins with the two previous outputs. filteredOffset (0
			// or 2) extends the loop so it still produces samplesPerRecord new values.
			if (prevFilteredTail == null)
			{
				filtered = new float[samplesPerRecord];
				filteredOffset = 0;
			}
			else
			{
				filtered = new float[prevFilteredTail.Length + samplesPerRecord];
				Array.Copy(prevFilteredTail, 0, filtered, 0, prevFilteredTail.Length);
				filteredOffset = prevFilteredTail.Length;
			}
			// Second-order recursion y[i] = (b0 x[i] + b1 x[i-1] + b2 x[i-2] - a1 y[i-1] - a2
			// y[i-2]) / a0. Indices 0 and 1 are never written: on the first record they stay zero,
			// and later they hold the carried tail.
			for (int i = 2; i < samplesPerRecord + filteredOffset; i++)
			{
				double value = (coefficients[0] * (double)input[i] + coefficients[1] * (double)input[i - 1] + coefficients[2] * (double)input[i - 2] - coefficients[4] * (double)filtered[i - 1] - coefficients[5] * (double)filtered[i - 2]) / coefficients[3];
				filtered[i] = (float)value;
			}
			// shifted delays the filtered signal by one sample. After the first record, its first
			// element is the last element of the previous shifted buffer and the rest is filtered
			// without its final value.
			if (prevFilteredTail == null)
			{
				shifted = new float[filtered.Length];
				Array.Copy(filtered, 0, shifted, 0, filtered.Length);
			}
			else
			{
				float lastShifted = shifted[shifted.Length - 1];
				shifted = new float[filtered.Length];
				shifted[0] = lastShifted;
				Array.Copy(filtered, 0, shifted, 1, filtered.Length - 1);
			}
			List<int> crossingList = new List<int>();
			// Crossings carried from the previous record were rebased to negative positions, so
			// placing them first lets the RMS loop measure cycles that span the record boundary.
			if (prevCrossings != null)
			{
				crossingList.Add(prevCrossings[0]);
				crossingList.Add(prevCrossings[1]);
			}
			int firstSample;
			// The first record starts its crossing scan later, past the samples computed from the
			// zero history.
			if (recordNumber == 1)
			{
				firstSample = 6;
			}
			else
			{
				firstSample = 1;
			}
			for (int j = firstSample; j < samplesPerRecord; j++)
			{
				// A crossing is a sign change in either direction, with zero counting on either
				// side. The stored position is j - 1, the sample before the change. crossingCount
				// counts only this record's crossings, not the two carried ones.
				if ((shifted[j - 1] <= 0f && shifted[j] > 0f) || (shifted[j - 1] >= 0f && shifted[j] < 0f))
				{
					crossingCount++;
					crossingList.Add(j - 1);
				}
			}
			crossings = crossingList.ToArray();
			// With fewer than three crossings there is no full cycle to measure. The record is
			// instead judged by the absolute mean of its raw samples, and at most one state change
			// is applied for the whole record.
			if (crossingCount < 3)
			{
				float sum = 0f;
				for (int k = 0; k < samplesPerRecord; k++)
				{
					sum += src[k];
				}
				float level = Math.Abs(sum / (float)samplesPerRecord);
				// A start appends the record, start sample 1 and a tick value. An end appends the
				// extreme, percent, record, last sample index and the raw counter, completing the
				// eight-value group.
				if (!swellActive && level > swellThreshold)
				{
					swellActive = true;
					eventCount++;
					maxSwell = level;
					events.Add(recordNumber);
					events.Add(1f);
					// Steps back from the record's counter by the sample count times the ticks per
					// sample. A negative result is brought back into range by adding the fixed
					// span.
					int ticks = (int)(ppsCounters[0] - (samplesPerRecord - 1) * sampleTicks);
					if (ticks < 0)
					{
						ticks += 133333333;
					}
					events.Add(ticks);
				}
				else if (!dipActive && level < dipThreshold)
				{
					dipActive = true;
					eventCount++;
					minDip = level;
					events.Add(recordNumber);
					events.Add(1f);
					int ticks = (int)(ppsCounters[0] - (samplesPerRecord - 1) * sampleTicks);
					if (ticks < 0)
					{
						ticks += 133333333;
					}
					events.Add(ticks);
				}
				else if (dipActive && level > dipThreshold + hysteresis)
				{
					dipActive = false;
					events.Add(minDip);
					// Dip depth is measured below nominal: a minimum of 96 against 120 gives (120
					// - 96) / 120 * 100 = 20.
					events.Add((maxPosChange - minDip) / maxPosChange * 100f);
					events.Add(recordNumber);
					events.Add((float)(samplesPerRecord - 1));
					events.Add((float)ppsCounters[0]);
				}
				else if (swellActive && level < swellThreshold - hysteresis)
				{
					swellActive = false;
					events.Add(maxSwell);
					// Swell size is measured above nominal: a maximum of 132 against 120 gives
					// (132 - 120) / 120 * 100 = 10.
					events.Add((maxSwell - maxPosChange) / maxPosChange * 100f);
					events.Add(recordNumber);
					events.Add((float)(samplesPerRecord - 1));
					events.Add((float)ppsCounters[0]);
				}
				else if (dipActive && level < minDip)
				{
					minDip = level;
				}
				else if (swellActive && level > maxSwell)
				{
					maxSwell = level;
				}
				// Only the filter tails survive a record judged this way. Dropping the energy tail
				// and the crossings makes the next record start its cycle measurements fresh. The
				// continue also skips the cancellation check and the progress report for this
				// record.
				prevWaveTail = new float[2];
				prevFilteredTail = new float[2];
				Array.Copy(src, src.Length - 2, prevWaveTail, 0, 2);
				Array.Copy(shifted, shifted.Length - 2, prevFilteredTail, 0, 2);
				prevEnergyTail = null;
				prevCrossings = null;
				crossingCount = 0;
				recordNumber++;
				continue;
			}
			// energy holds one entry per half cycle, from crossing to crossing. When the previous
			// record measured cycles, its last two half-cycle energies come first, and the second
			// of them is still partial.
			int energyOffset = 0;
			float[] energy;
			if (prevEnergyTail == null)
			{
				energy = new float[crossingCount];
			}
			else
			{
				energy = new float[prevEnergyTail.Length + crossingCount];
				Array.Copy(prevEnergyTail, 0, energy, 0, prevEnergyTail.Length);
				energyOffset = prevEnergyTail.Length;
			}
			// Adds this record's samples before its first new crossing to the carried partial half
			// cycle in energy[1], completing the half cycle that straddles the boundary.
			if (recordNumber != 1 && crossings.Length > 2)
			{
				for (int s = 0; s < crossings[2] - 1; s++)
				{
					energy[1] += src[s] * src[s];
				}
			}
			// Each new half cycle sums the squared raw samples between consecutive crossings.
			// Position -1 means the sample just before this record, taken from the carried raw
			// tail.
			for (int segment = 0; segment < crossingCount - 1; segment++)
			{
				energy[segment + energyOffset] = 0f;
				for (int s = crossings[segment + energyOffset] - 1; s < crossings[segment + 1 + energyOffset] - 1; s++)
				{
					if (s == -1)
					{
						energy[segment + energyOffset] += prevWaveTail[1] * prevWaveTail[1];
					}
					else
					{
						energy[segment + energyOffset] += src[s] * src[s];
					}
				}
			}
			// The last entry runs from the last crossing to the end of the record and is carried
			// forward as the next record's partial half cycle.
			energy[crossingCount + energyOffset - 1] = 0f;
			for (int s = crossings[crossingCount + energyOffset - 1] - 1; s < samplesPerRecord; s++)
			{
				energy[crossingCount + energyOffset - 1] += src[s] * src[s];
			}
			// RMS is taken over each pair of adjacent half cycles, one full cycle, sliding by half
			// a cycle. Indexing energy by p without the offset starts at the carried entries, so
			// the first cycles straddle the boundary. With carried crossings at -70 and -6 and a
			// new one at 58, the first span is 58 - (-70) = 128 samples.
			for (int p = 0; p < crossingCount - 2; p++)
			{
				rms = (float)Math.Sqrt((energy[p] + energy[p + 1]) / (float)(crossings[p + 2] - crossings[p]));
				// Ends are tested before starts in a separate chain, so one cycle can close an
				// event and open another. A swell only starts when its threshold is above zero.
				if (swellActive && rms < swellThreshold - hysteresis)
				{
					swellActive = false;
					events.Add(maxSwell);
					events.Add((maxSwell - maxPosChange) / maxPosChange * 100f);
					events.Add(recordNumber);
					events.Add((float)(crossings[p + energyOffset] - 1));
					int ticks = (int)(ppsCounters[0] - (samplesPerRecord - crossings[p + energyOffset]) * sampleTicks);
					if (ticks < 0)
					{
						ticks += 133333333;
					}
					events.Add(ticks);
				}
				else if (dipActive && rms > dipThreshold + hysteresis)
				{
					dipActive = false;
					events.Add(minDip);
					events.Add((maxPosChange - minDip) / maxPosChange * 100f);
					events.Add(recordNumber);
					events.Add((float)(crossings[p + energyOffset] - 1));
					int ticks = (int)(ppsCounters[0] - (samplesPerRecord - crossings[p + energyOffset + 2]) * sampleTicks);
					if (ticks < 0)
					{
						ticks += 133333333;
					}
					events.Add(ticks);
				}
				if (!swellActive && rms > swellThreshold && swellThreshold > 0f)
				{
					swellActive = true;
					eventCount++;
					maxSwell = rms;
					events.Add(recordNumber);
					events.Add(crossings[p + energyOffset]);
					int ticks = (int)(ppsCounters[0] - (samplesPerRecord - crossings[p + energyOffset]) * sampleTicks);
					if (ticks < 0)
					{
						ticks += 133333333;
					}
					events.Add(ticks);
				}
				else if (!dipActive && rms < dipThreshold)
				{
					dipActive = true;
					eventCount++;
					minDip = rms;
					events.Add(recordNumber);
					events.Add(crossings[p + energyOffset]);
					int ticks = (int)(ppsCounters[0] - (samplesPerRecord - crossings[p + energyOffset]) * sampleTicks);
					if (ticks < 0)
					{
						ticks += 133333333;
					}
					events.Add(ticks);
				}
				else if (swellActive && rms > maxSwell)
				{
					maxSwell = rms;
				}
				else if (dipActive && rms < minDip)
				{
					minDip = rms;
				}
			}
			// Carries two values of each series into the next record. Crossings are rebased by
			// subtracting samplesPerRecord, so with 3072 samples per record a crossing at 3000
			// becomes -72.
			prevWaveTail = new float[2];
			prevFilteredTail = new float[2];
			prevEnergyTail = new float[2];
			prevCrossings = new int[2];
			Array.Copy(src, src.Length - 2, prevWaveTail, 0, 2);
			Array.Copy(shifted, shifted.Length - 2, prevFilteredTail, 0, 2);
			Array.Copy(energy, energy.Length - 2, prevEnergyTail, 0, 2);
			Array.Copy(crossings, crossings.Length - 2, prevCrossings, 0, 2);
			prevCrossings[0] -= samplesPerRecord;
			prevCrossings[1] -= samplesPerRecord;
			crossingCount = 0;
			recordNumber++;
			if (pf.Cancelled)
			{
				return null;
			}
			// Per-channel detection fills the first half of the progress range, channel after
			// channel; merging reports the second half.
			double progress = (double)(Convert.ToInt32(chanNum - 1) * recordAmount + recordNumber) / (double)Convert.ToInt32(totalChanNum * recordAmount);
			pf.ReportSpecific(progress * 0.5, IECFunctions.ActionType.ComputingFlags);
		}
		// Closes an event still open after the last record, ending it at recordAmount and the last
		// sample. The dip is checked first.
		if (dipActive)
		{
			events.Add(minDip);
			events.Add((maxPosChange - minDip) / maxPosChange * 100f);
			events.Add(recordAmount);
			events.Add((float)(samplesPerRecord - 1));
			events.Add((float)ppsCounters[0]);
		}
		else if (swellActive)
		{
			events.Add(maxSwell);
			events.Add((maxSwell - maxPosChange) / maxPosChange * 100f);
			events.Add(recordAmount);
			events.Add((float)(samplesPerRecord - 1));
			events.Add((float)ppsCounters[0]);
		}
		result = events.ToArray();
		events.Clear();
		return result;
	}

	/// <summary>
	/// Picks the combined extreme among channels whose start entry is set (not -1). If the first
	/// such value is above Udin, the maximum is returned; otherwise the minimum. With Udin 120 and
	/// values 96 and 102 it returns 96, and with no channel set it returns -999.
	/// </summary>
	private static float Determine_Min_Max_RMS_Flags(float Udin, float[] event_stat_indices, float[] maxmin_Vrms)
	{
		List<float> values = new List<float>();
		if (event_stat_indices[0] != -1f)
		{
			values.Add(maxmin_Vrms[0]);
		}
		if (event_stat_indices[1] != -1f)
		{
			values.Add(maxmin_Vrms[1]);
		}
		if (event_stat_indices[2] != -1f)
		{
			values.Add(maxmin_Vrms[2]);
		}
		float[] valueArray = values.ToArray();
		if (valueArray.Length != 0)
		{
			if (valueArray[0] > Udin)
			{
				return valueArray.Max();
			}
			return valueArray.Min();
		}
		return -999f;
	}

	private static void Compute_IEC_Flag_Duration(IECDataSource TheDataSource, float[] master_event_tracker)
	{
		int vAmount = TheDataSource.GetVAmount();
		float vScale = TheDataSource.GetVScale();
		int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
		int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
		int recordAmount = TheDataSource.GetRecordAmount();
		uint[] ppsCounters = new uint[2];
		for (int i = 0; i < master_event_tracker.Length / 8; i++)
		{
			int startRecord = (int)master_event_tracker[i * 8];
			int startSample = (int)master_event_tracker[i * 8 + 1];
			int endRecord = (int)master_event_tracker[i * 8 + 5];
			int endSample = (int)master_event_tracker[i * 8 + 6];
			RMSRecord record = TheDataSource.GetRecord(startRecord - 1, WantWaveforms: false);
			DateTime time = TheDataSource.RecordTimes[startRecord - 1].Time;
			ppsCounters[0] = record.getPPScounter();
			ppsCounters[1] = record.getPPScounter_prev();
			double startSampleTicks;
			if (ppsCounters[1] > ppsCounters[0])
			{
				startSampleTicks = (133333333.33333334 + ppsCounters[0] - ppsCounters[1]) / (samplesPerCycle / 2 * cyclesPerRecord / 12);
			}
			else
			{
				startSampleTicks = (long)(ppsCounters[0] - ppsCounters[1]) / (samplesPerCycle / 2 * cyclesPerRecord / 12);
			}
			_ = (ppsCounters[0] - startSampleTicks * (samplesPerCycle * cyclesPerRecord - startSample)) * 7.5E-09;
			RMSRecord record2 = TheDataSource.GetRecord(endRecord - 1, WantWaveforms: false);
			DateTime time2 = TheDataSource.RecordTimes[endRecord - 1].Time;
			ppsCounters[0] = record2.getPPScounter();
			ppsCounters[1] = record2.getPPScounter_prev();
			double endSampleTicks;
			if (ppsCounters[1] > ppsCounters[0])
			{
				endSampleTicks = (133333333.33333334 + ppsCounters[0] - ppsCounters[1]) / (samplesPerCycle / 2 * cyclesPerRecord / 12);
			}
			else
			{
				endSampleTicks = (long)(ppsCounters[0] - ppsCounters[1]) / (samplesPerCycle / 2 * cyclesPerRecord / 12);
			}
			_ = (ppsCounters[0] - endSampleTicks * (samplesPerCycle * cyclesPerRecord - endSample)) * 7.5E-09;
			_ = (double)((time2.Year - time.Year) * 365 * 24 * 3600) + (double)((time2.DayOfYear - time.DayOfYear) * 24 * 3600) + (time2.Hour - time.Hour) * 3600 + (time2.Minute - time.Minute) * 60 + (time2.Second - time.Second) + (time2.Millisecond - time.Millisecond) / 1000;
		}
	}

	/// <summary>
	/// Walks the records once, in time order, to merge the channels' event groups into combined
	/// events and to build five lists of record numbers. A combined event starts when any channel
	/// becomes active and ends when none is, and is written as eight values in the same order as
	/// the channel groups. Records holding a channel start or end are stepped sample by sample;
	/// other records jump from one interval boundary to the next.
	/// </summary>
	private static float[] Merge_Event_Tracker(IECDataSource TheDataSource, List<float[]> EventTracker_List, float[] flag_settings, int[] UTC10MinTicks, int[] tenSec_Array, Forms.IEC.IECProgressForm pf, ref int[] Flag10SecRecord_Array, ref int[] Flag12Record_Array, ref int[] Flag180Record_Array, ref int[] Flag10MinRecord_Array, ref int[] FlagTwoHourRecord_Array)
	{
		int vAmount = TheDataSource.GetVAmount();
		float vScale = TheDataSource.GetVScale();
		int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
		int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
		int recordAmount = TheDataSource.GetRecordAmount();
		float[] eventStarts = new float[3];
		eventStarts[0] = (eventStarts[1] = (eventStarts[2] = -1f));
		List<float> merged = new List<float>();
		int channelCount = EventTracker_List.Count;
		float startTicks = 0f;
		float endTicks = 0f;
		float nominal = 0f;
		float[] extremes = new float[channelCount];
		int cyclesPerInterval;
		// The aggregation interval is 10 cycles below 55 and 12 cycles otherwise. Fifteen
		// intervals make one 150- or 180-cycle block.
		if (TheDataSource.GetFrequency() < 55)
		{
			cyclesPerInterval = 10;
		}
		else
		{
			cyclesPerInterval = 12;
		}
		int tenMinIndex = 0;
		int tenSecIndex = 0;
		int intervalCount = 0;
		int tenMinCount = 0;
		int carriedIntervalCount = 0;
		int samplesPerInterval = samplesPerCycle * cyclesPerInterval;
		int nextIntervalSample = 0 + samplesPerInterval;
		int samplesPerRecord = samplesPerCycle * cyclesPerRecord;
		int lastTenSecRecord = 0;
		int next180Start = 0;
		int lastTenMinRecord = 0;
		int twoHourStart = 0;
		List<int> flags10Sec = new List<int>();
		List<int> flags12Cycle = new List<int>();
		List<int> flags180Cycle = new List<int>();
		List<int> flags10Min = new List<int>();
		List<int> flags2Hour = new List<int>();
		bool in180Cycle = false;
		bool in10Min = false;
		bool intervalCarried = false;
		bool event180Spanned = false;
		bool in10Sec = false;
		bool twoHourPending = false;
		bool inTwoHour = false;
		bool intervalWrapped = false;
		// The nominal level for percent deviation comes from the same slot the detector treats as
		// nominal.
		if (flag_settings[0] == 0f)
		{
			nominal = flag_settings[1];
		}
		else if (flag_settings[0] == 1f)
		{
			nominal = flag_settings[5];
		}
		float[] trackerA;
		float[] trackerB;
		float[] trackerC;
		// Only one to three channels are merged. Any other count leaves all trackers empty, so no
		// combined events are produced.
		switch (channelCount)
		{
		case 1:
			trackerA = EventTracker_List[0];
			trackerB = new float[0];
			trackerC = new float[0];
			break;
		case 2:
			trackerA = EventTracker_List[0];
			trackerB = EventTracker_List[1];
			trackerC = new float[0];
			break;
		case 3:
			trackerA = EventTracker_List[0];
			trackerB = EventTracker_List[1];
			trackerC = EventTracker_List[2];
			break;
		default:
			trackerA = new float[0];
			trackerB = new float[0];
			trackerC = new float[0];
			break;
		}
		// Start and end cursors move independently through each tracker, because a group's start
		// and end can lie in different records.
		int eventCountA = trackerA.Length / 8;
		int eventCountB = trackerB.Length / 8;
		int eventCountC = trackerC.Length / 8;
		bool markerPending = false;
		bool eventActive = false;
		bool activeA = false;
		bool activeB = false;
		bool activeC = false;
		bool allEnded = true;
		int recordIndex = 1;
		int sampleIndex = 0;
		int startIndexA = 0;
		int startIndexB = 0;
		int startIndexC = 0;
		int endIndexA = 0;
		int endIndexB = 0;
		int endIndexC = 0;
		while (recordIndex <= recordAmount)
		{
			float startSampleA, startSampleB, startSampleC, endSampleA, endSampleB, endSampleC;
			startSampleA = startSampleB = startSampleC = endSampleA = endSampleB = endSampleC = -1f;
			// Loads this record's markers: the sample where a channel's next event starts or ends,
			// or -1 if none falls here. Any marker switches the inner loop to sample-by-sample
			// stepping.
			if (startIndexA < eventCountA && recordIndex == trackerA[startIndexA * 8])
			{
				markerPending = true;
				startSampleA = trackerA[startIndexA * 8 + 1];
				startIndexA++;
			}
			if (startIndexB < eventCountB && recordIndex == trackerB[startIndexB * 8])
			{
				markerPending = true;
				startSampleB = trackerB[startIndexB * 8 + 1];
				startIndexB++;
			}
			if (startIndexC < eventCountC && recordIndex == trackerC[startIndexC * 8])
			{
				markerPending = true;
				startSampleC = trackerC[startIndexC * 8 + 1];
				startIndexC++;
			}
			if (endIndexA < eventCountA && recordIndex == trackerA[endIndexA * 8 + 5])
			{
				markerPending = true;
				endSampleA = trackerA[endIndexA * 8 + 6];
				endIndexA++;
			}
			if (endIndexB < eventCountB && recordIndex == trackerB[endIndexB * 8 + 5])
			{
				markerPending = true;
				endSampleB = trackerB[endIndexB * 8 + 6];
				endIndexB++;
			}
			if (endIndexC < eventCountC && recordIndex == trackerC[endIndexC * 8 + 5])
			{
				markerPending = true;
				endSampleC = trackerC[endIndexC * 8 + 6];
				endIndexC++;
			}
			// The inner loop exits via break only when the record advances. A 10-minute resync can
			// move recordIndex inside it, however.
			while (sampleIndex < samplesPerRecord)
			{
				bool recordAdvanced = false;
				if (markerPending)
				{
					int changes = 0;
					// Markers are compared against the integer sample position, so -1 never
					// matches and absent channels are ignored. When several channels start on one
					// sample, the last channel's ticks are kept.
					if (sampleIndex == startSampleA)
					{
						activeA = true;
						eventStarts[0] = startSampleA;
						extremes[0] = trackerA[(startIndexA - 1) * 8 + 3];
						startTicks = trackerA[(startIndexA - 1) * 8 + 2];
					}
					if (sampleIndex == startSampleB)
					{
						activeB = true;
						eventStarts[1] = startSampleB;
						extremes[1] = trackerB[(startIndexB - 1) * 8 + 3];
						startTicks = trackerB[(startIndexB - 1) * 8 + 2];
					}
					if (sampleIndex == startSampleC)
					{
						activeC = true;
						eventStarts[2] = startSampleC;
						extremes[2] = trackerC[(startIndexC - 1) * 8 + 3];
						startTicks = trackerC[(startIndexC - 1) * 8 + 2];
					}
					if (sampleIndex == endSampleA)
					{
						activeA = false;
						endTicks = trackerA[(endIndexA - 1) * 8 + 7];
					}
					if (sampleIndex == endSampleB)
					{
						activeB = false;
						endTicks = trackerB[(endIndexB - 1) * 8 + 7];
					}
					if (sampleIndex == endSampleC)
					{
						activeC = false;
						endTicks = trackerC[(endIndexC - 1) * 8 + 7];
					}
					// started and allEnded exclude each other, so one sample opens or closes at
					// most one combined event.
					bool started = !eventActive && (activeA || activeB || activeC);
					allEnded = eventActive && !activeA && !activeB && !activeC;
					if (started)
					{
						eventActive = true;
						merged.Add(recordIndex);
						merged.Add(sampleIndex);
						merged.Add(startTicks);
						// When the next interval boundary lies in the following record, the
						// 12-cycle flag points at recordIndex + 1.
						if (intervalWrapped)
						{
							flags12Cycle.Add(recordIndex + 1);
						}
						else
						{
							flags12Cycle.Add(recordIndex);
						}
						// The 10-minute, 180-cycle and 10-second lists receive the start record of
						// the window in progress, and the matching end is added at a later
						// boundary. The 2-hour flag is only marked pending here and opens at a
						// later 10-minute boundary.
						if (!in10Min && lastTenMinRecord != 0 && UTC10MinTicks[tenMinIndex] < recordAmount)
						{
							flags10Min.Add(lastTenMinRecord);
							in10Min = true;
						}
						if (!in180Cycle)
						{
							flags180Cycle.Add(next180Start);
							in180Cycle = true;
						}
						if (!in10Sec && lastTenSecRecord != 0 && tenSec_Array[tenSecIndex] < recordAmount)
						{
							flags10Sec.Add(lastTenSecRecord);
							in10Sec = true;
						}
						if (!twoHourPending && twoHourStart != 0)
						{
							twoHourPending = true;
						}
						changes++;
					}
					else if (allEnded)
					{
						eventActive = false;
						// The combined extreme uses only channels that started within this
						// combined event, and both marker arrays are then reset. Percent is the
						// absolute deviation, so 96 and 144 against 120 both give 20.
						float extreme = Determine_Min_Max_RMS_Flags(nominal, eventStarts, extremes);
						eventStarts[0] = (eventStarts[1] = (eventStarts[2] = -1f));
						merged.Add(extreme);
						merged.Add(Math.Abs(extreme - nominal) / nominal * 100f);
						Array.Clear(extremes, 0, extremes.Length);
						merged.Add(recordIndex);
						merged.Add(sampleIndex);
						merged.Add(endTicks);
						if (intervalWrapped)
						{
							if (recordIndex == recordAmount)
							{
								flags12Cycle.Add(recordIndex);
							}
							else
							{
								flags12Cycle.Add(recordIndex + 1);
							}
						}
						else
						{
							flags12Cycle.Add(recordIndex);
						}
						changes++;
					}
					if (eventActive && intervalCarried && !event180Spanned)
					{
						event180Spanned = true;
					}
					sampleIndex++;
					// A 10-second boundary (record and sample pairs in tenSec_Array) is passed
					// once this record reaches its sample or a later record is reached. Reading
					// tenSec_Array[tenSecIndex + 2] needs a further pair after the current one.
					if ((recordIndex == tenSec_Array[tenSecIndex] && sampleIndex >= tenSec_Array[tenSecIndex + 1]) || recordIndex > tenSec_Array[tenSecIndex])
					{
						if (recordIndex != recordAmount)
						{
							if (lastTenSecRecord == 0 && eventActive && tenSec_Array[tenSecIndex + 2] != recordAmount)
							{
								flags10Sec.Add(recordIndex);
								in10Sec = true;
							}
							else if (in10Sec && !eventActive)
							{
								flags10Sec.Add(recordIndex - 1);
								in10Sec = false;
							}
							else if (in10Sec && tenSec_Array[tenSecIndex + 2] == recordAmount)
							{
								flags10Sec.Add(recordIndex - 1);
							}
							lastTenSecRecord = tenSec_Array[tenSecIndex];
							tenSecIndex += 2;
						}
					}
					// Each interval boundary advances the 180-cycle block count. After 15
					// intervals the block closes its flag if no event is active.
					if (sampleIndex == nextIntervalSample)
					{
						intervalCount++;
						if (carriedIntervalCount != 0)
						{
							carriedIntervalCount++;
						}
						if (intervalCount == 15)
						{
							if (in180Cycle && !eventActive)
							{
								flags180Cycle.Add(recordIndex);
								in180Cycle = false;
							}
							intervalCount = 0;
							next180Start = recordIndex + 1;
							if (event180Spanned)
							{
								event180Spanned = false;
							}
						}
						else if (carriedIntervalCount == 15)
						{
							if (in180Cycle && !eventActive && !event180Spanned)
							{
								flags180Cycle.Add(recordIndex);
								next180Start = lastTenMinRecord;
								in180Cycle = false;
							}
							carriedIntervalCount = 0;
						}
						// Passing a 10-minute boundary (record and sample pairs in UTC10MinTicks)
						// updates the 10-minute and 2-hour flags. It then realigns the walk to
						// that boundary so the interval grid restarts there.
						if ((recordIndex == UTC10MinTicks[tenMinIndex] && sampleIndex > UTC10MinTicks[tenMinIndex + 1]) || recordIndex > UTC10MinTicks[tenMinIndex])
						{
							if (recordIndex < recordAmount)
							{
								if (lastTenMinRecord == 0 && eventActive && UTC10MinTicks[tenMinIndex + 2] != recordAmount)
								{
									flags10Min.Add(recordIndex);
									in10Min = true;
								}
								else if (in10Min && !eventActive)
								{
									flags10Min.Add(recordIndex);
									in10Min = false;
								}
								else if (in10Min && UTC10MinTicks[tenMinIndex + 2] == recordAmount)
								{
									flags10Min.Add(recordIndex);
								}
								if (twoHourStart == 0)
								{
									twoHourStart = UTC10MinTicks[tenMinIndex] + 1;
								}
								else if (twoHourPending && !inTwoHour && tenMinIndex + 24 < UTC10MinTicks.Length - 3)
								{
									flags2Hour.Add(twoHourStart);
									inTwoHour = true;
								}
								if (twoHourStart != 0 && tenMinCount < 12)
								{
									tenMinCount++;
								}
								// Twelve 10-minute boundaries make one 2-hour window. The next
								// window starts at the record after this boundary.
								if (tenMinCount == 12)
								{
									if (inTwoHour && (!eventActive || tenMinIndex + 24 > UTC10MinTicks.Length - 3))
									{
										flags2Hour.Add(UTC10MinTicks[tenMinIndex]);
										inTwoHour = false;
										twoHourPending = false;
									}
									twoHourStart = UTC10MinTicks[tenMinIndex] + 1;
									tenMinCount = 0;
								}
								lastTenMinRecord = UTC10MinTicks[tenMinIndex];
								tenMinIndex += 2;
								// Jumps to the boundary's own record and sample. The intervals
								// counted so far move to carriedIntervalCount, and intervalCount
								// restarts from the boundary.
								sampleIndex = UTC10MinTicks[tenMinIndex - 1];
								recordIndex = lastTenMinRecord;
								carriedIntervalCount = intervalCount;
								if (carriedIntervalCount != 0)
								{
									intervalCarried = true;
								}
								intervalCount = 0;
							}
						}
						// A boundary past the record end is rebased into the next record. With
						// 3072 samples per record and per interval, the boundary after sample 100
						// is 3172, stored as 100 with intervalWrapped set.
						nextIntervalSample = sampleIndex + cyclesPerInterval * samplesPerCycle;
						if (nextIntervalSample > samplesPerRecord)
						{
							nextIntervalSample -= samplesPerRecord;
							intervalWrapped = true;
						}
					}
					if (changes == 2)
					{
						markerPending = false;
						break;
					}
					// Reaching the record end resets the sample position and the wrap flag, and
					// returns to the outer loop to load the next record's markers.
					if (sampleIndex == samplesPerRecord)
					{
						sampleIndex = 0;
						intervalWrapped = false;
						recordIndex++;
						recordAdvanced = true;
					}
				}
				else
				{
					// Without markers the walk jumps straight to the next interval boundary,
					// applying the same block, 10-second and 10-minute checks as the
					// sample-by-sample branch.
					sampleIndex = nextIntervalSample;
					intervalCount++;
					if (carriedIntervalCount != 0)
					{
						carriedIntervalCount++;
					}
					if (intervalCount == 15)
					{
						if (in180Cycle && !eventActive)
						{
							flags180Cycle.Add(recordIndex);
							in180Cycle = false;
						}
						intervalCount = 0;
						next180Start = recordIndex + 1;
						if (event180Spanned)
						{
							event180Spanned = false;
						}
					}
					else if (carriedIntervalCount == 15)
					{
						if (in180Cycle && !eventActive && !event180Spanned)
						{
							flags180Cycle.Add(recordIndex);
							next180Start = lastTenMinRecord;
							in180Cycle = false;
						}
						carriedIntervalCount = 0;
					}
					if ((recordIndex == tenSec_Array[tenSecIndex] && sampleIndex >= tenSec_Array[tenSecIndex + 1]) || recordIndex > tenSec_Array[tenSecIndex])
					{
						if (recordIndex != recordAmount)
						{
							if (lastTenSecRecord == 0 && eventActive && tenSec_Array[tenSecIndex + 2] != recordAmount)
							{
								flags10Sec.Add(recordIndex);
								in10Sec = true;
							}
							else if (in10Sec && !eventActive)
							{
								flags10Sec.Add(recordIndex - 1);
								in10Sec = false;
							}
							else if (in10Sec && tenSec_Array[tenSecIndex + 2] == recordAmount)
							{
								flags10Sec.Add(recordIndex - 1);
							}
							lastTenSecRecord = tenSec_Array[tenSecIndex];
							tenSecIndex += 2;
						}
					}
					if ((recordIndex == UTC10MinTicks[tenMinIndex] && sampleIndex > UTC10MinTicks[tenMinIndex + 1]) || recordIndex > UTC10MinTicks[tenMinIndex])
					{
						if (recordIndex < recordAmount)
						{
							if (lastTenMinRecord == 0 && eventActive && UTC10MinTicks[tenMinIndex + 2] != recordAmount)
							{
								flags10Min.Add(recordIndex);
								in10Min = true;
							}
							else if (in10Min && !eventActive)
							{
								flags10Min.Add(recordIndex);
								in10Min = false;
							}
							else if (in10Min && UTC10MinTicks[tenMinIndex + 2] == recordAmount)
							{
								flags10Min.Add(recordIndex);
							}
							if (twoHourStart == 0)
							{
								twoHourStart = UTC10MinTicks[tenMinIndex] + 1;
							}
							else if (twoHourPending && !inTwoHour && tenMinIndex + 24 < UTC10MinTicks.Length - 3)
							{
								flags2Hour.Add(twoHourStart);
								inTwoHour = true;
								twoHourPending = false;
							}
							if (twoHourStart != 0 && tenMinCount < 12)
							{
								tenMinCount++;
							}
							if (tenMinCount == 12)
							{
								if (inTwoHour && (!eventActive || tenMinIndex + 24 > UTC10MinTicks.Length - 3))
								{
									flags2Hour.Add(UTC10MinTicks[tenMinIndex]);
									inTwoHour = false;
								}
								twoHourStart = UTC10MinTicks[tenMinIndex] + 1;
								tenMinCount = 0;
							}
							lastTenMinRecord = UTC10MinTicks[tenMinIndex];
							tenMinIndex += 2;
							sampleIndex = UTC10MinTicks[tenMinIndex - 1];
							recordIndex = lastTenMinRecord;
							carriedIntervalCount = intervalCount;
							if (carriedIntervalCount != 0)
							{
								intervalCarried = true;
							}
							intervalCount = 0;
						}
					}
					// Here a boundary past the record end moves to sample 0 of the next record.
					// With 3072 samples per record and per interval, starting at 0, each record
					// takes one jump.
					nextIntervalSample = sampleIndex + cyclesPerInterval * samplesPerCycle;
					if (nextIntervalSample > samplesPerRecord)
					{
						sampleIndex = 0;
						nextIntervalSample -= samplesPerRecord;
						recordIndex++;
						recordAdvanced = true;
					}
				}
				// Cancellation is checked and progress reported once per record, in the second
				// half of the progress range.
				if (recordAdvanced)
				{
					if (pf.Cancelled)
					{
						return null;
					}
					double progress = (double)recordIndex / (double)recordAmount;
					pf.ReportSpecific(progress * 0.5 + 0.5, IECFunctions.ActionType.MergingFlags);
					break;
				}
			}
		}
		// A combined event still open at the end is closed at the last sample of the record before
		// recordIndex, with -1 as its end ticks.
		if (eventActive)
		{
			float finalExtreme = Determine_Min_Max_RMS_Flags(nominal, eventStarts, extremes);
			merged.Add(finalExtreme);
			merged.Add(Math.Abs(finalExtreme - nominal) / nominal * 100f);
			merged.Add((float)(recordIndex - 1));
			merged.Add((float)(samplesPerRecord - 1));
			merged.Add(-1f);
			flags12Cycle.Add(recordAmount);
		}
		if (in180Cycle)
		{
			flags180Cycle.Add(recordAmount - 1);
		}
		// Each flag list is both returned through its ref argument and stored in Storage.
		Flag10SecRecord_Array = flags10Sec.ToArray();
		TheDataSource.Storage.SetFlagRecords10Sec(Flag10SecRecord_Array);
		Flag12Record_Array = flags12Cycle.ToArray();
		TheDataSource.Storage.SetFlagRecords12Cycle(Flag12Record_Array);
		Flag180Record_Array = flags180Cycle.ToArray();
		TheDataSource.Storage.SetFlagRecords180Cycle(Flag180Record_Array);
		Flag10MinRecord_Array = flags10Min.ToArray();
		TheDataSource.Storage.SetFlagRecords10Min(Flag10MinRecord_Array);
		FlagTwoHourRecord_Array = flags2Hour.ToArray();
		TheDataSource.Storage.SetFlagRecords2Hour(FlagTwoHourRecord_Array);
		float[] result = merged.ToArray();
		merged.Clear();
		Compute_IEC_Flag_Duration(TheDataSource, result);
		return result;
	}

	/// <summary>
	/// Runs the detector on voltage channels A, B and C (fewer if the source has fewer), then
	/// merges the results. Only flag_settings[0] == 0 is processed; any other value returns null
	/// and leaves the ref arrays untouched. The merged events and the per-channel lists go to
	/// Storage, and the merged array is returned.
	/// </summary>
	public static float[] Calculate(IECDataSource TheDataSource, float[] flag_settings, int[] UTC10MinTicks, int[] tenSec_Array, Forms.IEC.IECProgressForm pf, ref int[] Flag10SecRecord_Array, ref int[] Flag12Record_Array, ref int[] Flag180Record_Array, ref int[] Flag10MinRecord_Array, ref int[] FlagTwoHourRecord_Array)
	{
		int vAmount = TheDataSource.GetVAmount();
		float[] flags = null;
		List<float[]> eventTrackers = new List<float[]>();
		if (flag_settings[0] == 0f)
		{
			int channelCount = Math.Min(vAmount, 3);
			ChannelInfo[] channels = new ChannelInfo[channelCount];
			channels[0] = new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.A);
			if (channelCount > 1)
			{
				channels[1] = new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.B);
				if (channelCount > 2)
				{
					channels[2] = new ChannelInfo(ChannelType.V, PQProFramework.Data.Info.Channel.C);
				}
			}
			int channelNumber = 0;
			foreach (ChannelInfo channelInfo in channels)
			{
				channelNumber++;
				flags = Get_ChannelFlags(TheDataSource, channelInfo, flag_settings, channelNumber, channelCount, pf);
				// A cancelled detector returns null, and checking the form here stops before that
				// null is added to the list.
				if (pf.Cancelled)
				{
					return null;
				}
				eventTrackers.Add(flags);
			}
			flags = Merge_Event_Tracker(TheDataSource, eventTrackers, flag_settings, UTC10MinTicks, tenSec_Array, pf, ref Flag10SecRecord_Array, ref Flag12Record_Array, ref Flag180Record_Array, ref Flag10MinRecord_Array, ref FlagTwoHourRecord_Array);
			if (pf.Cancelled)
			{
				return null;
			}
			// Storage receives the combined events and the per-channel lists only after a merge
			// that was not cancelled.
			TheDataSource.Storage.Set_Flag_Data_Combined(flags, 0f);
			TheDataSource.Storage.Set_Flag_Data_List(eventTrackers, 0f);
		}
		return flags;
	}
}
