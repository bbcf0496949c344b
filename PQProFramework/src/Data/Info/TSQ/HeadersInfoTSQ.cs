/*
 * Decodes a TSQ recorder's binary header blocks into structs H1 to H5. The source can be raw bytes
 * or one of two response objects. From those structs it derives the values later reading needs:
 * start time, record counts and length, scale factors, channel layout, connection type, event
 * thresholds, event record sizes and event block offsets. Every Init path fills HeaderStruct,
 * picks the old or new H4 layout, sets LengthInFile, then runs ComputeH1Info, ComputeH2Info and
 * ComputeH3Info in that order, because H2's offsets use values H1 sets. The setters write back
 * into HeaderStruct, so GetBuffer serialises edited values.
 */
using System;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Data.HeaderStructs;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Helpers;
using ConnectionType = PQProFramework.Data.Info.ConnectionType;
using WrapFlag = PQProFramework.Data.HeaderStructs.TSQ.WrapFlag;

namespace PQProFramework.Data.Info.TSQ
{
    public partial class HeadersInfoTSQ : HeadersInfoBase
    {
        //H1
        public HeaderStructTSQ HeaderStruct;
        /// <summary>
        /// Set from H1 by IsUsingOLDHeader. When true the header has the old H4 layout and no H5;
        /// it also selects the in-file length and the layout GetBuffer writes.
        /// </summary>
        public bool UsingOLDHeader;
        public string DataFileName;
        public DateTime LoggerDate;

        /// <summary>
        /// True when H1's downloaded flag equals 0x38. ComputeH2Info reads it to choose between
        /// default event offsets and offsets computed from the file layout.
        /// </summary>
        public bool downloaded = false;
        public bool a64GBRecord;
        public bool KVarInData;
        /// <summary>
        /// Records stored before wrapping. For a concatenated file with wrapping it is swapped with
        /// NumberOfRecords in ComputeH1Info.
        /// </summary>
        public int numWrapped = 0;

        public int leftCT = 0;
        public int rightCT = 0;
        public int spareCT = 0;

        /// <summary>
        /// Frequency scales are copied raw from H1; no frequency scale factor is derived from them
        /// here.
        /// </summary>
        public int fQDecScale;
        public int fQBinScale;

        /// <summary>
        /// Starts at 10 and is replaced by ComputeTHDDivider at the end of ComputeH1Info.
        /// </summary>
        public int THDDivider = 10;
        public int numWaveVChan;
        public int numWaveIChan;

        /// <summary>
        /// Hold the channel counts from the NumChannels switch. The later continuous-mode step
        /// changes numVChan and numIChan but not these.
        /// </summary>
        private int numVChanStored;
        private int numIChanStored;

        public int NumRushEventSamplesPerChannel;
        public int NumSagSwellEventSamplesPerChannel;
        public int NumSpikeEventSamplesPerChannel;
        /// <summary>
        /// Bit position of the CT flag, found with a base-2 logarithm: a flag value of 8 gives
        /// index 3.
        /// </summary>
        public int CTChannelIndex;
        public int CT4ChannelIndex;

        /// <summary>
        /// Stays null when H1's wrap flag matches none of the three known modes.
        /// </summary>
        public string RecordingModeDesc;

        //H2
        public bool usingClamp = false;
        /// <summary>
        /// H1's concatenated-files flag, with 0x55 treated as zero; any other nonzero value marks
        /// the file as concatenated.
        /// </summary>
        public int concatenated = 0;

        /// <summary>
        /// Absolute under and over voltage thresholds per channel, in the units of the nominal
        /// voltage, computed in ComputeH2Info.
        /// </summary>
        public float v1Under, v1Over, v2Under, v2Over, v3Under, v3Over, v4Under, v4Over;
        /// <summary>
        /// Spike trigger levels in volts, derived from percentage triggers in H2.
        /// </summary>
        public float transVolt1, transVolt4;
        /// <summary>
        /// Each is set from one bit of H2's event enable flag.
        /// </summary>
        public bool spikeON, sagON, rushON;
        public string sdInfo;

        public bool calON;

        /// <summary>
        /// Clock-setting times for GPS, computer and manual sources, decoded from H2.
        /// </summary>
        public DateTime gpsTimeSet, compTimeSet, manTimeSet;

        /// <summary>
        /// Byte lengths of one event record of each kind, including a 512-byte record header.
        /// </summary>
        public int RushEventRecordLength;
        public int SagSwellEventRecordLength;
        public int SpikeEventRecordLength;
        public int NumRushEvents;
        public int NumSpikeEvents;
        public int NumSagSwellEvents;

        /// <summary>
        /// Byte offsets of each event block. They are either fixed defaults or laid end to end
        /// after the trend records: rush, then spike, then sag/swell.
        /// </summary>
        public long RushEventStartLocation;
        public long SpikeEventStartLocation;
        public long SagSwellEventStartLocation;

        public float inrush1;
        public float inrush4;

        public short TimeZoneOffset;
        public Option Options;
        /// <summary>
        /// The three frequency slots from H3; H1's SystemFreqPointer selects the active one.
        /// </summary>
        public int[] systemFreqs;

