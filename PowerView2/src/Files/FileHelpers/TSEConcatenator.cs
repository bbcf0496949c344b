using PQProFramework.Data.HeaderStructs.TSE;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info.TSE;
using PowerView2.Delegates;
using PowerView2.Framework;
using PowerView2.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// Helps concatenate multiple TSE files into a single file.
    /// </summary>
    public class TSEConcatenator : ICancellable
    {
        /// <summary>
        /// Indicates that cancelling was performed (rather than exiting normally).
        /// </summary>
        public bool PreviouslyCancelled { get; private set; }

        private List<string> FilePaths;

        private string SaveFilePath;

        private bool Waveforms;

        private PVIISettings Settings;

        public TSEConcatenator(List<string> TheFilePaths, string TheSaveFilePath, bool WantWaveforms, PVIISettings TheSettings)
        {
            FilePaths = TheFilePaths;
            SaveFilePath = TheSaveFilePath;
            Waveforms = WantWaveforms;
            Settings = TheSettings;
        }

        // Cancelling logic

        private volatile bool Cancelling = false;

        /// <summary>
        /// The flag is cleared before throwing so a later run on this instance does not stop at its
        /// first check. PreviouslyCancelled stays set so the caller can tell a cancel from a normal
        /// return, because the cancel exception is swallowed.
        /// </summary>
        private void CheckForCancel()
        {
            if (Cancelling)
            {
                Cancelling = false;
                PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        //
        // Concatenation Logic
        //

        // Concat's helpers

        // Checks whether two TSE file header contents are compatible with being concatenated.
        private bool IsCompatible(HeadersInfoTSE TheReferenceHeader, HeadersInfoTSE TheHeader)
        {
            // Files match only when serial number, firmware version, connection type and interval
            // are equal. Waveform length is compared only when waveforms are copied, because
            // otherwise only record headers are written.
            bool Result;

            bool SameSerialNumber = TheReferenceHeader.SerialNumber == TheHeader.SerialNumber;
            bool SameVersion = TheReferenceHeader.FirmwareVersion == TheHeader.FirmwareVersion;
            bool SameLegacyConnectionType = TheReferenceHeader.ConnectionType == TheHeader.ConnectionType;
            bool SameInterval = TheReferenceHeader.Interval == TheHeader.Interval;

            bool SameWaveLength = TheReferenceHeader.waveLength == TheHeader.waveLength;

            Result =
                SameSerialNumber &&
                SameVersion &&
                SameLegacyConnectionType &&
                SameInterval && (SameWaveLength || !Waveforms);

            return Result;
        }

        // Also collects missing record counts
        private void GetRequirements(out HeadersInfoTSE TheFirstHeader, out int TheRecordCount, out List<int> TheNullCounts)
        {
            // Initialize the accumulations
            var FirstFile = new TSEFile(FilePaths[0], true, null);
            // This header is the reference for every file, the first one included, and it becomes
            // the header of the output.
            TheFirstHeader = FirstFile.HeadersInfo;
            FirstFile.Close();
            TheRecordCount = 0;
            TheNullCounts = new List<int>();

            // Accumulate the headers
            TSEFile SecondFile;
            HeadersInfoTSE TheNextHeader;
            DateTime StartTime;
            DateTime LastEndTime = DateTime.MinValue;
            int MissingRecordCount;
            int FileIndex = 0;

            foreach (string FilePath in FilePaths)
            {
                SecondFile = null;

                try
                {
                    SecondFile = new TSEFile(FilePath, true, null);
                    TheNextHeader = SecondFile.HeadersInfo;

                    // Abort if files are incompatible
                    if (!IsCompatible(TheFirstHeader, TheNextHeader))
                        throw new ArgumentException(string.Format("The file '{0}' is not compatible with the other files.", FilePath));

                    // Perform basic calculations
                    StartTime = TheNextHeader.DataFileStartTime;
                    // EndTime is the time of the last record, not the time after it. For example,
                    // 4 records at a 60 s interval starting at 10:00:00 end at 10:03:00.
                    DateTime EndTime = StartTime.AddSeconds((TheNextHeader.NumberOfRecords - 1) * TheNextHeader.Interval);

                    // Record missing record count
                    if (FileIndex > 0)
                        MissingRecordCount = Math.Max((int)Math.Round((StartTime - LastEndTime).TotalSeconds / TheNextHeader.Interval) - 1, 0);
                    else
                        MissingRecordCount = 0;

                    // This total must equal the number of records WriteRecords writes, or the
                    // header's record count will not match the body.
                    TheRecordCount += MissingRecordCount + TheNextHeader.NumberOfRecords;
                    TheNullCounts.Add(MissingRecordCount);

                    // Prepare for next round
                    LastEndTime = EndTime;
                    FileIndex++;
                }
                finally
                {
                    SecondFile?.Close();
                }
            }

            // There is one null count per input file, indexed in the same order WriteRecords walks
            // FilePaths.
            Trace.Assert(TheNullCounts.Count == FilePaths.Count);
        }

        // Sets the correct number of records, sets correct start date for header.
        private void UpdateHeader(HeadersInfoTSE TheHeader, int TheRecordCount)
        {
            // The header struct is edited as a local and assigned back below, so the changes take
            // effect only through that assignment.
            var NewStruct = TheHeader.HeaderStruct;

            // No adjustments block is written, so the settings follow the records.
            NewStruct.HasUDFContent = UDFFlag.False;
            // This is the merged count including the blank records, not the first file's own
            // count.
            NewStruct.NumRecords = (uint)TheRecordCount;

            NewStruct.StartTime.SetDate(TheHeader.DataFileStartTime);

            TheHeader.HeaderStruct = NewStruct;
        }


        private void WriteHeader(FileStream TheFile, HeadersInfoTSE TheHeader)
        {
            var Buffer = TheHeader.GetBuffer();
            TheFile.Write(Buffer, 0, Buffer.Length);
        }


        // No upper bound check necessary due to mathematical necessity (assert-tested) that the sum of
        // of all trend lengths equals exactly the newly computed length of the final file (post-concatenation).
        private void WriteRecords(FileStream TheFile, HeadersInfoTSE TheHeader, int TheRecordCount,
            List<int> TheNullCounts, Action<double> ReportDuring)
        {
            // This indexes TheNullCounts in step with FilePaths, the same order GetRequirements
            // used.
            int FileIndex = 0;

            // Without waveforms only the record header part is kept. The TSE header has no field
            // for a shorter record, so the waveform part is written blank.
            int RecordLength = Waveforms ? TheHeader.RecordLength : TheHeader.RecordHeaderLength;
            byte[] Blank = new byte[TheHeader.RecordLength - RecordLength];
            // Blank records use the same length as real output records, so record boundaries stay
            // aligned in the merged file.
            var DummyRecord = DummyRecordHelper.GetTSERecordBytes(RecordLength);

            TSEFile CurrentFile;
            HeadersInfoTSE CurrentHeader;
            BinaryReader Reader;
            int MissingRecordCount;
            int HeaderRecordLength;

            byte[] Buffer;

            int TotalRecordsWritten = 0;

            foreach (string FilePath in FilePaths)
            {
                CurrentFile = null;

                try
                {
                    CurrentFile = new TSEFile(FilePath, true, null);
                    CurrentHeader = CurrentFile.HeadersInfo;

                    // Prepare for extraction
                    Reader = CurrentFile.GetBinaryReader();
                    // Skip the source file header; records start right after it.
                    Reader.BaseStream.Seek(CurrentFile.HeadersInfo.LengthInFile, SeekOrigin.Begin);
                    MissingRecordCount = TheNullCounts[FileIndex];
                    HeaderRecordLength = CurrentHeader.RecordLength;

                    // The kept part of each record is a prefix of the source record and can never
                    // be longer.
                    Trace.Assert(RecordLength <= HeaderRecordLength);

                    // Write dummy records
                    for (int Index = 0; Index < MissingRecordCount; Index++)
                    {
                        // Progress is a percentage of the merged total, including blank records.
                        ReportDuring((double)TotalRecordsWritten / TheRecordCount * 100);
                        CheckForCancel();

                        TheFile.Write(DummyRecord, 0, RecordLength);
                        TheFile.Write(Blank, 0, Blank.Length);
                        TotalRecordsWritten++;
                    }

                    // Extract target portion
                    for (int Index = 0; Index < CurrentHeader.NumberOfRecords; Index++)
                    {
                        ReportDuring((double)TotalRecordsWritten / TheRecordCount * 100);
                        CheckForCancel();

                        // The full source record is always read so the reader stays on a record
                        // boundary, even when only its prefix is kept.
                        Buffer = Reader.ReadBytes(HeaderRecordLength);
                        TheFile.Write(Buffer, 0, RecordLength);
                        TheFile.Write(Blank, 0, Blank.Length);
                        TotalRecordsWritten++;
                    }

                    // Prepare for next round
                    FileIndex++;
                }
                finally
                {
                    CurrentFile?.Close();
                }
            }

            // This final report reaches 100 once every record is written.
            ReportDuring((double)TotalRecordsWritten / TheRecordCount * 100);

            Trace.Assert(TotalRecordsWritten == TheRecordCount);
        }

        private void WriteSettings(FileStream TheFile)
        {
            Settings.WriteTo(TheFile);
        }

        /// <summary>
        /// Conatenates all the files into a single file.
        /// </summary>
        /// <param name="ReportDuring">Method to be called to receive progress reports.</param>
        /// <exception cref="FileReadingException">Any header read errors.</exception>
        /// <exception cref="ArgumentException">Incompatible files.</exception>
        /// <exception cref="OperationCanceledException">Cancelling happened.</exception>
        /// <exception cref="UnauthorizedAccessException">IO error due to lack of permissions or file traffic.</exception>
        /// <exception cref="Exception">Any other (unexpected) file reading or IO errors.</exception>
        public void Concatenate(Action<double> ReportDuring)
        {
            // Any failure, including a cancel, removes the partially written output file.
            bool FileCreated = false;
            try
            {
                PreviouslyCancelled = false;

                //
                // Preparation Phase
                //

                HeadersInfoTSE TheHeader;
                int TheRecordCount;
                List<int> TheNullCounts;
                // All inputs are read and checked before the output file is created, so an
                // incompatible file stops the run before anything is written.
                GetRequirements(out TheHeader, out TheRecordCount, out TheNullCounts);
                // UpdateHeader needs the final record count, so it runs after GetRequirements.
                UpdateHeader(TheHeader, TheRecordCount);

                //
                // Writing Phase
                //

                using (FileStream TheFile = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    FileCreated = true;
                    // The order is fixed: header, then records, then viewer settings appended at
                    // the end.
                    WriteHeader(TheFile, TheHeader);
                    WriteRecords(TheFile, TheHeader, TheRecordCount, TheNullCounts, ReportDuring);
                    WriteSettings(TheFile);
                }
            }
            catch (Exception E)
            {
                // This runs only when the output file was created.
                if (FileCreated)
                    File.Delete(SaveFilePath); // Clean up after breakdown

                // A cancel ends quietly. The caller reads PreviouslyCancelled instead of catching
                // the exception.
                if (!(E is OperationCanceledException)) // Throw out everything except cancel (is handled!).
                    throw;
            }
        }

        /// <summary>
        /// If called from a different thread, cancels the ongoing Concatenate.
        /// </summary>
        public void Cancel()
        {
            // The volatile flag makes this write visible to the worker thread at its next
            // CheckForCancel.
            Cancelling = true;
        }
    }
}
