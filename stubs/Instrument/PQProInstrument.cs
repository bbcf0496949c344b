// Stand-in for the PQPro power-quality recorder (the instrument itself), which the program reaches
// over WiFi (TCP) or Bluetooth (the wcl stand-in's devices are TCP ports on 127.0.0.1). It listens
// on a TCP port on 127.0.0.1 and speaks the instrument's link protocol: 'C' when ready, 132-byte
// command frames with a big-endian additive checksum, a first reply packet (COK or an 'E' error)
// giving the number and size of the packets that follow, stop-and-wait ACK/NAK/CAN for each
// packet, and the raw RCW/RCS clock frames. It keeps a small state: its clock, recording on, off
// or delayed, its headers (built from PQProFramework's header structs, written through
// EndianConverter in the instrument's byte order, changed by HWR) and the files on its card,
// whose RMS records and their waveform snapshots it makes as it records and whose inrush, spike
// and sag/swell events it computes from those records. It listens for the program, or dials the
// program that listens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PQProFramework.Communication;
using PQProFramework.Communication.Data.ResponseStructs.Common;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;
using PQProFramework.Data;
using PQProFramework.Data.EventRecordStructs;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Helpers;

namespace Stubs.Instrument
{
    /// <summary>
    /// One instrument on 127.0.0.1; it serves one connection at a time.
    /// </summary>
    public class PQProInstrument : LoopbackInstrument
    {
        #region Members

        private const byte SOH = 1, ACK = 6, NAK = 21, CAN = 24, Ready = (byte)'C';
        private const int RecordSize = 512, LargePacket = 4096, MaxRecordsPerFile = 4096;

        /// <summary>
        /// A file on the card: records are made once a second from Start while it is recording.
        /// </summary>
        private class CardFile
        {
            public string Name;
            public DateTime Start;
            public int Count;
            public bool Live;
        }

        private HeaderStructTSQ m_Headers;
        private readonly List<CardFile> m_Files = new List<CardFile>();
        private DateTime? m_DelayedStart;
        private int m_SyncsExpected;
        private int m_RealDataCount;

        #endregion

        #region Properties

