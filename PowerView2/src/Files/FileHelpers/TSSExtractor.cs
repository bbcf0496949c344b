using PowerView2.Delegates;
using PowerView2.Framework;
using PowerView2.Settings;
using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Data.Info.TSS;
using System;
using System.Diagnostics;
using System.IO;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// Defines the method(s) required to extract a set of records from a TSS.
    /// </summary>
    public class TSSExtractor : ICancellable
    {
        /// <summary>
        /// The file path relevant to the processing.
        /// </summary>
        String FilePath;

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
        /// Flag indicating whether or not to cancel the process.
        /// </summary>
        private volatile Boolean Cancelling;

        /// <summary>
        /// Gets whether or not the previous process was cancelled.
        /// </summary>
        public Boolean PreviouslyCancelled { get; private set; }

        /// <summary>
        /// Initializes the variables required for this class to run.
        /// </summary>
        /// <param name="TheFilePath">The file paths of the file to extract from.</param>
        /// <param name="TheSaveFilePath">The file path of where to write the extract file.</param>
        /// <param name="WantWaveforms">If true, the waveforms are left alone. If false, the waveforms are removed.</param>
        /// <param name="TheSettings">The settings to be part of the output file.</param>
        public TSSExtractor(String TheFilePath, String TheSaveFilePath, Boolean WantWaveforms, PVIISettings TheSettings)
        {
            FilePath = TheFilePath;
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
                Cancelling = false;
                PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Gets the requirements needed to run the extraction.
        /// </summary>
        /// <param name="TheHeader">The file's header.</param>
        void GetRequirements(out HeadersInfoTSS TheHeader)
        {
            TSSFile File = null;

            try
            {
                File = new TSSFile(FilePath, true);
                TheHeader = File.HeadersInfo;
            }
            finally
            {
                File?.Close();
            }
        }

        /// <summary>
        /// Updates the header to reflect the given inputs.
        /// </summary>
        /// <param name="TheHeader">The header to be updated.</param>
        private void UpdateHeader(HeadersInfoTSS TheHeader)
        {
            HeaderStructTSS Struct = TheHeader.Main;
            Struct.FileIndicator = new TSSFileIndicator(TSSFileIndicator.CF);
            // Without waveforms only the record header part of each record is copied, so the
            // header must say the waveforms are gone.
            Struct.NoWaveforms = Convert.ToByte(!Waveforms);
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
        /// <param name="TheHeader">The header of the output file.</param>
        /// <param name="Report">The method to be called for progress reporting.</param>
        private void WriteRecords(FileStream TheFile, HeadersInfoTSS TheHeader, ProgressReporter Report)
        {
            String ReportPattern = "Written {0} of {1} records...";

            TSSFile File = null;
            HeadersInfoTSS Header;
            BinaryReader Reader;
            Int32 FileCount = 0;
            Int32 n;
            // Output record length is the full record with waveforms, or just the record header
            // portion without them.
            Int32 TSSRecordLength = (Waveforms ? TheHeader.RecordLength : TheHeader.RecordHeaderLength);
            Byte[] Record;
            Int32 RecordCount = 0;
            Int32 RecordTotal;

            try
            {
                File = new TSSFile(FilePath, true);
                Header = File.HeadersInfo;
                Reader = File.GetBinaryReader();
                // Skip the input header so reading starts at the first record.
                Reader.BaseStream.Seek(File.HeadersInfo.LengthInFile, SeekOrigin.Begin);

                RecordTotal = Header.NumberOfRecords;
                n = Header.RecordLength;

                // The output record is a prefix of the input record, so it cannot be longer.
                Trace.Assert((TSSRecordLength <= n));

                for (Int32 k = 0; k < Header.NumberOfRecords; k++)
                {
                    Report(String.Format(ReportPattern, RecordCount, RecordTotal));
                    CheckForCancel();
                    // The whole input record is read so the next read starts at the next record,
                    // even if only part is written.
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

            // Final report so the count shown reaches the total.
            Report(String.Format(ReportPattern, RecordCount, RecordTotal));

            Trace.Assert(RecordCount == RecordTotal);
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
        /// Executes the tasks needed to be performed to extract from the given files.
        /// </summary>
        /// <param name="Report">The callback method to report progress during the extraction process.</param>
        public void Extract(ProgressReporter Report)
        {
            try
            {
                PreviouslyCancelled = false;
                HeadersInfoTSS TheHeader;

                GetRequirements(out TheHeader);
                UpdateHeader(TheHeader);

                using (FileStream File = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    WriteHeader(File, TheHeader);
                    WriteRecords(File, TheHeader, Report);
                    WriteSettings(File);
                }
            }
            catch (Exception Error)
            {
                // A failed or cancelled extraction leaves no partial output; only cancellation is
                // swallowed.
                File.Delete(SaveFilePath);

                if (Error is OperationCanceledException) { }
                else { throw; }
            }
        }

        /// <summary>
        /// Cancels the extraction process.
        /// </summary>
        public void Cancel()
        {
            // Checked once per record by the worker; volatile so the change is seen across
            // threads.
            Cancelling = true;
        }
    }
}
