/*
 * Reads an EP600i recording laid out as a fixed-length header, fixed-length RMS records, then
 * optional UDF content and PV II settings. ReadHeadersInfo loads the header into HeadersInfo,
 * which every other member reads. Init then sets the record count from the file length, rejects
 * 3P3W files from older firmware, trims trailing records whose file number differs from the first
 * record's, and precomputes each record's byte offset and timestamp; PartialInit runs only the
 * trimming. The event, IEC and threshold members return empty values or throw
 * NotSupportedException.
 */
using System;
using System.IO;
using System.Linq;

using PowerView2.Delegates;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Records.EventRecords.Spike;
using PowerView2.Records.EventRecords.SagSwell;
using PowerView2.Records.EventRecords.Inrush;
using PowerView2.RMSRecords;

using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSE;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Elements.UDF;

namespace PowerView2
{
    /// <summary>
    /// Represents an EP600i PV II file.
    /// </summary>
    public class TSEFile : FileBase
    {
        #region [ Members ]

        // Fields
        public HeadersInfoTSE HeadersInfo;

        #endregion

        #region [ Constructors ]

        public TSEFile(string fileName, bool headerInfoOnly = false, ProgressReporter OnProgress = null) :
            base(fileName, headerInfoOnly, System.Windows.Forms.DialogResult.None, OnProgress)
        {
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// A file name containing EPXXXX suppresses the corrupt-data message in FixRecordAmount,
        /// but the trimming still happens.
        /// </summary>
        private bool WasCardRemoved()
        {
            return Filename.Contains("EPXXXX");
        }

        /// <summary>
        /// Only uncompressed files are examined. Every written record is read in order and its file
        /// number compared with the first record's; the count becomes one past the last matching
        /// index. Example: file numbers 7,7,7,3,3 give 3 records, while 7,3,7 keep all 3, since a
        /// later match moves the end past the mismatch.
        /// </summary>
        private void FixRecordAmount()
        {

            // load offset details
            int _headersLength = HeadersInfo.LengthInFile;
            int _recordLength = HeadersInfo.RecordLength;
            int totalLen = _headersLength;
            int _firstRecordNum;
            byte[] dataOfFirstInRange;
            int i;
            int _expectedNum = 0;
            int _currentPos = 0;
            // A raw file's header holds no count, so the file length gives it, as Init does (a
            // header-only open, as Open Multiple's, runs no Init).
            int _numOfWrittenRecords = (int)(br.BaseStream.Length - _headersLength) / _recordLength;

            if (!IsCompressed())
            {
                // loops through the file to find the last record that carries the first record's file number
                br.BaseStream.Seek(totalLen, SeekOrigin.Begin);
                // Relies on the stream staying positioned after the Seek, because each ReadBytes
                // advances it by exactly one record.
                for (int k = 0; k < _numOfWrittenRecords; k++)
                {
                    _firstRecordNum = k;
                    dataOfFirstInRange = br.ReadBytes(_recordLength);
                    RMSRecordEP600i firstRecord = (RMSRecordEP600i)CreateRMSRecord(_firstRecordNum, dataOfFirstInRange);
                    i = firstRecord.GetFileNumber();
                    if (k == 0)
                        _expectedNum = i;
                    if (i == _expectedNum)
                    {
                        _currentPos = _firstRecordNum;
                    }
                }
                int _realLength = _currentPos + 1;
                // The message is set only when records were actually dropped.
                if (!WasCardRemoved() && _currentPos < _numOfWrittenRecords - 1)
                {
                    ErrorMessage = string.Format("Corrupt record data detected, keeping first {0} records.", _realLength);
                }
                // This count sizes RMSRecordAddresses and RecordTimes in Init and sets where
                // GetExtraLocation points.
                HeadersInfo.NumberOfRecords = _realLength;
            }
        }

        public override bool IsCompressed()
        {
            // A nonzero NumRecords in the header struct marks the file as compressed. Uncompressed
            // files get their record count from the file length.
            return HeadersInfo.HeaderStruct.NumRecords != 0;
        }

        public override int GetVDecScale()
        {
            // Divides the header's scale by 1.25 and rounds to the nearest integer; e.g. 125 gives
            // 100.
            return (int)Math.Round(HeadersInfo.vDecScale / 1.25f);
        }

        public override int GetV4DecScale()
        {
            return (int)Math.Round(HeadersInfo.v4DecScale / 1.25f);
        }

        protected override PQProFramework.Data.Info.HeadersInfoBase ReadHeadersInfo()
        {
            // Reads exactly the header's fixed length from the start of the file; the HeadersInfo
            // set here must exist before any other member runs.
            byte[] headerBytes = new byte[HeadersInfoTSE.GetLengthInFile()];

            br.BaseStream.Seek(0, SeekOrigin.Begin);
            br.Read(headerBytes, 0, headerBytes.Length);
            HeadersInfo = new HeadersInfoTSE(headerBytes, true);
            
            return HeadersInfo;
        }

        protected override void PartialInit()
        {
            FixRecordAmount();
        }

        protected override void Init()
        {
            string _filename = Path.GetFileName(FullPath);
            string _firmwareLimit = "6.028";
            int _headersLength = HeadersInfo.LengthInFile;
            int _recordLength = HeadersInfo.RecordLength;

            AppContext.File = this;
            LoggerString = "EP600i";

            if (!IsCompressed()) // uncompressed
            {
                // Integer division drops a trailing partial record; a file no longer than its
                // header gives 0 and throws.
                HeadersInfo.NumberOfRecords = (int)(br.BaseStream.Length - _headersLength) / _recordLength;
                if (HeadersInfo.NumberOfRecords <= 0)
                    throw new ArgumentException(string.Format("There are no records in file '{0}'.", _filename));
            }

            // Firmware versions are compared as strings, not numbers; e.g. 6.1 passes against
            // 6.028 because 1 sorts after 0.
            if (HeadersInfo.ConnectionType == ConnectionType._3P3W && string.Compare(FirmwareVersion, _firmwareLimit) < 0) //check if firmware is appropriate to read the total bytes
                throw new NotSupportedException(string.Format("The file '{0}' is not supported, because it is 3P3W and recorded with firmware version {1}.  Only firmware versions {2} or higher are supported for 3P3W files.", _filename, FirmwareVersion, _firmwareLimit));

            // Runs after the length-based count so it can only narrow it.
            FixRecordAmount();

            // Get record addresses //
            if (ReportCreationProgress != null)
            {
                // When a progress callback is set, a false return from it stops Init before the
                // address and time arrays are fully built.
                ActiveMessage = "Calculating RMS record addresses...";
                Continue = ReportCreationProgress(ActiveMessage);

                if (!Continue) return;
            }

            // Records are contiguous and fixed-size, so record i starts at header length + i *
            // record length; e.g. a 512-byte header and 100-byte records put record 2 at 712.
            RMSRecordAddresses = new long[HeadersInfo.NumberOfRecords];
            RMSRecordAddresses[0] = _headersLength;

            for (int i = 1; i < HeadersInfo.NumberOfRecords; i++)
            {
                if (ReportCreationProgress != null)
                {
                    ActiveMessage = $"Calculating RMS record address {i + 1} of {HeadersInfo.NumberOfRecords}...";
                    Continue = ReportCreationProgress(ActiveMessage);

                    if (!Continue) return;
                }

                RMSRecordAddresses[i] = RMSRecordAddresses[i - 1] + _recordLength;
            }

            // Get each record's times //
            if (ReportCreationProgress != null)
            {
                ActiveMessage = "Calculating RMS record times...";
                ReportCreationProgress(ActiveMessage);

                if (!Continue) return;
            }

            RecordTimes = new PQProFramework.Helpers.RecordTime[HeadersInfo.NumberOfRecords];

            // Record times are derived, not read from the records: record i is the header start
            // time plus i intervals.
            RecordTimes[0] = new PQProFramework.Helpers.RecordTime(false, HeadersInfo.DataFileStartTime);
            
            DateTime start = RecordTimes[0].Time;
            // The interval is truncated to whole seconds; e.g. an interval of 60 puts record 3 at
            // start + 180 s.
            TimeSpan interval = new TimeSpan(0, 0, 0, (int)HeadersInfo.Interval);

            for (int i = 1; i < HeadersInfo.NumberOfRecords; i++)
            {
                RecordTimes[i] = new PQProFramework.Helpers.RecordTime(false, start.AddSeconds((float)interval.TotalSeconds * i));
            }
        }

        public override float[] GetVoltageThresholds()
        {
            // No thresholds are taken from this format; all eight entries are zero.
            return new float[8];
        }

        /// <summary>
        /// Averages the frequency of the first ten records, or fewer if the file is shorter, and
        /// returns 50 or 60, whichever is nearer; a tie at exactly 55 returns 50. Example: an
        /// average of 58.7 is 1.3 from 60 and 8.7 from 50, so 60. With no records the average is
        /// NaN and 50 is returned.
        /// </summary>
        public override int GetNominalFrequency()
        {
            int position = 0;
            int measurements = Math.Min(10, GetNumRecord());
            int j;
            float freq;

            int iNominalToCheck50Hz = 50,
                iNominalToCheck60Hz = 60;
            float fMeasured = 0;

            for (int i = 0; i < measurements; i++)
            {
                j = position + i;
                freq = GetFrequency(j);

                fMeasured += freq;
            }

            fMeasured = fMeasured / measurements;

            float f50Hzdistance = Math.Abs(iNominalToCheck50Hz - fMeasured),
                  f60Hzdistance = Math.Abs(iNominalToCheck60Hz - fMeasured);

            int iNominal = iNominalToCheck50Hz;

            if (f50Hzdistance > f60Hzdistance)
                iNominal = iNominalToCheck60Hz;

            return iNominal;
        }

        public override float GetUnscaledNominalVoltage(bool ch4)
        {
            // Nominal voltage is not read from this format; both variants return 0 for either
            // channel choice.
            return 0;
        }

        public override float GetNominalVoltage(bool ch4)
        {
            return 0;
        }

        /// <summary>
        /// A base iDecScale of 25 gives the flex CT text; any other value is shown as an amp
        /// rating, e.g. 125 gives 100A followed by the Clamp resource text.
        /// </summary>
        public override string GetCTRating()
        {
            if (HeadersInfoBase.iDecScale != 25)
            {
                return (HeadersInfoBase.iDecScale / 1.25f).ToString("0") + "A " + Properties.Resources.Clamp;
            }
            else
            {
                return "WideRangeFlexCT";
            }
        }

        /// <summary>
        /// FixRecordAmount also calls this and casts the result to RMSRecordEP600i to read each
        /// record's file number.
        /// </summary>
        protected override RMSRecord CreateRMSRecord(int number, byte[] data)
        {
            return new RMSRecordEP600i(number, data, this);
        }

        protected override Type GetRMSType()
        {
            return typeof(RMSRecordEP600i);
        }

        /// <summary>
        /// Extra content starts straight after the last counted record, so the result depends on
        /// NumberOfRecords.
        /// </summary>
        protected override long GetExtraLocation()
        {
            return HeadersInfo.LengthInFile + (HeadersInfo.RecordLength * HeadersInfo.NumberOfRecords);
        }

        /// <summary>
        /// Valid only when the header flags UDF content; the UDF block then starts at the extra
        /// location.
        /// </summary>
        protected override long GetUDFContentLocation()
        {
            if (!HeadersInfo.HasUDFContent)
                throw new InvalidOperationException("The UDF content must exist for this method to be useable.");

            return GetExtraLocation();
        }

        protected override long GetIECContentLocation()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// PV II settings follow the UDF block when there is one, otherwise they start at the extra
        /// location.
        /// </summary>
        protected override long GetPVIISettingsLocation()
        {
            long location = GetExtraLocation();

            if (HeadersInfo.HasUDFContent)
                location += UDFContent.Length;

            return location;
        }

        /// <summary>
        /// Scrub data from a file
        /// </summary>
        public override string ScrubData()
        {
            return "";
        }

        /// <summary>
        /// This format reports no events of any kind, and every event count below is zero.
        /// </summary>
        public override bool HasEvents()
        {
            return false;
        }

        public override bool HasEvents(EventType TheEventType)
        {
            return false;
        }

        public override int NumSpikeEvents()
        {
            return 0;
        }

        public override int NumSagSwellEvents()
        {
            return 0;
        }

        public override int NumRushEvents()
        {
            return 0;
        }

        public override bool HasCommunications()
        {
            return false;
        }

        /// <summary>
        /// An EP600i file has no events, so the event requests are not supported.
        /// </summary>
        protected override float[] ProcessEventDataRequest(DataRequestArgs args)
        {
            throw new NotSupportedException("EP600i files have no events.");
        }

        protected override float[] ProcessEventHarmonicsRequest(DataRequestArgs args)
        {
            throw new NotSupportedException("EP600i files have no events.");
        }

        protected override float[] ProcessCWEventDataRequest(DataRequestArgs Arguments, Action<int> Progress)
        {
            throw new NotSupportedException("EP600i files have no events.");
        }

        protected override CWInrushEvent[] ProcessCWInrushEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
        {
            throw new NotSupportedException("EP600i files have no events.");
        }

        protected override CWSpikeEvent[] ProcessCWSpikeEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
        {
            throw new NotSupportedException("EP600i files have no events.");
        }

        protected override CWSagSwellEvent[] ProcessCWSagSwellEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
        {
            throw new NotSupportedException("EP600i files have no events.");
        }

        /// <summary>
        /// Dummy records stand in for the records of IEC-only files, and an EP600i file holds no
        /// IEC content.
        /// </summary>
        protected override byte[] CreateDummyRecordBytes(int recordLength)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
