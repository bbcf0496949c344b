/*
 * Reads a logger data file through one shared BinaryReader. A subclass parses the header, then
 * optional UDF and IEC blocks are read by seeking that reader, before the subclass Init runs and
 * scales, axis ranges and the first record are set up. Later calls work from the parsed header and
 * RecordTimes: record and sample times, sample spacing, ratios and scales. Frequencies are cached
 * per record so each is read only once. Axis ranges sit in one dictionary that starts with fixed
 * defaults and is overwritten with padded, rounded values as data is plotted. The reader is closed
 * and reopened around writes and relocation, so callers must not keep it across those calls.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Delegates;
using PowerView2.Elements.IEC;
using PowerView2.Exceptions;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.IEC;
using PowerView2.Framework;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.RMSRecords;
using PowerView2.Storages;
using PQProFramework;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Elements.UDF;
using PQProFramework.Extensions;
using PQProFramework.Helpers;

#endregion

namespace PowerView2
{
    public abstract partial class FileBase : ICancellable
    {
        #region Properties

        /// <summary>
        /// Axis ranges keyed by quantity and qualifier. SetDefaultMinMaxes seeds them, and
        /// AddMinMaxValue overwrites rather than merges, so the latest data set measured for a key
        /// decides its range.
        /// </summary>
        public Dictionary<MinMaxQuantity, MinMax> m_AxisMinMaxes = new Dictionary<MinMaxQuantity, MinMax>();
        public Dictionary<QUANTITY, Files.FileHelpers.EnergyDetails> Energies = new Dictionary<QUANTITY, Files.FileHelpers.EnergyDetails>();
        public TrendYDataStorage TrendStorage = new TrendYDataStorage();
        /// <summary>
        /// Starts as an empty storage and is replaced by the IEC body's storage when the file
        /// carries one; IECContentHasValidStorage records whether that replacement happened.
        /// </summary>
        public IECYDataStorage IECStorage = new IECYDataStorage();
        public SagSwellEvent[] waveEvents;

        /// <summary>
        /// Zero means not yet worked out; GetRefFrequency fills it on first call and returns the
        /// cached 50 or 60 after that.
        /// </summary>
        private int referenceFrequency;


        public DataRequest[] PrevRequestArray = new DataRequest[2];

        public List<int> recordsToFix = new List<int>();
        public List<TrendRepair> repairs = new List<TrendRepair>();
        public float[] IEC_flag_settings_prev = new float[9];
        public bool GetFlagDataBool_Public = true;
        public bool DisplayData_Bool = true;
        public float[] flag_settings = new float[9];
        public bool CreateFlagAnnotation = true;
        public bool[] graphSettingDisplayFlag_Array = new bool[5];

        /// <summary>
        /// Frequency per record number, filled lazily by GetFrequencyHelper. Entries are never
        /// removed, and -999 sentinel results are cached too, so a record without a frequency is
        /// read only once.
        /// </summary>
        private readonly Dictionary<int, float> m_FrequencyCacheMap = new Dictionary<int, float>();

        public DialogResult UseGPSTimestampsAnswer
        {
            get
            {
                return _UseGPSTimestampsAnswer;
            }
        }

        public string FullPath;
        public string Filename;
        public string Suffix;
        public string LoggerString;
        public string SerialNumber;
        public string FirmwareVersion;
        public string Title;
        public string Notes;
        public string ErrorMessage;
        private int FlatCount;
        private int WithoutPTRatioCount;
        private int WithoutCTRatioCount;
        public byte[] FirstRecordData;
        public RecordTime[] RecordTimes;
        public long[] RMSRecordAddresses;
        public HeadersInfoBase HeadersInfoBase;
        public bool HasGPSTimeStamps;
        public string[] SourceFilePaths;
        public bool endFlagRecordAux = false;
        public bool end_of_flag_record = false;
        public float[] Storage_Flag_YData;
        public UDFContent UDF;
        public int IECContentLength;
        public bool IECContentHasValidStorage;
        public IECFunctions IECFunctions;
        public int TerribleRecordsCount;
        public Stream TerribleRecordsLogStream;

        /// <summary>
        /// Internal transformer ratio parts in the order GetFactors returns them; each ratio getter
        /// divides one of these by the field that follows it.
        /// </summary>
        protected int pt1;
        protected int pt2;
        protected int ct1;
        protected int ct2;
        protected int pt41;
        protected int pt42;
        protected int ct41;
        protected int ct42;

        /// <summary>
        /// Only SetupScales, on the full construction path, is expected to fill these; header-only
        /// or cancelled construction never calls it.
        /// </summary>
        protected float vScale;
        protected float v4Scale;
        protected float iScale;
        protected float i4Scale;
        protected float kwScale;
        protected float vaScale;
        protected float varScale;
        protected float pfScale;
        protected float kw4Scale;
        protected float va4Scale;
        protected float var4Scale;
        protected float pf4Scale;
        protected float autoRatedI;
        protected int integrationInterval;
        private float[] TrendHarmonicAngles;
        protected float[] harmAngles = null;
        protected float[] fundAngles = null;

        /// <summary>
        /// Single reader over the file used for all reads. WriteData and Relocate replace it, and
        /// PartialClose leaves it null.
        /// </summary>
        protected BinaryReader br;
        private Queue<DataRequest> m_RequestQueue;
        protected Hashtable reportTable = null;

        protected ProgressReporter ReportCreationProgress;
        protected string ActiveMessage;
        protected bool Continue;

        /// <summary>
        /// Volatile so that clearing it in Close is seen by other threads that read it without a
        /// lock.
        /// </summary>
        private volatile bool m_Listening;
        protected bool m_CancellationPending;
        protected RecordCache m_RecordCache;
        protected DialogResult _UseGPSTimestampsAnswer;
        #endregion

        #region Constructor

        /// <summary>
        /// Steps run in a fixed order: open the reader, parse headers, then either the header-only
        /// path or cache, UDF, IEC, Init, scales and first record. Any progress report returning
        /// false makes the constructor return at once, leaving Continue false and every later field
        /// unset.
        /// </summary>
        public FileBase(string fullPath, bool headerInfoOnly = false, DialogResult TheUseGPSTimestampsAnswer = DialogResult.None, ProgressReporter OnProgress = null)
        {
            _UseGPSTimestampsAnswer = TheUseGPSTimestampsAnswer;
            ReportCreationProgress = OnProgress;
            Continue = true;
            FullPath = fullPath;
            Filename = Path.GetFileName(FullPath);
            Title = "";
            Notes = "";
            ErrorMessage = "";
            br = CreateReader();
            Suffix = fullPath.GetExtension();

            if (ReportCreationProgress != null)
            {
                ActiveMessage = "Reading file header...";
                Continue = ReportCreationProgress(ActiveMessage);
                if (!Continue)
                {
                    return;
                }
            }

            // Header fields copied here are available even on the header-only path.
            HeadersInfoBase = ReadHeadersInfo();
            FirmwareVersion = HeadersInfoBase.FirmwareVersion;
            SerialNumber = HeadersInfoBase.SerialNumber;

            // Header-only construction leaves the request queue, report table and record cache
            // null and skips UDF, IEC and scale setup, so members that use them are not ready
            // afterwards.
            if (headerInfoOnly)
            {
                PartialInit();
                return;
            }

            m_RequestQueue = new Queue<DataRequest>();
            reportTable = new Hashtable();

            if (ReportCreationProgress != null)
            {
                ActiveMessage = "Setting up record cache...";
                Continue = ReportCreationProgress(ActiveMessage);
                if (!Continue)
                {
                    return;
                }
            }

            SetupCache();

            if (HeadersInfoBase.HasUDFContent)
            {
                if (ReportCreationProgress != null)
                {
                    ActiveMessage = "Loading adjustments information...";
                    Continue = ReportCreationProgress(ActiveMessage);
                    if (!Continue)
                    {
                        return;
                    }
                }

                // Optional blocks are read by seeking the shared stream to absolute offsets given
                // by the subclass, so each read starts at the same place whatever position header
                // parsing left behind.
                br.BaseStream.Seek(GetUDFContentLocation(), SeekOrigin.Begin);
                UDF = new UDFContent(br.BaseStream);
            }

            IECContent iecContent = null;
            if (HeadersInfoBase.HasIECContent)
            {
                if (ReportCreationProgress != null)
                {
                    ActiveMessage = "Loading IEC storage...";
                    Continue = ReportCreationProgress(ActiveMessage);
                    if (!Continue)
                    {
                        return;
                    }
                }
                br.BaseStream.Seek(GetIECContentLocation(), SeekOrigin.Begin);
                iecContent = new IECContent(br.BaseStream);
                IECContentLength = iecContent.Length;

                // An IEC-only file has nothing else to fall back on, so a missing body stops
                // construction; other files keep the default empty IEC storage and leave
                // IECContentHasValidStorage false.
                if (iecContent.Body == null && IsIECOnly())
                {
                    throw new ArgumentException("The IEC data within the file is unretrievable.");
                }
                if (iecContent.Body != null)
                {
                    Trace.Assert(iecContent.Body.Storage != null);
                    IECStorage = iecContent.Body.Storage;
                    IECContentHasValidStorage = true;
                }
            }

            // Init is the subclass step for the full path; Continue is tested again afterwards
            // because Init, as a subclass member, can clear it.
            Init();

            if (Continue)
            {
                SetupScales();

                // When a PSTDebug.txt marker sits beside the executable, the PST_Debug folder
                // there is deleted with its contents and recreated empty on every full load.
                if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\PSTDebug.txt"))
                {
                    if (Directory.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\PST_Debug"))
                    {
                        Directory.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "\\PST_Debug", true);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(Application.ExecutablePath) + "\\PST_Debug");
                }

                SetDefaultMinMaxes();

                // IEC-only files take the GPS flag, first record bytes and timestamps from the IEC
                // body; other files read RMS record 0, with wave data included when the file has
                // it.
                if (IsIECOnly())
                {
                    Trace.Assert(iecContent.Body.UseGPSTimeStamps.HasValue);
                    Trace.Assert(iecContent.Body.FirstRecordData != null);
                    Trace.Assert(iecContent.Body.Timestamps != null);

                    HasGPSTimeStamps = iecContent.Body.UseGPSTimeStamps.Value;
                    FirstRecordData = iecContent.Body.FirstRecordData;
                    RecordTimes = iecContent.Body.Timestamps;
                }
                else
                {
                    FirstRecordData = GetRMSRecordBytes(0, HasWaveData());
                }

                // The IEC functions get this file as their single data source, created only after
                // the timestamps and first record are in place.
                IECFunctions = new IECFunctions(new PowerView2.Files.IEC.Sources.Specific.IECSingleFileDataSource(this));
            }
        }

        /// <summary>
        /// Reads one record's AC voltage or current, with line-to-line voltage fetched through
        /// GetRMSData for VLL at that record number. It then keeps every third value starting at
        /// index 1. For nine values at indices 0 to 8 it returns indices 1, 4 and 7. Index 0 is
        /// dropped because (0 - 1) % 3 is -1 in C#. The min, average and max forms of a quantity
        /// all read the same data here.
        /// </summary>
        protected float[] GetAVGRMSs(QUANTITY TheQuantity, RMSRecord TheRecord, I4Mode TheI4Mode)
        {
            float[] Data;
            switch (TheQuantity)
            {
                case QUANTITY.VOLTAGE:
                case QUANTITY.VOLTAGE_MIN:
                case QUANTITY.VOLTAGE_AVG:
                case QUANTITY.VOLTAGE_MAX:
                    Data = TheRecord.ReadACVoltage(vScale, GetNumVChan(), v4Scale);
                    break;
                case QUANTITY.LL_VOLTAGE:
                    {
                        QuantityUUID ID = new QuantityUUID("VLL");

                        DataRequestResult TheStorageResult = GetRMSData(ID, 1, TheRecord.Number, true, null, I4Mode.Default, false, null, Progress => { });

                        Data = TheStorageResult.Data.YData;
                    }
                    break;
                case QUANTITY.CURRENT:
                case QUANTITY.CURRENT_MIN:
                case QUANTITY.CURRENT_AVG:
                case QUANTITY.CURRENT_MAX:
                    Data = TheRecord.ReadACCurrent(iScale, GetNumIChan(), i4Scale, TheI4Mode);
                    break;
                default:
                    throw new NotSupportedException(string.Format("Quantity '{0}' is not supported.", TheQuantity));
            }

            return Data.Where((AC, Index) => (((Index - 1) % 3) == 0)).ToArray();
        }

        #endregion

        #region GetterSetterStufs

        /// <summary>
        /// FileShare.ReadWrite lets other handles, writers included, open the same file while this
        /// reader is open.
        /// </summary>
        private BinaryReader CreateReader()
        {
            return new BinaryReader(new FileStream(FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 65536));
        }

        public FileType GetFileType()
        {
            return HeadersInfoBase.FileType;
        }


        /// <summary>
        /// Example: with a 60-second interval the result is one minute before the header's start
        /// time.
        /// </summary>
        public DateTime GetEstimatedBeforeStartTime()
        {
            DateTime FileStartTime = HeadersInfoBase.DataFileStartTime;
            double Interval = GetInterval();
            return FileStartTime.AddSeconds(-Interval);
        }

        private void SetupCache()
        {
            // Cache size comes from a configured memory-usage percentage.
            m_RecordCache = new RecordCache(Configuration.GetConfigValueInt(Configuration.CACHE_MEM_USAGE_PERCENT));
        }

        private void SetDefaultMinMaxes()
        {
            // Angles get ±180 degrees and frequency 50 to 70. Dictionary.Add throws on an existing
            // key, so this may run only once per instance.
            m_AxisMinMaxes.Add(new MinMaxQuantity(QUANTITY.VOLTAGE_VECTOR_ANGLE, QUALIFIER.NONE), new MinMax(-180, 180));
            m_AxisMinMaxes.Add(new MinMaxQuantity(QUANTITY.CURRENT_VECTOR_ANGLE, QUALIFIER.NONE), new MinMax(-180, 180));
            m_AxisMinMaxes.Add(new MinMaxQuantity(QUANTITY.FREQUENCY, QUALIFIER.NONE), new MinMax(50, 70));
        }

        /// <summary>
        /// An empty array passes 0 and 0, which AddMinMaxValue turns into a 0..0 range.
        /// </summary>
        public void SetMinMaxValues(QuantityUUID code, float[] yData)
        {
            double Minimum = 0, Maximum = 0;

            if (yData.Length > 0)
            {
                Minimum = yData.Min();
                Maximum = yData.Max();
            }

            AddMinMaxValue(code, Minimum, Maximum);
        }

        /// <summary>
        /// Pads the largest magnitude by a per-quantity factor and rounds it up to a step from
        /// CalculateRoundValue. A negative minimum gives a range symmetric about zero; otherwise
        /// the range starts at zero. A minimum of -999 counts as a sentinel, not a negative.
        /// Example: voltage 0..230 gives 264.5, step 20, ceiling of 13.225 is 14, so 0..280.
        /// Current -50..30 gives 65, step 5, so -65..65.
        /// </summary>
        private void AddMinMaxValue(QuantityUUID code, double min, double max)
        {
            MinMaxQuantity Key = new MinMaxQuantity(code.Quantity, code.Qualifier);
            double NewMinimum, NewMaximum;
            double Factor = CalculateScalingFactor(code);

            double ScaledMaximumValue;
            int RoundValue;

            if (min < 0 && min != -999)
            {
                ScaledMaximumValue = (Math.Max(Math.Abs(min), Math.Abs(max)) * Factor);
                RoundValue = CalculateRoundValue(ScaledMaximumValue);

                NewMaximum = Math.Ceiling(ScaledMaximumValue / RoundValue) * RoundValue;
                NewMinimum = -NewMaximum;
            }
            else
            {
                ScaledMaximumValue = (max * Factor);
                RoundValue = CalculateRoundValue(ScaledMaximumValue);

                NewMaximum = Math.Ceiling(ScaledMaximumValue / RoundValue) * RoundValue;
                NewMinimum = 0;
            }

            m_AxisMinMaxes[Key] = new MinMax(NewMinimum, NewMaximum);
        }

        /// <summary>
        /// Headroom is 15% for voltage and neutral voltage, 30% for current and 20% for everything
        /// else.
        /// </summary>
        private double CalculateScalingFactor(QuantityUUID Code)
        {
            double Result;
            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                case QUANTITY.VOLTAGE_N:
                    Result = 1.15;
                    break;
                case QUANTITY.CURRENT:
                    Result = 1.3;
                    break;
                default:
                    Result = 1.2;
                    break;
            }

            return Result;
        }

        /// <summary>
        /// The step grows with the value so axes end on readable numbers. Example: 264.5 falls in
        /// the 200 to 400 band and rounds in steps of 20, while anything from 10000 up uses steps
        /// of 1000.
        /// </summary>
        private int CalculateRoundValue(double Maximum)
        {
            int RoundToResult;
            if (Maximum < 20)
                RoundToResult = 1;
            else if (Maximum < 40)
                RoundToResult = 2;
            else if (Maximum < 100)
                RoundToResult = 5;
            else if (Maximum < 200)
                RoundToResult = 10;
            else if (Maximum < 400)
                RoundToResult = 20;
            else if (Maximum < 1000)
                RoundToResult = 50;
            else if (Maximum < 2000)
                RoundToResult = 100;
            else if (Maximum < 4000)
                RoundToResult = 200;
            else if (Maximum < 10000)
                RoundToResult = 500;
            else
                RoundToResult = 1000;

            return RoundToResult;
        }

        /// <summary>
        /// Fixed ranges win over stored ones. Harmonics with no second qualifier or percent-of-RMS
        /// always get 0..110, and vector angles always get ±180. Any other key not yet stored gives
        /// 0..0.
        /// </summary>
        public void GetMinMaxes(QuantityUUID code, out double min, out double max)
        {
            if (code.Qualifier == QUALIFIER.HARMONICS && (code.SecondQualifier == SECOND_QUALIFIER.NONE ||
                code.SecondQualifier == SECOND_QUALIFIER.PERCENT_RMS))
            {
                min = 0.0;
                max = 110.0;
                return;
            }

            if (code.Quantity == QUANTITY.VOLTAGE_VECTOR_ANGLE || code.Quantity == QUANTITY.CURRENT_VECTOR_ANGLE)
            {
                min = -180;
                max = 180;
                return;
            }

            MinMaxQuantity Key = new MinMaxQuantity(code.Quantity, code.Qualifier);
            MinMax MinMax;

            if (m_AxisMinMaxes.ContainsKey(Key))
            {
                MinMax = m_AxisMinMaxes[Key];
            }
            else
            {
                MinMax = new MinMax(0, 0);
            }

            min = MinMax.Min;
            max = MinMax.Max;
        }

        public int NumWavesPerRecord()
        {
            return HeadersInfoBase.NumWaveForms;
        }

        public double GetInterval()
        {
            return HeadersInfoBase.Interval;
        }

        /// <summary>
        /// Averages the spacing between the first and last record timestamps, unlike GetInterval,
        /// which reads the header. Example: 61 records spanning 3600 seconds give 3600 / 60 = 60
        /// seconds.
        /// </summary>
        public double GetApproximateInterval()
        {
            int FirstRecordNumber = 0;
            int LastRecordNumber = GetNumRecord() - 1;
            DateTime FirstRecordEstimatedTime = GetRecordTime(FirstRecordNumber).Time;
            TimeSpan Difference = GetRecordTime(LastRecordNumber).Time - FirstRecordEstimatedTime;
            int NumRecordsBetween = LastRecordNumber - FirstRecordNumber;

            return Difference.TotalSeconds / NumRecordsBetween;
        }

        public string GetLoggerSerial()
        {
            return HeadersInfoBase.SerialNumber;
        }

        public int GetNumRecord()
        {
            return HeadersInfoBase.NumberOfRecords;
        }

        /// <summary>
        /// Get number of records that have actual data (not dummy records)
        /// Returns same as GetNumRecord() if file has no dummy records
        /// </summary>
        /// <returns></returns>
        public virtual int GetNumberOfRealRecords()
        {
            return HeadersInfoBase.NumberOfRecords;
        }

        /// <summary>
        /// Both need RecordTimes to be populated; the array index is the record number.
        /// </summary>
        public RecordTime GetStartTime()
        {
            return RecordTimes[0];
        }

        public RecordTime GetRecordTime(int recordNum)
        {
            return RecordTimes[recordNum];
        }

        /// <summary>
        /// Counts from the end of the whole file's sample sequence. Example: with 512 samples per
        /// record and 10 records, record 0 gives 5120 - 1 - 0 - 1 = 5118, and record 9 gives 5119 -
        /// 4608 - 1 = 510.
        /// </summary>
        public int GetMaxSampleForRecordNum(int recordNum)
        {
            int SamplesPerRecord = HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms;
            return ((SamplesPerRecord * HeadersInfoBase.NumberOfRecords) - 1) - (SamplesPerRecord * recordNum) - 1;
        }

        /// <summary>
        /// Record 0 has no earlier timestamp, so one is extrapolated. Continuous files step back
        /// one record's duration (seconds per sample times samples per record); other files step
        /// back the header Interval.
        /// </summary>
        private DateTime GetPrevRecordTime(int recordNum)
        {
            if (recordNum == 0)
            {
                //		KLUDGE - to extrapolate prev time, if we don't have the data.
                if (IsContinuous())
                {
                    double SampleRate = GetSampleRate(0, HeadersInfoBase.NumSamplesPerCycle, HeadersInfoBase.NumWaveForms);
                    return GetRecordTime(0).Time.AddSecondsHighResolution(-(SampleRate * HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms));
                }
                else
                {
                    return GetRecordTime(0).Time.AddSecondsHighResolution(-HeadersInfoBase.Interval);
                }
            }
            return GetRecordTime(recordNum - 1).Time;
        }

        /// <summary>
        /// Sample numbers past the end of a record roll into later records first. Example: with 256
        /// samples per record, record 3 sample 600 becomes record 5 sample 88. The time is then
        /// built from record 5's timestamp, and its GPS-validity flag is copied.
        /// </summary>
        public RecordTime GetRecordSampleTime(int recordNum, int sampleNum)
        {
            recordNum += sampleNum / (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms);
            sampleNum = sampleNum % (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms);

            RecordTime BaseRecordTime = GetRecordTime(recordNum);
            double SampleRate = GetSampleRate(recordNum, HeadersInfoBase.NumSamplesPerCycle, HeadersInfoBase.NumWaveForms);

            return new RecordTime(BaseRecordTime.IsValidGPSTime, TimeHelper.CalculateSampleTime(BaseRecordTime.Time, HeadersInfoBase.NumSamplesPerCycle, HeadersInfoBase.NumWaveForms, sampleNum, SampleRate));
        }

        /// <summary>
        /// Returns seconds per sample. Continuous recordings divide the gap between a record's
        /// timestamp and the previous one by samples per record; record 0 borrows the gap between
        /// records 0 and 1, so two records are needed. Other recordings use one cycle of the
        /// record's frequency: 60 Hz at 128 samples per cycle gives 1/7680 s, about 130
        /// microseconds.
        /// </summary>
        public double GetSampleRate(int recordNumber, int samplesPerCycle, int numWaves)
        {
            if (IsContinuous())
            {
                DateTime currentRecordTime;
                DateTime beforeRecordTime;

                if (recordNumber == 0)
                {
                    currentRecordTime = GetRecordTime(1).Time;
                    beforeRecordTime = GetRecordTime(0).Time;
                }
                else
                {
                    currentRecordTime = GetRecordTime(recordNumber).Time;
                    beforeRecordTime = GetRecordTime(recordNumber - 1).Time;
                }

                return ((currentRecordTime - beforeRecordTime).TotalSeconds) / (samplesPerCycle * numWaves);
            }

            else
            {
                double frequency = GetFrequency(recordNumber);
                return (1 / frequency) / samplesPerCycle;
            }
        }

        /// <summary>
        /// Finds the sample, counted back from the end of a record, that lies on a 0.2-second
        /// boundary, and how many records back it falls. Example: a timestamp 234.5 ms into its
        /// second is 34.5 ms past a boundary. At 60 Hz and 128 samples per cycle one sample lasts
        /// about 0.1302 ms, so 264.98 plus one rounds to 266. With 512 samples per record this
        /// gives sample 246 and offset 0.
        /// </summary>
        public int GetSampleClosestToPoint2Seconds(int recordNumber, out int recordOffset)
        {
            if (!IsContinuous())
            {
                throw new Exception("GetSampleClosestToPoint2Seconds() only applies for continuous wave form recordings");
            }

            DateTime recordTime = GetRecordTime(recordNumber).Time;

            //determine milliseconds over 0.2 seconds
            double millisecondsOver02 = recordTime.TimeOfDay.Milliseconds % 200;       //milliseconds %200
            // Milliseconds holds only whole milliseconds, so the fractional part of
            // TotalMilliseconds is added back.
            millisecondsOver02 += (recordTime.TimeOfDay.TotalMilliseconds - Math.Floor(recordTime.TimeOfDay.TotalMilliseconds));  //microseconds portion

            //determine sample that will need to be skipped to get back on 0.2 boundary.
            double frequency = GetFrequency(recordTime);
            double period = (1 / frequency) / HeadersInfoBase.NumSamplesPerCycle;

            //convert microseconds to seconds
            int substractSample = (int)Math.Round((millisecondsOver02 / period) / 1000 + 1);

            int sampleNumber = (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms) - substractSample;
            // When more samples must be skipped than a record holds, the result wraps into earlier
            // records. Example: 512 - 700 = -188, so the offset is 1 and the sample is 512 - 188 =
            // 324.
            if (sampleNumber < 0)
            {
                //subtract one record for each subtract over record length
                sampleNumber = Math.Abs(sampleNumber);
                recordOffset = 1 + (sampleNumber / (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms));
                sampleNumber %= (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms);
                sampleNumber = (HeadersInfoBase.NumSamplesPerCycle * HeadersInfoBase.NumWaveForms) - sampleNumber;
            }
            else
            {
                recordOffset = 0;
            }

            return sampleNumber;
        }

        public RecordTime GetEndTime()
        {
            return RecordTimes.Last();
        }

        public int GetNumVChan()
        {
            return HeadersInfoBase.numVChan;
        }

        public int GetNumIChan()
        {
            return HeadersInfoBase.numIChan;
        }

        /// <summary>
        /// Every voltage channel is marked used; the assert only checks the array length.
        /// </summary>
        public bool[] GetVUsedDescriptor()
        {
            int NumVChan = GetNumVChan();
            bool[] VUsed = new bool[NumVChan];

            for (int i = 0; i < NumVChan; i++)
            {
                VUsed[i] = true;
            }

            Trace.Assert(VUsed.Length == NumVChan);

            return VUsed;
        }

        /// <summary>
        /// All current channels start as used. Channel 3 (index 2) is marked unused only when the
        /// header flags I3 invalid and there are at least three channels.
        /// </summary>
        public bool[] GetIUsedDescriptor()
        {
            int NumIChan = GetNumIChan();

            var HasInvalidI3 = this.HasInvalidI3();
            int Channel;

            bool[] IUsed = new bool[NumIChan];
            for (int i = 0; i < NumIChan; i++)
            {
                IUsed[i] = true;
            }

            if (NumIChan >= 3 && HasInvalidI3)
            {
                Channel = 3;
                IUsed[Channel - 1] = false;
            }

            Trace.Assert(IUsed.Length == NumIChan);

            return IUsed;
        }

        public float[] GetHarmAngles()
        {
            return harmAngles;
        }

        public float[] GetFundAngles()
        {
            return fundAngles;
        }

        public float[] GetTrendHarmonicAngles()
        {
            return TrendHarmonicAngles;
        }

        public abstract bool IsCompressed();

        public bool IsContinuous()
        {
            return HeadersInfoBase.IsContinuous;
        }

        /// <summary>
        /// This is only applicable to an old firmware type deal for 3Ø.
        /// </summary>
        /// <returns></returns>
        public bool HasNonExistentV31AndI2()
        {
            return HeadersInfoBase.NonExistentV31AndI2;
        }

        public bool HasNonExistentI4()
        {
            return this.HeadersInfoBase.NonExistentI4;
        }

        public bool HasInvalidI3()
        {
            return this.HeadersInfoBase.InvalidI3;
        }

        /// <summary>
        /// Binary search over RecordTimes, so it relies on them being in ascending time order; a
        /// time between two records returns the closer one.
        /// </summary>
        public int GetRecordNumber(DateTime time)
        {
            return BinarySearch.SearchReturnClosestMatch(RecordTimes, 0, RecordTimes.Length - 1, time, (times, index) => times[index].Time);
        }

        public float GetFrequency(DateTime start)
        {
            return GetFrequency(GetRecordNumber(start));
        }

        /// <summary>
        /// A record whose frequency reads -999 is skipped by moving to the next record until a real
        /// value turns up, so the result can come from a later record than the one asked for.
        /// </summary>
        public float GetFrequency(int recordNumber)
        {
            float value;
            for (value = GetFrequencyHelper(recordNumber); value == -999; recordNumber++, value = GetFrequencyHelper(recordNumber))
            {
            }

            return value;
        }

        /// <summary>
        /// Every lookup is cached, -999 results included, so each record's RMS data is read only
        /// once for frequency.
        /// </summary>
        protected float GetFrequencyHelper(int recordNumber)
        {
            float frequency;
            if (!m_FrequencyCacheMap.TryGetValue(recordNumber, out frequency))
            {
                frequency = GetFrequencyFromRMSRecord(recordNumber);
                m_FrequencyCacheMap.Add(recordNumber, frequency);
            }

            return frequency;
        }

        private float GetFrequencyFromRMSRecord(int recordNumber)
        {
            // Index 1 of the frequency array is the value used throughout this class.
            return GetRMSRecord(recordNumber, false).ReadFrequency()[1];
        }

        /// <summary>
        /// 0 doubles as not yet known. TSQ files take the value from their header. Others pick
        /// whichever of 50 or 60 is nearer the first real frequency, and a tie at 55 goes to 60;
        /// 49.8 Hz gives 50.
        /// </summary>
        public int GetRefFrequency()
        {
            if (referenceFrequency == 0)
            {
                if (GetFileType() == PQProFramework.Data.Info.FileType.TSQ)
                {
                    referenceFrequency = ((TSQFile)this).HeadersInfo.GetFrequency();
                }
                else
                {
                    float freq = GetFrequency(0);
                    if (Math.Abs(freq - 60) > Math.Abs(freq - 50))
                    {
                        referenceFrequency = 50;
                    }
                    else
                    {
                        referenceFrequency = 60;
                    }
                }
            }
            return referenceFrequency;
        }

        public abstract int GetVDecScale();
        public abstract int GetV4DecScale();

        public abstract string GetCTRating();

        public abstract int GetNominalFrequency();

        public abstract float GetUnscaledNominalVoltage(bool ch4);

        public abstract float GetNominalVoltage(bool ch4);

        public abstract float[] GetVoltageThresholds();

        /// <summary>
        /// Converts each record time with ToDaysOffset, keeping record order.
        /// </summary>
        public double[] GetRecordTimesAsDaysOffsets()
        {
            return RecordTimes.Select(t => t.Time.ToDaysOffset()).ToArray();
        }

        public void ClearReportTable()
        {
            reportTable.Clear();
        }

        public Hashtable GetReportTable()
        {
            return reportTable;
        }

        /// <summary>
        /// Stops listening, closes the reader and empties the record cache; br still points at the
        /// closed reader afterwards.
        /// </summary>
        public void Close()
        {
            m_Listening = false;
            br.Close();
            if (m_RecordCache != null)
            {
                m_RecordCache.Clear();
            }
        }

        /// <summary>
        /// Unlike Close, this sets br to null and leaves the cache and the listening flag alone.
        /// </summary>
        public void PartialClose()
        {
            br.Close();
            br = null;
        }

        /// <summary>
        /// Reopens the reader on a new path. Header data, caches and RecordTimes are kept as they
        /// are.
        /// </summary>
        public void Relocate(string TheFilePath)
        {
            FullPath = TheFilePath;
            Filename = Path.GetFileName(TheFilePath);

            if (br != null)
            {
                PartialClose();
            }

            br = CreateReader();
        }

        /// <summary>
        /// The reader is closed before writing and a fresh one opened afterwards, so later reads do
        /// not see stale buffered bytes. Anything still holding the old reader from GetBinaryReader
        /// ends up with a closed one.
        /// </summary>
        public void WriteData(long TheLocation, byte[] TheData)
        {
            br.Close();
            using (Stream outputStream = new FileStream(FullPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 65536))
            {
                outputStream.Seek(TheLocation, SeekOrigin.Begin);
                outputStream.Write(TheData, 0, TheData.Length);
            }

            br = CreateReader();
        }

        protected abstract long GetExtraLocation();

        /// <summary>
        /// Absolute stream offsets the constructor seeks to before reading these optional blocks.
        /// </summary>
        protected abstract long GetUDFContentLocation();

        protected abstract long GetIECContentLocation();

        protected abstract long GetPVIISettingsLocation();

        public float GetAutoRatedI()
        {
            return autoRatedI;
        }

        public void SetAutoRatedI(float MaximumDemandCurrent)
        {
            autoRatedI = MaximumDemandCurrent;
        }

        /// <summary>
        /// Multiplies the internal and external ratios, each primary over secondary. Example:
        /// internal 14400/120 = 120 with external 1/1 gives 120. The channel-4 variants use only
        /// internal factors.
        /// </summary>
        public double GetPTRatio()
        {
            double incomingPTRatio = (double)GetFactors()[0] / (double)GetFactors()[1];
            double extPTRatio = (double)GetExtFactors()[0] / (double)GetExtFactors()[1];

            return incomingPTRatio * extPTRatio;
        }

        public double GetPT4Ratio()
        {
            return (double)GetFactors()[4] / (double)GetFactors()[5];
        }

        public double GetCTRatio()
        {
            double incomingCTRatio = (double)GetFactors()[2] / (double)GetFactors()[3];
            double extCTRatio = (double)GetExtFactors()[2] / (double)GetExtFactors()[3];

            return incomingCTRatio * extCTRatio;
        }

        public double GetCT4Ratio()
        {
            return (double)GetFactors()[6] / (double)GetFactors()[7];
        }

        public float GetVScale()
        {
            return vScale;
        }

        public float GetV4Scale()
        {
            return v4Scale;
        }

        public float GetIScale()
        {
            return iScale;
        }

        public float GetI4Scale()
        {
            return i4Scale;
        }

        public float GetWScale()
        {
            return kwScale;
        }

        public float GetVAScale()
        {
            return vaScale;
        }

        public float GetVARScale()
        {
            return varScale;
        }

        public float GetPFScale()
        {
            return pfScale;
        }

        public float GetW4Scale()
        {
            return kw4Scale;
        }

        public float GetVA4Scale()
        {
            return va4Scale;
        }

        public float GetVAR4Scale()
        {
            return var4Scale;
        }

        public float GetPF4Scale()
        {
            return pf4Scale;
        }

        public BinaryReader GetBinaryReader()
        {
            return br;
        }

        public PrecisionTable GetPrecisionTable()
        {
            return HeadersInfoBase.precision;
        }

        public int GetNumSamplesPerCycle()
        {
            return HeadersInfoBase.NumSamplesPerCycle;
        }

        /// <summary>
        /// Example: 128 samples per cycle and 4 waves per record give 512.
        /// </summary>
        public int GetSamplesPerRecord()
        {
            return GetNumSamplesPerCycle() * NumWavesPerRecord();
        }

        /// <summary>
        /// Order matters: the ratio getters read indices 0/1, 2/3, 4/5 and 6/7 as primary/secondary
        /// pairs.
        /// </summary>
        public int[] GetFactors()
        {
            return new int[] { pt1, pt2, ct1, ct2, pt41, pt42, ct41, ct42 };
        }

        /// <summary>
        /// Same pair layout for the external PT and CT, at indices 0/1 and 2/3.
        /// </summary>
        public int[] GetExtFactors()
        {
            return new int[] { HeadersInfoBase.extPT1, HeadersInfoBase.extPT2, HeadersInfoBase.extCT1, HeadersInfoBase.extCT2 };
        }

        #endregion

        #region OtherMethods

        /// <summary>
        /// Runs instead of Init when only header information is requested.
        /// </summary>
        protected abstract void PartialInit();

        /// <summary>
        /// Called first by the constructor on every path. Its result supplies firmware, serial
        /// number and the flags that decide which optional blocks are loaded.
        /// </summary>
        protected abstract HeadersInfoBase ReadHeadersInfo();

        /// <summary>
        /// Runs on the full path after the UDF and IEC blocks are loaded and before scales are set.
        /// </summary>
        protected abstract void Init();

        protected abstract float[] ProcessEventDataRequest(DataRequestArgs args);

        protected abstract float[] ProcessEventHarmonicsRequest(DataRequestArgs args);


        protected abstract float[] ProcessCWEventDataRequest(DataRequestArgs Arguments, Action<int> Progress);

        protected abstract CWInrushEvent[] ProcessCWInrushEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress);

        protected abstract CWSpikeEvent[] ProcessCWSpikeEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress);

        protected abstract CWSagSwellEvent[] ProcessCWSagSwellEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress);

        public abstract string ScrubData();

        public abstract bool HasEvents();

        public abstract bool HasEvents(EventType TheEventType);

        public abstract int NumSpikeEvents();

        public abstract int NumSagSwellEvents();

        public abstract int NumRushEvents();

        public abstract bool HasCommunications();

        #region abstract sliced stuff

        protected abstract byte[] CreateDummyRecordBytes(int recordLength);

        protected abstract RMSRecord CreateRMSRecord(int number, byte[] data);

        protected abstract Type GetRMSType();

        #endregion
    }
    #endregion
}
