namespace PowerView2.Files
{
    using System;
    using System.IO;
    using PowerView2;
    using PowerView2.Delegates;
    using PowerView2.Framework;
    using AppContext = PowerView2.Framework.AppContext;
    using PowerView2.RMSRecords;
    using PQProFramework.Data;
    using PQProFramework.Data.Info;
    using PQProFramework.Data.Info.TSS;
    using PQProFramework.Data.Info.TSQ;
    using PQProFramework.Helpers;
    using PQProFramework.Data.HeaderStructs.TSS;
    using PowerView2.Records.RMSRecords;
    using PQProFramework.Elements.UDF;
    using System.Windows.Forms;
    /// <summary>
    /// Represents a Power Sentinel ePSX file.
    /// </summary>
    public class TSSFile : FileBase
    {
        #region Public Fields

        /// <summary>
        /// The <see cref="HeadersInfoTSS"/> for this file.
        /// </summary>
        public HeadersInfoTSS HeadersInfo;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TSSFile"/> class.
        /// </summary>
        /// <param name="fileName">The file path.</param>
        /// <param name="headerInfoOnly">When set to <c>true</c> only header data is loaded.</param>
        public TSSFile(string fileName, bool headerInfoOnly = false,  ProgressReporter OnProgress = null)
            : base(fileName, headerInfoOnly, DialogResult.None, OnProgress)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Determines whether the file name marks a removed memory card.
        /// </summary>
        /// <returns><c>true</c> if the memory card was removed; otherwise <c>false</c>.</returns>
        private bool WasCardRemoved()
        {
            // A file name containing this marker is taken to mean the memory card was pulled
            // during recording.
            return Filename.Contains("EPXXXX");
        }

        /// <summary>
        /// Fixes the amount of records counted by stopping at the first record that marks the end.
        /// </summary>
        private void FixRecordAmount()
        {
            // Records start right after the header, so the header length is the offset of record
            // 0.
            int recordOffset = HeadersInfo.LengthInFile;
            int recordLength = HeadersInfo.RecordLength;
            // A raw file's header holds no count, so the file length gives it, as Init does (a
            // header-only open, as Open Multiple's, runs no Init).
            int recordsLength = (int)(br.BaseStream.Length - recordOffset) / recordLength;
            int recordAmount = 0;
            // Compressed files keep their software-written record count, so the scan is skipped
            // for them.
            if (!IsCompressed())
            {
                this.br.BaseStream.Seek(recordOffset, SeekOrigin.Begin);
                byte[] recordData;
                bool recordIsEnd;
                // Reads fixed-length records in order until the count from the length is reached
                // or a record flags the end; the end marker itself is not counted. Example: 10
                // records with record 4 flagged as the end leaves NumberOfRecords at 4.
                do
                {
                    recordData = this.br.ReadBytes(recordLength);
                    recordIsEnd = ((RMSRecordEPSD)this.CreateRMSRecord(recordAmount, recordData)).IsMarkerForEnd;
                    if (!recordIsEnd)
                    {
                        ++recordAmount;
                    }
                } while (recordAmount < recordsLength && !recordIsEnd);
                // The count stops at the end marker, so the address and time tables built from it
                // never cover bytes past it.
                HeadersInfo.NumberOfRecords = recordAmount;
            }
        }
        #endregion

        public override bool IsCompressed()
        {
            // A non-zero record count written by software is what marks the file as compressed.
            return HeadersInfo.Main.NumberOfRecordsBySoftware != 0;
        }

        public override int GetVDecScale()
        {
            // Divides the header scale by 1.25 and rounds to the nearest integer; a header value
            // of 10 gives 8.
            return (int)Math.Round(HeadersInfo.vDecScale / 1.25f);
        }

        public override int GetV4DecScale()
        {
            return (int)Math.Round(HeadersInfo.v4DecScale / 1.25f);
        }

        /// <summary>
        /// The header is always read from the start of the file, whatever the current stream
        /// position.
        /// </summary>
        protected override HeadersInfoBase ReadHeadersInfo()
        {
            byte[] headerRawBytes = new byte[HeadersInfoTSS.GetLengthInFile()];
            br.BaseStream.Seek(0, SeekOrigin.Begin);
            br.Read(headerRawBytes, 0, headerRawBytes.Length);

            HeadersInfo = new HeadersInfoTSS(headerRawBytes, true);
            return HeadersInfo;
        }

