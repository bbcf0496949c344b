using System;
using System.IO;
using System.Linq;
using System.Text;
using PQProFramework.Data.EventRecordStructs;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Helpers;
using PowerView2;
using PowerView2.FileHelpers;

namespace Tests.Files
{
    /// <summary>
    /// Writes small raw PQPro recordings (.TSQ) from 005's header and record structures.
    /// </summary>
    internal static class RawTSQ
    {
        public static readonly DateTime Start = new DateTime(2024, 3, 5, 10, 0, 0);

        internal static T Zeroed<T>(int TheLength) where T : struct
        {
            return new byte[TheLength].BytesToStruct<T>(RealTimeDataApplication.Main);
        }

        /// <summary>
        /// A raw (unprocessed) PQPro recording without waveforms: firmware 03.01.00 (new header
        /// layout), 4 V and 4 I channels, one record a second summing 12 cycles (no cycles stored), V scale 600 / 60000 = 0.01, and a
        /// 512-byte record per given raw V1 average.
        /// </summary>
        public static string Write(string Folder, params ushort[] TheV1Averages)
        {
            return Write(Folder, Header => Header, TheV1Averages, 0, null);
        }

        /// <summary>
        /// The same recording with its header changed by Edit (start time, options, cal tables);
        /// the records follow the edited start time.
        /// </summary>
        public static string Write(string Folder, Func<HeaderStructTSQ, HeaderStructTSQ> Edit, params ushort[] TheV1Averages)
        {
            return Write(Folder, Edit, TheV1Averages, 0, null);
        }

        /// <summary>
        /// A raw continuous PQPro recording like the one above, with a waveform a record: records
        /// 0.2 s apart, TheCycles cycles of 16 samples a channel, V1's raw samples from
        /// TheV1Sample(record, sample) and the other channels' 0.
        /// </summary>
        public static string WriteContinuous(string Folder, int TheRecords, byte TheCycles, Func<int, int, short> TheV1Sample)
        {
            return Write(Folder, Header => Header, new ushort[TheRecords], TheCycles, TheV1Sample);
        }

        /// <summary>
        /// A header edit for Write: three inrush (I1) and three sag/swell (V1) events stored after the
        /// records, as a downloaded file holds them, of 1 cycle and 32 RMS half cycles (5120 bytes) each.
        /// </summary>
        public static HeaderStructTSQ WithEvents(HeaderStructTSQ Header)
        {
            Header.H1.DownloadedFlag = 0x38;
            Header.H2.EventEnableFlag = EventEnableFlag.CurrentInrush | EventEnableFlag.UnderOverVolt;
            Header.H2.NumRushEvents.SetValue(3);
            Header.H2.NumSagEvents.SetValue(3);
            Header.H2.NumCyclesPerIRush = Header.H2.NumCyclesPerVSagSwell = 1;
            Header.H2.NumHalfCyclesPerIRushRMS = Header.H2.NumHalfCyclesPerVUORMS = 32;
            Header.H2.NominalVoltage = Header.H2.NominalCh4Voltage = 120;
            return Header;
        }

        /// <summary>
        /// The same continuous recording with 12 cycles of 256 samples a record (as the IEC
        /// measurements need) and its header changed by Edit.
        /// </summary>
        public static string WriteContinuous(string Folder, Func<HeaderStructTSQ, HeaderStructTSQ> Edit, int TheRecords, Func<int, int, short> TheV1Sample)
        {
            return Write(Folder, Edit, new ushort[TheRecords], 12, TheV1Sample, 256);
        }

