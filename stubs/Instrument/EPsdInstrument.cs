// Stand-in for the EPsd recorder (the instrument itself), which the program reaches over Bluetooth
// (the wcl stand-in's devices are TCP ports on 127.0.0.1). It listens on a TCP port on 127.0.0.1
// and speaks the EPsd protocol: 34-byte commands (4-byte code, arguments, checksum) or the 4 raw
// bytes of a cancel, "get" replies as packets of payload and checksum, an 18-byte acknowledge for
// "modify" commands and an 18-byte error packet in place of any reply, at the pace of the serial
// line that feeds its radio. It keeps a small state: its clock, recording on or off, storage rate,
// connection, CT rating and the files on its card (start sectors, headers and records, with or
// without waveforms), built from PQProFramework's TSS structures; recording grows a file and
// formatting empties the card.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.RMSRecordStructs.TSS;
using PQProFramework.Elements.EP.Acknowledge;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Elements.EP.Transmitter.Result.Specific;
using PQProFramework.Helpers;

namespace Stubs.Instrument
{
    /// <summary>
    /// One EPsd on 127.0.0.1; it serves one connection at a time.
    /// </summary>
    public class EPsdInstrument : LoopbackInstrument
    {
        #region Members

        private const int CommandLength = 34, Sector = 512, SamplesPerCycle = 128, MaxFiles = 100, EntriesPerDirectory = 15;
        private const uint MaxRecords = 1000000;
        // Its radio takes what it sends from a 115200-baud serial line (10 bits a byte).
        private const int BytesPerSecond = 11520;
        // 0.01 V and 1 A a bin once the program doubles the TSS scales (VDec and IDec are in tenths).
        private const ushort VDecScale = 3000, VBinScale = 60000, IDecScale = 5, IBinScale = 1;
        private static readonly ushort[] StorageRates = { 1, 2, 5, 10, 30, 60, 300, 600, 900 };
        private static readonly ushort[] CTRatings = { 100, 200, 500, 1000, 3000 };

        /// <summary>
        /// A file on the card: records are made every Interval seconds from Start while it is live.
        /// </summary>
        private class CardFile
        {
            public string Name;
            public DateTime Start;
            public int Interval;
            public bool Waveforms;
            public ConnectionTypeTSS Connection;
            public ushort CTRating;
            public uint StartSector;
            public int Count;
            public bool Live;

            public int RecordLength
            {
                get { return RMSRecordStructTSS.Length + (Waveforms ? 6 * SamplesPerCycle * 2 : 0); }
            }

            public byte RecordSectors
            {
                get { return (byte)((RecordLength + Sector - 1) / Sector); }
            }

            public uint EndSector
            {
                get { return StartSector + 1 + (uint)(RecordSectors * Count); }
            }
        }

        private readonly List<CardFile> m_Files = new List<CardFile>();
        private ushort m_StorageRate = 1;
        private ConnectionTypeTSS m_Connection = ConnectionTypeTSS._3P4W;
        private int m_CTIndex = 3;
        private bool m_Cancelled;

        #endregion

        #region Properties

        public bool Recording
        {
            get { lock (m_Lock) { return Live != null; } }
        }

        public int StorageRate
        {
            get { lock (m_Lock) { return m_StorageRate; } }
        }

        public ConnectionTypeTSS Connection
        {
            get { lock (m_Lock) { return m_Connection; } }
        }

        public int CTRating
        {
            get { lock (m_Lock) { return CTRatings[m_CTIndex]; } }
        }

        public int FileCount
        {
            get { lock (m_Lock) { return m_Files.Count; } }
        }