        protected override void PartialInit()
        {
            // A header-only open still needs the trimmed record count so later offset sums match
            // the real data.
            FixRecordAmount();
        }
        protected override void Init()
        {
            int recordOffset = HeadersInfo.LengthInFile;
            int recordLength = HeadersInfo.RecordLength;

            //Set the AppContext.File
            AppContext.File = this;
            this.LoggerString = "EPsd";
            if (!IsCompressed())
            {
                // The count is derived from file length, not the header: a 1000-byte file with a
                // 100-byte header and 90-byte records gives 10, and a trailing partial record is
                // dropped by integer division.
                HeadersInfo.NumberOfRecords = (int)(br.BaseStream.Length - recordOffset) / recordLength;

                // An empty record area leaves the address and time tables below with no slot 0, so
                // it is rejected here.
                if (HeadersInfo.NumberOfRecords <= 0)
                {
                    throw new ArgumentException(string.Format("There are no records in file '{0}'.", Path.GetFileName(this.FullPath)));
                }
            }
            // Runs after the length-based count so the end-marker scan can only shorten it.
            FixRecordAmount();
            if (!IsCompressed() && HeadersInfo.NumberOfRecords <= 0)
            {
                throw new ArgumentException(string.Format("There are no records in file '{0}'.", Path.GetFileName(this.FullPath)));
            }

            // Create a table for the record address
            if (ReportCreationProgress != null)
            {
                ActiveMessage = "Calculating RMS record addresses...";
                Continue = ReportCreationProgress(ActiveMessage);
                // Returning early leaves the address and time tables unfilled; callers must check
                // Continue.
                if (!Continue)
                    return;
            }
            // Records are fixed length, so each address is the previous one plus RecordLength;
            // with offset 100 and length 90 record 2 sits at 280.
            RMSRecordAddresses = new long[HeadersInfo.NumberOfRecords];
            RMSRecordAddresses[0] = recordOffset;
            for (int i = 1; i < HeadersInfo.NumberOfRecords; i++)
            {
                if (ReportCreationProgress != null)
                {
                    ActiveMessage = string.Format("Calculating RMS record address {0} of {1}...", i + 1, HeadersInfo.NumberOfRecords);
                    Continue = ReportCreationProgress(ActiveMessage);
                    if (!Continue)
                        return;
                }
                RMSRecordAddresses[i] = RMSRecordAddresses[i - 1] + recordLength;
            }

            // Create a table for the record times
            if (ReportCreationProgress != null)
            {
                ActiveMessage = "Calculating RMS record times...";
                Continue = ReportCreationProgress(ActiveMessage);
                if (!Continue)
                    return;
            }
            RecordTimes = new RecordTime[HeadersInfo.NumberOfRecords];
            RecordTimes[0] = new RecordTime(false, HeadersInfo.DataFileStartTime);
            DateTime lastTime = RecordTimes[0].Time;
            // Only whole seconds of the interval are kept, since the value is cast to int.
            TimeSpan nMins = new TimeSpan(0, 0, 0, (int)HeadersInfo.Interval);
            for (int i = 1; i < HeadersInfo.NumberOfRecords; i++)
            {
                // Times are start time plus i intervals, so gaps in the recording are not
                // reflected; with a 60 s interval record 3 is start plus 180 s.
                RecordTimes[i] = new RecordTime(false, lastTime.AddSeconds((float)nMins.TotalSeconds * i));
            }
        }

        public override float[] GetVoltageThresholds()
        {
            return new float[8];
        }

        public override int GetNominalFrequency()
        {
            int firstRecord = 0;
            // Averages at most the first 10 records; a file with no records makes this a division
            // by zero, giving NaN.
            int numRecordsToCount = Math.Min(10, GetNumRecord());
            int RecordNum;
            float Frequency, sum;
            int nominalFrequency50 = 50;
            int nominalFrequency60 = 60;

            sum = 0;

            for (int i = 0; i < numRecordsToCount; i++)
            {
                RecordNum = firstRecord + i;

                Frequency = GetFrequency(RecordNum);
                sum += Frequency;
            }
            sum /= numRecordsToCount;

            float diff50 = Math.Abs(nominalFrequency50 - sum);
            float diff60 = Math.Abs(nominalFrequency60 - sum);

            // Picks whichever of 50 and 60 Hz is closer to the average; an exact tie at 55 Hz
            // gives 50.
            int value = nominalFrequency50;
            if (diff50 > diff60)
            {
                value = nominalFrequency60;
            }

            return value;
        }

        public override float GetUnscaledNominalVoltage(bool ch4)
        {
            //Can't compute this value with the data we have.
            return 0;
        }

        public override float GetNominalVoltage(bool ch4)
        {
            //Can't compute this value with the data we have.
            return 0;
        }

