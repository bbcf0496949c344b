/*
 * Computes voltage RMS for up to three phases from recorded waveforms and returns one flat float
 * array with three blocks per phase. Each record is read at no more than 128 samples per cycle and
 * split into windows of 10 cycles (below 55 Hz) or 12 cycles, and a window may continue into the
 * next record. Window RMS values are combined as root mean squares over groups of 15 windows and
 * over 10-minute intervals, whose boundaries arrive as record/sample pairs in UTC10MinTicks. At a
 * boundary the scan rewinds to the boundary record and restarts windows at its sample offset.
 */
using System;
using System.Linq;
using PowerView2.Files.IEC.Sources;
using PowerView2.Forms;
using PowerView2.Files.IEC.Helpers;
using PowerView2.Forms.IEC;
using PQProFramework.Mathematics;

namespace PowerView2.Files.IEC.Calculators
{
	public static class IECVMagnitudeCalculator
	{
		/// <summary>
		/// Calculates the voltage RMS values from the recordings (RMS for each 10/12 cycle segment, aggregated over 15 segments and over 10 minute intervals).
		/// </summary>
		/// <returns>A float array of RMS values.</returns>
        public static float[] Calculate(IECDataSource TheDataSource, int[] UTC10MinTicks, IECProgressForm pf)
		{
			int vAmount = TheDataSource.GetVAmount();
			float vScale = TheDataSource.GetVScale();
			int samplesPerCycle = TheDataSource.GetSamplesPerCycle();
			int cyclesPerRecord = TheDataSource.GetCyclesPerRecord();
			int numRecords = TheDataSource.GetRecordAmount();

			PowerView2.RMSRecords.RMSRecord TempBuffer;

			int VChannels = Math.Min(vAmount, 3);

			PowerView2.Framework.ChannelInfo[] VchArray = new PowerView2.Framework.ChannelInfo[VChannels];
			VchArray[0] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.A);
			if (VChannels > 1)
			{
				VchArray[1] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.B);
				if (VChannels > 2)
					VchArray[2] = new PowerView2.Framework.ChannelInfo(PowerView2.Framework.ChannelType.V, PQProFramework.Data.Info.Channel.C);
			}

			// Samples per cycle are capped at 128 through ReadDecimatedWaveVoltage; decimate_whole
			// is the resulting reduction factor, e.g. 512 per cycle gives 4.
			int NumSamplesForFilter = Math.Min(samplesPerCycle, 128);
			int frequency = TheDataSource.GetFrequency();
			int cyclesForPeriod;
			if (frequency < 55)
				cyclesForPeriod = 10;
			else
				cyclesForPeriod = 12;
			int SamplesPerFilterSecond = Convert.ToInt32(cyclesForPeriod* samplesPerCycle);
			int NumSamplesForRecord = samplesPerCycle * cyclesPerRecord;
			int decimate_whole = Math.Max(samplesPerCycle / NumSamplesForFilter, 1);
			// For phase c and N = numRecords, slots c*3N to c*3N+N-1 hold 10-minute values, the
			// next N per-window values and the last N 15-window values; all start at -999.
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

		float[] samples = new float[NumSamplesForRecord];
		float VRMSecond = 0, VRMSecond_10min = 0;
		float V10min = 0;
		double[] VMsq_10min = new double[VChannels];
		double[] VMsq_sec = new double[VChannels];
		double[] Vmsq_all = new double[VChannels];
		for (int i = 0; i < VChannels; i++)
		{
			VMsq_10min[i] = VMsq_sec[i] = Vmsq_all[i] = 0;
		}

		int RecordNum = 1;
		int decCount = 0;
		int Vcounter_10min = 0;
		int VLastRecord1s = 0;
		int VLastRecord10min = 0;
		// tick is the 1-based boundary record and dtick2 the sample offset inside it; the pairs
		// advance two entries at a time.
		int tick = 1;
		int VSegmentStart = 0;
		int vxOffset_top = 0;
		int VRecordCount = 0;
		int vxOffset_bot = 0;
		int tickIndex = 0;
		int dtick2 = UTC10MinTicks[tickIndex + 1];
		tick = UTC10MinTicks[tickIndex];
		bool end_of_data = false;
		bool PassedFirstTick = false;
		bool FilledSeconds = false;
		PowerView2.Framework.ChannelInfo tempChan;

