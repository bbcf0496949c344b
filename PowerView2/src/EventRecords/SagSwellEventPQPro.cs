using System;
using PowerView2.Properties;
using PQProFramework.Data;
using PQProFramework.Data.EventRecordStructs;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Helpers;
using PowerView2.EventRecords;
using PowerView2.Framework;

namespace PowerView2.EventRecords
{
	/// <summary>
	/// Represents a SagSwell event record from the recorder.
	/// </summary>
	public class SagSwellEventPQPro : SagSwellEvent
	{
		#region Private Fields
		/// <summary>
		/// Decoded view of m_Data; filled by Init, so every reader below assumes Init has run
		/// first.
		/// </summary>
		private SagSwellEventStruct m_EventStruct;
		#endregion // Private Fields

		#region Constructors
		public SagSwellEventPQPro(byte[] data, HeadersInfoTSQ headersInfo) : base(data, headersInfo)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialize general event properties.
		/// </summary>
		public override void Init()
		{
			// Parse the struct before any field is read; byte order follows the DSP setting, not
			// the host.
			m_EventStruct = EndianConverter.BytesToStruct<SagSwellEventStruct>(m_Data, RealTimeDataApplication.DSP);

			// A record is treated as good only when its first byte is 'V'; any other tag still
			// decodes but leaves m_IsGood false.
			if (m_Data[0] == 'V')
				m_IsGood = true;
			else
				m_IsGood = false;

			m_EventNumber = (int)m_EventStruct.WaveformNumber.Value();
			ActualRMS = m_EventStruct.NumHalfCyclesPerEventRMS;

			// Must come after BytesToStruct because the start time is read from m_EventStruct.
			SetStartTime();

			Duration = m_EventStruct.EventDurationInHalfCycles;
			m_ActualMagnitude = m_EventStruct.EventMagnitude;

			string sag = Resources.SagWord;
			string swell = Resources.Swell;

			// A flag value outside these eight cases leaves sagFlag, over and m_Channel unchanged,
			// so the limits picked below come from whatever channel was already set.
			switch (m_EventStruct.VoltageEventFlag)
			{
				case VoltageEventFlag.V1Over:
					sagFlag = "V1 " + swell;
					over = true;
					m_Channel = Channel.V1;
					break;
				case VoltageEventFlag.V1Under:
					sagFlag = "V1 " + sag;
					over = false;
					m_Channel = Channel.V1;
					break;
				case VoltageEventFlag.V2Over:
					sagFlag = "V2 " + swell;
					over =true;
					m_Channel = Channel.V2;
					break;
				case VoltageEventFlag.V2Under:
					sagFlag = "V2 " + sag;
					over = false;
					m_Channel = Channel.V2;
					break;
				case VoltageEventFlag.V3Over:
					sagFlag =  "V3 " + swell;
					over = true;
					m_Channel = Channel.V3;
					break;
				case VoltageEventFlag.V3Under:
					sagFlag = "V3 " + sag;
					over = false;
					m_Channel = Channel.V3;
					break;
				case VoltageEventFlag.V4Over:
					sagFlag =  "V4 " + swell;
					over = true;
					m_Channel = Channel.V4;
					break;
				case VoltageEventFlag.V4Under:
					sagFlag = "V4 " + sag;
					over = false;
					m_Channel = Channel.V4;
					break;
			}

			// Limits follow the channel chosen above, so this switch must stay after the flag
			// switch.
			switch (m_Channel)
			{
				case Channel.V1:
					vOver = m_HeadersInfo.v1Over;
					vUnder = m_HeadersInfo.v1Under;
					break;
				case Channel.V2:
					vOver = m_HeadersInfo.v2Over;
					vUnder = m_HeadersInfo.v2Under;
					break;
				case Channel.V3:
					vOver = m_HeadersInfo.v3Over;
					vUnder = m_HeadersInfo.v3Under;
					break;
				case Channel.V4:
					vOver = m_HeadersInfo.v4Over;
					vUnder = m_HeadersInfo.v4Under;
					break;
			}
			// External PT ratio is extPT1 / extPT2 as doubles; for example 14400 / 120 gives
			// 120.0. An extPT2 of zero yields infinity or NaN rather than an exception.
			SetMagnitudeScale(m_HeadersInfo.vScale, m_HeadersInfo.v4Scale, 1.0, 1.0,
				(double)m_HeadersInfo.extPT1 / (double)m_HeadersInfo.extPT2);
		}
		/// <summary>
		/// Sets the m_StartTime member variable.
		/// </summary>
		private void SetStartTime()
		{
			// GPS stamps are used only when a file is open and reports them; otherwise the clock
			// time in the record is used.
			if (PowerView2.Framework.AppContext.File != null && PowerView2.Framework.AppContext.File.HasGPSTimeStamps)
			{
				// if we have gps time included in the sag/swell header
				// we will use that time to assign the start time of the event
				DateTime gpsInLegacyFormat = m_EventStruct.GPSTime.GetDate();

				// create gps time from the date/time that is included in sagswell event header
				m_StartTime = TimeHelper.CreateGPSTime(gpsInLegacyFormat, m_EventStruct.GPS_PPS, m_EventStruct.PPS_Flag, m_EventStruct.GPSMode);
			}
			else
			{
				m_StartTime = new RecordTime(false, m_EventStruct.StartTime.GetDate());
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
			// Samples are signed 16-bit little-endian values, two bytes apart from the channel
			// base index.
			float[] temp = new float[m_HeadersInfo.NumSagSwellEventSamplesPerChannel];
			int startIndex = m_HeadersInfo.GetSagSwellEventDataVoltageBaseIndex(channel);
			for (int i = 0; i < m_HeadersInfo.NumSagSwellEventSamplesPerChannel; i++)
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
			// When I3 is flagged invalid its waveform is returned as all zeros, but still at full
			// length.
			bool ct3Invalid = m_HeadersInfo.InvalidI3;

			float[] temp = new float[m_HeadersInfo.NumSagSwellEventSamplesPerChannel];
			int startIndex = m_HeadersInfo.GetSagSwellEventDataCurrentBaseIndex(channel);
			if (channel != Channel.I3 || !ct3Invalid)
			{
				for (int i = 0; i < m_HeadersInfo.NumSagSwellEventSamplesPerChannel; i++)
				{
					temp[i] = ByteHelper.ReadInt16LittleEndian(startIndex + i * 2, m_Data) * iScale;
					if (rootTwo)
						temp[i] *= MathHelper.ROOT2;
				}
			}
			return temp;
		}

		/// <summary>
		/// Gets the raw rms voltage value for all channels and the external channel (in array).
		/// </summary>
		public override float[] ReadRMSVoltage(float vScale, float v4Scale)
		{
			// Despite the local name, this holds NumCyclesPerVSagSwell from the header.
			int HalfCyclesPerVSagSwell = m_HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell;
			int numVChan = m_HeadersInfo.numVChan;
			int NumHalfCyclesPerVUORMS = m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS;

			// Clamp so the reads below never run past the RMS block reserved for each channel; the
			// clamp persists in ActualRMS for later calls.
			if (ActualRMS > NumHalfCyclesPerVUORMS)
				ActualRMS = (ushort)NumHalfCyclesPerVUORMS;

			// RMS data starts after the waveform area, NumSamplesPerCycle * 2 bytes * 8 channels *
			// cycles, plus a 512-byte header. For example 128 samples and 10 cycles gives
			// 128*2*8*10 + 512 = 20992.
			int dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512;

			// Output is laid out channel by channel, ActualRMS values each.
			float[] temp = new float[ActualRMS * numVChan];
			for (int i = 0; i < ActualRMS; i++)
			{
				temp[i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * vScale;
			}

			if (numVChan > 1)
			{
				// Each voltage RMS block is 2 * NumHalfCyclesPerVUORMS bytes, so V2 starts one
				// block after V1.
				dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 2 * NumHalfCyclesPerVUORMS;
				for (int i = 0; i < ActualRMS; i++)
				{
					temp[ActualRMS + i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * vScale;
				}

				if (numVChan > 2)
				{
					// V3 starts two blocks after V1.
					dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 4 * NumHalfCyclesPerVUORMS;
					int startIdx = ActualRMS * 2;
					for (int i = 0; i < ActualRMS; i++)
					{
						temp[startIdx + i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * vScale;
					}
				}
			} 

			// V4 is read from the fourth block and written into the last slot, ActualRMS *
			// (numVChan - 1), overwriting what was read there when numVChan already counts it.
			if (v4Scale >= 0) // >= 0 indicates external 4th channel
			{
				dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 3 * 2 * NumHalfCyclesPerVUORMS;
				int startIndex = ActualRMS * (numVChan - 1);
				for (int i = 0; i < ActualRMS; i++)
				{
					temp[startIndex + i] = ByteHelper.ReadUInt16LittleEndian((int)(dataOffset + i * 2), m_Data) * v4Scale;
				}
			}
			return temp;
		}

		/// <summary>
		/// Gets the raw rms current value for all channels and the external channel (in array).
		/// </summary>
		public override float[] ReadRMSCurrent(float iScale, float i4Scale)
		{
			bool ct3Invalid = m_HeadersInfo.InvalidI3;
			int HalfCyclesPerVSagSwell = m_HeadersInfo.HeaderStruct.H2.NumCyclesPerVSagSwell;
			int numIChan = m_HeadersInfo.numIChan;
			int NumHalfCyclesPerVUORMS = m_HeadersInfo.HeaderStruct.H2.NumHalfCyclesPerVUORMS;

			if (ActualRMS > NumHalfCyclesPerVUORMS)
				ActualRMS = (ushort)NumHalfCyclesPerVUORMS;

			// Current RMS blocks follow the four voltage blocks, so I1 begins 8 *
			// NumHalfCyclesPerVUORMS bytes after V1.
			int dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 8 * NumHalfCyclesPerVUORMS;

			float[] temp = new float[ActualRMS * numIChan];
			for (int i = 0; i < ActualRMS; i++)
			{
				temp[i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * iScale;
			}

			if (numIChan > 1)
			{
				dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 10 * NumHalfCyclesPerVUORMS;
				for (int i = 0; i < ActualRMS; i++)
				{
					temp[ActualRMS + i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * iScale;
				}

				dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 12 * NumHalfCyclesPerVUORMS;
				// An invalid I3 leaves its slot as zeros.
				if (numIChan > 2 && !ct3Invalid)
				{
					int startIdx = ActualRMS * 2;
					for (int i = 0; i < ActualRMS; i++)
					{
						temp[startIdx + i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * iScale;
					}
				}
			}

			if (i4Scale >= 0) // >= 0 indicates external 4th channel
			{
					// I4 is the fourth current block, at 14 * NumHalfCyclesPerVUORMS bytes, and
					// fills the last slot.
					dataOffset = m_HeadersInfo.NumSamplesPerCycle * 2 * 8 * HalfCyclesPerVSagSwell + 512 + 14 * NumHalfCyclesPerVUORMS;
					int startIndex = ActualRMS * (numIChan - 1);
					for (int i = 0; i < ActualRMS; i++)
					{
						temp[startIndex + i] = ByteHelper.ReadUInt16LittleEndian(dataOffset + i * 2, m_Data) * i4Scale;
					}
			}
			return temp;
		}
		#endregion
	}
}