        public override string GetCTRating()
        {
            TSSCTIndicator Indicator = HeadersInfo.Main.CTIndicator;
            ushort CTRating = HeadersInfo.Main.CTRating;
            // Any indicator other than C or F leaves the label null.
            string label = null;
            if(Indicator.ToString() == TSSCTIndicator.C)
                label = CTRating + "A Clamp";
            if(Indicator.ToString() == TSSCTIndicator.F)
                label = "WideRangeFlexCT";
            
            return label;
        }

        protected override RMSRecord CreateRMSRecord(int number, Byte[] data)
        {
            return new RMSRecordEPSD(number, data, this);
        }
        protected override Type GetRMSType()
        {
            return typeof(RMSRecordEPSD);
        }
        #region Extra Content

        /// <summary>
        /// Extra content follows the last record; with a 100-byte header, 90-byte records and 10
        /// records it starts at byte 1000.
        /// </summary>
        protected override long GetExtraLocation()
        {
            return HeadersInfo.LengthInFile +
                HeadersInfo.RecordLength * HeadersInfo.NumberOfRecords;
        }

        /// <summary>
        /// Only valid when the header reports UDF content; otherwise an exception is thrown instead
        /// of returning a location.
        /// </summary>
        protected override long GetUDFContentLocation()
        {
            if (!HeadersInfo.HasUDFContent)
            {
                throw new InvalidOperationException("The UDF content must exist for this method to be useable.");
            }

            return GetExtraLocation();
        }

        protected override long GetIECContentLocation()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Settings come after the records and, when present, after the UDF content.
        /// </summary>
        protected override long GetPVIISettingsLocation()
        {
            long LocationToUse = GetExtraLocation();

            if (HeadersInfo.HasUDFContent)
            {
                LocationToUse += UDFContent.Length;
            }

            return LocationToUse;
        }

        #endregion
        #region Unused Features
        /// <summary>
        /// Does something to remove Dropouts, Reboots, CountDCOffset, Saturation etc
        /// </summary>
        /// <returns>Some set of statistics describing what was taken away</returns>
        public override String ScrubData()
        {
            return "";
        }

        /// <summary>
        /// Tells whether or not there are events.
        /// </summary>
        /// <returns>True if there are events; otherwise false.</returns>
        public override Boolean HasEvents()
        {
            return false;
        }

        /// <summary>
        /// Indicates whether there are this specific type of event.
        /// </summary>
        /// <param name="TheEventType">The provided type of event.</param>
        /// <returns>True if there are events of this type; otherwise false.</returns>
        public override Boolean HasEvents(EventType TheEventType)
        {
            return false;
        }

        /// <summary>
        /// Number of spike events.
        /// </summary>
        /// <returns>The amount.</returns>
        public override int NumSpikeEvents()
        {
            return 0;
        }

        /// <summary>
        /// Number of Sag or Swell Events.
        /// </summary>
        /// <returns>The amount.</returns>
        public override int NumSagSwellEvents()
        {
            return 0;
        }


        /// <summary>
        /// The total number of Inrush Events that occurred while this file was opened.
        /// </summary>
        /// <returns>The amount.</returns>
        public override int NumRushEvents()
        {
            return 0;
        }

        public override bool HasCommunications()
        {
            return true;
        }

        /// <summary>
        /// An EPsd records no events, so the event requests are not supported.
        /// </summary>
        protected override float[] ProcessEventDataRequest(DataRequestArgs args)
        {
            throw new NotSupportedException("EPsd files have no events.");
        }

        protected override float[] ProcessEventHarmonicsRequest(DataRequestArgs args)
        {
            throw new NotSupportedException("EPsd files have no events.");
        }

        protected override float[] ProcessCWEventDataRequest(DataRequestArgs Arguments, Action<int> Progress)
        {
            throw new NotSupportedException("EPsd files have no events.");
        }

        protected override Records.EventRecords.Inrush.CWInrushEvent[] ProcessCWInrushEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
        {
            throw new NotSupportedException("EPsd files have no events.");
        }

        protected override Records.EventRecords.Spike.CWSpikeEvent[] ProcessCWSpikeEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
        {
            throw new NotSupportedException("EPsd files have no events.");
        }

        protected override Records.EventRecords.SagSwell.CWSagSwellEvent[] ProcessCWSagSwellEventsRequest(DataRequestArgs Arguments, Func<int, int, string, bool> Progress)
        {
            throw new NotSupportedException("EPsd files have no events.");
        }

        /// <summary>
        /// Dummy records stand in for the records of IEC-only files, which an EPsd does not write.
        /// </summary>
        protected override byte[] CreateDummyRecordBytes(int recordLength)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
