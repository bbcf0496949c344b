using System;
using System.IO;
using System.Text;
using PQProFramework.Data.HeaderStructs.TSE;
using PQProFramework.Data.RMSRecordStructs.TSE;
using PQProFramework.Helpers;

namespace Tests.Files
{
    /// <summary>
    /// Writes small raw EP600i recordings (.TSE) from 005's header and record structures.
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
    }
}
