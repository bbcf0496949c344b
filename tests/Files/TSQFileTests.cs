/*
 * Tests that raw PQPro (.TSQ) and EP600i (.TSE) recordings, written byte by byte by RawTSQ and
 * RawTSE, are read back with the right header, record times and scaled values, and that
 * FileCompressor's processed copies keep or recalculate them. Each test writes its raw file into
 * its own temporary folder and opens it through FileFactory or TSQFile. Some tests process the
 * file with FileCompressor and read the copy. Some patch bytes in the file before it is read. Each
 * test closes the files it opens before Dispose deletes the folder and everything in it.
 */
using System;
using System.IO;
using System.Linq;
using PowerView2;
using PowerView2.Constants;
using PowerView2.FileHelpers;
using PQProFramework.Data.HeaderStructs.TSE;
using PQProFramework.Data.RMSRecordStructs.TSE;
using PQProFramework.Helpers;
using Xunit;

namespace Tests.Files
{
    public class TSQFileTests : IDisposable
    {
        /// <summary>
        /// This is the same instant RawTSQ writes into the header, so expected record times can be
        /// built from it.
        /// </summary>
        private static readonly DateTime Start = RawTSQ.Start;

        /// <summary>
        /// xUnit makes a new instance for each test, and the GUID suffix gives each instance a
        /// folder of its own.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "TSQFileTests" + Guid.NewGuid().ToString("N"));

        public TSQFileTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Reads a record's AC voltages scaled by the header's V and V4 scales. Element 1 is V1, as
        /// the tests' 12100 x 0.01 = 121 shows.
        /// </summary>
        private static float V1Average(FileBase TheFile, int TheRecord)
        {
            return TheFile.GetRMSRecord(TheRecord, false).ReadACVoltage(TheFile.HeadersInfoBase.vScale, 4, TheFile.HeadersInfoBase.v4Scale)[1];
        }

        [Fact]
        public void RawRecordingIsReadWithItsHeaderRecordsAndScaledValues()
        {
            // Three one-second records with raw V1 averages 12000, 12100 and 11900.
            var Recording = Assert.IsType<TSQFile>(FileFactory.CreateFile(RawTSQ.Write(Folder, 12000, 12100, 11900)));

            Assert.Equal("PQ03.01.00", Recording.HeadersInfo.FirmwareVersion);
            Assert.False(Recording.IsCompressed());
            Assert.Equal(Start, Recording.HeadersInfo.DataFileStartTime);
            Assert.Equal(3, Recording.GetNumRecord());
            // A recording without waveforms has records a second apart, so record 2 starts at
            // Start + 2 s.
            Assert.Equal(Start.AddSeconds(2), Recording.GetRecordTime(2).Time);
            // 12100 raw counts x 0.01 V scale = 121 V, compared to three decimals.
            Assert.Equal(121.0f, V1Average(Recording, 1), 3);
            Recording.Close();
        }

        [Fact]
        public void CompressorWritesTheChosenRecordsIntoAProcessedCopy()
        {
            var Raw = FileFactory.CreateFile(RawTSQ.Write(Folder, 12000, 12100, 11900));
            string ProcessedPath = Path.Combine(Folder, "Q0001p.TSQ");

            // Keeps the raw records from index 1 for a count of 2, which are raw records 1 and 2.
            new FileCompressor(ProcessedPath, 1, 2, false, false, null, false).Compress(Raw, Percent => { });
            Raw.Close();

            var Processed = Assert.IsType<TSQFile>(FileFactory.CreateFile(ProcessedPath));
            Assert.True(Processed.IsCompressed());
            Assert.Equal(2, Processed.GetNumRecord());
            // The processed header's start time moves to the first kept record, raw record 1 at
            // Start + 1 s.
            Assert.Equal(Start.AddSeconds(1), Processed.HeadersInfo.DataFileStartTime);
            Assert.Equal(Start.AddSeconds(1), Processed.GetRecordTime(0).Time);
            // Processed record 0 is raw record 1, so its V1 is 12100 x 0.01 = 121 V.
            Assert.Equal(121.0f, V1Average(Processed, 0), 3);
            Processed.Close();
        }