		// end_of_data is set and cleared within the same boundary block, so it is false at every
		// loop test and the scan runs while RecordNum < numRecords.
		for (; RecordNum < numRecords && (!end_of_data || decCount != 0); RecordNum++)
		{
			TempBuffer = TheDataSource.GetRecord(RecordNum - 1, true);
			if (!end_of_data)
			{
				// A boundary is reached when this is the boundary record and the scan is past its
				// offset, or when the scan is beyond that record. It is acted on only once a
				// window has finished at or after the boundary record (FilledSeconds).
				if (((RecordNum == tick) && (VSegmentStart > dtick2))
						| (RecordNum > tick))
				{
					if (FilledSeconds)
					{
						end_of_data = true;
						for (int chanCount = 0; chanCount < VChannels; chanCount++)
						{
							VRMSecond_10min = (float)Math.Sqrt(VMsq_10min[chanCount] / Vcounter_10min);
							// The first interval is partial and is not written. Later intervals
							// fill records VLastRecord10min to RecordNum - 2 with the square root
							// of the mean of their squared window RMS values.
							if (PassedFirstTick)
							{
								for (int h = VLastRecord10min; h <= RecordNum - 2; h++)
								{
									data[h + numRecords * 3 * chanCount] = VRMSecond_10min;
								}
							}
						}
						FilledSeconds = false;
						PassedFirstTick = true;

						if (UTC10MinTicks.Length > tickIndex)
							VLastRecord10min = UTC10MinTicks[tickIndex];
						else
							VLastRecord10min = 0;

						// Rewind to the boundary record and begin the next window at its sample
						// offset. All sums and the 15-window count are cleared so groups never
						// span intervals.
						if (RecordNum > tick)
						{
							RecordNum = tick;
							TempBuffer = TheDataSource.GetRecord(RecordNum - 1, true);
						}

						VSegmentStart = dtick2;
						Vcounter_10min = 0;
						tickIndex += 2;
						dtick2 = UTC10MinTicks[tickIndex + 1];
						tick = UTC10MinTicks[tickIndex];
						VRecordCount = 0;
						end_of_data = false;

						for (int chanCount = 0; chanCount < VChannels; chanCount++)
						{
							VMsq_sec[chanCount] = 0;
							VMsq_10min[chanCount] = 0;
							Vmsq_all[chanCount] = 0;
						}
						decCount = 0;
					}
					else if (VRecordCount == 0)
					{
						VSegmentStart = 0;
					}
				}
				else
				{
					VSegmentStart = 0;
				}
			}
			else
			{
				VSegmentStart = 0;
			}
			vxOffset_bot = VSegmentStart;
			while (vxOffset_bot < NumSamplesForRecord)
			{
				if (VRecordCount != 0)
				{
					VSegmentStart = 0;
					vxOffset_top = VRecordCount;
					VRecordCount = 0;
				}
				else
				{
					// Window end in raw samples; if it passes the record end, VRecordCount keeps
					// how many samples the window still needs from the next record.
					vxOffset_top = VSegmentStart + SamplesPerFilterSecond;
					if (vxOffset_top > NumSamplesForRecord)
					{
						VRecordCount = vxOffset_top - NumSamplesForRecord;
						vxOffset_top = NumSamplesForRecord;
					}
					else
					{
						VRecordCount = 0;
					}
				}

				// Raw offsets are scaled to decimated indices, e.g. at 512 per cycle read as 128
				// an offset of 5120 becomes 1280.
				int decimatedTop = vxOffset_top * NumSamplesForFilter / samplesPerCycle;
				int decimatedBottom = VSegmentStart * NumSamplesForFilter / samplesPerCycle;

				for (int chanCount = 0; chanCount < VChannels; chanCount++)
				{
					tempChan = VchArray[chanCount];

					samples = TempBuffer.ReadDecimatedWaveVoltage(tempChan.Channel, vScale, true, NumSamplesForFilter);

					vxOffset_bot = decimatedBottom;
					while (vxOffset_bot < decimatedTop)
					{
						VMsq_sec[chanCount] += samples[vxOffset_bot] * samples[vxOffset_bot];
						vxOffset_bot++;
					}
				}

				if (VRecordCount == 0)
				{
					if (RecordNum >= tick)
					{
						FilledSeconds = true;
					}
					for (int chanCount = 0; chanCount < VChannels; chanCount++)
					{
						// Window RMS divides by the decimated window length, e.g. 10 * 512 / 4 =
						// 1280 samples.
						VRMSecond = (float)Math.Sqrt(VMsq_sec[chanCount] / (SamplesPerFilterSecond / decimate_whole));
						// If an earlier window already stored a value for this record, the new
						// value is averaged with it.
						if (data[RecordNum - 1 + numRecords + (numRecords * 3 * chanCount)] != -999)
						{
							data[RecordNum - 1 + numRecords + (numRecords * 3 * chanCount)] += VRMSecond;
							data[RecordNum - 1 + numRecords + (numRecords * 3 * chanCount)] /= 2;
							if (data[RecordNum - 1 + numRecords + (numRecords * chanCount * 3)] != -999)
								data[RecordNum - 1 + numRecords + (numRecords * chanCount * 3)] = data[RecordNum - 1 + numRecords + (numRecords * 3 * chanCount)];
						}
						else
						{
							data[RecordNum - 1 + numRecords + (numRecords * 3 * chanCount)] = VRMSecond;
						}
						VMsq_sec[chanCount] = 0;
						Vmsq_all[chanCount] += VRMSecond * VRMSecond;
						VMsq_10min[chanCount] += VRMSecond * VRMSecond;
					}

					decCount++;
					Vcounter_10min++;
					// After 15 windows their root mean square is written to the last block from
					// VLastRecord1s onward, and the next group starts after this record.
					if (decCount == 15)
					{
						for (int chanCount = 0; chanCount < VChannels; chanCount++)
						{
							V10min = (float)Math.Sqrt(Vmsq_all[chanCount] / 15);
							for (int h = VLastRecord1s; h <= RecordNum; h++)
							{
								data[h - 1 + (numRecords * 2) + (numRecords * 3 * chanCount) + 1] = V10min;
							}
							Vmsq_all[chanCount] = 0;
						}
						VLastRecord1s = RecordNum + 1;
						decCount = 0;
					}

					VSegmentStart = vxOffset_top;
					vxOffset_bot = VSegmentStart;
				}
				else
				{
					// The window is unfinished, so leave the loop and continue it in the next
					// record.
					vxOffset_bot = vxOffset_top + 1;
				}
			}
			if (pf.Cancelled)
			{
				return null;
			}
			pf.ReportSpecific((double)RecordNum / (double)numRecords, IECFunctions.ActionType.ComputingVMagnitude);
		}
		return data;
		}
	}
}
