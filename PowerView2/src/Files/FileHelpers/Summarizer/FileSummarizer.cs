using PowerView2.Delegates;
using PowerView2.Framework;
using PowerView2.RMSRecords;
using PowerView2.Settings;
using PQProFramework;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using PQProFramework.Extensions;
using PQProFramework.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Files.FileHelpers.Summarizer
{
    /// <summary>
    /// Defines a class that helps in summarizing files.
    /// </summary>
    public class FileSummarizer : ICancellable
    {
        #region Fields

        /// <summary>
        /// The interval that the output file will have.
        /// </summary>
        public static readonly TimeSpan OutputInterval = new TimeSpan(0, 1, 0);

        /// <summary>
        /// Flag indicating whether or not to cancel the concatentation.
        /// </summary>
        private Boolean Cancelled;

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether or not the previous concatenation was cancelled.
        /// </summary>
        public Boolean PreviouslyCancelled { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the instance of this class.
        /// </summary>
        public FileSummarizer()
        {

        }
        
        #endregion

        #region Methods

        #region Initialization Methods

        /// <summary>
        /// Checks to see if a cancellation operation has been requested.
        /// </summary>
        private void CheckForCancel()
        {
            if (Cancelled)
            {
                Cancelled = false;
                PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Opens the given files for concatenation.
        /// </summary>
        /// <param name="TheSortedFilePaths">The PQD file paths.</param>
        /// <param name="TheFilesInformation">The information of the output files.</param>
        /// <param name="Report">The method to be called to report progress.</param>
        /// <returns>The PQD Files.</returns>
        private TSQFile[] OpenFiles(String[] TheSortedFilePaths, out FileConcatenator.TSQFileInformation[] TheFilesInformation, ProgressReporter Report)
        {
            String FilePath;
            TSQFile File;
            DateTime StartTime, EndTime;
            DateTime InFileEndTime = DateTime.MinValue;
            DialogResult CreateGPSTimeStamps = DialogResult.None;
            Double FileInterval;
            Int32 NullCount;
            DateTime NextTimestamp = DateTime.MinValue;
            TSQFile[] Files = null;

            try
            {
                Files = new TSQFile[TheSortedFilePaths.Length];
                TheFilesInformation = new FileConcatenator.TSQFileInformation[TheSortedFilePaths.Length];

                for (Int32 FileCount = 0; FileCount < Files.Length; FileCount++)
                {
                    FilePath = TheSortedFilePaths[FileCount];
                    File = new TSQFile(FilePath, false, CreateGPSTimeStamps, Message => Report(GetCustomMessage(String.Format("Opening file '{0}'...", Path.GetFileName(FilePath)), Message, String.Format("{0:0.00}% completed", (((Double)FileCount / Files.Length) * 100)))));
                    Files[FileCount] = File;
                    StartTime = File.GetStartTime().Time;
                    EndTime = File.GetEndTime().Time;

                    // Each start is compared with the previous file's start, not its end, so
                    // overlapping files are still accepted.
                    if (StartTime < InFileEndTime) { throw new ArgumentException("The provided files must be sorted by start time."); }
                    // The first file's GPS timestamp setting is passed to every later file so all
                    // are opened the same way.
                    if (FileCount == 0) { CreateGPSTimeStamps = (File.HasGPSTimeStamps ? DialogResult.Yes : DialogResult.No); }

                    InFileEndTime = StartTime;
                    FileInterval = File.GetInterval();
                    NullCount = 0;

                    if (FileCount > 0)
                    {
                        // Counts missing slots between the previous file's end and this file's
                        // start. A slot is filled while its expected time is more than half an
                        // interval before the start. Example: 60 s interval, next expected
                        // 10:01:00, start 10:03:10 gives slots at 10:01 and 10:02, so 2 nulls.
                        while (NextTimestamp.AddSecondsHighResolution(FileInterval / 2) < StartTime)
                        {
                            NullCount++;
                            NextTimestamp = NextTimestamp.AddSecondsHighResolution(FileInterval);
                        }
                    }

                    NextTimestamp = EndTime.AddSecondsHighResolution(FileInterval );
                    // Only the path and null count are meaningful here; the other fields are
                    // filled with Int32.MinValue.
                    TheFilesInformation[FileCount] = new FileConcatenator.TSQFileInformation(FilePath, Int32.MinValue, Int32.MinValue, Int32.MinValue, Int32.MinValue, Int32.MinValue, Int32.MinValue, Int32.MinValue, Int32.MinValue, NullCount);

                    CheckForCancel();
                }
            }
            catch
            {
                // Files already opened are closed before the error propagates, because the caller
                // never receives the array.
                if (Files != null) { CloseFiles(Files); }
                throw;
            }

            return Files;
        }

        /// <summary>
        /// Closes the given array of files.
        /// </summary>
        /// <param name="TheFiles">The array of files to close.</param>
        private void CloseFiles(FileBase[] TheFiles)
        {
            foreach (FileBase File in TheFiles)
            {
                if (File != null) { File.Close(); }
            }
        }

        #endregion

        #region Concatenation Methods

        private String CreateMessage(Int32 Count, Int32 Total)
        {
            return String.Format("Computing intervals... {0:0.00}%", (((Decimal)Count / Total) * 100));
        }

        /// <summary>
        /// Writes the header to the given file.
        /// </summary>
        /// <param name="InputRecordFetcher">The object performing the mathematical work on the input files.</param>
        /// <param name="OutputWriter">The object that is performing output file writing.</param>
        /// <param name="IncludeTransients">True if the output file should include transient summary data. False otherwise.</param>
        /// <param name="Timestamp">The timestamp of the first record in the output file.</param>
        /// <param name="Records">The amount of records in the output file.</param>
        private void WriteHeader(TSQRecordFetcher InputRecordFetcher, BinaryWriter OutputWriter, Boolean IncludeTransients, DateTime Timestamp, Int32 Records)
        {
            Version SoftwareVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            HeadersInfoTSQ Header = InputRecordFetcher.FirstHeader;
            HeaderStructTSQ TSQStruct = Header.HeaderStruct;

            // The header is written after the body, once the first timestamp and record count are
            // known, so the stream is rewound to overwrite the reserved area.
            OutputWriter.BaseStream.Seek(0, SeekOrigin.Begin);

            TSQStruct.H1.DataFileStartTime.SetDate(Timestamp, true);
            TSQStruct.H1.NumRecords = (UInt32)Records;
            TSQStruct.H1.NumRecordsStoredBeforeWrapping = 0;
            TSQStruct.H1.NoWaveFormDataFlag = Convert.ToByte(true);
            TSQStruct.H1.ConcatenatedFilesFlag = (Byte)0;
            TSQStruct.H1.CompressedFileFlag = (CompressedFileFlag)56;
            TSQStruct.H1.SoftwareRevisionCompressedFile_Major = (Byte)SoftwareVersion.Major;
            TSQStruct.H1.SoftwareRevisionCompressedFile_Minor = (Byte)SoftwareVersion.Minor;
            TSQStruct.H1.SoftwareRevisionCompressedFile_Build = (UInt16)SoftwareVersion.Build;
            TSQStruct.H2.SummaryType = (IncludeTransients ? SummaryFlag.RMSAndTransient : SummaryFlag.RMS);
            TSQStruct.H2.HasUDFContent = UDFFlag.False;
            TSQStruct.H2.IECType = IECFlag.None;

            OutputWriter.Write(TSQStruct.GetInFileBytes(Header.UsingOLDHeader));
        }

        /// <summary>
        /// Writes the body to the file.
        /// </summary>
        /// <param name="InputRecordFetcher">The object performing the mathematical work on the input files.</param>
        /// <param name="OutputWriter">The object that is performing output file writing.</param>
        /// <param name="IncludeTransients">True to combine the transients. False to ignore the transients.</param>
        /// <param name="Timestamp">The timestamp of the first record in the output file.</param>
        /// <param name="Records">The amount of records in the output file.</param>
        /// <param name="Report">The callback method to use to report progress.</param>
        private void WriteBody(TSQRecordFetcher InputRecordFetcher, BinaryWriter OutputWriter, Boolean IncludeTransients, out DateTime Timestamp, out Int32 Records, ProgressReporter Report)
        {
            HeadersInfoTSQ Header = InputRecordFetcher.FirstHeader;
            Int32 Count = 0;
            RMSRecordPQPro AlignedRecord;
            DateTime ActualTime = DateTime.MinValue;
            DateTime ExpectedTime = DateTime.MinValue;
            DateTime StartOfRecord = DateTime.MinValue;
            TimeSpan TimeDifference, FinalTimeDifference = TimeSpan.Zero;
            Boolean NonDescendingTime;
            Boolean Done;
            List<RMSRecordPQPro> TheRecords = new List<RMSRecordPQPro>();

            // Body writing starts past the header length, leaving room for the header to be
            // written afterwards.
            OutputWriter.BaseStream.Seek(Header.LengthInFile, SeekOrigin.Begin);

            Timestamp = DateTime.MinValue;
            Records = 0;
            Done = false;

            while (!Done)
            {
                String Message = CreateMessage(Count, InputRecordFetcher.RecordAmount);
                Report(Message);
                CheckForCancel();

                TheRecords.Clear();
                NonDescendingTime = false;

                while (!Done && !NonDescendingTime)
                {
                    AlignedRecord = InputRecordFetcher.GetRecord(Count, IncludeTransients, out ActualTime);
                    CheckForCancel();

                    // Each group aims at the next whole minute at or after its first record's
                    // time.
                    if (TheRecords.Count == 0) { ExpectedTime = ActualTime.CeilToTicks(OutputInterval.Ticks); }

                    TimeDifference = (ExpectedTime - ActualTime).Duration();

                    // Records are added while they get closer to the target minute; the first
                    // record that is farther away ends the group and is left for the next group.
                    if (TheRecords.Count == 0 || TimeDifference < FinalTimeDifference)
                    {
                        TheRecords.Add(AlignedRecord);
                        StartOfRecord = ActualTime;
                        Count++;
                    }
                    else { NonDescendingTime = true; }

                    // Updated even when the record is rejected; the next group starts with a fresh
                    // first record, so this value is not compared then.
                    FinalTimeDifference = TimeDifference;
                    Done = (Count == InputRecordFetcher.RecordAmount);
                }

                // A group is written when a farther record closed it or when the input ran out.
                RMSRecordStructTSQ CombinedRecord = TSQRecordCombiner.Combine(TheRecords.ToArray(), IncludeTransients, StartOfRecord);
                OutputWriter.Write(EndianConverter.StructToBytes<RMSRecordStructTSQ>(CombinedRecord));

                // The first written record's time becomes the file start time in the header.
                if (Records == 0) { Timestamp = StartOfRecord; }

                Records++;
            }

            String FinalMessage = CreateMessage(Count, InputRecordFetcher.RecordAmount);
            Report(FinalMessage);
        }

        /// <summary>
        /// Writes the settings to the end of the file.
        /// </summary>
        /// <param name="Settings">The settings to be written. Null, if none were selected.</param>
        /// <param name="OutputWriter">The object performing output file writing.</param>
        private void WriteSettings(PVIISettings Settings, BinaryWriter OutputWriter)
        {
            if (Settings != null)
            {
                // Settings are appended after the body and the rewritten header, so the stream is
                // moved back to the end.
                OutputWriter.Seek(0, SeekOrigin.End);

                Byte[] Buffer = SettingsHelper.GetSettingsBytes(Settings);

                if (Buffer.Length != 0) { OutputWriter.Write(Buffer); }
            }
        }

        /// <summary>
        /// Writes the files to the given file stream.
        /// </summary>
        /// <param name="SortedFilePaths">The file paths.</param>
        /// <param name="OutputWriter">The object performing output file writing.</param>
        /// <param name="IncludeTransients">True if the output file should include transient summary data. False otherwise.</param>
        /// <param name="Settings">Any settings to be written to the output file. Null if none are to be written.</param>
        /// <param name="Report">The callback method to report progress from.</param>
        private void Write(String[] SortedFilePaths, BinaryWriter OutputWriter, Boolean IncludeTransients, PVIISettings Settings, ProgressReporter Report)
        {
            TSQFile[] Files = null;

            try
            {
                FileConcatenator.TSQFileInformation[] FilesInformation;
                Files = OpenFiles(SortedFilePaths, out FilesInformation, Report);
                TSQFile FirstFile = Files.First();
                DateTime Timestamp;
                Int32 Records;
                TSQRecordFetcher InputRecordFetcher = new TSQRecordFetcher(Files, FilesInformation);

                // The body must be written before the header, which depends on its timestamp and
                // record count.
                WriteBody(InputRecordFetcher, OutputWriter, IncludeTransients, out Timestamp, out Records, Report);
                WriteHeader(InputRecordFetcher, OutputWriter, IncludeTransients, Timestamp, Records);
                WriteSettings(Settings, OutputWriter);
            }
            finally
            {
                if (Files != null) { CloseFiles(Files); }
            }
        }

        #endregion

        /// <summary>
        /// Summarizes the given files.
        /// </summary>
        /// <param name="InputFilePaths">The file paths of the input files to summarize.</param>
        /// <param name="OutputFilePath">The file path of the output file.</param>
        /// <param name="IncludeTransients">True if the output file should include transient summary data. False otherwise.</param>
        /// <param name="Settings">Any settings to be written to the output file. Null if none are to be written.</param>
        /// <param name="Report">The callback method to report progress during the summation process.</param>
        public void Summarize(String[] InputFilePaths, String OutputFilePath, Boolean IncludeTransients, PVIISettings Settings, ProgressReporter Report)
        {
            try
            {
                PreviouslyCancelled = false;

                using (FileStream OutputFile = new FileStream(OutputFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BinaryWriter OutputWriter = new BinaryWriter(OutputFile))
                    {
                        Write(InputFilePaths, OutputWriter, IncludeTransients, Settings, Report);
                    }
                }
            }
            catch (OperationCanceledException) { /* NOTE: This exception can occur when the user cancels the summarization. That is OK. */ }
        }

        /// <summary>
        /// Cancels the concatenation process.
        /// </summary>
        public void Cancel()
        {
            // Not volatile, unlike the TSS helpers; checked at each record fetch.
            Cancelled = true;
        }

        /// <summary>
        /// Gets a common bit of code to create a message.
        /// </summary>
        /// <param name="TheDescription">The main description.</param>
        /// <param name="TheDetails">The details about the description.</param>
        /// <param name="TheCompletion">The completion amount.</param>
        /// <returns>The message to use.</returns>
        private static String GetCustomMessage(String TheDescription, String TheDetails, String TheCompletion)
        {
            return TheDescription + Environment.NewLine + Environment.NewLine + TheDetails + Environment.NewLine + Environment.NewLine + TheCompletion;
        }

        #endregion
    }
}