        public bool Recording
        {
            get { lock (m_Lock) { Update(); return m_Headers.H1.RecordingFlag == RecordingFlag.RecordingOn; } }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Listens on 127.0.0.1:ThePort (0 takes a free port, see Port), or with TheDial connects
        /// to a program listening there (again each time the link ends), and holds one recorded
        /// file of TheRecords records.
        /// </summary>
        public PQProInstrument(int ThePort = 0, int TheRecords = 5, bool TheDial = false)
        {
            m_Headers = new HeaderStructTSQ
            {
                H1 = Zeroed<Header1StructTSQ>(Header1StructTSQ.Length),
                H2 = Zeroed<Header2StructTSQ>(Header2StructTSQ.Length),
                H3 = Zeroed<Header3StructTSQ>(Header3StructTSQ.Length),
                H4 = Zeroed<Header4StructTSQ>(Header4StructTSQ.Length),
                H5 = Zeroed<Header5StructTSQ>(Header5StructTSQ.Length)
            };
            Encoding.ASCII.GetBytes("PQ03.01.00").CopyTo(m_Headers.H1.HeadSection, 0);
            Encoding.ASCII.GetBytes("PQPro000001").CopyTo(m_Headers.H1.HeadSection, 11);
            m_Headers.H1.TimeBetweenRecords = 1;
            m_Headers.H1.NumSamplesPerCycle = 256;
            m_Headers.H1.NumChannels = 8;
            m_Headers.H1.NumWaveForms = 1;
            m_Headers.H1.ConnectionType = ConnectionTypeTSQ._3P4W;
            m_Headers.H1.VDecScale = m_Headers.H1.V4DecScale = 600;
            m_Headers.H1.VBinScale = m_Headers.H1.V4BinScale = 60000;
            m_Headers.H1.IDecScale = m_Headers.H1.I4DecScale = 100;
            m_Headers.H1.IBinScale = m_Headers.H1.I4BinScale = 10000;
            // The frequency is their product over a period count of 7.5 ns ticks: 6667 x 19999 is
            // 1 / 7.5 ns.
            m_Headers.H1.FreqDecScale = 6667;
            m_Headers.H1.FreqBinScale = 19999;
            m_Headers.H1.ExtPTPrimary = m_Headers.H1.ExtPTSecondary = 1;
            m_Headers.H1.ExtCTPrimary = m_Headers.H1.ExtCTSecondary = 1;
            m_Headers.H1.PhaseCTFlag = m_Headers.H1.Ch4CTFlag = (CTFlag)1;
            m_Headers.H1.THDDivider = Header1StructTSQ.THDDividerValue;
            m_Headers.H2.NominalVoltage = 120;
            m_Headers.H2.SDCardSize = 8;
            m_Headers.H2.MaxNumRecords.SetValue(MaxRecordsPerFile);
            // Events hold two cycles of waveform at 256 samples a cycle (a spike one cycle at
            // 1024) and 20 half-cycle RMS values.
            m_Headers.H2.EventEnableFlag = EventEnableFlag.SpikeDetect | EventEnableFlag.UnderOverVolt | EventEnableFlag.CurrentInrush;
            m_Headers.H2.NumCyclesPerIRush = m_Headers.H2.NumCyclesPerVSagSwell = 2;
            m_Headers.H2.NumHalfCyclesPerIRushRMS = m_Headers.H2.NumHalfCyclesPerVUORMS = 20;
            m_Headers.H2.NumHalfCyclesPerVSpike = 2;
            m_Headers.H2.SpikeSamplesPerCycle = 1024;
            m_Headers.H3.Freq1 = 60;

            if (TheRecords > 0)
            {
                m_Files.Add(new CardFile { Name = "Q0000001", Start = DateTime.Now.AddHours(-1), Count = TheRecords });
                m_Headers.H1 = FileHeaders(m_Files[0]).H1;
            }

            Start(ThePort, "PQPro stand-in", TheDial);
            m_Headers.H5.WiFi_Port = (ushort)Port;
        }

        #endregion

        #region Link

        protected override void Accepted()
        {
            Send(new[] { Ready });
        }

        /// <summary>
        /// Reads and answers one command; false when the peer has closed the link.
        /// </summary>
        protected override bool Serve()
        {
            byte[] First = Receive(1);
            if (First == null)
                return false;

            if (First[0] == (byte)'R')
            {
                // A raw clock sync frame: "RCS", year hi, year lo, month, day, h, m, s, 1/100 s.
                byte[] Rest = Receive(10);
                if (Rest == null)
                    return false;
                var Frame = new byte[11];
                Frame[0] = First[0];
                Rest.CopyTo(Frame, 1);
                ClockSync(Frame);
                return true;
            }

            // Stray ACK, NAK or CAN bytes between commands are dropped.
            if (First[0] != SOH)
                return true;

            byte[] Tail = Receive(131);
            if (Tail == null)
                return false;
            var Command = new byte[132];
            Command[0] = SOH;
            Tail.CopyTo(Command, 1);

            if (ByteHelper.ReadUInt16BigEndian(130, Command) != MessageHelper.CalculateCheckSum(Command))
            {
                Send(new[] { NAK });
                return true;
            }

            string Code = Encoding.ASCII.GetString(Command, 2, 3);
            if (Code == "RCW")
            {
                // The reply is three bytes and the host sends two RCS frames without waiting.
                m_SyncsExpected = 2;
                Send(Encoding.ASCII.GetBytes("RCW"));
                return true;
            }

            List<byte[]> Packets;
            lock (m_Lock)
            {
                Update();
                Packets = Answer(Code, Command);
            }

            for (int Index = 0; Index < Packets.Count; Index++)
            {
                byte Reply;
                do
                {
                    Send(Packets[Index]);
                    byte[] Byte = Receive(1);
                    if (Byte == null)
                        return false;
                    Reply = Byte[0];
                }
                while (Reply == NAK);

                if (Reply == CAN)
                    break;
            }

            Send(new[] { Ready });
            return true;
        }

        private void ClockSync(byte[] Frame)
        {
            var Time = new DateTime(Frame[3] * 256 + Frame[4], Frame[5], Frame[6], Frame[7], Frame[8], Frame[9]).AddMilliseconds(Frame[10] * 10);
            lock (m_Lock)
            {
                Update();
                m_ClockOffset = Time - DateTime.Now;
            }

            Send(Frame);
            if (--m_SyncsExpected <= 0)
                Send(new[] { Ready });
        }

        #endregion

        #region Commands

        /// <summary>
        /// The packets that answer a command: the 132-byte first packet, then the data packets.
        /// </summary>
        private List<byte[]> Answer(string Code, byte[] Command)
        {
            int FileNumber = ByteHelper.ReadUInt16BigEndian(5, Command);
            CardFile File = FileNumber >= 1 && FileNumber <= m_Files.Count ? m_Files[FileNumber - 1] : null;

            switch (Code)
            {
                case "RCR":
                case "CAL":
                case "SFC" when !IsRecording():
                case "ROF":
                case "RND" when !IsRecording():
                case "RON" when !IsRecording():
                case "HWR" when Command[5] >= 1 && Command[5] <= 5:
                    if (Code == "SFC")
                        m_Files.Clear();
                    else if (Code == "ROF")
                        StopRecording();
                    else if (Code == "RND")
                    {
                        m_DelayedStart = new DateTime(ByteHelper.ReadUInt16BigEndian(5, Command), Command[7], Command[8], Command[9], Command[10], Command[11]);
                        m_Headers.H1.RecordingFlag = RecordingFlag.RecordDelay;
                    }
                    else if (Code == "RON")
                        StartRecording();
                    else if (Code == "HWR")
                        WriteHeader(Command[5], ByteHelper.ReadUInt16BigEndian(8, Command), Command, Command[7]);
                    return Reply(Code, 0);

                case "SFC":
                case "RND":
                case "RON":
                    return Error(Code, 5, "Recording is on.");

                case "HRD":
                    return Reply(Code, 1024,
                        Concat(EndianConverter.StructToBytes(m_Headers.H1), EndianConverter.StructToBytes(m_Headers.H2), EndianConverter.StructToBytes(m_Headers.H3)),
                        EndianConverter.StructToBytes(m_Headers.H4),
                        EndianConverter.StructToBytes(m_Headers.H5));

                case "RDA":
                    return Reply(Code, RecordSize, RealData());

                case "SFQ":
                case "SFT":
                    var Names = new List<byte>();
                    foreach (CardFile Each in m_Files)
                    {
                        Names.AddRange(Encoding.ASCII.GetBytes(Each.Name));
                        if (Code == "SFT")
                        {
                            // FAT time and date, little-endian.
                            int Time = (Each.Start.Hour << 11) | (Each.Start.Minute << 5) | (Each.Start.Second / 2);
                            int Date = ((Each.Start.Year - 1980) << 9) | (Each.Start.Month << 5) | Each.Start.Day;
                            Names.AddRange(new[] { (byte)Time, (byte)(Time >> 8), (byte)Date, (byte)(Date >> 8) });
                        }
                    }
                    var Packets = Reply(Code, LargePacket, Names.ToArray());
                    Packets[0][18] = (byte)(m_Files.Count >> 8);
                    Packets[0][19] = (byte)m_Files.Count;
                    SetChecksum(Packets[0]);
                    return Packets;

                case "SFH":
                    if (File == null)
                        return Error(Code, 1, "File not found.");
                    HeaderStructTSQ Headers = FileHeaders(File);
                    return Reply(Code, 1024,
                        Concat(EndianConverter.StructToBytes(Headers.H1), EndianConverter.StructToBytes(Headers.H2), EndianConverter.StructToBytes(Headers.H3)),
                        EndianConverter.StructToBytes(Headers.H4));

                case "FDR":
                case "FDA":
                    // FDA reads the records with their waveform snapshots, FDR without.
                    if (File == null)
                        return Error(Code, 1, "File not found.");
                    int StartRecord = ByteHelper.ReadUInt16BigEndian(7, Command), Count = ByteHelper.ReadUInt16BigEndian(9, Command);
                    if (StartRecord < 1 || Count < 1 || StartRecord + Count - 1 > File.Count)
                        return Error(Code, 2, "Records out of range.");
                    return Reply(Code, LargePacket, Split(Enumerable.Range(StartRecord, Count).SelectMany(Number => Record(File, Number, Code == "FDA"))));

                case "SHC":
                case "SHS":
                case "SHV":
                    // The first 64 bytes of each event, back to back.
                    if (File == null)
                        return Error(Code, 1, "File not found.");
                    return Reply(Code, LargePacket, Split(Enumerable.Range(1, EventCount(File)).SelectMany(Number => Event(File, Code[2], Number).Take(64))));

                case "SEC":
                case "SES":
                case "SEV":
                    if (File == null)
                        return Error(Code, 1, "File not found.");
                    int FirstEvent = ByteHelper.ReadUInt16BigEndian(7, Command), Events = ByteHelper.ReadUInt16BigEndian(9, Command);
                    if (FirstEvent < 1 || Events < 1 || FirstEvent + Events - 1 > EventCount(File))
                        return Error(Code, 13, "Event not found.");
                    return Reply(Code, LargePacket, Split(Enumerable.Range(FirstEvent, Events).SelectMany(Number => Event(File, Code[2], Number))));

                default:
                    return Error(Code, 6, "Invalid command.");
            }
        }

        private bool IsRecording()
        {
            return m_Headers.H1.RecordingFlag == RecordingFlag.RecordingOn;
        }

        /// <summary>
        /// Starts a delayed recording whose time has come and grows the file being recorded.
        /// </summary>
        private void Update()
        {
            if (m_DelayedStart.HasValue && Clock >= m_DelayedStart.Value)
                StartRecording();

            foreach (CardFile File in m_Files)
                if (File.Live)
                    File.Count = (int)Math.Min(MaxRecordsPerFile, (Clock - File.Start).TotalSeconds / m_Headers.H1.TimeBetweenRecords);

            if (m_Files.Count > 0)
            {
                m_Headers.H1.NumRecords = (uint)m_Files[m_Files.Count - 1].Count;
                m_Headers.H2 = FileHeaders(m_Files[m_Files.Count - 1]).H2;
            }
            m_Headers.H2.NumFilesInSDCard = (ushort)m_Files.Count;
        }

        private void StartRecording()
        {
            m_DelayedStart = null;
            var File = new CardFile { Name = string.Format("Q{0:D7}", m_Files.Count + 1), Start = Clock, Live = true };
            m_Files.Add(File);
            m_Headers.H1 = FileHeaders(File).H1;
        }

        private void StopRecording()
        {
            Update();
            m_DelayedStart = null;
            m_Headers.H1.RecordingFlag = 0;
            foreach (CardFile File in m_Files)
                File.Live = false;
        }

        /// <summary>
        /// Writes TheLength bytes from command offset 10 into header TheNumber at TheStart.
        /// </summary>
        private void WriteHeader(int TheNumber, int TheStart, byte[] TheCommand, int TheLength)
        {
            switch (TheNumber)
            {
                case 1: m_Headers.H1 = Patch(m_Headers.H1, TheStart, TheCommand, TheLength); break;
                case 2: m_Headers.H2 = Patch(m_Headers.H2, TheStart, TheCommand, TheLength); break;
                case 3: m_Headers.H3 = Patch(m_Headers.H3, TheStart, TheCommand, TheLength); break;
                case 4: m_Headers.H4 = Patch(m_Headers.H4, TheStart, TheCommand, TheLength); break;
                default: m_Headers.H5 = Patch(m_Headers.H5, TheStart, TheCommand, TheLength); break;
            }
        }

        private static T Patch<T>(T TheHeader, int TheStart, byte[] TheCommand, int TheLength) where T : struct
        {
            byte[] Bytes = EndianConverter.StructToBytes(TheHeader);
            Array.Copy(TheCommand, 10, Bytes, TheStart, Math.Max(0, Math.Min(TheLength, Math.Min(120, Bytes.Length - TheStart))));
            return Bytes.BytesToStruct<T>();
        }

        /// <summary>
        /// The instrument's headers as they describe TheFile: its name, start, record and event
        /// counts and whether it is still being recorded.
        /// </summary>
        private HeaderStructTSQ FileHeaders(CardFile TheFile)
        {
            HeaderStructTSQ Headers = m_Headers;
            Headers.H1.HeadSection = (byte[])m_Headers.H1.HeadSection.Clone();
            Encoding.ASCII.GetBytes(TheFile.Name.PadRight(8) + "TSQ").CopyTo(Headers.H1.HeadSection, 33);
            Headers.H1.DataFileStartTime.SetDate(TheFile.Start, false);
            Headers.H1.NumRecords = (uint)TheFile.Count;
            Headers.H1.RecordingFlag = TheFile.Live ? RecordingFlag.RecordingOn : 0;
            Headers.H2.NumRushEvents.SetValue(EventCount(TheFile));
            Headers.H2.NumSpikeEvents.SetValue(EventCount(TheFile));
            Headers.H2.NumSagEvents.SetValue(EventCount(TheFile));
            return Headers;
        }

        /// <summary>
        /// A three-phase 120 V, 60 Hz system with a slow swing, so readings differ over time.
        /// </summary>
        private static ushort Volts(double TheSeconds, int ThePhase)
        {
            return (ushort)(12000 + 100 * Math.Sin(TheSeconds / 10 + ThePhase));
        }

        private byte[] RealData()
        {
            var Data = Zeroed<RealTimeDataResponseStructTSQ>(RecordSize);
            DateTime Now = Clock;
            double Seconds = (Now - DateTime.Today).TotalSeconds;
            Data.R = (byte)'R';
            Data.RecordNumber.SetValue(++m_RealDataCount);
            Data.PeriodCountMin = (int)PeriodCount(59.98);
            Data.PeriodCountMax = (int)PeriodCount(60.02);
            Data.PeriodCountAvg = (int)PeriodCount(60);
            Data.ACVoltageCh1 = Volts(Seconds, 0);
            Data.ACVoltageCh2 = Volts(Seconds, 2);
            Data.ACVoltageCh3 = Volts(Seconds, 4);
            Data.ACCurrentCh1 = Data.ACCurrentCh2 = 500;
            Data.ACCurrentCh3 = 500;
            Data.AngleVoltageCh2 = -1200;
            Data.AngleVoltageCh3 = 1200;
            Data.PresentTime.SetDate(Now, true);
            return EndianConverter.StructToBytes(Data);
        }

        /// <summary>
        /// The period count of TheHertz in 7.5 ns ticks. The Min count is that of the lowest
        /// frequency (the longest period) and the Max count that of the highest.
        /// </summary>
        private uint PeriodCount(double TheHertz)
        {
            return (uint)Math.Round(m_Headers.H1.FreqDecScale * m_Headers.H1.FreqBinScale / TheHertz);
        }

        /// <summary>
        /// Record TheNumber of TheFile, with WithWaveforms followed by its waveform snapshot:
        /// NumWaveForms cycles of each channel, V1 to V4 then I1 to I4, little-endian samples whose
        /// peak is the record's RMS value (the program reads a sample times the scale and root 2),
        /// phase n a third of a cycle behind phase n - 1 and channel 4 at zero.
        /// </summary>
        private byte[] Record(CardFile TheFile, int TheNumber, bool WithWaveforms)
        {
            var Data = Zeroed<RMSRecordStructTSQ>(RecordSize);
            DateTime Time = TheFile.Start.AddSeconds((TheNumber - 1) * m_Headers.H1.TimeBetweenRecords);
            double Seconds = (Time - DateTime.Today).TotalSeconds;
            Data.R = (byte)'R';
            Data.RecordNumber.SetValue(TheNumber);
            Data.RecordTime.SetDate(Time, false);
            Data.PeriodCountMin = PeriodCount(59.98);
            Data.PeriodCountMax = PeriodCount(60.02);
            Data.PeriodCountAvg = PeriodCount(60);
            Data.ACVoltageCh1Avg = Volts(Seconds, 0);
            Data.ACVoltageCh2Avg = Volts(Seconds, 2);
            Data.ACVoltageCh3Avg = Volts(Seconds, 4);
            Data.ACCurrentCh1Avg = Data.ACCurrentCh2Avg = Data.ACCurrentCh3Avg = 500;
            if (!WithWaveforms)
                return EndianConverter.StructToBytes(Data);

            ushort[] Values = { Data.ACVoltageCh1Avg, Data.ACVoltageCh2Avg, Data.ACVoltageCh3Avg, 0, Data.ACCurrentCh1Avg, Data.ACCurrentCh2Avg, Data.ACCurrentCh3Avg, 0 };
            int PerCycle = m_Headers.H1.NumSamplesPerCycle, PerChannel = PerCycle * m_Headers.H1.NumWaveForms;
            var Record = new byte[RecordSize + Values.Length * PerChannel * 2];
            EndianConverter.StructToBytes(Data).CopyTo(Record, 0);
            for (int Channel = 0; Channel < Values.Length; Channel++)
                for (int Sample = 0; Sample < PerChannel; Sample++)
                {
                    var Value = (short)Math.Round(Values[Channel] * Math.Sin(2 * Math.PI * (Sample / (double)PerCycle - Channel % 4 / 3d)));
                    Record[RecordSize + 2 * (Channel * PerChannel + Sample)] = (byte)Value;
                    Record[RecordSize + 2 * (Channel * PerChannel + Sample) + 1] = (byte)(Value >> 8);
                }
            return Record;
        }

        #endregion

        #region Events

        /// <summary>
        /// The events of each kind on TheFile: one for every two records, at most three.
        /// </summary>
        private static int EventCount(CardFile TheFile)
        {
            return Math.Min(3, (TheFile.Count + 1) / 2);
        }

        /// <summary>
        /// Event TheNumber of TheKind ('C' inrush, 'S' spike, 'V' sag or swell) on TheFile as the
        /// instrument's DSP stores it (little-endian): its header, then the voltage waveforms at
        /// its time in the layout the program reads. Event n falls in record 2n - 1, on phase n
        /// (counting round the three); odd voltage events are sags to 80 %, even ones swells to 115 %.
        /// </summary>
        private byte[] Event(CardFile TheFile, char TheKind, int TheNumber)
        {
            HeaderStructTSQ Headers = FileHeaders(TheFile);
            var Info = new HeadersInfoTSQ(Headers.GetInFileBytes(false));
            EventType Type = TheKind == 'C' ? EventType.Inrush : TheKind == 'S' ? EventType.Spike : EventType.SagSwell;
            // A quarter, half or three quarters of an interval after record 2n - 1's stored time.
            DateTime Time = TheFile.Start.AddSeconds((2 * TheNumber - 2) * Headers.H1.TimeBetweenRecords);
            Time = Time.AddTicks(-(Time.Ticks % TimeSpan.TicksPerSecond)).AddSeconds(0.25 * (1 + (int)Type) * Headers.H1.TimeBetweenRecords);
            double Seconds = (Time - DateTime.Today).TotalSeconds;
            var Start = new DateStruct();
            Start.SetDate(Time, true);
            var Number = new ThreeByteUInt();
            Number.SetValue(TheNumber);
            int Phase = (TheNumber - 1) % 3, PerCycle = Headers.H1.NumSamplesPerCycle, Length;
            bool Swell = TheNumber % 2 == 0;
            Func<Channel, int> Base;
            byte[] Header;
            switch (Type)
            {
                case EventType.Inrush:
                    Header = EndianConverter.StructToBytes(new InrushEventStruct { C = (byte)TheKind, WaveformNumber = Number, StartTime = Start, InrushChannelFlag = (InrushChannelFlag)(1 << Phase), NumHalfCyclesPerEventRMS = Headers.H2.NumHalfCyclesPerIRushRMS }, RealTimeDataApplication.DSP);
                    Length = Info.RushEventRecordLength;
                    Base = Info.GetRushEventDataVoltageBaseIndex;
                    break;
                case EventType.Spike:
                    Header = EndianConverter.StructToBytes(new SpikeEventStruct { S = (byte)TheKind, WaveformNumber = Number, StartTime = Start, SpikeFlag = (SpikeFlag)(1 << Phase), SamplesPerCycle = (ushort)Headers.H2.SpikeSamplesPerCycle }, RealTimeDataApplication.DSP);
                    Length = Info.SpikeEventRecordLength;
                    Base = Info.GetSpikeEventDataVoltageBaseIndex;
                    PerCycle = Headers.H2.SpikeSamplesPerCycle;
                    break;
                default:
                    Header = EndianConverter.StructToBytes(new SagSwellEventStruct { V = (byte)TheKind, WaveformNumber = Number, StartTime = Start, VoltageEventFlag = (VoltageEventFlag)((Swell ? 1 : 2) << (2 * Phase)), EventDurationInHalfCycles = 6, EventMagnitude = (short)(Volts(Seconds, 2 * Phase) * (Swell ? 1.15 : 0.8)), NumHalfCyclesPerEventRMS = Headers.H2.NumHalfCyclesPerVUORMS }, RealTimeDataApplication.DSP);
                    Length = Info.SagSwellEventRecordLength;
                    Base = Info.GetSagSwellEventDataVoltageBaseIndex;
                    break;
            }

            var Record = new byte[Length];
            Header.CopyTo(Record, 0);
            for (int Line = 0; Line < 3; Line++)
                for (int Sample = 0; Sample < Info.GetNumEventSamplesPerChannel(Type); Sample++)
                {
                    var Value = (short)(Volts(Seconds, 2 * Line) * Math.Sin(2 * Math.PI * (Sample / (double)PerCycle - Line / 3d)));
                    Record[Base((Channel)Line) + 2 * Sample] = (byte)Value;
                    Record[Base((Channel)Line) + 2 * Sample + 1] = (byte)(Value >> 8);
                }
            return Record;
        }

        #endregion

        #region Packets

        /// <summary>
        /// A COK first packet announcing TheData as packets of TheSize payload bytes each.
        /// </summary>
        private static List<byte[]> Reply(string TheCode, int TheSize, params byte[][] TheData)
        {
            var First = Zeroed<ResponseStruct>(132);
            First.SOH = SOH;
            First.PacketNumber = 1;
            First.NumberOfPackets = TheData.Length + 1;
            First.SubsequentPacketSize = (short)TheSize;
            var Packets = new List<byte[]> { FirstPacket(First, TheCode, "COK") };

            for (int Index = 0; Index < TheData.Length; Index++)
            {
                var Packet = new byte[TheSize + 4];
                Packet[0] = SOH;
                Packet[1] = (byte)(Index + 2);
                Array.Copy(TheData[Index], 0, Packet, 2, Math.Min(TheSize, TheData[Index].Length));
                SetChecksum(Packet);
                Packets.Add(Packet);
            }
            return Packets;
        }

        /// <summary>
        /// A first packet with error TheError ('E', 0, code) and its text, and no data packets.
        /// </summary>
        private static List<byte[]> Error(string TheCode, byte TheError, string TheText)
        {
            var First = Zeroed<ResponseStruct>(132);
            First.SOH = SOH;
            First.PacketNumber = 1;
            First.NumberOfPackets = 1;
            byte[] Packet = FirstPacket(First, TheCode, "E\0" + (char)TheError);
            Encoding.ASCII.GetBytes(TheText).CopyTo(Packet, 20);
            SetChecksum(Packet);
            return new List<byte[]> { Packet };
        }

        private static byte[] FirstPacket(ResponseStruct TheStruct, string TheCode, string TheResponseCode)
        {
            byte[] Packet = EndianConverter.StructToBytes(TheStruct);
            Encoding.ASCII.GetBytes(TheCode + TheResponseCode).CopyTo(Packet, 2);
            SetChecksum(Packet);
            return Packet;
        }

        private static void SetChecksum(byte[] ThePacket)
        {
            ushort Checksum = MessageHelper.CalculateCheckSum(ThePacket);
            ThePacket[ThePacket.Length - 2] = (byte)(Checksum >> 8);
            ThePacket[ThePacket.Length - 1] = (byte)Checksum;
        }

        /// <summary>
        /// TheBytes cut into packets of LargePacket bytes.
        /// </summary>
        private static byte[][] Split(IEnumerable<byte> TheBytes)
        {
            byte[] All = TheBytes.ToArray();
            return Enumerable.Range(0, (All.Length + LargePacket - 1) / LargePacket)
                .Select(Index => new ArraySegment<byte>(All, Index * LargePacket, Math.Min(LargePacket, All.Length - Index * LargePacket)).ToArray())
                .ToArray();
        }

        private static byte[] Concat(params byte[][] TheParts)
        {
            var All = new List<byte>();
            foreach (byte[] Part in TheParts)
                All.AddRange(Part);
            return All.ToArray();
        }

        private static T Zeroed<T>(int TheLength) where T : struct
        {
            return new byte[TheLength].BytesToStruct<T>();
        }

        #endregion
    }
}
