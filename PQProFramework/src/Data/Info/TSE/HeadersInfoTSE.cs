using System;
using System.Linq;
using PQProFramework.Data.HeaderStructs.TSE;
using PQProFramework.Data.HeaderStructs.TSQ;

namespace PQProFramework.Data.Info.TSE
{
	/// <summary>
	/// Header info for TSE files, built from a single fixed-length header struct.
	/// </summary>
	public class HeadersInfoTSE : HeadersInfoBase
	{
		public HeaderStructTSE HeaderStruct;

		/// <summary>
		/// Parses header info for the specified data
		/// </summary>
		/// <param name="data"> Data buffer </param>
		/// <param name="AllowKilos"> True / default value if you want to allow eX devices to reference decimal data in kilos rather than 1's </param>
		public HeadersInfoTSE(byte[] data, bool AllowKilos = true) : base(FileType.EP600i, 4, data, AllowKilos)
		{
		}

		/// <summary>
		/// (Inherited) Initializes Header info based off of the passed data. AllowKilos is set to true by default so as to not break the app (decimal data in kilos for eX products).
		/// </summary>
		/// <param name="data"> TSE header data </param>
		protected override void Init(byte[] data)
		{
			// Extract data from header struct
			HeaderStruct = Helpers.EndianConverter.BytesToStruct<HeaderStructTSE>(data, Helpers.RealTimeDataApplication.Main);
			DeviceName = HeaderStruct.DeviceName();
			FirmwareVersion = HeaderStruct.FirmwareVersion();
			SerialNumber = HeaderStruct.SerialNumber();
			DataFileStartTime = HeaderStruct.StartTime.GetDate();

			switch (HeaderStruct.ConnectionType)
			{
				case ConnectionTypeTSE._1P2W:
					this.ConnectionType = PQProFramework.Data.Info.ConnectionType._1P2W;
					break;
				case ConnectionTypeTSE._1P3W:
					this.ConnectionType = PQProFramework.Data.Info.ConnectionType._1P3W;
					break;
				case ConnectionTypeTSE._25E:
					this.ConnectionType = PQProFramework.Data.Info.ConnectionType._25E;
					break;
				case ConnectionTypeTSE._3P3W:
					this.ConnectionType = PQProFramework.Data.Info.ConnectionType._3P3W;
					break;
				case ConnectionTypeTSE._3P4W:
					this.ConnectionType = PQProFramework.Data.Info.ConnectionType._3P4W;
					break;
			}

			// Initialize Wave Samples info
			waveLength = 4096;
			// A stored rate of 0 is treated as 32 samples per cycle.
			NumSamplesPerCycle = HeaderStruct.SamplesPerCycle == 0 ? 32 : HeaderStruct.SamplesPerCycle; // default is 32 for legacy 600i files
			NumWaveForms = 1;
			NumWaveSamplesPerChannel = NumSamplesPerCycle * NumWaveForms;

			// Determine number of records
			NumberOfRecords = (int) HeaderStruct.NumRecords;

			// Finding intervals
			extPT1 = 1;
			extPT2 = 1;
			extCT1 = 1;
			extCT2 = 1;
			IsContinuous = false;
			Interval = HeaderStruct.Interval;
			// These defaults of 3 channels hold only until SetConnectionType below replaces them,
			// and that call is skipped for continuous files. IsContinuous is set to false first so
			// the call always applies.
			numVChan = 3;
			numIChan = 3;
			SetConnectionType(ConnectionType);
			// The interval is scaled to seconds after it is read, so a value of 5 in minutes
			// becomes 300.
			if (HeaderStruct.IntervalQuantity == IntervalQuantityTSE.Minutes)
				Interval *= 60;

			// Find the number of decimal places and bin size for data & waveform
			vDecScale = HeaderStruct.VDecScale / 10.0f;
			vBinScale = HeaderStruct.VBinScale;
			iDecScale = HeaderStruct.IDecScale / 10.0f;
			iBinScale = HeaderStruct.IBinScale;
			i4DecScale = iDecScale;
			i4BinScale = iBinScale;

			// PST
			PSTInData = true;

			// Find Record length
			RecordHeaderLength = 224;
			// Only 32 and 128 samples per cycle have a known record length; any other rate throws
			// here, which stops construction.
			switch (NumSamplesPerCycle)
			{
				case 32:
					RecordLength = 512;
					break;
				case 128:
					RecordLength = 1536;
					break;
				default:
					throw new NotSupportedException(string.Format("Sampling rate '{0}' is not supported.", NumSamplesPerCycle));
			}

			// Summary data? (Downsampled)
			Summary = false;
			SummaryType = SummaryFlag.None;

			// Search UDF Data
			HasUDFContent = HeaderStruct.HasUDFContent == UDFFlag.True;

			// IEC 
			IECType = IECFlag.None;
			HasIECContent = false;

			// Length in file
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
					HeaderStruct.ConnectionType = ConnectionTypeTSE._1P2W;
					break;
				case ConnectionType._1P3W:
					HeaderStruct.ConnectionType = ConnectionTypeTSE._1P3W;
					break;
				case ConnectionType._25E:
					HeaderStruct.ConnectionType = ConnectionTypeTSE._25E;
					break;
				case ConnectionType._3P3W:
					HeaderStruct.ConnectionType = ConnectionTypeTSE._3P3W;
					break;
				case ConnectionType._3P4W:
					HeaderStruct.ConnectionType = ConnectionTypeTSE._3P4W;
					break;
			}
		}

		public override void SetDataFileStartTime(DateTime date)
		{
			HeaderStruct.StartTime.SetDate(date);
			this.DataFileStartTime = date;
		}

		public override void SetNumWaveForms(int numWaveForms)
		{
			this.NumWaveForms = numWaveForms;
		}

		public override byte[] GetBuffer()
		{
			return HeaderStruct.GetInFileBytes();
		}

		public override void SetConnectionType(ConnectionType type)
		{
			// Set header
			this.SetHeaderConnectionType(type);

			if (IsContinuous) return;

			// Set local
			switch (type)
			{
				case ConnectionType._1P2W: //Set the Number of channel using to 1 and 3
					numVChan = 1;
					numIChan = 3;
					break;
				case ConnectionType._1P3W: //Set the Number of channel using to 2 and MaxChan
					numVChan = 2;
					numIChan = MaxChan;
					// Once set, NonExistentI4 and InvalidI3 are not reset by a later call with
					// another wiring type.
					NonExistentI4 = true;
					this.InvalidI3 = true;
					break;
				case ConnectionType._3P3W: //Set the Number of channel using to 3 and 3
					numVChan = 3;
					numIChan = 3;
					break;
				case ConnectionType._3P4W: //Set the Number of channel using to 3 and MaxChan
					numVChan = 3;
					numIChan = MaxChan;
					NonExistentI4 = true;
					break;
				case ConnectionType._25E: //Set the Number of channel using to 3 and MaxChan
					numVChan = 3;
					numIChan = MaxChan;
					NonExistentI4 = true;
					break;
			}
		}

		public static int GetLengthInFile()
		{
			return HeaderStructTSE.Length;
		}
	}
}