        /// <summary>
        /// Builds from raw header bytes, which the byte[] Init override slices into structs.
        /// </summary>
        public HeadersInfoTSQ(byte[] data, bool AllowKilos = true)
            : base(FileType.PQPro, 4, data, AllowKilos) { }

        /// <summary>
        /// Builds from a header read response that already holds decoded H1 to H5.
        /// </summary>
        public HeadersInfoTSQ(HeaderReadResponseTSQ response, bool AllowKilos = true)
            : base(FileType.PQPro, 4, response, AllowKilos) { }

        /// <summary>
        /// Builds from a file header response that carries H1 to H4 but no H5.
        /// </summary>
        public HeadersInfoTSQ(ReadFileHeaderResponseTSQ response, bool AllowKilos = true)
           : base(FileType.PQPro, 4, response, AllowKilos) { }

        /// <summary>
        /// Slices data into consecutive structs: H1, H2, H3, then either the old H4 alone or the
        /// new H4 followed by H5. data must be at least as long as the chosen structs together, or
        /// Array.Copy throws.
        /// </summary>
        protected override void Init(byte[] data)
        {
            int header1Length = Header1StructTSQ.Length;
            int header2Length = Header2StructTSQ.Length;
            int header3Length = Header3StructTSQ.Length;

            int old4Length = OLDHeader4StructTSQ.Length;
            int header4Length = Header4StructTSQ.Length;
            int header5Length = Header5StructTSQ.Length;

            int offset = 0;

            // H1

            byte[] tempHeader1 = new byte[header1Length];
            Array.Copy(data, offset, tempHeader1, 0, tempHeader1.Length);
            HeaderStruct.H1 = tempHeader1.BytesToStruct<Header1StructTSQ>(RealTimeDataApplication.Main);

            // H2 

            offset = header1Length;

            byte[] tempHeader2 = new byte[header2Length];
            Array.Copy(data, offset, tempHeader2, 0, tempHeader2.Length);
            HeaderStruct.H2 = tempHeader2.BytesToStruct<Header2StructTSQ>(RealTimeDataApplication.Main);


            // H3

            offset = header1Length + header2Length;

            byte[] tempHeader3 = new byte[header3Length];
            Array.Copy(data, offset, tempHeader3, 0, tempHeader3.Length);
            HeaderStruct.H3 = tempHeader3.BytesToStruct<Header3StructTSQ>(RealTimeDataApplication.Main);

            // The layout of the rest of data depends on a value in H1, so H1 must be decoded
            // before the H4 branch.
            UsingOLDHeader = IsUsingOLDHeader(HeaderStruct.H1);

            if (UsingOLDHeader)
            {
                offset = header1Length + header2Length + header3Length;

                byte[] tempHeader4 = new byte[old4Length];
                Array.Copy(data, offset, tempHeader4, 0, tempHeader4.Length);
                // Only the OLDH4 member of H4 is filled on this path, and H5 is not assigned.
                HeaderStruct.H4.OLDH4 = tempHeader4.BytesToStruct<OLDHeader4StructTSQ>(RealTimeDataApplication.Main);
            }
            else
            {
                offset = header1Length + header2Length + header3Length;

                // H4
                byte[] tempHeader4 = new byte[header4Length];
                Array.Copy(data, offset, tempHeader4, 0, tempHeader4.Length);
                HeaderStruct.H4 = tempHeader4.BytesToStruct<Header4StructTSQ>(RealTimeDataApplication.Main);
                // Moves past the new H4 so that H5 is read directly after it.
                offset += header4Length;

                // H5
                byte[] tempHeader5 = new byte[header5Length];
                Array.Copy(data, offset, tempHeader5, 0, tempHeader5.Length);
                HeaderStruct.H5 = tempHeader5.BytesToStruct<Header5StructTSQ>(RealTimeDataApplication.Main);
            }

            // Must be set before ComputeH2Info, which uses LengthInFile as the start of the trend
            // records when it places the event blocks.
            LengthInFile = GetLengthInFile(UsingOLDHeader);

            // Order matters: ComputeH2Info reads downloaded, RecordLength and NumberOfRecords,
            // which ComputeH1Info sets.
            ComputeH1Info();
            ComputeH2Info();
            ComputeH3Info();
        }

        /// <summary>
        /// Copies already-decoded structs rather than parsing bytes, then runs the same derivation
        /// steps as the byte path.
        /// </summary>
        protected override void Init(HeaderReadResponseTSQ response)
        {
            HeaderStruct.H1 = response.H123Struct.H1;
            HeaderStruct.H2 = response.H123Struct.H2;
            HeaderStruct.H3 = response.H123Struct.H3;
            HeaderStruct.H4 = response.H4Struct;
            HeaderStruct.H5 = response.H5Struct;

            UsingOLDHeader = IsUsingOLDHeader(HeaderStruct.H1);

            LengthInFile = GetLengthInFile(UsingOLDHeader);

            ComputeH1Info();
            ComputeH2Info();
            ComputeH3Info();
        }
        /// <summary>
        /// Same steps as the other response overload, but this response has no H5, so
        /// HeaderStruct.H5 keeps whatever it already held.
        /// </summary>
        protected override void Init(ReadFileHeaderResponseTSQ response)
        {
            HeaderStruct.H1 = response.H123Struct.H1;
            HeaderStruct.H2 = response.H123Struct.H2;
            HeaderStruct.H3 = response.H123Struct.H3;
            HeaderStruct.H4 = response.H4Struct;

            UsingOLDHeader = IsUsingOLDHeader(HeaderStruct.H1);

            LengthInFile = GetLengthInFile(UsingOLDHeader);

            ComputeH1Info();
            ComputeH2Info();
            ComputeH3Info();
        }

