using PowerView2.Framework;
using PowerView2.Settings;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// Defines the method(s) required to concatenate a set of PQDIFs.
    /// </summary>
    public class TSSConcatenator : ICancellable
    {
        /// <summary>
        /// The file paths relevant to the concatenation process.
        /// </summary>
        List<String> FilePaths;

        /// <summary>
        /// The file path of the save file.
        /// </summary>
        String SaveFilePath;

        /// <summary>
        /// Flag indicating whether to keep the waveforms as part of the processing.
        /// </summary>
        Boolean Waveforms;

        /// <summary>
        /// The settings to be written to the output file.
        /// </summary>
        PVIISettings Settings;

        /// <summary>
        /// Flag indicating whether or not to cancel the concatentation.
        /// </summary>
        private volatile Boolean Cancelling;

        /// <summary>
        /// Gets whether or not the previous concatenation was cancelled.
        /// </summary>
        public Boolean PreviouslyCancelled { get; private set; }

        /// <summary>
        /// Initializes the variables required for this class to run.
        /// </summary>
        /// <param name="TheFilePaths">The file paths of the files to concatenate.</param>
        /// <param name="TheSaveFilePath">The file path of where to write the concatenated file.</param>
        /// <param name="WantWaveforms">If true, the waveforms are left alone. If false, converted to dummy records.</param>
        /// <param name="TheSettings">The settings to be part of the output file.</param>
        public TSSConcatenator(List<String> TheFilePaths, String TheSaveFilePath, Boolean WantWaveforms, PVIISettings TheSettings)
        {
            FilePaths = TheFilePaths;
            SaveFilePath = TheSaveFilePath;
            Waveforms = WantWaveforms;
            Settings = TheSettings;
        }

        /// <summary>
        /// Checks to see if a cancellation operation has been requested.
        /// </summary>
        private void CheckForCancel()
        {
            if (Cancelling)
            {
                // Resetting the flag lets the same instance run again after a cancelled run.
                Cancelling = false;
                PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Checks to see if the given file is compatible with the given reference header.
        /// </summary>
        /// <param name="TheReferenceHeader">The reference header.</param>
        /// <param name="TheHeader">The file to be checked.</param>
        /// <returns>True, if the file is compatible. False otherwise.</returns>
        private bool IsCompatible(HeadersInfoTSS TheReferenceHeader, HeadersInfoTSS TheHeader)
        {
            Boolean A = TheReferenceHeader.SerialNumber == TheHeader.SerialNumber;
            Boolean B = TheReferenceHeader.FirmwareVersion == TheHeader.FirmwareVersion;
            Boolean C = TheReferenceHeader.ConnectionType == TheHeader.ConnectionType;
            Boolean D = TheReferenceHeader.Interval == TheHeader.Interval;
            Boolean E = TheReferenceHeader.waveLength == TheHeader.waveLength;

            // Record length only has to match when waveforms are kept, because otherwise just the
            // record header portion is copied and the waveform part is dropped.
            return (A && B && C && D && (E || (!Waveforms)));
        }

        /// <summary>
        /// Gets the requirements needed to run the concatenation.
        /// </summary>
        /// <param name="TheFirstHeader">The header of the first file.</param>
        /// <param name="TheRecordCount">The total amount of records in the concatenated file.</param>
        /// <param name="TheNullCounts">The amount of records that need to be inserted in-between files.</param>
        void GetRequirements(out HeadersInfoTSS TheFirstHeader, out Int32 TheRecordCount, out List<Int32> TheNullCounts)
        {
            // The first file is opened once here only for its header, which becomes the reference
            // every file (including itself) is checked against and the template for the output
            // header.
            TSSFile FirstFile = new TSSFile(FilePaths[0], true);
            TSSFile File = null;
            HeadersInfoTSS Header;
            DateTime StartTime;
            DateTime EndTime = DateTime.MinValue;
            DateTime FinalTime;
            Int32 NullCount;
            Int32 FileCount = 0;

            TheFirstHeader = FirstFile.HeadersInfo;
            FirstFile.Close();
            TheRecordCount = 0;
            TheNullCounts = new List<Int32>();

            foreach (String FilePath in FilePaths)
            {   
                File = null;

                try
                {
                    File = new TSSFile(FilePath, true);
                    Header = File.HeadersInfo;

                    // Any incompatible file aborts the whole run before the output file is
                    // created.
                    if (!IsCompatible(TheFirstHeader, Header)) { throw new ArgumentException(String.Format("The file '{0}' is not compatible with the other files.", FilePath)); }

                    StartTime = Header.DataFileStartTime;
                    // Time of the last record, assuming records are evenly spaced at the header
                    // interval; with zero records this lands one interval before the start.
                    FinalTime = StartTime.AddSeconds((Header.NumberOfRecords - 1)*Header.Interval);

                    // The gap is measured from the previous file's last record to this file's
                    // first one, in whole intervals, minus one because the new first record fills
                    // the last slot. Example: last record at 10:00:00, next start at 10:05:00,
                    // interval 60 s gives 5 - 1 = 4 dummy records. Overlapping or touching files
                    // clamp to zero rather than going negative.
                    if (FileCount > 0) { NullCount = Math.Max((Int32)Math.Round((StartTime - EndTime).TotalSeconds / Header.Interval) - 1, 0); }
                    else { NullCount = 0; }

                    TheRecordCount += NullCount + Header.NumberOfRecords;
                    TheNullCounts.Add(NullCount);

                    EndTime = FinalTime;
                    FileCount++;
                }
                finally
                {
                    File?.Close();
                }
            }

            // One entry per input file, so WriteRecords can index gap counts by file position.
            Trace.Assert(TheNullCounts.Count == FilePaths.Count);
        }

        /// <summary>
        /// Updates the header to reflect the given inputs.
        /// </summary>
        /// <param name="TheHeader">The header to be updated.</param>
        /// <param name="TheRecordCount">The amount of records in the concatenated file.</param>
        private void UpdateHeader(HeadersInfoTSS TheHeader, Int32 TheRecordCount)
        {
            HeaderStructTSS Struct = TheHeader.Main;
            // The output starts at the first file's start time and is flagged as a concatenated
            // file.
            Struct.Date = new TSSDate(TheHeader.DataFileStartTime);
            Struct.FileIndicator = new TSSFileIndicator(TSSFileIndicator.CF);
            Struct.NoWaveforms = Convert.ToByte(!Waveforms);
            // Must equal the total counted by GetRequirements, including inserted dummy records,
            // or readers will see a mismatched record count.
            Struct.NumberOfRecordsBySoftware = (UInt32)TheRecordCount;
            TheHeader.Main = Struct;
        }

        /// <summary>
        /// Writes the header to the given file.
        /// </summary>
        /// <param name="TheFile">The file to be written to.</param>
        /// <param name="TheHeader">The header to write to the file.</param>
        private void WriteHeader(FileStream TheFile, HeadersInfoTSS TheHeader)
        {
            Byte[] Buffer = TheHeader.GetBuffer();
            TheFile.Write(Buffer, 0, Buffer.Length);
        }

        /// <summary>
        /// Writes the records to the given file.
        /// </summary>
        /// <param name="TheFile">The file to be written to.</param>
        /// <param name="TheRecordCount">The amount of records in the concatenated file.</param>
        /// <param name="TheNullCounts">The amount of dummy records to insert in-between files.</param>
        /// <param name="ReportDuring">The method to be called for progress reporting.</param>
        private void WriteRecords(FileStream TheFile, HeadersInfoTSS TheHeader, Int32 TheRecordCount, List<Int32> TheNullCounts, Action<Double> ReportDuring)
        {
            TSSFile File = null;
            HeadersInfoTSS Header;
            BinaryReader Reader;
            Int32 FileCount = 0;
            Int32 i, n;
            // Without waveforms only the record header bytes of each record are written, so every
            // output record has this shorter fixed length.
            Int32 TSSRecordLength = (Waveforms ? TheHeader.RecordLength : TheHeader.RecordHeaderLength);
            Byte[] Dummy = DummyRecordHelper.GetTSSRecordBytes(TSSRecordLength);
            Byte[] Record;
            Int32 RecordCount = 0;

            foreach (String FilePath in FilePaths)
            {
                File = null;

                try
                {
                    File = new TSSFile(FilePath, true);
                    Header = File.HeadersInfo;
                    Reader = File.GetBinaryReader();
                    // Skip the input header so reading starts at the first record.
                    Reader.BaseStream.Seek(File.HeadersInfo.LengthInFile, SeekOrigin.Begin);

                    i = TheNullCounts[FileCount];
                    n = Header.RecordLength;

                    // Writing a prefix of the input record requires the output length not to
                    // exceed the input record length.
                    Trace.Assert((TSSRecordLength <= n));

                    for (Int32 k = 0; k < i; k++)
                    {
                        // Progress is reported as a percentage of the total computed up front;
                        // this assumes that total is non-zero.
                        ReportDuring((Double)RecordCount / (Double)TheRecordCount * 100);
                        CheckForCancel();
                        // Gap records are written before the file's own records so timestamps stay
                        // in sequence.
                        TheFile.Write(Dummy, 0, TSSRecordLength);
                        RecordCount++;
                    }

                    for (Int32 k = 0; k < Header.NumberOfRecords; k++)
                    {
                        ReportDuring((Double)RecordCount / (Double)TheRecordCount * 100);
                        CheckForCancel();                       
                        // The full input record is read to keep the reader aligned, even when only
                        // its header part is written.
                        Record = Reader.ReadBytes(n);                       
                        TheFile.Write(Record, 0, TSSRecordLength);
                        RecordCount++;
                    }

                    FileCount++;
                }
                finally
                {
                    File?.Close();
                }
            }

            ReportDuring((Double)RecordCount / (Double)TheRecordCount * 100);

            // The written count must match the count promised in the header.
            Trace.Assert(RecordCount == TheRecordCount);
        }

        /// <summary>
        /// Writes the settings to the end of the file.
        /// </summary>
        /// <param name="TheFile">The file to be written to.</param>
        private void WriteSettings(FileStream TheFile)
        {
            Settings.WriteTo(TheFile);
        }

        /// <summary>
        /// Executes the tasks needed to be performed to concatenate the given files.
        /// </summary>
        /// <param name="ReportDuring">The callback method to report progress during the concatenation process.</param>
        public void Concatenate(Action<Double> ReportDuring)
        {
            Boolean OutputCreated = false;

            try
            {
                PreviouslyCancelled = false;
                HeadersInfoTSS TheFirstHeader;
                Int32 TheRecordCount;
                List<Int32> TheNullCounts;

                // All inputs are validated and counted before the output file is opened, so the
                // header can be written first with the final record count.
                GetRequirements(out TheFirstHeader, out TheRecordCount, out TheNullCounts);
                UpdateHeader(TheFirstHeader, TheRecordCount);

                using (FileStream File = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    OutputCreated = true;
                    WriteHeader(File, TheFirstHeader);
                    WriteRecords(File, TheFirstHeader, TheRecordCount, TheNullCounts, ReportDuring);
                    WriteSettings(File);
                }                
            }
            catch (Exception Error)
            {
                // Any failure after the output file is created, including cancellation, removes
                // the partial output file; only cancellation is swallowed, other errors propagate.
                if (OutputCreated) { File.Delete(SaveFilePath); }

                if (Error is OperationCanceledException) { }
                else { throw; }
            }
        }

        /// <summary>
        /// Cancels the concatenation process.
        /// </summary>
        public void Cancel()
        {
            // Only sets a flag; the worker thread notices it at its next check and throws there.
            // Volatile so the other thread sees the change.
            Cancelling = true;
        }
    }
}
