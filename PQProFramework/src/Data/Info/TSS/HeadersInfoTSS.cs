using System;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;

namespace PQProFramework.Data.Info.TSS
{
	/// <summary>
	/// Header info for TSS (EPsd) files and for the header an EPsd sends over Bluetooth, built
	/// from a single fixed-length header struct.
	/// </summary>
	public class HeadersInfoTSS : HeadersInfoBase
	{
		/// <summary>
		/// Voltage and current channels of each waveform block, in record order: V1, V2, V3,
		/// I1, I2, I3.
		/// </summary>
		public const int WaveformChannels = 6;

		public HeaderStructTSS Main;

		/// <summary>
		/// Parses header info for the specified data
		/// </summary>
		/// <param name="data"> Data buffer </param>
		/// <param name="AllowKilos"> True / default value if you want to allow decimal data in kilos rather than 1's </param>
		public HeadersInfoTSS(byte[] data, bool AllowKilos = true) : base(FileType.TSS, 4, data, AllowKilos)
		{
		}

		protected override void Init(byte[] data)
		{
			Main = Helpers.EndianConverter.BytesToStruct<HeaderStructTSS>(data, Helpers.RealTimeDataApplication.Main);
			DeviceName = Main.DeviceName();
			FirmwareVersion = Main.FirmwareVersion();
			SerialNumber = Main.SerialNumber();
			DataFileStartTime = Main.Date.ToDateTime();

			switch (Main.ConnectionType)
			{
				case ConnectionTypeTSS._1P2W:
					this.ConnectionType = ConnectionType._1P2W;
					break;
				case ConnectionTypeTSS._1P3W:
					this.ConnectionType = ConnectionType._1P3W;
					break;
				case ConnectionTypeTSS._25E:
					this.ConnectionType = ConnectionType._25E;
					break;
				case ConnectionTypeTSS._3P3W:
					this.ConnectionType = ConnectionType._3P3W;
					break;
				case ConnectionTypeTSS._3P4W:
					this.ConnectionType = ConnectionType._3P4W;
					break;
				case ConnectionTypeTSS.MBA2S:
					this.ConnectionType = ConnectionType.MBA2S;
					break;
				case ConnectionTypeTSS.MBA12S:
					this.ConnectionType = ConnectionType.MBA12S;
					break;
				case ConnectionTypeTSS.MBA16S:
					this.ConnectionType = ConnectionType.MBA16S;
					break;
			}

			// One cycle of each channel follows the record statistics, unless the file says
			// there are none.
			NumSamplesPerCycle = Main.SamplesPerCycle;
			NumWaveForms = Main.NoWaveforms == 0 ? 1 : 0;
			NumWaveSamplesPerChannel = NumSamplesPerCycle * NumWaveForms;
			waveLength = WaveformChannels * NumWaveSamplesPerChannel * sizeof(short);
			RecordHeaderLength = RMSRecordStructTSS.Length;
			RecordLength = RecordHeaderLength + waveLength;

			NumberOfRecords = (int)Main.NumberOfRecordsBySoftware;

			extPT1 = 1;
			extPT2 = 1;
			extCT1 = 1;
			extCT2 = 1;
			IsContinuous = false;
			Interval = Main.Interval;
			numVChan = 3;
			numIChan = 3;
			SetConnectionType(ConnectionType);

			vDecScale = Main.VDecScale / 10.0f;
			vBinScale = Main.VBinScale;
			iDecScale = Main.IDecScale / 10.0f;
			iBinScale = Main.IBinScale;
			v4DecScale = vDecScale;
			v4BinScale = vBinScale;
			i4DecScale = iDecScale;
			i4BinScale = iBinScale;

			PSTInData = false;
			Summary = false;
			SummaryType = SummaryFlag.None;
			HasUDFContent = Main.HasUDFContent == UDFFlag.True;
			IECType = IECFlag.None;
			HasIECContent = false;

			LengthInFile = GetLengthInFile();
		}

		protected override void Init(Communication.Responses.TSQ.HeaderReadResponseTSQ response)
		{
			throw new NotSupportedException();
		}

		protected override void Init(Communication.Responses.TSQ.ReadFileHeaderResponseTSQ response)
		{
			throw new NotSupportedException();
		}

		protected override void SetHeaderConnectionType(ConnectionType type)
		{
			switch (type)
			{
				case ConnectionType._1P2W:
					Main.ConnectionType = ConnectionTypeTSS._1P2W;
					break;
				case ConnectionType._1P3W:
					Main.ConnectionType = ConnectionTypeTSS._1P3W;
					break;
				case ConnectionType._25E:
					Main.ConnectionType = ConnectionTypeTSS._25E;
					break;
				case ConnectionType._3P3W:
					Main.ConnectionType = ConnectionTypeTSS._3P3W;
					break;
				case ConnectionType._3P4W:
					Main.ConnectionType = ConnectionTypeTSS._3P4W;
					break;
				case ConnectionType.MBA2S:
					Main.ConnectionType = ConnectionTypeTSS.MBA2S;
					break;
				case ConnectionType.MBA12S:
					Main.ConnectionType = ConnectionTypeTSS.MBA12S;
					break;
				case ConnectionType.MBA16S:
					Main.ConnectionType = ConnectionTypeTSS.MBA16S;
					break;
			}
		}

		public override void SetDataFileStartTime(DateTime date)
		{
			Main.Date = new TSSDate(date);
			this.DataFileStartTime = date;
		}

		public override void SetNumWaveForms(int numWaveForms)
		{
			this.NumWaveForms = numWaveForms;
		}

		public override byte[] GetBuffer()
		{
			return Main.GetInFileBytes();
		}

		public override void SetConnectionType(ConnectionType type)
		{
			this.SetHeaderConnectionType(type);

			switch (type)
			{
				case ConnectionType._1P2W:
					numVChan = 1;
					numIChan = 3;
					break;
				case ConnectionType._1P3W:
					numVChan = 2;
					numIChan = MaxChan;
					NonExistentI4 = true;
					this.InvalidI3 = true;
					break;
				case ConnectionType._3P3W:
					numVChan = 3;
					numIChan = 3;
					break;
				default:
					numVChan = 3;
					numIChan = MaxChan;
					NonExistentI4 = true;
					break;
			}
		}

		public static int GetLengthInFile()
		{
			return HeaderStructTSS.Length;
		}

		/// <summary>
		/// Multiplies the voltage scale for waveform samples: reading a sample drops its low bit
		/// (ByteHelper.ReadTSSInt16), so the scale is doubled to match.
		/// </summary>
		public float GetVoltageFactor()
		{
			return 2f;
		}

		/// <summary>
		/// Returns the starting byte index of the Channel's voltage waveform in a record's waveform
		/// data, which follows the record statistics.
		/// </summary>
		/// <param name="channel"> Channel </param>
		public int GetWaveformDataVoltageBaseIndex(Channel channel)
		{
			// V1, V2 and V3 come first, 2 bytes a sample.
			return NumWaveSamplesPerChannel * sizeof(short) * (int)channel;
		}

		/// <summary>
		/// Returns the starting byte index of the Channel's current waveform in a record's waveform
		/// data.
		/// </summary>
		/// <param name="channel"> Channel </param>
		public int GetWaveformDataCurrentBaseIndex(Channel channel)
		{
			// I1, I2 and I3 follow the three voltage channels.
			return NumWaveSamplesPerChannel * sizeof(short) * ((int)channel + 3);
		}
	}
}