        [Fact]
        public void CancelledCompressionLeavesTheFileOnItsRawRecording()
        {
            // The open path's processing (MainWindow.CompressFile), cancelled from the progress form.
            string RawPath = RawTSQ.Write(Folder, 12000, 12100, 11900);
            var Raw = FileFactory.CreateFile(RawPath);
            var Compressor = new FileCompressor(Path.Combine(Folder, "Q0001p.TSQ"), 0, Raw.GetNumRecord(), false, false, null, true);

            // The progress callback cancels at its first report. The raw file must stay the file's
            // path and remain on disk.
            Compressor.Compress(Raw, Percent => Compressor.Cancel());
            Raw.Close();

            Assert.True(Compressor.WasCancelled());
            Assert.Equal(RawPath, Raw.FullPath);
            Assert.True(File.Exists(Raw.FullPath));
        }

        [Fact]
        public void FrequencyTrendMinimumIsFromTheLongestPeriodAndMaximumFromTheShortest()
        {
            // Periods of 16683 (minimum) and 16650 counts (maximum) at 1000 x 1000 counts a second.
            FileBase TheFile = RawTSQ.OpenProcessed(RawTSQ.Write(Folder, 12000));
            // The trend is taken over the single record. Y[0] and Y[2] are checked as its minimum
            // and maximum frequency.
            float[] Y = TheFile.GetRMSData(new QuantityUUID(TabType.TREND, QUANTITY.FREQUENCY), 1, 0, false, null, I4Mode.Default, false, null).Data.YData;
            TheFile.Close();

            // 1,000,000 / 16683 = 59.94 Hz and 1,000,000 / 16650 = 60.06 Hz, each rounded to two
            // places.
            Assert.Equal(new[] { 59.94f, 60.06f }, new[] { Y[0], Y[2] }.Select(Hz => (float)Math.Round(Hz, 2)));
        }

        [Fact]
        public void InrushLineToLineRMSIsRootThreeTimesThePhaseRMS()
        {
            // Inrush events of 4 cycles of 64 samples a channel.
            string Raw = RawTSQ.Write(Folder, Header =>
            {
                Header = RawTSQ.WithEvents(Header);
                Header.H1.NumSamplesPerCycle = 64;
                Header.H2.NumCyclesPerIRush = 4;
                return Header;
            }, 12000, 12100, 11900);
            var RawFile = (TSQFile)FileFactory.CreateFile(Raw);
            var Info = RawFile.HeadersInfo;
            RawFile.Close();
            // The first event's V1, V2 and V3: sines 120 degrees apart of 10000 counts (100 V RMS),
            // as the instrument stores them. The six events are the file's last bytes.
            using (var Stream = new FileStream(Raw, FileMode.Open))
            {
                // RawTSQ writes the three inrush and three sag/swell events last, so the first
                // event starts six event lengths before the file's end.
                long EventStart = Stream.Length - 6 * Info.RushEventRecordLength;
                for (int Line = 0; Line < 3; Line++)
                {
                    for (int Sample = 0; Sample < Info.NumRushEventSamplesPerChannel; Sample++)
                    {
                        // 64 samples a cycle, with each line shifted a third of a cycle (120
                        // degrees) from the one before.
                        short Value = (short)Math.Round(10000 * Math.Sin(2 * Math.PI * (Sample / 64.0 - Line / 3.0)));
                        // Each channel's voltage block begins at its base index in the event, at 2
                        // bytes per 16-bit sample.
                        Stream.Position = EventStart + Info.GetRushEventDataVoltageBaseIndex((PQProFramework.Data.Info.Channel)Line) + 2 * Sample;
                        Stream.Write(BitConverter.GetBytes(Value), 0, 2);
                    }
                }
            }
            FileBase TheFile = RawTSQ.OpenProcessed(Raw);
            // Line-to-line RMS of the first inrush event. Phases of 100 V, 120 degrees apart, give
            // 100 x √3 = 173.2 V.
            float[] Y = TheFile.GetWaveData(new QuantityUUID(TabType.CURRENT_INRUSH, QUANTITY.LL_VOLTAGE, QUALIFIER.NONE, SECOND_QUALIFIER.RMS), 0, I4Mode.Default, null).Data.YData;
            TheFile.Close();

            // The first cycle's RMS of V1-V2, V2-V3 and V3-V1 (32 half-cycle slots each).
            Assert.Equal(new[] { 173.2, 173.2, 173.2 }, new[] { Y[0], Y[32], Y[64] }.Select(Volts => Math.Round(Volts, 1)));
        }