        /// <summary>
        /// Returns 100 when the firmware is 02.03.00 or later and not an old beta, or when H1
        /// already stores 100; otherwise 10. FirmwareVersion must already be set.
        /// </summary>
        private int ComputeTHDDivider()
        {
            int thdDivider = 10;

            var isOldBeta = FirmwareVerifier.IsOLDBeta(FirmwareVersion);
            var is2_3_0Plus = FirmwareVerifier.IsGreaterThanOrEqualTo(FirmwareVersion, "02.03.00");

            if ((!isOldBeta && is2_3_0Plus) || HeaderStruct.H1.THDDivider == 100)
            {
                thdDivider = 100;
            }

            return thdDivider;
        }

        /// <summary>
        /// Derives identity, start time, record counts, interval, scale factors, channel counts and
        /// connection type from H1, with H2's summary type used for the interval. For CW firmware
        /// it also overwrites H1's connection type from the channel count, so GetBuffer can write a
        /// value that differs from the one read.
        /// </summary>
        private void ComputeH1Info()
        {
            bool special = false;

            FirmwareVersion = HeaderStruct.H1.FirmwareVersion();
            DeviceName = HeaderStruct.H1.DeviceName();
            SerialNumber = DeviceName;
            DataFileName = HeaderStruct.H1.DataFileName();
            SoftwareVersion = HeaderStruct.H1.SoftwareRevisionCompressedFile_Major + "." +
                              HeaderStruct.H1.SoftwareRevisionCompressedFile_Minor + "." +
                              HeaderStruct.H1.SoftwareRevisionCompressedFile_Build;

            var isCadillac = FirmwareVerifier.IsOfType(FirmwareVersion, "CW");

            try
            {
                // A hundredths field of 0xFF selects the extended form. The year is YearLo × 256 +
                // Month, and each later field moves down one place: Day holds the month, Hour the
                // day, Minute the hour and Second the minute. The seconds and milliseconds come
                // from the extended fields.
                if (HeaderStruct.H1.DataFileStartTime.HundSecond != 0xFF)
                {
                    DataFileStartTime = HeaderStruct.H1.DataFileStartTime.GetDate();
                }
                else
                {
                    int year = (HeaderStruct.H1.DataFileStartTime.YearLo * 256) + HeaderStruct.H1.DataFileStartTime.Month;

                    DataFileStartTime = new DateTime(year,
                        HeaderStruct.H1.DataFileStartTime.Day,
                        HeaderStruct.H1.DataFileStartTime.Hour,
                        HeaderStruct.H1.DataFileStartTime.Minute,
                        HeaderStruct.H1.DataFileStartTime.Second,
                        HeaderStruct.H1.ExtendedTimeSeconds,
                        HeaderStruct.H1.ExtendedTimeMillis);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // An out-of-range component makes the DateTime constructor throw; the start time
                // then falls back to a fixed default instead of failing the whole header.
                DataFileStartTime = new DateTime(2000, 1, 1);
            }

            

            NumberOfRecords = (int)HeaderStruct.H1.NumRecords;
            NumSamplesPerCycle = HeaderStruct.H1.NumSamplesPerCycle;

            concatenated = HeaderStruct.H1.ConcatenatedFilesFlag;
            if (concatenated == 0x55) concatenated = 0;

            numWrapped = (int)HeaderStruct.H1.NumRecordsStoredBeforeWrapping;

            // For a concatenated, wrapped file the two counts trade places: NumRecords 500 with
            // 1200 wrapped gives NumberOfRecords 1200 and numWrapped 500.
            if (concatenated > 0 && numWrapped > 0)
            {
                int temporary = NumberOfRecords;
                NumberOfRecords = numWrapped;
                numWrapped = temporary;
            }

            Interval = HeaderStruct.H1.TimeBetweenRecords;

            //"If the TimeBetweenRecords is zero, and the summary type is RMS then the interval is 60 seconds.
            //If the TimeBetweenRecords is zero and the summary type is something else, the interval is 0.2 seconds
            //Else, we just use the given value for interval.
            if (Interval == 0)
            {
                Interval = 0.2;
                if (HeaderStruct.H2.SummaryType == SummaryFlag.RMS ||
                    HeaderStruct.H2.SummaryType == SummaryFlag.RMSAndTransient)
                {
                    Interval = 60;
                }

                // A zero interval marks continuous recording. This flag later changes the channel
                // layout for waveform data.
                IsContinuous = true;
            }
            else
            {
                // Truncates LastRecordTime to whole seconds by subtracting its own millisecond
                // component.
                LastRecordTime = LastRecordTime.AddMilliseconds(LastRecordTime.Millisecond * -1);
                IsContinuous = false;
            }

            vDecScale = HeaderStruct.H1.VDecScale;
            vBinScale = HeaderStruct.H1.VBinScale;
            v4DecScale = HeaderStruct.H1.V4DecScale;
            v4BinScale = HeaderStruct.H1.V4BinScale;
            // Current decimal scales are multiplied by 1.25, and that factor carries into iScale
            // and powScale.
            iDecScale = HeaderStruct.H1.IDecScale * 1.25f;
            iBinScale = HeaderStruct.H1.IBinScale;
            i4DecScale = HeaderStruct.H1.I4DecScale * 1.25f;
            i4BinScale = HeaderStruct.H1.I4BinScale;

            fQDecScale = HeaderStruct.H1.FreqDecScale; //the manual says this is a SHORT
            fQBinScale = HeaderStruct.H1.FreqBinScale;

            if (HeaderStruct.H1.WrapFlag == WrapFlag.Circular)
            {
                RecordingModeDesc = "Circular";
            }
            else if (HeaderStruct.H1.WrapFlag == WrapFlag.RestartWhenFull)
            {
                RecordingModeDesc = "Restart When Full";
            }
            else if (HeaderStruct.H1.WrapFlag == WrapFlag.StopWhenFull)
            {
                RecordingModeDesc = "Stop When Full";
            }

            extPT1 = HeaderStruct.H1.ExtPTPrimary;
            extPT2 = HeaderStruct.H1.ExtPTSecondary;
            extCT1 = HeaderStruct.H1.ExtCTPrimary;
            extCT2 = HeaderStruct.H1.ExtCTSecondary;

            // Each factor is the decimal-to-binary scale ratio times the external PT or CT ratio;
            // the channel 4 factors ignore the external ratios. powScale combines the voltage and
            // current factors and divides by 1000. The ratios use float division, so a zero
            // secondary gives infinity or NaN instead of throwing.
            vScale = vDecScale / vBinScale * ((float)extPT1 / extPT2);
            v4Scale = (float)v4DecScale / v4BinScale;
            iScale = iDecScale / iBinScale * ((float)extCT1 / extCT2);
            i4Scale = (float)i4DecScale / i4BinScale;
            powScale = (vDecScale * iDecScale / iBinScale) / vBinScale / 1000 * (((float)extPT1 / extPT2) *
                                                                                 ((float)extCT1 / extCT2));

            if (HeaderStruct.H1.NumChannels == 0x55) // this overflows. Packaging error 
            {
                HeaderStruct.H1.NumChannels = 8;
            }

            // Bytes per waveform cycle: samples per cycle × channels × 2 bytes, so 256 samples on
            // 8 channels give 4096. The channel fix just above must run first.
            waveLength = (HeaderStruct.H1.NumSamplesPerCycle) * (HeaderStruct.H1.NumChannels) * 2;

            // Maps the stored channel count to voltage and current channel counts. A count other
            // than 1, 2, 3, 4, 6 or 8 leaves both counts at their previous values. For CW firmware
            // H1's connection type is rewritten, and default(ConnectionTypeTSQ) is the enum's zero
            // value.
            switch (HeaderStruct.H1.NumChannels)
            {
                case 0x01:
                    numVChan = 1;
                    numIChan = 0;
                    numVChanStored = numVChan;
                    numIChanStored = numIChan;
                    if (isCadillac) //this one is different...
                    {
                        HeaderStruct.H1.ConnectionType = default(ConnectionTypeTSQ);
                    }
                    break;
                case 0x02: //1P2W (or other...)
                    numVChan = 1;
                    numIChan = 1;
                    numVChanStored = numVChan;
                    numIChanStored = numIChan;
                    if (isCadillac)
                    {
                        HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._1P2W;
                    }
                    break;
                case 0x03:
                    numVChan = 3;
                    numIChan = 0;
                    numVChanStored = numVChan;
                    numIChanStored = numIChan;
                    if (isCadillac)
                    {
                        HeaderStruct.H1.ConnectionType = default(ConnectionTypeTSQ);
                    }
                    break;

                case 0x04:
                    numVChan = 3;
                    numIChan = 1;
                    numVChanStored = numVChan;
                    numIChanStored = numIChan;
                    if (isCadillac)
                    {
                        var isOldBeta = FirmwareVerifier.IsOLDBeta(FirmwareVersion);
                        var is2_7_0Plus = FirmwareVerifier.IsGreaterThanOrEqualTo(FirmwareVersion, "02.07.00");
                        // With 4 channels, CW firmware at 02.07.00 or later that is not an old
                        // beta is read as two voltage and two current channels on 3P3W. special
                        // records this case for the continuous-mode step below.
                        special = !isOldBeta && is2_7_0Plus;

                        if (special)
                        {
                            numVChan = 2;
                            numIChan = 2;
                            numVChanStored = numVChan;
                            numIChanStored = numIChan;
                            HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._3P3W;
                        }
                        else
                        {
                            HeaderStruct.H1.ConnectionType = default(ConnectionTypeTSQ);
                        }
                    }
                    break;
                case 0x06:
                    numVChan = 3;
                    numIChan = 3;
                    numVChanStored = numVChan;
                    numIChanStored = numIChan;
                    if (isCadillac)
                    {
                        HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._3P4W;
                    }
                    break;
                case 0x08: // 3P4W
                    numVChan = 4;
                    numIChan = 4;
                    numVChanStored = numVChan;
                    numIChanStored = numIChan;
                    if (isCadillac)
                    {
                        HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._3P4W;
                    }
                    break;
            }

            // The cast of -1 marks "no match". It remains when H1 holds none of the five known
            // types and is passed on unchanged.
            ConnectionType = (ConnectionType)(-1);

            if (HeaderStruct.H1.ConnectionType == ConnectionTypeTSQ._1P2W)
            {
                ConnectionType = ConnectionType._1P2W;
            }

            if (HeaderStruct.H1.ConnectionType == ConnectionTypeTSQ._1P3W)
            {
                ConnectionType = ConnectionType._1P3W;
            }

            if (HeaderStruct.H1.ConnectionType == ConnectionTypeTSQ._25E)
            {
                ConnectionType = ConnectionType._25E;
            }

            if (HeaderStruct.H1.ConnectionType == ConnectionTypeTSQ._3P3W)
            {
                ConnectionType = ConnectionType._3P3W;
            }

            if (HeaderStruct.H1.ConnectionType == ConnectionTypeTSQ._3P4W)
            {
                ConnectionType = ConnectionType._3P4W;
            }

            SetConnectionType(ConnectionType);

            // Without waveform data each record is header-only, because RecordLength below then
            // adds NumWaveForms × 0.
            if (HeaderStruct.H1.NoWaveFormDataFlag == 1)
            {
                waveLength = 0;
            }
            else if (IsContinuous)
            {
                // Continuous data widens the layout. The special 4-channel case becomes 3 + 3 with
                // V31 and I2 flagged as non-existent. 6-channel data gets MaxChan current channels
                // with I4 flagged as non-existent.
                switch (HeaderStruct.H1.NumChannels)
                {
                    case 4:
                        if (special)
                        {
                            numVChan = 3;
                            numIChan = 3;
                            NonExistentV31AndI2 = true;
                        }
                        break;
                    case 6:
                        numIChan = MaxChan;
                        NonExistentI4 = true;
                        break;
                }
            }

            // PSTInData uses the same 0x38 test; KVar presence tests for 0x01 instead.
            downloaded = HeaderStruct.H1.DownloadedFlag == 0x38; //8 in ascii
            PSTInData = HeaderStruct.H1.PSTInDataFlag == 0x38;
            KVarInData = HeaderStruct.H1.KVarAtBeginningFlag == 0x01;


            //ct info
            spareCT = HeaderStruct.H3.SpareCT4_4;
            // Assumes a single-bit flag: 4 gives index 2. A value with several bits set yields the
            // index of its highest bit.
            CTChannelIndex = (int)Math.Log((byte)HeaderStruct.H1.PhaseCTFlag, 2);
            CT4ChannelIndex = (int)Math.Log((byte)HeaderStruct.H1.Ch4CTFlag, 2);

            NumSamplesPerCycle = HeaderStruct.H1.NumSamplesPerCycle;
            NumWaveForms = HeaderStruct.H1.NumWaveForms;
            // Samples per channel across all stored cycles: 128 samples × 4 waveforms gives 512.
            NumWaveSamplesPerChannel = NumSamplesPerCycle * NumWaveForms;

            RecordHeaderLength = 512;
            // Each trend record is a 512-byte header plus its waveforms: 4 waveforms of 4096 bytes
            // give 16896 bytes.
            RecordLength = RecordHeaderLength + NumWaveForms * waveLength;

            THDDivider = ComputeTHDDivider();
        }

        /// <summary>
        /// Turns H2's relative settings into absolute thresholds, a memory card status text, event
        /// flags, event record lengths, event block offsets and summary or IEC flags. It depends on
        /// ComputeH1Info having run.
        /// </summary>
        private void ComputeH2Info()
        {
            // Over and under settings are tenths of a percent of nominal: nominal 120 with setting
            // 100 gives an over threshold of 132 and an under threshold of 108. Channel 4 uses its
            // own nominal voltage.
            v1Over = (HeaderStruct.H2.V1PhaseOverVoltage / 1000f) * HeaderStruct.H2.NominalVoltage +
                     HeaderStruct.H2.NominalVoltage;
            v1Under = HeaderStruct.H2.NominalVoltage -
                      (HeaderStruct.H2.V1PhaseUnderVoltage / 1000f) * HeaderStruct.H2.NominalVoltage;

            v2Over = (HeaderStruct.H2.V2PhaseOverVoltage / 1000f) * HeaderStruct.H2.NominalVoltage +
                     HeaderStruct.H2.NominalVoltage;
            v2Under = HeaderStruct.H2.NominalVoltage -
                      (HeaderStruct.H2.V2PhaseUnderVoltage / 1000f) * HeaderStruct.H2.NominalVoltage;
            v3Over = (HeaderStruct.H2.V3PhaseOverVoltage / 1000f) * HeaderStruct.H2.NominalVoltage +
                     HeaderStruct.H2.NominalVoltage;
            v3Under = HeaderStruct.H2.NominalVoltage -
                      (HeaderStruct.H2.V3PhaseUnderVoltage / 1000f) * HeaderStruct.H2.NominalVoltage;

            v4Over = (HeaderStruct.H2.V4PhaseOverVoltage / 1000f) * HeaderStruct.H2.NominalCh4Voltage +
            HeaderStruct.H2.NominalCh4Voltage;
            v4Under = HeaderStruct.H2.NominalCh4Voltage -
             (HeaderStruct.H2.V4PhaseUnderVoltage / 1000f) * HeaderStruct.H2.NominalCh4Voltage;


            // The spike trigger is a percent of nominal: 50 with nominal 240 gives 120.
            transVolt1 = HeaderStruct.H2.V1SpikeTrigger / 100f * HeaderStruct.H2.NominalVoltage;
            transVolt4 = HeaderStruct.H2.V4SpikeTrigger / 100f * HeaderStruct.H2.NominalCh4Voltage;

            //Sd card calulations
            if (HeaderStruct.H2.SDCardSize == 0xFF) //AKA 255 
            {
                // Sentinel values are tested before any size check, so they are never shown as a
                // capacity.
                sdInfo = "Card Not Formatted";
            }
            else if (HeaderStruct.H2.SDCardSize == 0xFFFF) //AKA 65535
            {
                sdInfo = "Card Not Supported";
            }
            else if (HeaderStruct.H2.SDCardSize == 17228)
            {
                sdInfo = "Card Locked";
            }
            else if (HeaderStruct.H2.SDCardSize > 0 && HeaderStruct.H2.NumFilesInSDCard < (HeaderStruct.H2.SDCardSize * 2))
            {
                // Capacity is counted as two files per size unit: size 16 allows 32 files, so 10
                // files reads "16GB. 10 of 32 files used."
                sdInfo = HeaderStruct.H2.SDCardSize + "GB. " + HeaderStruct.H2.NumFilesInSDCard + " of " + (HeaderStruct.H2.SDCardSize * 2) + " files used.";
            }
            else if (HeaderStruct.H2.SDCardSize > 0) // this HAS to be at the bootom 
            {
                // Reached when the size is positive but the file count is at or above twice the
                // size.
                sdInfo = "Memory Card Full";
            }
            else
            {
                sdInfo = "No Memory Card";
            }

            calON = ((HeaderStruct.H2.BTFlag & BTFlag.BTCalibrate) != 0);
            gpsTimeSet = HeaderStruct.H2.GPSTime.GetDate();
            compTimeSet = HeaderStruct.H2.ComputerTime.GetDate();
            manTimeSet = HeaderStruct.H2.ManualTime.GetDate();

            spikeON = ((HeaderStruct.H2.EventEnableFlag & EventEnableFlag.SpikeDetect) != 0);
            sagON = ((HeaderStruct.H2.EventEnableFlag & EventEnableFlag.UnderOverVolt) != 0);
            rushON = ((HeaderStruct.H2.EventEnableFlag & EventEnableFlag.CurrentInrush) != 0);

            // Default lengths: spike uses 8192 bytes per half cycle plus 512. Sag/swell and rush
            // use 4096 bytes per cycle, plus an RMS block of 16 bytes per half cycle rounded up to
            // 512-byte sectors, plus 512. For example, 10 RMS half cycles give 160 bytes, which
            // rounds up to one sector.
            SpikeEventRecordLength = 8192 * HeaderStruct.H2.NumHalfCyclesPerVSpike + 512;
            SagSwellEventRecordLength = 4096 * HeaderStruct.H2.NumCyclesPerVSagSwell + (int)Math.Ceiling(((HeaderStruct.H2.NumHalfCyclesPerVUORMS * 16d) / 512d)) * 512 + 512;
            RushEventRecordLength = 4096 * HeaderStruct.H2.NumCyclesPerIRush + (int)Math.Ceiling(((HeaderStruct.H2.NumHalfCyclesPerIRushRMS * 16d) / 512d)) * 512 + 512;

            // The defaults above hold only for 256 samples per cycle; any other rate recomputes
            // all three lengths.
            if (HeaderStruct.H1.NumSamplesPerCycle != 0x100)
            {

                if (HeaderStruct.H1.CompressedFileFlag != CompressedFileFlag.Compressed)
                {
                    // Uncompressed: one channel's 2-byte samples are rounded up to 512-byte
                    // sectors, then multiplied by 8 channels. For example, 128 samples × 3 cycles
                    // × 2 = 768 bytes, rounded to 1024, × 8 = 8192, plus the RMS block and 512.
                    int calc = (int)(Math.Ceiling(((double)HeaderStruct.H1.NumSamplesPerCycle * HeaderStruct.H2.NumCyclesPerVSagSwell * 2) / 512d)) * 512;
                    SagSwellEventRecordLength = calc * 8 + (int)(Math.Ceiling(((HeaderStruct.H2.NumHalfCyclesPerVUORMS * 16d) / 512d)) * 512) + 512;

                    calc = (int)(Math.Ceiling(((double)HeaderStruct.H1.NumSamplesPerCycle * HeaderStruct.H2.NumCyclesPerIRush * 2) / 512d)) * 512;
                    RushEventRecordLength = calc * 8 + (int)(Math.Ceiling(((HeaderStruct.H2.NumHalfCyclesPerIRushRMS * 16d) / 512d)) * 512) + 512;

                    SpikeEventRecordLength = (int)(Math.Ceiling(((double)HeaderStruct.H2.SpikeSamplesPerCycle * HeaderStruct.H2.NumHalfCyclesPerVSpike) / 512d)) * 512 * 8 + 512;
                }
                else
                {
                    // Compressed: sample blocks use 16 bytes per sample-cycle with no sector
                    // rounding; only the RMS block is rounded to 512.
                    SpikeEventRecordLength = (HeaderStruct.H2.SpikeSamplesPerCycle * 8 * HeaderStruct.H2.NumHalfCyclesPerVSpike) + 512;
                    RushEventRecordLength = (HeaderStruct.H2.NumCyclesPerIRush * HeaderStruct.H1.NumSamplesPerCycle * 16) + (int)(Math.Ceiling(((HeaderStruct.H2.NumHalfCyclesPerIRushRMS * 16d) / 512d)) * 512) + 512;

                    SagSwellEventRecordLength = (HeaderStruct.H2.NumCyclesPerVSagSwell * HeaderStruct.H1.NumSamplesPerCycle * 16) + (int)(Math.Ceiling(((HeaderStruct.H2.NumHalfCyclesPerVUORMS * 16d) / 512d)) * 512) + 512;
                }
            }

            NumSagSwellEvents = HeaderStruct.H2.NumSagEvents.Value();
            NumSpikeEvents = HeaderStruct.H2.NumSpikeEvents.Value();
            NumRushEvents = HeaderStruct.H2.NumRushEvents.Value();

            // Uncompressed files not yet downloaded use fixed default offsets. Otherwise the
            // blocks follow the headers and trend records: LengthInFile 2048 with 100 records of
            // 16896 bytes puts rush at 1691648. The long casts keep large files from overflowing
            // int.
            if (HeaderStruct.H1.CompressedFileFlag != CompressedFileFlag.Compressed && !downloaded)
            {
                RushEventStartLocation = DEFAULT_RUSH_START;
                SpikeEventStartLocation = DEFAULT_SPIKE_START;
                SagSwellEventStartLocation = DEFAULT_SAG_START;
            }
            else
            {
                RushEventStartLocation = LengthInFile + ((long)RecordLength * NumberOfRecords);
                SpikeEventStartLocation = RushEventStartLocation + ((long)RushEventRecordLength * NumRushEvents);
                SagSwellEventStartLocation = SpikeEventStartLocation + ((long)SpikeEventRecordLength * NumSpikeEvents);
            }

            inrush1 = HeaderStruct.H2.I1InrushTrigger;
            inrush4 = HeaderStruct.H2.I4InrushTrigger;

            NumRushEventSamplesPerChannel = HeaderStruct.H1.NumSamplesPerCycle * HeaderStruct.H2.NumCyclesPerIRush;
            NumSagSwellEventSamplesPerChannel = HeaderStruct.H1.NumSamplesPerCycle * HeaderStruct.H2.NumCyclesPerVSagSwell;
            // Uses integer division per half cycle: 1024 spike samples per cycle over 4 half
            // cycles gives 2048.
            NumSpikeEventSamplesPerChannel = HeaderStruct.H2.SpikeSamplesPerCycle / 2 * HeaderStruct.H2.NumHalfCyclesPerVSpike;

            TimeZoneOffset = HeaderStruct.H2.TimeZoneOffset;
            Options = HeaderStruct.H2.Options;

            // Uses the same summary types that give a 60-second interval in ComputeH1Info.
            Summary = HeaderStruct.H2.SummaryType == SummaryFlag.RMS || HeaderStruct.H2.SummaryType == SummaryFlag.RMSAndTransient;
            SummaryType = HeaderStruct.H2.SummaryType;
            
            HasUDFContent = HeaderStruct.H2.HasUDFContent == UDFFlag.True;

            IECType = HeaderStruct.H2.IECType;

            HasIECContent = (HeaderStruct.H2.IECType == IECFlag.IEC || HeaderStruct.H2.IECType == IECFlag.IECOnly);
        }

        /// <summary>
        /// Builds a new three-slot array on each call, so later edits through SetFrequency do not
        /// update systemFreqs.
        /// </summary>
        private void ComputeH3Info()
        {
            systemFreqs = new int[3];
            systemFreqs[0] = HeaderStruct.H3.Freq1;
            systemFreqs[1] = HeaderStruct.H3.Freq2;
            systemFreqs[2] = HeaderStruct.H3.Freq3;
        }

        /// <summary>
        /// Writes the date back into H1. Dates with zero milliseconds use the normal form. Others
        /// pass true to SetDate and also store seconds and milliseconds in the extended fields,
        /// which the extended decoding path in ComputeH1Info reads.
        /// </summary>
        public override void SetDataFileStartTime(DateTime date)
        {
            if (date.Millisecond == 0)
            {
                HeaderStruct.H1.DataFileStartTime.SetDate(date, false);
            }
            else
            {
                HeaderStruct.H1.DataFileStartTime.SetDate(date, true);
                HeaderStruct.H1.ExtendedTimeSeconds = (byte)date.Second;
                HeaderStruct.H1.ExtendedTimeMillis = (ushort)date.Millisecond;
            }

            DataFileStartTime = date;
        }

        /// <summary>
        /// The header field is a byte, so values above 255 wrap: 300 is stored as 44.
        /// </summary>
        public override void SetNumWaveForms(int numWaveForms)
        {
            NumWaveForms = numWaveForms;
            HeaderStruct.H1.NumWaveForms = (byte)numWaveForms;
        }

        /// <summary>
        /// Reverses the mapping used in ComputeH1Info; any other value leaves H1's connection type
        /// unchanged.
        /// </summary>
        protected override void SetHeaderConnectionType(ConnectionType type)
        {
            switch (type)
            {
                case ConnectionType._1P2W:
                    HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._1P2W;
                    break;
                case ConnectionType._1P3W:
                    HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._1P3W;
                    break;
                case ConnectionType._25E:
                    HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._25E;
                    break;
                case ConnectionType._3P3W:
                    HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._3P3W;
                    break;
                case ConnectionType._3P4W:
                    HeaderStruct.H1.ConnectionType = ConnectionTypeTSQ._3P4W;
                    break;
            }
        }

        public override byte[] GetBuffer()
        {
            // The serialised layout follows UsingOLDHeader, matching the layout the header was
            // read with.
            return HeaderStruct.GetInFileBytes(UsingOLDHeader);
        }

        public byte[] GetHeaderWriteBuffer()
        {
            //68 -128
            byte[] data = new byte[61];
            // The serialised header must be at least 129 bytes, because 68 + 61 bytes are copied.
            Array.Copy(GetBuffer(), 68, data, 0, 61);
            return data;
        }

        public short GetFrequency()
        {
            short[] freqs = { HeaderStruct.H3.Freq1, HeaderStruct.H3.Freq2, HeaderStruct.H3.Freq3 };
            // The pointer's numeric value indexes the three-slot array; a value outside 0 to 2
            // throws IndexOutOfRangeException.
            return freqs[(int)HeaderStruct.H1.SystemFreqPointer];
        }

        public int GetFrequencyCal()
        {
            short[] freqs = { HeaderStruct.H3.FQ1Cal, HeaderStruct.H3.FQ2Cal, HeaderStruct.H3.FQ3Cal };
            return freqs[(int)HeaderStruct.H1.SystemFreqPointer];
        }

        public void SetFrequency(short value)
        {
            // Writes only to the slot the pointer names; any other pointer value leaves H3
            // unchanged.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    HeaderStruct.H3.Freq1 = value;
                    break;
                case SystemFreq.Freq2:
                    HeaderStruct.H3.Freq2 = value;
                    break;
                case SystemFreq.Freq3:
                    HeaderStruct.H3.Freq3 = value;
                    break;
            }
        }