        private CardFile Live
        {
            get { return m_Files.FirstOrDefault(Each => Each.Live); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Listens on 127.0.0.1:ThePort (0 takes a free port, see Port) and holds two recorded
        /// files: one of TheRecords records with waveforms, then one of five without.
        /// </summary>
        public EPsdInstrument(int ThePort = 0, int TheRecords = 10)
        {
            if (TheRecords > 0)
            {
                AddFile(DateTime.Now.AddHours(-2), true).Count = TheRecords;
                AddFile(DateTime.Now.AddHours(-1), false).Count = 5;
            }

            Start(ThePort, "EPsd stand-in");
        }

        #endregion

        #region Link

        /// <summary>
        /// Reads and answers one command; false when the peer has closed the link. The packets of a
        /// reply go one by one, each taking its time on the serial line. A cancel that comes between
        /// commands (after the last packet of a transfer) is answered when the host asks for the
        /// rest of the records.
        /// </summary>
        protected override bool Serve()
        {
            byte[] Code = Receive(4);
            if (Code == null)
                return false;
            string Name = Encoding.ASCII.GetString(Code);
            if (Name == EPCMCL.Text)
                return m_Cancelled = true;

            byte[] Rest = Receive(CommandLength - 4);
            if (Rest == null)
                return false;
            byte[] Command = Code.Concat(Rest).ToArray();

            List<byte[]> Packets;
            if (ByteHelper.ReadUInt16LittleEndian(32, Command) != EPChecksumCalculator.Calculate(Command, 0, 32))
                Packets = Error(EPERRNumber.ChecksumError);
            else if (m_Cancelled && Name.StartsWith("DR"))
                Packets = Error(EPERRNumber.DownloadCancelled);
            else
                lock (m_Lock)
                {
                    Update();
                    Packets = Answer(Name, Command);
                }
            m_Cancelled = false;

            for (int Index = 0; Index < Packets.Count; Index++)
            {
                // A cancel that arrives during a transfer ends it with the cancelled error.
                if (Index > 0 && m_Client.Available >= 4)
                {
                    byte[] Cancel = Receive(4);
                    if (Cancel == null)
                        return false;
                    Send(Error(EPERRNumber.DownloadCancelled)[0]);
                    return true;
                }
                Send(Packets[Index]);
                Thread.Sleep(Packets[Index].Length * 1000 / BytesPerSecond);
            }
            return true;
        }

        #endregion

        #region Commands

        /// <summary>
        /// The packets that answer a command, each with its checksum.
        /// </summary>
        private List<byte[]> Answer(string Code, byte[] Command)
        {
            uint SectorArgument = BitConverter.ToUInt32(Command, 4);
            switch (Code)
            {
                case "GSTS":
                    return Packets(Status());
                case "GHDR":
                    return Packets(Header(Live ?? NewFile(Clock, true)));
                case "GRMS":
                    return Packets(Record(Live ?? NewFile(Clock, true), -1, false));
                case "GRNW":
                    return Packets(Record(Live ?? NewFile(Clock, true), -1, true));
                case "GSRO":
                    return Packets(List(StorageRates));
                case "GCTO":
                    return Packets(List(CTRatings));
                case "DEPD":
                    return Packets(Directories(Command[4]).ToArray());
                case "DHDR":
                    CardFile File = m_Files.FirstOrDefault(Each => Each.StartSector == SectorArgument);
                    return File == null ? Error(EPERRNumber.ErrorInCommand) : Packets(Header(File));
                case "DRNW":
                case "DRMS":
                    return Records(SectorArgument, BitConverter.ToUInt16(Command, 8), Code == "DRNW");
                case "CMRF":
                    if (Command[4] == 1 && Live == null)
                    {
                        if (m_Files.Count >= MaxFiles)
                            return Error(EPERRNumber.FormatSDCard);
                        AddFile(Clock, true).Live = true;
                    }
                    else if (Command[4] == 0 && Live != null)
                        Live.Live = false;
                    return Acknowledge(Code);
                case "CMSF":
                case "CMTM":
                case "CMSR":
                case "CMCN":
                case "CMCT":
                    if (Live != null)
                        return Error(EPERRNumber.RecordingOnMode);
                    if (Code == "CMSF")
                        m_Files.Clear();
                    else if (Code == "CMTM")
                        m_ClockOffset = Command.Skip(4).ToArray().BytesToStruct<TSSDate>().ToDateTime() - DateTime.Now;
                    else if (Code == "CMSR" && StorageRates.Contains(BitConverter.ToUInt16(Command, 4)))
                        m_StorageRate = BitConverter.ToUInt16(Command, 4);
                    else if (Code == "CMCN" && Enum.IsDefined(typeof(ConnectionTypeTSS), Command[4]))
                        m_Connection = (ConnectionTypeTSS)Command[4];
                    else if (Code == "CMCT" && Command[4] < CTRatings.Length)
                        m_CTIndex = Command[4];
                    else if (Code != "CMSF" && Code != "CMTM")
                        return Error(EPERRNumber.ErrorInCommand);
                    return Acknowledge(Code);
                default:
                    return Error(EPERRNumber.InvalidCommand);
            }
        }

        /// <summary>
        /// Grows the file being recorded to the records its time has made.
        /// </summary>
        private void Update()
        {
            CardFile File = Live;
            if (File != null)
                File.Count = (int)Math.Min(MaxRecords, (Clock - File.Start).TotalSeconds / File.Interval);
        }

        /// <summary>
        /// A file of the present setup, not yet on the card.
        /// </summary>
        private CardFile NewFile(DateTime TheStart, bool WithWaveforms)
        {
            CardFile Last = m_Files.LastOrDefault();
            return new CardFile
            {
                Name = string.Format("EP{0:D6}", m_Files.Count + 1),
                Start = TheStart,
                Interval = m_StorageRate,
                Waveforms = WithWaveforms,
                Connection = m_Connection,
                CTRating = CTRatings[m_CTIndex],
                StartSector = Last == null ? 1000 : Last.EndSector
            };
        }

        private CardFile AddFile(DateTime TheStart, bool WithWaveforms)
        {
            CardFile File = NewFile(TheStart, WithWaveforms);
            m_Files.Add(File);
            return File;
        }

        private byte[] Status()
        {
            DateTime Now = Clock;
            CardFile File = Live;
            var Status = new EPGSTSResult.Structure
            {
                FileNumber = (ushort)m_Files.Count,
                RecordNumber = File == null ? 0 : (uint)File.Count,
                Clock = new TSSDate(Now),
                RecordingStartTime = new TSSDate(File == null ? Now : File.Start),
                RecordingFlags = File == null ? 0 : EPGSTSResult.RecordingFlags.Recording,
                CTIndicator = new TSSCTIndicator { Value = (byte)'C' },
                ConnectionType = m_Connection,
                SDCardSize = 8,
                StorageRate = m_StorageRate,
                NumberOfFilesOnSDCard = (ushort)m_Files.Count,
                MaximumNumberOfFilesOnSDCard = MaxFiles,
                MaximumRecordNumber = MaxRecords,
                VPS = 5000,
                VBAT = 4100,
                BatteryCapacityInPercentage = 1000,
                CTRating = CTRatings[m_CTIndex],
                ChargeMode = EPGSTSResult.ChargeMode.Charging
            };
            return EndianConverter.StructToBytes(Status);
        }

        private static byte[] Header(CardFile TheFile)
        {
            var Header = new HeaderStructTSS { HeadSection = new byte[48] };
            Encoding.ASCII.GetBytes("EPsd").CopyTo(Header.HeadSection, 0);
            Encoding.ASCII.GetBytes("1.60").CopyTo(Header.HeadSection, 16);
            Encoding.ASCII.GetBytes("EPsd00001").CopyTo(Header.HeadSection, 32);
            Header.Date = new TSSDate(TheFile.Start);
            Header.ConnectionType = TheFile.Connection;
            Header.NoWaveforms = (byte)(TheFile.Waveforms ? 0 : 1);
            Header.SamplesPerCycle = SamplesPerCycle;
            Header.Interval = (ushort)TheFile.Interval;
            Header.VDecScale = VDecScale;
            Header.VBinScale = VBinScale;
            Header.IDecScale = IDecScale;
            Header.IBinScale = IBinScale;
            Header.NumberOfRecordsBySoftware = (uint)TheFile.Count;
            Header.CTRating = TheFile.CTRating;
            Header.CTIndicator = new TSSCTIndicator { Value = (byte)'C' };
            return EndianConverter.StructToBytes(Header);
        }

        /// <summary>
        /// Record TheIndex of TheFile (-1: the present readings): a three-phase 120 V, 60 Hz system
        /// with a slow swing, 50 A a phase, and one cycle of each channel when it has waveforms.
        /// </summary>
        private byte[] Record(CardFile TheFile, int TheIndex, bool WithWaveforms)
        {
            DateTime Time = TheIndex < 0 ? Clock : TheFile.Start.AddSeconds(TheIndex * TheFile.Interval);
            double Seconds = (Time - Time.Date).TotalSeconds;
            Func<int, ushort> Volts = Phase => (ushort)(12000 + 100 * Math.Sin(Seconds / 10 + Phase));
            Func<ushort, TSSMAMGroup<ushort>> Group16 = Value => new TSSMAMGroup<ushort> { Min = Value, Max = Value, Avg = Value };
            Func<uint, TSSMAMGroup<uint>> Group32 = Value => new TSSMAMGroup<uint> { Min = Value, Max = Value, Avg = Value };
            var Record = new RMSRecordStructTSS
            {
                FileNumber = (uint)(m_Files.IndexOf(TheFile) + 1),
                RecordNumber = (uint)Math.Max(0, TheIndex),
                Date = new TSSDate(Time),
                PeriodCount = Group16(33333),
                V1RMS = Group16(Volts(0)),
                V2RMS = Group16(Volts(2)),
                V3RMS = Group16(Volts(4)),
                V12RMS = Group16(20785),
                V23RMS = Group16(20785),
                V31RMS = Group16(20785),
                I1RMS = Group32(5000),
                I2RMS = Group32(5000),
                I3RMS = Group32(5000),
                V1THD = Group16(25),
                V2THD = Group16(25),
                V3THD = Group16(25),
                I1THD = Group16(80),
                I2THD = Group16(80),
                I3THD = Group16(80),
                kW1 = 5700, kW2 = 5700, kW3 = 5700,
                kVA1 = 6000, kVA2 = 6000, kVA3 = 6000,
                kVAR1 = 1873, kVAR2 = 1873, kVAR3 = 1873,
                PF1 = 950, PF2 = 950, PF3 = 950,
                CTRating = TheFile.CTRating,
                CTIndicator = new TSSCTIndicator { Value = (byte)'C' }
            };
            var Bytes = new List<byte>(EndianConverter.StructToBytes(Record));
            if (WithWaveforms && TheFile.Waveforms)
            {
                // V1, V2, V3, I1, I2, I3, each sample shifted left by one bit: the program reads a
                // voltage sample in bins of twice the voltage scale and a current sample in bins of
                // the current scale times the record's CT rating / 1000.
                for (int Channel = 0; Channel < 6; Channel++)
                    for (int Sample = 0; Sample < SamplesPerCycle; Sample++)
                    {
                        double Peak = Channel < 3 ? Volts(Channel * 2) * Math.Sqrt(2) / 2 : 50 * Math.Sqrt(2) * 1000 / TheFile.CTRating;
                        short Value = (short)Math.Round(Peak * Math.Sin(2 * Math.PI * Sample / SamplesPerCycle - Channel % 3 * 2 * Math.PI / 3));
                        Bytes.AddRange(BitConverter.GetBytes((short)(Value << 1)));
                    }
            }
            return Bytes.ToArray();
        }

        /// <summary>
        /// TheCount records from the one at TheSector, one packet each: whole records for DRNW,
        /// the 512-byte RMS part for DRMS.
        /// </summary>
        private List<byte[]> Records(uint TheSector, int TheCount, bool WithWaveforms)
        {
            CardFile File = m_Files.FirstOrDefault(Each => TheSector > Each.StartSector && TheSector < Each.EndSector);
            if (File == null || TheCount < 1 || (TheSector - File.StartSector - 1) % File.RecordSectors != 0)
                return Error(EPERRNumber.ErrorInCommand);
            int First = (int)(TheSector - File.StartSector - 1) / File.RecordSectors;
            if (First + TheCount > File.Count)
                return Error(EPERRNumber.ErrorInCommand);
            return Packets(Enumerable.Range(First, TheCount).Select(Index => Record(File, Index, WithWaveforms)).ToArray());
        }

        /// <summary>
        /// TheAmount directories of fifteen 32-byte entries, in card order.
        /// </summary>
        private IEnumerable<byte[]> Directories(int TheAmount)
        {
            for (int Directory = 0; Directory < TheAmount; Directory++)
            {
                var Bytes = new byte[Sector];
                for (int Index = 0; Index < EntriesPerDirectory && Directory * EntriesPerDirectory + Index < m_Files.Count; Index++)
                {
                    CardFile File = m_Files[Directory * EntriesPerDirectory + Index];
                    var Entry = new EPDEPDResult.Entry
                    {
                        FileName = new EPFileName(File.Name),
                        Date = new TSSDate(File.Start),
                        StartSector = File.StartSector,
                        HeaderLengthInSectors = 1,
                        RecordLengthInSectors = File.RecordSectors
                    };
                    EndianConverter.StructToBytes(Entry).CopyTo(Bytes, Index * EPDEPDResult.Entry.Length);
                }
                yield return Bytes;
            }
        }

        /// <summary>
        /// 64 little-endian words: the values, then zeros.
        /// </summary>
        private static byte[] List(ushort[] TheValues)
        {
            var Bytes = new byte[128];
            for (int Index = 0; Index < TheValues.Length; Index++)
                BitConverter.GetBytes(TheValues[Index]).CopyTo(Bytes, Index * 2);
            return Bytes;
        }

        #endregion

        #region Packets

        private static List<byte[]> Packets(params byte[][] ThePayloads)
        {
            return ThePayloads.Select(Payload => WithChecksum(Payload, Payload.Length)).ToList();
        }

        private static List<byte[]> Acknowledge(string TheCode)
        {
            var Acknowledge = new EPAcknowledgeStructure();
            Acknowledge.Initialize(TheCode, EPAcknowledge.ACKText);
            return new List<byte[]> { EndianConverter.StructToBytes(Acknowledge) };
        }

        /// <summary>
        /// "Er:", the number, "EPSD", then zeros and the checksum of the first 16 bytes.
        /// </summary>
        private static List<byte[]> Error(EPERRNumber TheNumber)
        {
            byte[] Bytes = Encoding.ASCII.GetBytes("Er:_EPSD" + new string('\0', 8));
            Bytes[3] = (byte)TheNumber;
            return new List<byte[]> { WithChecksum(Bytes, 16) };
        }

        private static byte[] WithChecksum(byte[] TheBytes, int TheLength)
        {
            ushort Checksum = EPChecksumCalculator.Calculate(TheBytes, 0, TheLength);
            return TheBytes.Take(TheLength).Concat(BitConverter.GetBytes(Checksum)).ToArray();
        }

        #endregion
    }
}