        [Fact]
        public void CardRemovedRecordingOpenedForItsHeaderCountsItsEvents()
        {
            // A recording with waveforms, a record a second, saved from a pulled card (Q999 in its
            // name), with three inrush and three sag/swell events; Open Multiple reads its header.
            string Raw = RawTSQ.Write(Folder, Header =>
            {
                Header = RawTSQ.WithEvents(Header);
                // Sets a record a second while the file still stores one waveform cycle per
                // record.
                Header.H1.TimeBetweenRecords = 1;
                return Header;
            }, new ushort[12], 1, (Record, Sample) => 0);
            string ThePath = Path.Combine(Folder, "Q9990001.TSQ");
            File.Move(Raw, ThePath);
            // The card's unwritten space after the last event.
            using (var Stream = new FileStream(ThePath, FileMode.Append))
            {
                // These 5120 zero bytes come after the last event. The counts must still come out
                // as 12 records and 3 + 3 events.
                Stream.Write(new byte[5120], 0, 5120);
            }

            // The counts are asserted after Close, so they come from what the constructor read.
            var Recording = new TSQFile(ThePath, true);
            Recording.Close();

            Assert.Equal(12, Recording.GetNumRecord());
            Assert.Equal(3, Recording.HeadersInfo.NumRushEvents);
            Assert.Equal(3, Recording.HeadersInfo.NumSagSwellEvents);
        }

        [Fact]
        public void CompressorRecalculatesATSEPowerFactorInMegawattUnits()
        {
            // An EP600i record whose full scale (4800 V by 4800 A) is shown in MW, with V1 and a
            // current I1 60 degrees behind it: 32 samples of 12 bits, two packed in three bytes.
            string Source = RawTSE.Write(Path.Combine(Folder, "E0001.TSE"), 12000);
            byte[] Bytes = File.ReadAllBytes(Source);
            var Header = Bytes.Take(HeaderStructTSE.Length).ToArray().BytesToStruct<HeaderStructTSE>();
            // Both decimal scales become 60000, and the edited header is copied back over the
            // file's first bytes.
            Header.VDecScale = Header.IDecScale = 60000;
            Header.GetInFileBytes().CopyTo(Bytes, 0);
            for (int j = 0; j < 32; j++)
            {
                foreach (var Wave in new[] { new { At = 0, Phase = 0.0 }, new { At = 48, Phase = Math.PI / 3 } })
                {
                    // A 400-count sine is masked to a 12-bit two's-complement value. I1's wave
                    // starts 48 bytes after V1's and lags it by 60 degrees.
                    int Value = (int)Math.Round(400 * Math.Sin(2 * Math.PI * j / 32 - Wave.Phase)) & 0xFFF;
                    // The samples follow the first record's 224-byte RMS part, and each pair of
                    // samples fills 3 bytes. For example, j = 3 lands at offset 3 as the odd
                    // member of the second pair.
                    int At = HeaderStructTSE.Length + 224 + Wave.At + j / 2 * 3;
                    // An even sample takes the first byte and the middle byte's high nibble. An
                    // odd sample takes the middle byte's low nibble and the third byte. The middle
                    // byte is shared, hence the |=.
                    if (j % 2 == 0) { Bytes[At] = (byte)(Value >> 4); Bytes[At + 1] |= (byte)((Value & 0xF) << 4); }
                    else { Bytes[At + 1] |= (byte)(Value >> 8); Bytes[At + 2] = (byte)Value; }
                }
            }
            File.WriteAllBytes(Source, Bytes);
            var Raw = FileFactory.CreateFile(Source);
            string ProcessedPath = Path.Combine(Folder, "E0001p.TSE");

            // Processes only record 0, so the power values are recalculated from the patched
            // samples.
            new FileCompressor(ProcessedPath, 0, 1, false, false, null, false).Compress(Raw, Percent => { });
            Raw.Close();

            // Reads back the processed file's first record, its 224-byte RMS part just after the
            // header.
            var Record = File.ReadAllBytes(ProcessedPath).Skip(HeaderStructTSE.Length).Take(224).ToArray().BytesToStruct<RMSRecordStructTSE>(RealTimeDataApplication.TSE);
            // Power factor 0.5, stored as 1000 less or more 500 by the sign of Q; S is twice P.
            Assert.InRange(Math.Abs(1000 - Record.PowerFactorCh1), 495, 505);
            // S / P = 1 / PF = 1 / 0.5 = 2.
            Assert.Equal(2.0, Record.ApparentPowerCh1 / (double)Record.RealPowerCh1, 2);
        }
    }
}