        public void SetFrequencyCal(short value)
        {
            // Same slot selection as SetFrequency, applied to the calibration values.
            switch (HeaderStruct.H1.SystemFreqPointer)
            {
                case SystemFreq.Freq1:
                    HeaderStruct.H3.FQ1Cal = value;
                    break;
                case SystemFreq.Freq2:
                    HeaderStruct.H3.FQ2Cal = value;
                    break;
                case SystemFreq.Freq3:
                    HeaderStruct.H3.FQ3Cal = value;
                    break;
            }
        }

        /// <summary>
        /// Returns the H3 rating for the phase CT type named in H1; MIVSpareCT maps to SpareCT4,
        /// and any unlisted flag returns 0.
        /// </summary>
        public short GetCTRating()
        {
            switch (HeaderStruct.H1.PhaseCTFlag)
            {
                case CTFlag.ClampCT1:
                    return HeaderStruct.H3.ClampCT1;
                case CTFlag.ClampCT2:
                    return HeaderStruct.H3.ClampCT2;
                case CTFlag.ClampCT3:
                    return HeaderStruct.H3.ClampCT3;
                case CTFlag.ClampCT4:
                    return HeaderStruct.H3.ClampCT4;
                case CTFlag.FlexCT1:
                    return HeaderStruct.H3.FlexCT1;
                case CTFlag.FlexCT2:
                    return HeaderStruct.H3.FlexCT2;
                case CTFlag.FlexCT3:
                    return HeaderStruct.H3.FlexCT3;
                case CTFlag.MIVSpareCT:
                    return HeaderStruct.H3.SpareCT4;
                default:
                    return 0;
            }
        }

    }
}
