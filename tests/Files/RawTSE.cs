using System;
using System.IO;
using System.Text;
using PQProFramework.Data.HeaderStructs.TSE;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.RMSRecordStructs.TSE;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Helpers;

namespace Tests.Files
{
    /// <summary>
    /// Writes small EP600i (.TSE) and EPsd (.TSS) recordings from 005's header and record
    /// structures.
    /// </summary>
    internal static class RawTSE
    {
        /// <summary>
        /// A raw EP600i recording, serial E0001, 3P4W on 100 A clamps, one record a second from
        /// RawTSQ.Start at 60 Hz, V scale 6000 / 10 / 60000 = 0.01, 32 samples a cycle (512-byte
        /// records), one record per given raw V1 average.
        /// </summary>
        public static string Write(string ThePath, params ushort[] TheV1Averages)
        {
            var Header = RawTSQ.Zeroed<HeaderStructTSE>(HeaderStructTSE.Length);
            Encoding.ASCII.GetBytes("EP600i      -6.10-E0001     ").CopyTo(Header.HeadSection, 0);
            Header.VDecScale = 6000;
            Header.VBinScale = 60000;
            Header.IDecScale = 1250;
            Header.IBinScale = 10000;
            Header.Interval = 1;
            Header.IntervalQuantity = IntervalQuantityTSE.Seconds;
            Header.StartTime.SetDate(RawTSQ.Start);
            Header.ConnectionType = ConnectionTypeTSE._3P4W;

            using (var Writer = new BinaryWriter(File.Create(ThePath)))
            {
                Writer.Write(Header.GetInFileBytes());
                foreach (ushort Average in TheV1Averages)
                {
                    var Record = RawTSQ.Zeroed<RMSRecordStructTSE>(224);
                    Record.ACVoltageCh1Min = Record.ACVoltageCh1Avg = Record.ACVoltageCh1Max = Average;
                    // 1 / (33333 x 0.5 us) is 60 Hz.
                    Record.PeriodCountMin = Record.PeriodCountAvg = Record.PeriodCountMax = 33333;
                    Record.FileNumber = 1;
                    Writer.Write(EndianConverter.StructToBytes(Record, RealTimeDataApplication.TSE));
                    Writer.Write(new byte[512 - 224]);
                }
            }
            return ThePath;
        }

        /// <summary>
        /// An EPsd recording (.TSS) without waveforms, serial S0001, 3P4W, one 512-byte record a
        /// second from TheStart at 60 Hz, one record per given raw V1 value (min, avg and max);
        /// processed (its record count in the header) or raw as the instrument writes it.
        /// </summary>
        public static string WriteTSS(string ThePath, DateTime TheStart, bool Processed, params ushort[] TheV1Values)
        {
            var Header = RawTSQ.Zeroed<HeaderStructTSS>(HeaderStructTSS.Length);
            Encoding.ASCII.GetBytes("EPsd").CopyTo(Header.HeadSection, 0);
            Encoding.ASCII.GetBytes("1.00").CopyTo(Header.HeadSection, 16);
            Encoding.ASCII.GetBytes("S0001").CopyTo(Header.HeadSection, 32);
            Header.Date = new TSSDate(TheStart);
            Header.ConnectionType = ConnectionTypeTSS._3P4W;
            Header.NoWaveforms = 1;
            Header.SamplesPerCycle = 32;
            Header.Interval = 1;
            Header.VDecScale = 6000;
            Header.VBinScale = 60000;
            Header.IDecScale = 1250;
            Header.IBinScale = 10000;
            Header.NumberOfRecordsBySoftware = Processed ? (uint)TheV1Values.Length : 0;
            using (var Writer = new BinaryWriter(File.Create(ThePath)))
            {
                Writer.Write(Header.GetInFileBytes());
                for (int i = 0; i < TheV1Values.Length; i++)
                {
                    var Record = RawTSQ.Zeroed<RMSRecordStructTSS>(RMSRecordStructTSS.Length);
                    Record.FileNumber = 1;
                    Record.RecordNumber = (uint)i + 1;
                    Record.Date = new TSSDate(TheStart.AddSeconds(i));
                    Record.PeriodCount.Min = Record.PeriodCount.Avg = Record.PeriodCount.Max = 33333;
                    Record.V1RMS.Min = Record.V1RMS.Avg = Record.V1RMS.Max = TheV1Values[i];
                    Writer.Write(EndianConverter.StructToBytes(Record));
                }
            }
            return ThePath;
        }
    }
}
