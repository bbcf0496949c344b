using System;
using System.IO;
using System.Text;
using PowerView2;
using PowerView2.FileHelpers;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Helpers;
using Xunit;

namespace Tests.Files
{
    public class TSQFileTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 5, 10, 0, 0);

        private readonly string Folder = Path.Combine(Path.GetTempPath(), "TSQFileTests" + Guid.NewGuid().ToString("N"));

        public TSQFileTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        private static T Zeroed<T>(int TheLength) where T : struct
        {
            return new byte[TheLength].BytesToStruct<T>(RealTimeDataApplication.Main);
        }

        /// <summary>
        /// A raw (unprocessed) PQPro recording without waveforms: firmware 03.01.00 (new header
        /// layout), 4 V and 4 I channels, one record a second, V scale 600 / 60000 = 0.01, and a
        /// 512-byte record per given raw V1 average.
        /// </summary>
        private string WriteRawTSQ(params ushort[] TheV1Averages)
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
            Header.H1.TimeBetweenRecords = 1;
            Header.H1.NumSamplesPerCycle = 256;
            Header.H1.NumChannels = 8;
            Header.H1.NoWaveFormDataFlag = 1;
            Header.H1.ConnectionType = ConnectionTypeTSQ._3P4W;
            Header.H1.VDecScale = Header.H1.V4DecScale = 600;
            Header.H1.VBinScale = Header.H1.V4BinScale = 60000;
            Header.H1.IDecScale = Header.H1.I4DecScale = 100;
            Header.H1.IBinScale = Header.H1.I4BinScale = 10000;
            Header.H1.FreqDecScale = Header.H1.FreqBinScale = 1;
            Header.H1.ExtPTPrimary = Header.H1.ExtPTSecondary = 1;
            Header.H1.ExtCTPrimary = Header.H1.ExtCTSecondary = 1;
            Header.H1.PhaseCTFlag = Header.H1.Ch4CTFlag = (CTFlag)1;
            Header.H3.Freq1 = 60;

            string ThePath = Path.Combine(Folder, "Q0001.TSQ");
            using (var Writer = new BinaryWriter(File.Create(ThePath)))
            {
                Writer.Write(Header.GetInFileBytes(false));
                for (int i = 0; i < TheV1Averages.Length; i++)
                {
                    var Record = Zeroed<RMSRecordStructTSQ>(512);
                    Record.R = (byte)'R';
                    Record.RecordNumber.SetValue(i + 1);
                    Record.RecordTime.SetDate(Start.AddSeconds(i), false);
                    Record.ACVoltageCh1Avg = TheV1Averages[i];
                    Writer.Write(EndianConverter.StructToBytes(Record));
                }
            }
            return ThePath;
        }

        private static float V1Average(FileBase TheFile, int TheRecord)
        {
            return TheFile.GetRMSRecord(TheRecord, false).ReadACVoltage(TheFile.HeadersInfoBase.vScale, 4, TheFile.HeadersInfoBase.v4Scale)[1];
        }

        [Fact]
        public void RawRecordingIsReadWithItsHeaderRecordsAndScaledValues()
        {
            var Recording = Assert.IsType<TSQFile>(FileFactory.CreateFile(WriteRawTSQ(12000, 12100, 11900)));

            Assert.Equal("PQ03.01.00", Recording.HeadersInfo.FirmwareVersion);
            Assert.False(Recording.IsCompressed());
            Assert.Equal(Start, Recording.HeadersInfo.DataFileStartTime);
            Assert.Equal(3, Recording.GetNumRecord());
            Assert.Equal(Start.AddSeconds(2), Recording.GetRecordTime(2).Time);
            Assert.Equal(121.0f, V1Average(Recording, 1), 3);
            Recording.Close();
        }

        [Fact]
        public void CompressorWritesTheChosenRecordsIntoAProcessedCopy()
        {
            var Raw = FileFactory.CreateFile(WriteRawTSQ(12000, 12100, 11900));
            string ProcessedPath = Path.Combine(Folder, "Q0001p.TSQ");

            new FileCompressor(ProcessedPath, 1, 2, false, false, null, false).Compress(Raw, Percent => { });
            Raw.Close();

            var Processed = Assert.IsType<TSQFile>(FileFactory.CreateFile(ProcessedPath));
            Assert.True(Processed.IsCompressed());
            Assert.Equal(2, Processed.GetNumRecord());
            Assert.Equal(Start.AddSeconds(1), Processed.HeadersInfo.DataFileStartTime);
            Assert.Equal(Start.AddSeconds(1), Processed.GetRecordTime(0).Time);
            Assert.Equal(121.0f, V1Average(Processed, 0), 3);
            Processed.Close();
        }
    }
}
