using PQProFramework.Data.HeaderStructs.TSE;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Data.Info.TSE;
using PowerView2.Delegates;
using PowerView2.Framework;
using PowerView2.Settings;
using System;
using System.Diagnostics;
using System.IO;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// Helps extract info from a TSE file to a dedicated TSE file.
    /// </summary>
    public class TSEExtractor : ICancellable
    {
        /// <summary>
        /// Indicates that cancelling was performed (rather than exiting normally).
        /// </summary>
        public bool PreviouslyCancelled { get; private set; }

        private string FilePath;

        private string SaveFilePath;

        private bool Waveforms;

        private PVIISettings Settings;

        public TSEExtractor(string TheFilePath, string TheSaveFilePath, bool WantWaveforms, PVIISettings TheSettings)
        {
            FilePath = TheFilePath;
            SaveFilePath = TheSaveFilePath;
            Waveforms = WantWaveforms;
            Settings = TheSettings;
        }

        // Cancelling logic

        private volatile bool Cancelling = false;

        private void CheckForCancel()
        {
            if (Cancelling)
            {
                // The flag is cleared so a later Extract on this instance starts uncancelled.
                // PreviouslyCancelled reports the cancel, because Extract swallows the exception.
                Cancelling = false;
                PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        //
        // Extraction Logic
        //

        // Extract's helpers

        private void GetRequirements(out HeadersInfoTSE TheHeader)
        {
            TSEFile SourceFile = null;
            
            try
            {
                SourceFile = new TSEFile(FilePath, true, null);
                // The header is kept after the file is closed and becomes the output header.
                TheHeader = SourceFile.HeadersInfo;
            }
            finally
            {
                SourceFile?.Close();
            }
        }

        private void UpdateHeader(HeadersInfoTSE TheHeader)
        {
            // The struct is edited as a local and assigned back below. The record count and start
            // time are left as in the source, because every record is copied.
            var NewStruct = TheHeader.HeaderStruct;

            // No adjustments block is written, so the settings follow the records.
            NewStruct.HasUDFContent = UDFFlag.False;

            TheHeader.HeaderStruct = NewStruct;
        }

        private void WriteHeader(FileStream TheFile, HeadersInfoTSE TheHeader)
        {
            var Buffer = TheHeader.GetBuffer();
            TheFile.Write(Buffer, 0, Buffer.Length);
        }

        private void WriteRecords(FileStream TheFile, HeadersInfoTSE TheHeader, ProgressReporter Report)
        {
            string Format = "Written {0} of {1} records...";

            TSEFile SourceFile = null;
            HeadersInfoTSE SourceHeader;
            BinaryReader Reader;
            int HeaderRecordLength;

            // Without waveforms only the record header part of each record is kept. The TSE header
            // has no field for a shorter record, so the waveform part is written blank.
            int RecordLength = Waveforms ? TheHeader.RecordLength : TheHeader.RecordHeaderLength;
            byte[] Blank = new byte[TheHeader.RecordLength - RecordLength];

            byte[] Buffer;

            int FileTotalRecordCount = 0, TotalEvents = 0;
            
            try
            {
                // Prepare for extraction
                SourceFile = new TSEFile(FilePath, true, null);
                SourceHeader = SourceFile.HeadersInfo;
                Reader = SourceFile.GetBinaryReader();
                // Skip the source header so reading starts at the first record.
                Reader.BaseStream.Seek(SourceFile.HeadersInfo.LengthInFile, SeekOrigin.Begin);
                FileTotalRecordCount = SourceHeader.NumberOfRecords;
                HeaderRecordLength = SourceHeader.RecordLength;

                // The kept part of each record is a prefix of the source record.
                Trace.Assert(RecordLength <= HeaderRecordLength);

                // Extract target portion
                for (int Index = 0; Index < SourceHeader.NumberOfRecords; Index++)
                {
                    // Progress is reported before each record, so the count shown lags by one
                    // until the final report after the loop.
                    Report(string.Format(Format, TotalEvents, FileTotalRecordCount));
                    CheckForCancel();

                    // The whole source record is read to stay aligned, even when only the prefix
                    // is kept.
                    Buffer = Reader.ReadBytes(HeaderRecordLength);
                    TheFile.Write(Buffer, 0, RecordLength);
                    TheFile.Write(Blank, 0, Blank.Length);
                    TotalEvents++;
                }
            }
            finally
            {
                SourceFile?.Close();
            }

            Report(string.Format(Format, TotalEvents, FileTotalRecordCount));

            Trace.Assert(TotalEvents == FileTotalRecordCount);
        }

        private void WriteSettings(FileStream TheFile)
        {
            Settings.WriteTo(TheFile);
        }

        /// <summary>
        /// Extracts a selected portion of the current TSE data file.
        /// </summary>
        /// <param name="Report">Method to be called to receive progress reports.</param>
        /// <exception cref="FileReadingException">Any header read errors.</exception>
        /// <exception cref="OperationCanceledException">Cancelling happened.</exception>
        /// <exception cref="UnauthorizedAccessException">IO error due to lack of permissions or file traffic.</exception>
        /// <exception cref="Exception">Any other (unexpected) file reading or IO errors.</exception>
        public void Extract(ProgressReporter Report)
        {
            // A failure or a cancel deletes the partial output file.
            try
            {
                PreviouslyCancelled = false;

                //
                // Preparation Phase
                //

                HeadersInfoTSE TheHeader;
                GetRequirements(out TheHeader);
                UpdateHeader(TheHeader);

                //
                // Writing Phase
                //

                using (FileStream TheFile = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // The order is fixed: header, then records, then settings appended last.
                    WriteHeader(TheFile, TheHeader);
                    WriteRecords(TheFile, TheHeader, Report);
                    WriteSettings(TheFile);
                }
            }
            catch (Exception E)
            {
                File.Delete(SaveFilePath); // Clean up after breakdown

                // A cancel returns normally, and PreviouslyCancelled tells the caller it happened.
                if (!(E is OperationCanceledException)) // Throw out everything except cancel (is handled!).
                    throw;
            }
        }

        /// <summary>
        /// If called from a different thread, cancels the ongoing Extract.
        /// </summary>
        public void Cancel()
        {
            // The volatile flag lets the worker thread see this at its next CheckForCancel.
            Cancelling = true;
        }
    }
}
