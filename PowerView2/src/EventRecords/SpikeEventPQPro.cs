using System;
using System.Linq;
using PowerView2.Properties;
using PQProFramework.Data;
using PQProFramework.Data.EventRecordStructs;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using PowerView2.Framework;

namespace PowerView2.EventRecords
{
	/// <summary>
	/// Represents a Spike event record from the recorder.
	/// </summary>
	public class SpikeEventPQPro : SpikeEvent
	{
		#region Private Fields
		private SpikeEventStruct m_EventStruct;
		#endregion // Private Fields

		#region Constructors
		public SpikeEventPQPro(byte[] data, HeadersInfoTSQ headersInfo) : base(data, headersInfo)
		{
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Initialize general event properties.
		/// </summary>
		public override void Init()
		{
			m_EventStruct = EndianConverter.BytesToStruct<SpikeEventStruct>(m_Data, RealTimeDataApplication.DSP);

			// rightSpot is set only when the record starts with 'S'; it later decides whether the
			// V4 limit may apply.
			rightSpot = (m_Data[0] == 'S' ? true : false);
			m_EventNumber = (int)m_EventStruct.WaveformNumber.Value(); 

			SetStartTime();

			// Several channel bits may be set at once; every one is added to flag, but m_Channel
			// ends on the highest one set.
			if ((m_EventStruct.SpikeFlag & SpikeFlag.V1) != 0)
			{
				flag = "V1 ";
				m_Channel = Channel.V1;
			}
			if ((m_EventStruct.SpikeFlag & SpikeFlag.V2) != 0)
			{
				flag += "V2 ";
				m_Channel = Channel.V2;
			}
			if ((m_EventStruct.SpikeFlag & SpikeFlag.V3) != 0)
			{
				flag += "V3 ";
				m_Channel = Channel.V3;
			}
			if ((m_EventStruct.SpikeFlag & SpikeFlag.V4) != 0)
			{
				flag += "V4 ";
				m_Channel = Channel.V4;
			}

			// The V4 transient limit is used only for a correctly tagged record whose flag names
			// V4; otherwise the V1 limit applies.
			if (rightSpot && flag != null && flag.Contains("4"))
				Limit = m_HeadersInfo.transVolt4;
			else
				Limit = m_HeadersInfo.transVolt1;
			// With no channel bit set, flag stays null and no spike word is appended.
			if (flag != null)
				flag += Resources.SpikeWord;

			dirty = (m_EventStruct.DirtyFlag == 56 ? true : false);
		}

		/// <summary>
		/// Sets the m_StartTime member variable.
		/// </summary>
		private void SetStartTime()
		{
			if (PowerView2.Framework.AppContext.File != null && PowerView2.Framework.AppContext.File.HasGPSTimeStamps)
			{
				// if we have gps time included in the spike header
				// we will use that time to assign the start time of the event
				DateTime gpsInLegacyFormat = m_EventStruct.GPSTime.GetDate();

				// create gps time from the date/time that is included in spike event header
				m_StartTime = TimeHelper.CreateGPSTime(gpsInLegacyFormat, m_EventStruct.GPS_PPS, m_EventStruct.PPS_Flag, m_EventStruct.GPSMode);

				int rec = PowerView2.Framework.AppContext.File.GetRecordNumber(m_StartTime.Time);
				int evRecSize = 246267631;// see TFileEx.EventRecordSize because it is calculated, but will be the same.
				// The sample rate is looked up for the record that contains the GPS time.
				double srate = PowerView2.Framework.AppContext.File.GetSampleRate(rec, m_EventStruct.SamplesPerCycle, evRecSize);

				// Capture the time for trigger data about the breakpoint in a constant time of day
				// Normally this will be about 1/64th of a second after the sample offset, because last RMS. 
				// Sometimes it is different.
				m_TriggerStartTime = m_StartTime.Time;

				// Now calculate start time for all externally acquired sub-cycle, recorded data
				DateTime ahh = m_StartTime.Time.AddSecondsHighResolution(-(m_EventStruct.SampleOffset * srate));
				m_StartTime.Time = ahh;
			}
			else
			{
				m_StartTime = new RecordTime(false, m_EventStruct.StartTime.GetDate());
				// Without GPS the trigger time and start time are the same.
				m_TriggerStartTime = m_StartTime.Time;
			}
		}
		
		/// <summary>
		/// Reads the voltage waveform from the record.
		/// </summary>
		/// <param name="channel">The channel whose data we would like to read.</param>
		/// <param name="vScale">The scale to multiply by.</param>
		/// <param name="rootTwo">Multiply by Square Root 2?</param>
		/// <returns>The waveform data.</returns>
		public override float[] ReadWaveVoltage(Channel channel, float vScale, bool rootTwo)
		{
			float[] temp = new float[m_HeadersInfo.NumSpikeEventSamplesPerChannel];
			int startIndex = m_HeadersInfo.GetSpikeEventDataVoltageBaseIndex(channel);
			for (int i = 0; i < m_HeadersInfo.NumSpikeEventSamplesPerChannel; i++)
			{
				temp[i] = ByteHelper.ReadInt16LittleEndian(startIndex + i * 2, m_Data) * vScale;
				if (rootTwo)
					temp[i] *= MathHelper.ROOT2;
			}
			return temp;
		}

		/// <summary>
		/// Reads the current waveform from the record.
		/// </summary>
		/// <param name="channel">The channel whose data we would like to read.</param>
		/// <param name="iScale">The scale to multiply by.</param>
		/// <param name="rootTwo">Multiply by Square Root 2?</param>
		/// <returns>The waveform data.</returns>
		public override float[] ReadWaveCurrent(Channel channel, float iScale, bool rootTwo)
		{
			bool ct3Invalid = m_HeadersInfo.InvalidI3;

			float[] temp = new float[m_HeadersInfo.NumSpikeEventSamplesPerChannel];
			int startIndex = m_HeadersInfo.GetSpikeEventDataCurrentBaseIndex(channel);
			if (!(channel == Channel.I3 && ct3Invalid))
			{
				for (int i = 0; i < m_HeadersInfo.NumSpikeEventSamplesPerChannel; i++)
				{
					temp[i] = ByteHelper.ReadInt16LittleEndian(startIndex + i * 2, m_Data) * iScale;
					if (rootTwo)
						temp[i] *= MathHelper.ROOT2;
				}
			}
			return temp;
		}

		/// <summary>
		/// Reads the LL voltage waveform from the record.
		/// </summary>
		/// <param name="ch1">First channel.</param>
		/// <param name="ch2">Second channel.</param>
		/// <param name="vScale">The scale to multiply by.</param>
		/// <param name="factorRoot2">Multiply by Square Root 2?</param>
		/// <returns>The waveform data.</returns>
		public override float[] ReadWaveLLVoltage(Channel ch1, Channel ch2, float vScale, bool factorRoot2)
		{
			// Length is SpikeSamplesPerCycle / 2 * NumHalfCyclesPerVSpike, using integer division;
			// both channel reads must be at least this long.
			float[] temp = new float[m_HeadersInfo.HeaderStruct.H2.SpikeSamplesPerCycle / 2 * m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVSpike];
			float[] waveV1 = ReadWaveVoltage(ch1, vScale, factorRoot2);
			float[] waveV2 = ReadWaveVoltage(ch2, vScale, factorRoot2);

			for (int i = 0; i < temp.Length; i++)
			{
				// Line-to-line value is the sample-by-sample difference, ch1 minus ch2.
				temp[i] = waveV1[i] - waveV2[i];
			}
			return temp;
		}
		#endregion
	}
}