        /// <summary>
        /// Any of the above: records of TheCycles cycles (0: none stored) with V1 min, avg and max
        /// from TheV1Averages, and I1's from TheI1Averages (none: 0).
        /// </summary>
        internal static string Write(string Folder, Func<HeaderStructTSQ, HeaderStructTSQ> Edit, ushort[] TheV1Averages, byte TheCycles, Func<int, int, short> TheV1Sample, ushort TheSamples = 16, ushort[] TheI1Averages = null)
        {
            var Header = new HeaderStructTSQ
            {
                H1 = Zeroed<Header1StructTSQ>(Header1StructTSQ.Length),
                H2 = Zeroed<Header2StructTSQ>(Header2StructTSQ.Length),
                H3 = Zeroed<Header3StructTSQ>(Header3StructTSQ.Length),
                H4 = Zeroed<Header4StructTSQ>(Header4StructTSQ.Length),
                H5 = Zeroed<Header5StructTSQ>(Header5StructTSQ.Length)
            };
            Encoding.ASCII.GetBytes("PQ03.01.00").CopyTo(Header.H1.HeadSection, 0);
            Encoding.ASCII.GetBytes("Q0001").CopyTo(Header.H1.HeadSection, 11);
            Header.H1.DataFileStartTime.SetDate(Start, false);
            Header.H1.NumRecords = (uint)TheV1Averages.Length;
            Header.H1.TimeBetweenRecords = (short)(TheCycles == 0 ? 1 : 0);
            Header.H1.NumSamplesPerCycle = (ushort)(TheCycles == 0 ? 256 : TheSamples);
            // Without stored waveforms a record still spans 12 cycles, as a 60 Hz recorder sets it.
            Header.H1.NumWaveForms = (byte)(TheCycles == 0 ? 12 : TheCycles);
            Header.H1.NumChannels = 8;
            Header.H1.NoWaveFormDataFlag = (byte)(TheCycles == 0 ? 1 : 0);
            Header.H1.ConnectionType = ConnectionTypeTSQ._3P4W;
            Header.H1.VDecScale = Header.H1.V4DecScale = 600;
            Header.H1.VBinScale = Header.H1.V4BinScale = 60000;
            Header.H1.IDecScale = Header.H1.I4DecScale = 100;
            Header.H1.IBinScale = Header.H1.I4BinScale = 10000;
            Header.H1.FreqDecScale = Header.H1.FreqBinScale = 1000;
            Header.H1.ExtPTPrimary = Header.H1.ExtPTSecondary = 1;
            Header.H1.ExtCTPrimary = Header.H1.ExtCTSecondary = 1;
            Header.H1.PhaseCTFlag = Header.H1.Ch4CTFlag = (CTFlag)1;
            Header.H3.Freq1 = 60;
            Header = Edit(Header);

            string ThePath = Path.Combine(Folder, "Q0001.TSQ");
            using (var Writer = new BinaryWriter(File.Create(ThePath)))
            {
                Writer.Write(Header.GetInFileBytes(false));
                for (int i = 0; i < TheV1Averages.Length; i++)
                {
                    var Record = Zeroed<RMSRecordStructTSQ>(512);
                    Record.R = (byte)'R';
                    Record.RecordNumber.SetValue(i + 1);
                    DateTime RecordStart = Header.H1.DataFileStartTime.GetDate();
                    Record.RecordTime.SetDate(TheCycles == 0 ? RecordStart.AddSeconds(i) : RecordStart.AddMilliseconds(200 * i), TheCycles > 0);
                    Record.ACVoltageCh1Min = Record.ACVoltageCh1Avg = Record.ACVoltageCh1Max = TheV1Averages[i];
                    Record.ACCurrentCh1Min = Record.ACCurrentCh1Avg = Record.ACCurrentCh1Max = TheI1Averages == null ? (ushort)0 : TheI1Averages[i];
                    // At 1000 x 1000 counts a second, the minimum frequency's period (the longest) of 16683
                    // counts (59.94 Hz) and the maximum's of 16650 (60.06 Hz), spread by a count a record.
                    Record.PeriodCountMin = (uint)(16683 + i); Record.PeriodCountAvg = 16667; Record.PeriodCountMax = (uint)(16650 - i);
                    Writer.Write(EndianConverter.StructToBytes(Record));
                    // The header's channels (V1 to V4, then I1 to I4), each channel's samples in a row.
                    for (int Sample = 0; Sample < Header.H1.NumChannels * TheSamples * TheCycles; Sample++)
                    {
                        Writer.Write(Sample < TheSamples * TheCycles ? TheV1Sample(i, Sample) : (short)0);
                    }
                }
                // The header's inrush events, then its sag/swell events, a second apart from the start.
                for (int Event = 0; Event < Header.H2.NumRushEvents.Value() + Header.H2.NumSagEvents.Value(); Event++)
                {
                    var Rush = Zeroed<InrushEventStruct>(512);
                    var Sag = Zeroed<SagSwellEventStruct>(512);
                    Rush.C = 0x43;
                    Sag.V = (byte)'V';
                    Rush.WaveformNumber.SetValue(Event + 1);
                    Sag.WaveformNumber = Rush.WaveformNumber;
                    Rush.StartTime.SetDate(Start.AddSeconds(Event % 3), false);
                    Sag.StartTime = Rush.StartTime;
                    Rush.InrushChannelFlag = InrushChannelFlag.Ch1;
                    Sag.VoltageEventFlag = VoltageEventFlag.V1Under;
                    Sag.EventDurationInHalfCycles = 10;
                    Sag.EventMagnitude = 6000;
                    Rush.NumHalfCyclesPerEventRMS = Sag.NumHalfCyclesPerEventRMS = 32;
                    byte[] Bytes = Event < Header.H2.NumRushEvents.Value() ? EndianConverter.StructToBytes(Rush, RealTimeDataApplication.LinuxDSP) : EndianConverter.StructToBytes(Sag, RealTimeDataApplication.DSP);
                    Writer.Write(Bytes);
                    Writer.Write(new byte[512 - Bytes.Length]);
                    // Waveform and RMS values that rise and fall.
                    Writer.Write(Enumerable.Range(0, 4608).Select(i => (byte)i).ToArray());
                }
            }
            return ThePath;
        }

        /// <summary>
        /// Processes a raw recording as the open path does before its tabs open
        /// (MainWindow.CompressFile) and returns the processed copy's path.
        /// </summary>
        public static string Processed(string TheRawPath)
        {
            FileBase Raw = FileFactory.CreateFile(TheRawPath);
            string ProcessedPath = Path.ChangeExtension(TheRawPath, null) + "p.TSQ";
            new FileCompressor(ProcessedPath, 0, Raw.GetNumRecord(), false, false, null, true).Compress(Raw, Percent => { });
            Raw.Close();
            return ProcessedPath;
        }

        /// <summary>
        /// Processes a raw recording (Processed) and opens the processed copy, as the program then does.
        /// </summary>
        public static FileBase OpenProcessed(string TheRawPath)
        {
            return FileFactory.CreateFile(Processed(TheRawPath));
        }
    }
}
