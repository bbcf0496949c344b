/*
 * Parses a raw logger header byte array into public fields: identity strings, start and end times,
 * record counts, connection type, channel counts, and the scale factors that turn stored integers
 * into volts, amps and power. A constructor copies the bytes into buffer, sets the channel limit,
 * and for suffix-built headers picks loggerType; it then calls ReadIt, which decodes one of four
 * byte layouts chosen by loggerType. The layouts pass a one-hot connection code to
 * SetConnectionType, and every layout ends with SetPrecision, which builds the display
 * PrecisionTable and rescales the decimal and power scales for the chosen V/kV, A/kA and kW/MW
 * units. ChangePTCTRatios later rebuilds the per-phase scale arrays from calibration values and
 * arrays that ReadIt stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;

namespace PowerView2
{
    /// <summary>
    /// A model of the header for logger DO8xx, DR130, and most EPs
    /// </summary>
    public class Header1 : Header
    {
        /// <summary>
        /// The type of power logger
        /// <list type ="bullet">
        /// <item><term>0 = 8000Series</term></item>
        /// <item><term>1 = Edge</term></item>
        /// <item><term>2 = EP350 or EPM 40</term></item>
        /// <item><term>3 = T8000</term></item>
        /// </list>
        /// </summary>
        public int loggerType;
        /// <summary>
        /// Channel limit set by the constructors; SetConnectionType uses it as the current channel
        /// count for 1P2W and as both counts for 3P4W and 2.5E, so it must be set before that call.
        /// </summary>
        private int maxChan;
        /// <summary>
        /// The name of this power logger
        /// </summary>
        public string loggerName;
        /// <summary>
        /// The serial number of this logger
        /// </summary>
        public string serialNum;
        /// <summary>
        /// The name of the logger file.
        /// </summary>
		public string filename;
        /// <summary>
        /// Channel counts chosen from the connection code, or from byte 37 in the T8000 layout,
        /// before any extra channel is added.
        /// </summary>
        public int fakeIChan;
        public int fakeVChan;
        /// <summary>
        /// Start from the fake counts and gain one for the 8000-series extra channel or the T8000
        /// neutral.
        /// </summary>
        public int numIChan;
        public int numVChan;
        /// <summary>
        /// How many power samples are taken per cycle
        /// </summary>
        public int samplesPerCycle;
        /// <summary>
        /// Connection type this file was recorded with
        /// </summary>
        public string connectionType;
        /// <summary>
        /// One-hot connection code after each layout's remapping; the T8000 branch reloads it with
        /// the whole of byte 38 to test its flag bits.
        /// </summary>
        private ushort connection;
        /// <summary>
        /// Universal connection code: 0=1P2W, 1=1P3W, 2=3P3W, 3=3P4W, 4=2.5E
        /// </summary>
        public ushort universalConnection;
        /// <summary>
        /// When the recording starts
        /// </summary>
        public DateTime start;
        /// <summary>
        /// When the recording ends
        /// </summary>
        public DateTime end;
        /// <summary>
        /// The firmware version of the logger.
        /// </summary>
        public string firmware;
        /// <summary>
        /// Set only by the EP350 layout, from offsets 392 to 402.
        /// </summary>
        public DateTime loggerDate;
        /// <summary>
        /// 8000-series: true unless byte 111 is 85 or 0. Edge: true when byte 509 is 1, which also
        /// enables reading numRecord.
        /// </summary>
        public bool tabInfo;
        /// <summary>
        /// True if the logger has been downloaded.
        /// </summary>
        public bool downloaded;
        /// <summary>
        /// The time in seconds between records
        /// </summary>
        public double interval;
        /// <summary>
        /// The number of power records recorded
        /// </summary>
        public int numRecord;
        /// <summary>
        /// If the log file has wrapped this number reflects the number or records prior to the wrap
        /// </summary>
        public int numWrapped;
        /// <summary>
        /// If true the file is uncompressed and the record length is fixed.
        /// </summary>
        public bool uncompressed;
        /// <summary>
        /// For every layout except T8000, SetPrecision resets the decimal scales from the log*
        /// bases and may divide them by 1000 or double them, so they differ from the stored header
        /// values.
        /// </summary>
        public float vDecScale;
        /// <summary>
        /// The amount to multiply the stored integer by to get the actual voltage precision
        /// </summary>
        public int vBinScale;
        public float v4DecScale;
         /// <summary>
        /// The voltage bin scale factor if a 4th channel is recorded.
        /// </summary>
        public int v4BinScale;
        /// <summary>
        /// The current bin scale factor.
        /// </summary>
        public int iBinScale;
        public float i4DecScale;
         /// <summary>
        /// The current bin scale factor if a 4th channel is recorded.
        /// </summary>
        public int i4BinScale;
        /// <summary>
        /// The amount to multiply the stored integer by to get the actual current precision
        /// </summary>
        public float iDecScale;
        public int fQDecScale;
        public int fQBinScale;
        /// <summary>
        /// Read only in the 8000-series layout, from offset 109.
        /// </summary>
        public int systemFrequency;
        /// <summary>
        /// 1 for Edge and T8000, 0 for EP350, and byte 70 for the 8000 series.
        /// </summary>
        public int numWave;
        /// <summary>
        /// Multiply the actual voltage precision by this number to get the voltage that gets graphed
        /// </summary>
        public float vScale;
        /// <summary>
        /// Multiply the actual current precision by this number to get the current that gets graphed
        /// </summary>
        public float iScale;
        /// <summary>
        /// SetPrecision rewrites this on each call; for EP350 it puts back the value ReadIt set.
        /// </summary>
        public float powScale;
        /// <summary>
        /// Multiply the actual voltage precision by this number to get the voltage that gets graphed for the 4th channe
        /// </summary>
        public float v4Scale;
        /// <summary>
        /// Multiply the actual current precision by this number to get the current that gets graphed
        /// </summary>
        public float i4Scale;
         /// <summary>
        /// Multiply the actual power precision by this number to get the power that gets graphed
        /// </summary>
        public float pow4Scale;
        /// <summary>
        /// Replaced by a new table on each SetPrecision call.
        /// </summary>
        public PrecisionTable precision;
        /// <summary>
        /// EP350 only: true when the connection code came from offset 420 rather than 422.
        /// </summary>
        public bool autoConfig;
        /// <summary>
        /// T8000 only, from bit 7 of byte 38.
        /// </summary>
        public bool neutralON;
        /// <summary>
        /// 8000-series reads offset 96; T8000 reads offset 94 or 96 depending on bit 6 of byte 38.
        /// </summary>
        public int phaseCT;
        /// <summary>
        /// Amount to scale amps by for 4th channel
        /// </summary>
        public int ch4CT;
        /// <summary>
        /// True if wrapping is enabled
        /// </summary>
        public bool wrapEnabled;
        /// <summary>
        /// True if the variable record time starts on a fractional second interval
        /// </summary>
        public bool startsOnMilli;
        /// <summary>
        /// True when this file is being actively recorded to
        /// </summary>
        public bool recording;
        /// <summary>
        /// EP350 only: true when the word at offset 12 (right) or 10 (left) equals 2.
        /// </summary>
        public bool clampR;
        public bool clampL;
         /// <summary>
        /// Array of left clamp ratios
        /// </summary>
        public int[] leftClamps;
        /// <summary>
        /// Array of right clamp ratios
        /// </summary>
        public int[] rightClamps;
        /// <summary>
        /// EP350 only, from offsets 414 and 416.
        /// </summary>
        public int leftCT;
        public int rightCT;
        /// <summary>
        /// External CT and PT value pairs; the scale code divides the first of each pair by the
        /// second. Edge and EP350 set all four to 1.
        /// </summary>
        public int extCT1;
        public int extCT2;
        public int extPT1;
        public int extPT2;
        public string softwareVersion;
        /// <summary>
        /// Unscaled bases read by SetPrecision; keeping them apart from the decimal scales lets
        /// SetPrecision run again without compounding its divisions and doubling.
        /// </summary>
        private float logvDec, logv4Dec, logiDec, logi4Dec;
        /// <summary>
        /// The number of samples in a waveform record.
        /// </summary>
        public int waveLength;
        /// <summary>
        /// The number of power records between waveform records
        /// </summary>
        public int waveEveryNRecords;
        /// <summary>
        /// Signed per-phase calibration offsets, read only by the T8000 layout and reused by
        /// ChangePTCTRatios.
        /// </summary>
        private short vCal1, vCal2, vCal3, vCal4, iCal1, iCal2, iCal3, iCal4, pCal1, pCal2, pCal3, vaCal1, vaCal2, vaCal3;
        /// <summary>
        /// An array of voltage Calibration values between 0.995 and 1.005, the array length is 3
        /// </summary>
        public float[] vScales;
        /// <summary>
        /// An array of current Calibration values between 0.995 and 1.005, the array length is 3
        /// </summary>
        public float[] iScales;
        /// <summary>
        /// Allocated only in the T8000 layout, three entries each, like vScales and iScales;
        /// powScales are always twice vaScales.
        /// </summary>
        public float[] powScales;
        public float[] vaScales;
        /// <summary>
        /// Divisors of 1 or 1000 that SetPrecision sets for T8000 when voltage or current is shown
        /// in kV or kA; they start at 1.
        /// </summary>
        private int kiloV = 1;
        private int kiloA = 1;
        /// <summary>
        /// True if either external CT ratio is not 0 or 1
        /// </summary>
        public bool usingClamp;
        /// <summary>
        /// If this file is concatenated indicates which concatentation # it is
        /// </summary>
        public int concatenated;
        /// <summary>
        /// Set when byte 120 equals 6 in the 8000-series layout.
        /// </summary>
        public bool a64GBRecord;
        /// <summary>
        /// Circular - Overwrite oldest data
        /// Restart When Full - Clear all data and start over
        /// Stop When Full - Halt recording
        /// </summary>
        public string recordingMode = "Stop When Full";

        /// <summary>
        /// Header1 constructor for 8000 series loggers that are not EP loggers
        /// </summary>
        /// <param name="data"></param>
		/// <param name="suffix"></param>
        public Header1(byte[] data, string suffix)
        {
            // The header keeps its own copy, so ReadIt, SetConnectionType and ChangePTCTRatios can
            // read bytes from it after the caller's array changes.
            buffer = new byte[data.Length];
            Array.Copy(data, buffer, data.Length);
            // "TSC", "TSQ", "TSE" and "ep3" are compared case-sensitively; only "TST" is
            // upper-cased first. Any other suffix leaves loggerType and maxChan at 0, so the
            // 8000-series layout is read.
            if (suffix == "TSC" || suffix == "TSQ")
            {
                loggerType = 0;
                maxChan = 3;
            }
            else if (suffix == "TSE")
            {
                loggerType = 1;
                maxChan = 3;
            }
            else if (suffix == "ep3")
            {
                loggerType = 2;
                maxChan = 3;
            }
            else if (suffix.ToUpper() == "TST")
            {
                loggerType = 3;
                maxChan = 3;
            }
            ReadIt();
        }

        /// <summary>
        /// Header1 constructor to build from setup mesages
        /// </summary>
        /// <param name="data"></param>
        /// <param name="logger"></param>
        public Header1(byte[] data, int logger)
        {
            buffer = new byte[data.Length];
            Array.Copy(data, buffer, data.Length);
            // maxChan becomes 4 for codes 0 and 3 and 3 for codes 1 and 2; any other value leaves
            // it 0.
            if (logger == 0)
            {
                maxChan = 4;
            }
            else if (logger == 1)
            {
                maxChan = 3;
            }
            else if (logger == 2)
            {
                maxChan = 3;
            }
            else if (logger == 3)
            {
                maxChan = 4;
            }
            ReadIt();
        }
        
        /// <summary>
        /// Decodes buffer by fixed offsets for the layout selected by loggerType. Text fields are
        /// built byte by byte, so every byte in a range, padding included, becomes one character.
        /// </summary>
        private void ReadIt()
        {
            int i;
            #region Read Log
            if (loggerType == 0)
            {
                firmware = "";
                for (i = 0; i < 10; i++)
                {
                    firmware += Convert.ToChar(buffer[i]);
                }
                loggerName = "";
                for (i = 11; i < 22; i++)
                {
                    loggerName += Convert.ToChar(buffer[i]);
                }
                filename = "";
                for (i = 33; i < 44; i++)
                {
                    filename += Convert.ToChar(buffer[i]);
                }
                try
                {
                    // Byte 51 equal to 255 selects the millisecond layout in the else branch;
                    // otherwise byte 45 holds a one-byte year whose century depends on its value.
                    if (readUInt1(51) != 255)
                    {
                        i = readUInt1(45);
                        if (i != 7)
                        {
                            // A one-byte year below 208 is added to 2048, otherwise to 1792: 232
                            // gives 2024 and 24 gives 2072. Byte 51 counts tens of milliseconds,
                            // so 37 becomes 370 ms.
                            int cent = 1792;
                            if (i < 208)
                                cent = 2048;
                            start = new DateTime(cent + i, readUInt1(46), readUInt1(47), readUInt1(48), readUInt1(49), readUInt1(50), readUInt1(51) * 10);
                        }
                        else // firmware aware
                        {
                            // With year byte 7, a month cannot exceed 12, so a larger next byte is
                            // taken as the low byte of a two-byte year (232 + 7 × 256 = 2024) and
                            // each later field moves up one byte, with no millisecond field.
                            int temp = readUInt1(46);
                            if (temp > 12)
                            {
                                start = new DateTime(temp + i * 256, readUInt1(47), readUInt1(48), readUInt1(49), readUInt1(50), readUInt1(51));
                            }
                            else
                            {
                                // Byte 46 is a valid month here, so year byte 7 is read in the
                                // one-byte form, 2048 + 7 = 2055, without milliseconds.
                                int cent = 1792;
                                if (i < 208)
                                    cent = 2048;
                                start = new DateTime(cent + i, readUInt1(46), readUInt1(47), readUInt1(48), readUInt1(49), readUInt1(50));
                            }
                        }
                    }
                    else
                    {
                        // Millisecond layout: a two-byte year at 45, seconds from byte 112 and
                        // milliseconds from offset 113 instead of the bytes after the minute.
                        startsOnMilli = true;
                        start = new DateTime(readUInt(45), readUInt1(47), readUInt1(48), readUInt1(49), readUInt1(50), readUInt1(112), readUInt(113));
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // DateTime throws ArgumentOutOfRangeException for an impossible component such
                    // as month 0 or day 32, so an unreadable start falls back to 1 January 2000.
                    start = new DateTime(2000, 1, 1);
                }
                try
                {
                    i = readUInt1(52);
                    if (i != 7)
                    {
                        int cent = 1792;
                        if (i < 208)
                            cent = 2048;
                        end = new DateTime(cent + i, readUInt1(53), readUInt1(54), readUInt1(55), readUInt1(56), readUInt1(57), readUInt1(58) * 10);
                    }
                    else // firmware aware
                    {
                        int temp = readUInt1(53);
                        // Unlike the start date, the end date takes the two-byte year when the
                        // combined value stays below 2055, rather than testing whether the byte
                        // could be a month.
                        if (temp + i * 256 < 2055)
                        {
                            end = new DateTime(temp + i * 256, readUInt1(54), readUInt1(55), readUInt1(56), readUInt1(57), readUInt1(58));
                        }
                        else
                        {
                            int cent = 1792;
                            if (i < 208)
                                cent = 2048;
                            end = new DateTime(cent + i, readUInt1(53), readUInt1(54), readUInt1(55), readUInt1(56), readUInt1(57));
                        }
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // This fallback is one day after the start fallback, so end stays later than
                    // start when both dates fail.
                    end = new DateTime(2000, 1, 2);
                }
                serialNum = loggerName;
                numRecord = (int)readUInt32(59);
                // An odd byte 63 marks the file as still being recorded.
                recording = readInt1(63) % 2 == 1;
                numWrapped = readInt32(64);
                // When the log has wrapped, the counts at 59 and 64 are swapped: numRecord takes
                // the value stored at 64 and numWrapped the one stored at 59.
                if (numWrapped > 0)
                {
                    i = numRecord;
                    numRecord = numWrapped;
                    numWrapped = i;
                }
                interval = readInt(68);
                // A stored interval of 0 becomes 0.2 seconds. For any other interval the end
                // time's milliseconds are stripped, so 12:00:05.370 becomes 12:00:05.000.
                if (interval == 0)
                {
                    interval = .2;
                }
                else
                {
                    end = end.AddMilliseconds(end.Millisecond * -1);
                }
                numWave = readUInt1(70);
                // For this layout SetConnectionType also checks buffer[120], the byte tested below
                // for the 64 GB record format, to decide whether an extra channel is counted.
                connection = (ushort)readUInt1(73);
                SetConnectionType(connection);
                vDecScale = readUInt(74);
                vBinScale = readUInt(76);
                v4DecScale = readUInt(78);
                v4BinScale = readUInt(80);
                // Current decimal scales are stored 1.25 times larger. SetPrecision divides
                // logiDec by 1.25 when choosing the current range, which cancels that factor.
                iDecScale = readUInt(82) * 1.25f;
                iBinScale = readUInt(84);
                i4DecScale = readUInt(86) * 1.25f;
                i4BinScale = readUInt(88);
                fQDecScale = readUInt(90);
                fQBinScale = readUInt(92);
                phaseCT = readUInt1(96);
                ch4CT = readUInt1(97);
                int mode = readInt(99);
                var rm = English.ResourceManager;
                // Bit 0 set gives Circular. Bit 0 clear with bit 5 set gives Restart When Full.
                // Both clear gives Stop When Full. So mode 33 is Circular and mode 32 is Restart
                // When Full. The strings come from the English resources and replace the field's
                // default.
                if (mode % 2 == 0 && (mode >> 5) % 2 == 0)
                {
                    recordingMode = rm.GetString("StopWhenFull");
                }
                else if (mode % 2 == 1)
                {
                    recordingMode = rm.GetString("Circular");
                }
                else
                {
                    recordingMode = rm.GetString("RestartWhenFull");
                }
                extPT1 = (int)readUInt32(101);
                extPT2 = readUInt1(105);
                extCT1 = readUInt(106);
                extCT2 = readUInt1(108);
                systemFrequency = readInt(109);
                // 85 and 0 both mean no tab info; any other value of byte 111 sets tabInfo.
                tabInfo = (readUInt1(111) != 85 && readUInt1(111) != 0);
                samplesPerCycle = readInt(71);
                softwareVersion = readUInt1(117).ToString() + "." + readUInt1(118) + "." + readUInt1(119);

                // SetPrecision, which runs at the end of ReadIt, recomputes vScale, v4Scale,
                // iScale, i4Scale and powScale for this layout, so these first values do not last.
                vScale = vDecScale / vBinScale * (extPT1 / (float)extPT2);
                v4Scale = v4DecScale / v4BinScale;
                iScale = iDecScale / iBinScale * (extCT1 / (float)extCT2);
                i4Scale = i4DecScale / i4BinScale;
                powScale = vDecScale * iDecScale / iBinScale / vBinScale / 1000.0f * (extPT1 / (float)extPT2) * (extCT1 / (float)extCT2);
                // Only 56 in byte 115 marks a compressed file; any other value, including 0, means
                // fixed-length records.
                uncompressed = readUInt1(115) != 56;
                // 85 in byte 122 is treated the same as 0.
                concatenated = readUInt1(122);
                if (concatenated == 85)
                    concatenated = 0;
                // Byte 120 equal to 6 marks the 64 GB record format, with 12 wave samples per
                // cycle instead of 16: 128 samples per cycle gives 1536 rather than 2048. A 1 in
                // byte 123 then sets either length to 0.
                if (readInt1(120) == 6)
                {
                    waveLength = samplesPerCycle * 12;
                    a64GBRecord = true;
                }
                else
                    waveLength = samplesPerCycle * 16;
                if(readUInt1(123) == 1)
                    waveLength = 0;
                // Only 56 in byte 127 means downloaded.
                downloaded = readUInt1(127) == 56;
            }
            else if (loggerType == 1)
            {
                // The Edge layout stores no external ratios, so all four are 1 and the ratio
                // factors passed to SetPrecision are 1. Sampling is fixed at 32 per cycle.
                extCT1 = 1;
                extCT2 = 1;
                extPT1 = 1;
                extPT2 = 1;
                filename = "";
                samplesPerCycle = 32;

                loggerName = "";
                for (i = 0; i < 12; i++)
                {
                    loggerName += Convert.ToChar(buffer[i]);
                }
                firmware = "";
                for (i = 13; i < 17; i++)
                {
                    firmware += Convert.ToChar(buffer[i]);
                }
                serialNum = "";
                for (i = 18; i < 28; i++)
                {
                    serialNum += Convert.ToChar(buffer[i]);
                }
                connection = readUInt1(252);
                // Edge codes are remapped to the one-hot codes SetConnectionType expects: 4
                // becomes 1 (1P2W), 5 becomes 2 (1P3W), 8 becomes 4 (3P3W), 7 becomes 8 (3P4W) and
                // 6 becomes 16 (2.5E). Any other code passes through unchanged.
                switch (connection)
                {
                    case 4: connection = 1;
                        break;
                    case 5: connection = 2;
                        break;
                    case 8: connection = 4;
                        break;
                    case 7: connection = 8;
                        break;
                    case 6: connection = 16;
                        break;
                }
                SetConnectionType(connection);

                // Edge decimal scales are stored in tenths, hence the division by 10.
                vDecScale = readUInt(52) / 10.0f;
                vBinScale = readUInt(54);
                iDecScale = readUInt(76) / 10.0f;
                iBinScale = readUInt(78);
                interval = (double)readUInt1(112);
                // The record count at 510 is read only when byte 509 is 1; otherwise numRecord
                // keeps its default of 0.
                tabInfo = (readUInt1(509) == 1);
                if(tabInfo)
                    numRecord = readUInt(510);
                numWave = 1;
                waveLength = 4096;
                // A bad start date falls back to 1 January 2000. This layout sets no end time.
                try
                {
                    start = new DateTime(readUInt(114), readUInt1(116), readUInt1(117), readUInt1(118), readUInt1(119), readUInt1(120));
                }
                catch(ArgumentOutOfRangeException)
                {
                    start = new DateTime(2000, 1, 1);
                }
                // A 2 in byte 128 marks the interval as minutes, so 5 becomes 300 seconds.
                if(readUInt1(128) == 2)
                    interval *= 60;
            }
            else if (loggerType == 2)          //EP350
            {
                // EP350 values come from the Big readers at even offsets. Ratios and decimal
                // scales are fixed at 1, and three channels are assumed before the connection is
                // known.
                extCT1 = 1;
                extCT2 = 1;
                extPT1 = 1;
                extPT2 = 1;
                fQDecScale = 1;
                fQBinScale = 1;
                numWave = 0;
                vDecScale = 1;
                iDecScale = 1;
                fakeIChan = 3;
                fakeVChan = 3;
                numIChan = 3;
                numVChan = 3;
                clampL = (ReadIntBig(10) == 2);
                clampR = (ReadIntBig(12) == 2);
                wrapEnabled = ReadIntBig(410) % 2 == 1;
                // Both dates are built outside any try block, so an impossible component throws
                // out of the constructor.
                start = new DateTime(ReadIntBig(380), ReadIntBig(382), ReadIntBig(384), ReadIntBig(386), ReadIntBig(388), ReadIntBig(390));
                loggerDate = new DateTime(ReadIntBig(392), ReadIntBig(394), ReadIntBig(396), ReadIntBig(398), ReadIntBig(400), ReadIntBig(402));
                interval = (float)ReadIntBig(404);
                numRecord = (int)ReadUInt32Big(406);
                maxChan = 3;
                leftCT = ReadIntBig(414);
                rightCT = ReadIntBig(416);

                // Left clamp entries lie 14 bytes apart from offset 84. Reading stops at the first
                // zero entry or when the offset reaches 182, so at most seven ratios (84 through
                // 168) are kept.
                int id = 84;
                int ii = ReadIntBig(id);
                List<int> li = new List<int>(8);
                while (ii != 0 && id < 182)
                {
                    li.Add(ii);
                    id += 14;
                    ii = ReadIntBig(id);
                }
                leftClamps = li.ToArray();

                // Right clamp entries start at 196 with the same stride and stop at 280, so at
                // most six ratios (196 through 266) are kept.
                id = 196;
                ii = ReadIntBig(id);
                li = new List<int>(8);
                while (ii != 0 && id < 280)
                {
                    li.Add(ii);
                    id += 14;
                    ii = ReadIntBig(id);
                }
                rightClamps = li.ToArray();
                autoConfig = true;
                // A nonzero code at 420 means the connection was auto-configured; zero means the
                // manual code at 422 is used instead.
                connection = ReadUIntBig(420);
                if(connection == 0)
                {
                    connection = ReadUIntBig(422);
                    autoConfig = false;
                }

                // EP350 codes start at 2 and become one-hot as 2^(code − 2): 2 gives 1 (1P2W), 4
                // gives 4 (3P3W) and 6 gives 16 (2.5E). Codes 0 and 1 skip SetConnectionType,
                // leaving the channel counts set above.
                if (connection > 1)
                {
                    connection = (ushort)Math.Pow(2, connection - 2);
                    SetConnectionType(connection);
                }
                
                // The prefix is added after SetConnectionType so that it goes in front of the
                // resource string chosen there.
                if (autoConfig)
                {
                    connectionType = "Auto " + connectionType;
                }
                else
                {
                    connectionType = "Manual " + connectionType;
                }

                serialNum = ReadInt32Big(0).ToString();
                loggerName = "EP350_" + serialNum;
                firmware = "00000";
                // universalConnection is 0 for 1P2W and also when SetConnectionType was skipped;
                // either way three current channels are kept.
                if(universalConnection == 0)
                {
                    fakeIChan = 3;
                    numIChan = 3;
                }
                // Fixed scales: a stored voltage of 23000 reads as 230.00.
                vScale = 0.01F;
                iScale = 0.01F;
                v4Scale = 0.01F;
                i4Scale = 0.01F;
                powScale = 0.0010F;
            }
            else if (loggerType == 3)
            {
                // In the T8000 layout, the name bytes 10 to 16 lie between the firmware and the
                // serial number.
                firmware = "";
                for (i = 0; i < 10; i++)
                {
                    firmware += Convert.ToChar(buffer[i]);
                }
                serialNum = "";
                for (i = 18; i < 28; i++)
                {
                    serialNum += Convert.ToChar(buffer[i]);
                }
                loggerName = "";
                for (i = 10; i < 17; i++)
                {
                    loggerName += Convert.ToChar(buffer[i]);
                }
                numRecord = (int)readUInt(35);
                // A positive byte 34 makes numRecord come from offset 131 instead of 35.
                if(readInt1(34) > 0)
                {
                    int tempi = (int)readUInt(131);
                    int tempc = numRecord;
                    numRecord = tempi;
                    tempi = tempc;
                    if (tempi == numRecord)
                        tempi = 0;
                }
                // Only the low five bits of byte 38 carry the connection code. The higher bits are
                // flags tested below, which is why the byte is read again after SetConnectionType.
                connection = readUInt1(38);
                connection %= 32;
                SetConnectionType(connection);

                // Byte 37 overrides the counts SetConnectionType just chose, for both voltage and
                // current.
                fakeVChan = readInt1(37);
                fakeIChan = fakeVChan;

                neutralON = false;
                connection = readUInt1(38);

                // Bit 7 of byte 38 turns on the neutral and adds one voltage and one current
                // channel: byte 37 equal to 3 with byte 38 equal to 136 gives 4 and 4.
                if (connection >> 7 == 1)
                {
                    neutralON = true;
                    numVChan = (fakeVChan + 1);
                    numIChan = (fakeIChan + 1);
                }
                else
                {
                    numIChan = fakeIChan;
                    numVChan = fakeVChan;
                } 
                extPT1 = readInt(40);
                extPT2 = readInt(42);
                // ct1 and ct2 stay local; ChangePTCTRatios reads the same offsets 44 and 46 again.
                int ct1 = readInt(44);
                int ct2 = readInt(46);

                vDecScale = readInt(52);
                vBinScale = readInt(54);
                v4DecScale = readInt(56);
                v4BinScale = readInt(58);
                iDecScale = readInt(76);
                iBinScale = readInt(78);
                i4DecScale = readInt(80);
                i4BinScale = readInt(82);
                // Only one external CT value is stored here; with extCT2 fixed at 1, the ratio
                // extCT1 / extCT2 equals extCT1.
                extCT1 = readInt(92);
                extCT2 = 1;
                // Bit 6 of byte 38 picks the phase CT byte: clear reads 94 and sets usingClamp,
                // set reads 96 and clears it.
                if ((connection >> 6) % 2 == 0)
                {
                    phaseCT = (short)readUInt1(94);
                    usingClamp = true;
                }
                else
                {
                    phaseCT = (short)readUInt1(96);
                    usingClamp = false;
                }

                // Neither date is guarded, so an impossible component throws
                // ArgumentOutOfRangeException out of the constructor.
                start = new DateTime(readInt(114), readInt1(116), readInt1(117), readInt1(118), readInt1(119), readInt1(120));
                end = new DateTime(readInt(121), readInt1(123), readInt1(124), readInt1(125), readInt1(126), readInt1(127));
                interval = (double)readInt1(112);
                waveEveryNRecords = (int)readInt1(113);

                // Signed per-phase offsets, added to the decimal scales when the per-phase arrays
                // are built below.
                vCal1 = readInt(60);
                vCal2 = readInt(62);
                vCal3 = readInt(64);
                vCal4 = readInt(66);

                iCal1 = readInt(84);
                iCal2 = readInt(86);
                iCal3 = readInt(88);
                iCal4 = readInt(90);

                pCal1 = readInt(100);
                pCal2 = readInt(102);
                pCal3 = readInt(104);

                vaCal1 = readInt(106);
                vaCal2 = readInt(108);
                vaCal3 = readInt(110);

                samplesPerCycle = readInt1(129);
                // A sample count of 0 is read as 256.
                if (samplesPerCycle == 0)
                    samplesPerCycle = 256;

                // For this layout the log* bases are the decimal scales divided by 10. The common
                // block after the branches does not overwrite them when loggerType is 3.
                logvDec = vDecScale / 10.0f;
                logiDec = iDecScale / 10.0f;
                logv4Dec = v4DecScale / 10.0f;
                logi4Dec = i4DecScale / 10.0f;

                // SetPrecision must run before the arrays are divided by kiloV and kiloA below,
                // because for T8000 it sets those divisors instead of changing vDecScale and
                // iDecScale. The current ratio also includes ct1 / ct2.
                SetPrecision(extPT1 / (float)extPT2, extCT1 / (float)extCT2 * ((float)ct1 / ct2), 1, 1);

                vScales = new float[3];
                iScales = new float[3];
                powScales = new float[3];
                vaScales = new float[3];

                // Each phase scale is (decimal scale + offset) / binary scale × PT ratio / 10:
                // decimal 6000, offset 12, binary 32768 and PT 1 give 6012 / 32768 / 10 ≈ 0.01835.
                vScales[0] = ((float)vDecScale + vCal1) / vBinScale * (extPT1 / (float)extPT2) / 10.0f;
                vScales[1] = ((float)vDecScale + vCal2) / vBinScale * (extPT1 / (float)extPT2) / 10.0f;
                vScales[2] = ((float)vDecScale + vCal3) / vBinScale * (extPT1 / (float)extPT2) / 10.0f;

                iScales[0] = ((float)iDecScale + iCal1) / iBinScale * ((float)ct1 / ct2) * extCT1 / 10.0f;
                iScales[1] = ((float)iDecScale + iCal2) / iBinScale * ((float)ct1 / ct2) * extCT1 / 10.0f;
                iScales[2] = ((float)iDecScale + iCal3) / iBinScale * ((float)ct1 / ct2) * extCT1 / 10.0f;

                // VA scales multiply the voltage and current factors, so the two divisions by 10
                // become one division by 100.
                vaScales[0] = ((float)vDecScale + vCal1) * ((float)iDecScale + iCal1) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * (ct1 / (float)ct2) * extCT1 / 100.0f;
                vaScales[1] = ((float)vDecScale + vCal2) * ((float)iDecScale + iCal2) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * (ct1 / (float)ct2) * extCT1 / 100.0f;
                vaScales[2] = ((float)vDecScale + vCal3) * ((float)iDecScale + iCal3) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * (ct1 / (float)ct2) * extCT1 / 100.0f;

                // Only voltage and current are divided by kiloV and kiloA, so vaScales and
                // powScales stay in base units whether kV or kA is shown.
                vScales[0] /= kiloV;
                vScales[1] /= kiloV;
                vScales[2] /= kiloV;
                iScales[0] /= kiloA;
                iScales[1] /= kiloA;
                iScales[2] /= kiloA;

                powScales[0] = vaScales[0] * 2;
                powScales[1] = vaScales[1] * 2;
                powScales[2] = vaScales[2] * 2;

                // Dividing by 50 gives twice the VA form, matching powScales being twice vaScales.
                pow4Scale = ((float)vDecScale + vCal4) * ((float)iDecScale + iCal4) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * ((float)ct1 / ct2) * extCT1 / 50.0f;

                // Byte 128 is cut to its low six bits. Bit 5 clear means the interval byte counts
                // minutes: 32 keeps seconds, while 0 multiplies by 60.
                ushort timeUnit = readUInt1(128);
                timeUnit = (ushort)(timeUnit % 64);
                if(timeUnit >> 5 == 0)
                    interval *= 60;
                // Wave length is samplesPerCycle × 1.5 × current channels × 2: 256 samples and 4
                // channels give 3072.
                waveLength = (int)(samplesPerCycle * 1.5 * numIChan * 2);
                numWave = 1;
            }

            // Other layouts use the decimal scales themselves as the log* bases and pass 1 as the
            // fourth-channel ratios; for Edge and EP350 the external ratios are also 1.
            if (loggerType != 3)
            {
                logvDec = vDecScale;
                logiDec = iDecScale;
                logv4Dec = v4DecScale;
                logi4Dec = i4DecScale;
                SetPrecision(extPT1 / (float)extPT2, (float)extCT1 / extCT2, 1, 1);
            }
            #endregion
        }

        /// <summary>
        /// Recomputes the channel scale factors with additional PT and CT ratios.
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="ct"></param>
        public void ChangePTCTRatios(float pt, float ct)
        {
            // Rebuilds vScales, iScales, vaScales, powScales and pow4Scale from the stored
            // calibration values, multiplying pt and ct on top of the header's own ratios: pt 2
            // doubles every voltage scale. The arrays must already exist, and only the T8000
            // branch of ReadIt allocates them. The precision table, kiloV and kiloA are left
            // unchanged, so the units from the last SetPrecision call still apply.
            int ct1 = readInt(44);
            int ct2 = readInt(46);
            vScales[0] = ((float)vDecScale + vCal1) / vBinScale * (extPT1 / (float)extPT2) * pt / 10.0f;
            vScales[1] = ((float)vDecScale + vCal2) / vBinScale * (extPT1 / (float)extPT2) * pt / 10.0f;
            vScales[2] = ((float)vDecScale + vCal3) / vBinScale * (extPT1 / (float)extPT2) * pt / 10.0f;

            iScales[0] = ((float)iDecScale + iCal1) / iBinScale * (ct1 / (float)ct2) * extCT1 * ct / 10.0f;
            iScales[1] = ((float)iDecScale + iCal2) / iBinScale * (ct1 / (float)ct2) * extCT1 * ct / 10.0f;
            iScales[2] = ((float)iDecScale + iCal3) / iBinScale * (ct1 / (float)ct2) * extCT1 * ct / 10.0f;

            pow4Scale = ((float)vDecScale + vCal4) * ((float)iDecScale + iCal4) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * pt * (ct1 / (float)ct2) * extCT1 * ct / 50.0f;

            vaScales[0] = ((float)vDecScale + vCal1) * ((float)iDecScale + iCal1) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * pt * (ct1 / (float)ct2) * extCT1 * ct / 100.0f;
            vaScales[1] = ((float)vDecScale + vCal2) * ((float)iDecScale + iCal2) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * pt * (ct1 / (float)ct2) * extCT1 * ct / 100.0f;
            vaScales[2] = ((float)vDecScale + vCal3) * ((float)iDecScale + iCal3) / (vBinScale * iBinScale) * (extPT1 / (float)extPT2) * pt * (ct1 / (float)ct2) * extCT1 * ct / 100.0f;

            // Power scales are taken from the recomputed vaScales, so they reflect the pt and ct
            // passed in this call.
            powScales[0] = vaScales[0] * 2;
            powScales[1] = vaScales[1] * 2;
            powScales[2] = vaScales[2] * 2;

            // As in ReadIt, the kilo divisions come after the power scales are taken, so they
            // affect only voltage and current.
            vScales[0] /= kiloV;
            vScales[1] /= kiloV;
            vScales[2] /= kiloV;
            iScales[0] /= kiloA;
            iScales[1] /= kiloA;
            iScales[2] /= kiloA;
        }

        /// <summary>
        /// This is it!  This is where the precision table gets set.
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="ct"></param>
        /// <param name="pt4"></param>
        /// <param name="ct4"></param>
        public void SetPrecision(float pt, float ct, float pt4, float ct4)
        {
            // Each call starts a fresh table, so the units and formats reflect only this call's
            // ratios.
            precision = new PrecisionTable();
            // Full-scale estimates divide the log* bases by 1.25 and multiply by the ratio:
            // logvDec 600 with pt 1 gives 480, which is under 1000 and selects volts with one
            // decimal.
            float max = logvDec / 1.25f * pt;
            float max2 = logiDec / 1.25f * ct;
            // ret records whether the voltage range moved to kV; the current block below reuses it
            // for the same purpose.
            bool ret = false;
            if (max < 10)
            {
                precision.Add("V", "0.000");
            }
            else if (max < 100)
            {
                precision.Add("V", "0.00");
            }
            else if (max < 1000)
            {
                precision.Add("V", "0.0");
            }
            else if (max < 10000)
            {
                precision.Add("V", "0");
            }
            else if (max < 100000)
            {
                precision.Add("kV", "0.00");
                ret = true;
            }
            else if (max < 1000000)
            {
                precision.Add("kV", "0.0");
                ret = true;
            }
            else
            {
                precision.Add("kV", "0");
                ret = true;
            }
            // For T8000 the decimal scales stay unchanged and kiloV carries the factor of 1000
            // into the per-phase arrays; other layouts divide vDecScale directly. Both start from
            // logvDec, so repeated calls do not compound the division.
            if (loggerType != 3)
            {
                if (!ret)
                {
                    vDecScale = logvDec;
                    v4DecScale = logv4Dec;
                }
                else
                {
                    vDecScale = logvDec / 1000.0f;
                    v4DecScale = logv4Dec / 1000.0f;
                }
            }
            else
            {
                if (ret)
                    kiloV = 1000;
                else
                    kiloV = 1;
            }
            // The fourth voltage channel gets its own format through Add4, but its range changes
            // neither ret nor any scale.
            float max3 = logv4Dec / 1.25f * pt4;
            if (max3 < 10)
            {
                precision.Add4("V", "0.000");
            }
            else if (max3 < 100)
            {
                precision.Add4("V", "0.00");
            }
            else if (max3 < 1000)
            {
                precision.Add4("V", "0.0");
            }
            else if (max3 < 10000)
            {
                precision.Add4("V", "0");
            }
            else if (max3 < 100000)
            {
                precision.Add4("kV", "0.00");
            }
            else if (max3 < 1000000)
            {
                precision.Add4("kV", "0.0");
            }
            else
            {
                precision.Add4("kV", "0");
            }
            // Every current bucket sets ret again, so the voltage result no longer counts from
            // here on.
            if (max2 < 10)
            {
                precision.Add("A", "0.000");
                ret = false;
            }
            else if (max2 < 100)
            {
                precision.Add("A", "0.00");
                ret = false;
            }
            else if (max2 < 1000)
            {
                precision.Add("A", "0.0");
                ret = false;
            }
            else if (max2 < 10000)
            {
                precision.Add("A", "0");
                ret = false;
            }
            else if (max2 < 100000)
            {
                precision.Add("kA", "0.00");
                ret = true;
            }
            else if (max2 < 1000000)
            {
                precision.Add("kA", "0.0");
                ret = true;
            }
            else
            {
                precision.Add("kA", "0");
                ret = true;
            }
            if(loggerType != 3)
            {
                if (!ret)
                {
                    iDecScale = logiDec;
                    i4DecScale = logi4Dec;
                }
                else
                {
                    iDecScale = logiDec / 1000.0f;
                    i4DecScale = logi4Dec / 1000.0f;
                }
            }
            else
            {
                if (ret)
                    kiloA = 1000;
                else
                    kiloA = 1;
            }

            // The fourth current channel's top bucket is kA with one decimal for every estimate
            // from 100000 up.
            float max4 = logi4Dec / 1.25f * ct4;
            if (max4 < 10)
            {
                precision.Add4("A", "0.000");
            }
            else if (max4 < 100)
            {
                precision.Add4("A", "0.00");
            }
            else if (max4 < 1000)
            {
                precision.Add4("A", "0.0");
            }
            else if (max4 < 10000)
            {
                precision.Add4("A", "0");
            }
            else if (max4 < 100000)
            {
                precision.Add4("kA", "0.00");
            }
            else
            {
                precision.Add4("kA", "0.0");
            }
            // For 8000-series loggers both decimal scales are doubled here, after the kV/kA
            // division above. vScale, iScale and the 4th-channel scales are then recomputed from
            // the doubled values, with the PT and CT ratios applied again.
            if (loggerType == 0)
            {
                // vDecScale and iDecScale were just reset from the log* bases, so this doubling
                // applies once per call and does not build up.
                vDecScale = vDecScale * 2.0f;
                iDecScale = iDecScale * 2.0f;
                v4DecScale = v4DecScale * 2.0f;
                i4DecScale = i4DecScale * 2.0f;
                vScale = vDecScale / vBinScale * pt;
                v4Scale = v4DecScale / v4BinScale * pt4;
                iScale = iDecScale / iBinScale * ct;
                i4Scale = i4DecScale / i4BinScale * ct4;
            }

            // The power range uses the product of the voltage and current estimates: logvDec 600,
            // logiDec 100 and ratios of 1 give 600 × 100 / 1.5625 = 38400, which is below 100000,
            // so kW with three decimals.
            float max5 = logvDec * logiDec / 1.25f / 1.25f * pt * ct;
            // keepPow and keepPow4 save the values set by ReadIt for the EP350 case below.
            float keepPow = powScale, keepPow4 = pow4Scale;
            if (max5 < 100000)
            {
                // powScale is volts × amps / 1000 for kW, and the MW branches divide by a further
                // 1000. It uses the log* bases rather than the kV-adjusted decimal scales, so the
                // power unit does not depend on the voltage unit.
                powScale = logvDec * (logiDec / (float)iBinScale) / (float)vBinScale / 1000.0f * (pt * ct);
                pow4Scale = logv4Dec * (logi4Dec / (float)i4BinScale) / (float)v4BinScale / 1000.0f * (pt4 * ct4);
                precision.Add("kW", "0.000");
                precision.Add("kVA", "0.000");
                precision.Add("kVar", "0.000");

            }
            else if (max5 < 1000000)
            {
                powScale = logvDec * (logiDec / (float)iBinScale) / (float)vBinScale / 1000.0f * (pt * ct);
                pow4Scale = logv4Dec * (logi4Dec / (float)i4BinScale) / (float)v4BinScale / 1000.0f * (pt4 * ct4);
                precision.Add("kW", "0.00");
                precision.Add("kVA", "0.00");
                precision.Add("kVar", "0.00");

            }
            else if (max5 < 100000000)
            {
                powScale = logvDec * (logiDec / (float)iBinScale) / (float)vBinScale / 1000.0f * (pt * ct) / 1000.0f;
                pow4Scale = logv4Dec * (logi4Dec / (float)i4BinScale) / (float)v4BinScale / 1000.0f * (pt4 * ct4) / 1000.0f;
                precision.Add("MW", "0.000");
                precision.Add("MVA", "0.000");
                precision.Add("MVar", "0.000");
            }
            else
            {
                powScale = logvDec * (logiDec / (float)iBinScale) / (float)vBinScale / 1000.0f * (pt * ct) / 1000.0f;
                pow4Scale = logv4Dec * (logi4Dec / (float)i4BinScale) / (float)v4BinScale / 1000.0f * (pt4 * ct4) / 1000.0f;
                precision.Add("MW", "0.00");
                precision.Add("MVA", "0.00");
                precision.Add("MVar", "0.00");
            }

            // Fourth-channel power only gets a format from its own product; pow4Scale was already
            // set in the branches above.
            max5 = logv4Dec * logi4Dec / 1.25f / 1.25f * pt4 * ct4;
            if (max5 < 100000)
            {
                precision.Add4("kW", "0.000");
                precision.Add4("kVA", "0.000");
                precision.Add4("kVar", "0.000");

            }
            else if (max5 < 1000000)
            {
                precision.Add4("kW", "0.00");
                precision.Add4("kVA", "0.00");
                precision.Add4("kVar", "0.00");

            }
            else if (max5 < 100000000)
            {
                precision.Add4("MW", "0.000");
                precision.Add4("MVA", "0.000");
                precision.Add4("MVar", "0.000");
            }
            else
            {
                precision.Add4("MW", "0.00");
                precision.Add4("MVA", "0.00");
                precision.Add4("MVar", "0.00");
            }

            // Quadrupling matches the doubling of both the voltage and current decimal scales
            // earlier in this method.
            if (loggerType == 0)
            {
                powScale = powScale * 4;
                pow4Scale = pow4Scale * 4;
            }
            else if (loggerType == 2)
            {
                // EP350 files carry no bin scales, so their fixed power scales are kept.
                powScale = keepPow;
                pow4Scale = keepPow4;
            }

            // Fixed formats for unitless, "X", frequency, percent and currency values are added on
            // every call.
            precision.Add("", "0.00");
            precision.Add("X", "0.00");
            precision.Add("Hz", "0.00");
            precision.Add("%", "0.00");
            precision.Add("$", "0.0000");
        }

        /// <summary>
        /// Sets the number of input channels and other things
        /// </summary>
        /// <param name="conConfig"></param>
        public void SetConnectionType(ushort conConfig)
        {
            // Only the one-hot codes 1, 2, 4, 8 and 16 are recognized. Code 3 and any other value
            // leave connectionType, universalConnection and the fake channel counts as they were.
            // The num counts are still copied from the fake counts below.
            connection = conConfig;
            var rm = English.ResourceManager;
            switch ((int)connection)
            {
                case 1:
                    fakeIChan = maxChan;
                    fakeVChan = 1;
                    connectionType = rm.GetString("_1P2W");
                    universalConnection = 0;
                    break;
                case 2:
                    fakeIChan = 2;
                    fakeVChan = 2;
                    connectionType = rm.GetString("_1P3W");
                    universalConnection = 1;
                    break;
                case 4:
                    connectionType = rm.GetString("_3P3W");
                    universalConnection = 2;
                    fakeIChan = 3;
                    fakeVChan = 3;
                    break;
                case 8:
                    connectionType = rm.GetString("_3P4W");
                    fakeIChan = maxChan;
                    fakeVChan = maxChan;
                    universalConnection = 3;
                    break;
                case 16:
                    connectionType = rm.GetString("_25E");
                    fakeIChan = maxChan;
                    fakeVChan = maxChan;
                    universalConnection = 4;
                    break;
                case 3:
                    break;
                default:
                    break;
            }
            numVChan = fakeVChan;
            numIChan = fakeIChan;
            
            // 8000-series headers not in the 64 GB format (byte 120 not 6) count one extra voltage
            // and one extra current channel while under four: 3P4W with maxChan 3 gives fake
            // counts of 3 and num counts of 4, and 1P2W gives 2 voltage and 4 current channels.
            if (loggerType == 0 && buffer[120] != 6)
            {
                if (fakeVChan < 4)
                    numVChan++;
                if (fakeIChan < 4)
                    numIChan++;
            }
        }
    }
}
