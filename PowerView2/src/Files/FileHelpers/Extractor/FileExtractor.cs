using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using PQProFramework.Data;
using PQProFramework.Data.HeaderStructs.TSQ;

using PowerView2.Settings;
using PowerView2.Delegates;
using PowerView2.Framework;

namespace PowerView2.Files.FileHelpers.Extractor
{
    /// <summary>
    /// Extracts file(s).
    /// </summary>
    public class FileExtractor : ICancellable
    {
        #region Inherent Properties

        /// <summary>
        /// Indicates whether this instance has been previously cancelled.
        /// </summary>
        public bool PreviouslyCancelled { get; private set; }

        #endregion
        #region Member Variables

        private bool Cancelled = false;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructs a file extractor.
        /// </summary>
        public FileExtractor()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Clears the request before throwing so the next extraction starts uncancelled, and
        /// records the cancellation in PreviouslyCancelled.
        /// </summary>
        private void Check()
        {
            if (Cancelled)
            {
                Cancelled = false;
                PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Extracts an input file by stripping things down to just what is necessary, ironing out overflows and anomalies, and enhancing
        /// the resulting file's UDF with embedded settings (if specified).
        /// </summary>
        /// <param name="InputFilePath">The location of the file to extract.</param>
        /// <param name="OutputFilePath">The location to where to output the extracted file.</param>
        /// <param name="Waveforms">Specifies whether output should have waveforms.</param>
        /// <param name="Settings">The settings to embed (or null if not to embed).</param>
        /// <param name="Report">Reports progress.</param>
        private void Write(string InputFilePath, string OutputFilePath, bool Waveforms, PVIISettings Settings, ProgressReporter Report)
        {
            TSQFile BaseFile = null;
            // The input file is closed in finally so cancellation or failure during writing does
            // not leave it open.
            try
            {
                // Open:
                BaseFile = new TSQFile(InputFilePath, false, DialogResult.None, (Message) => Report(Message));
                Check();

                // Copy:
                using (var OutputStream = new FileStream(OutputFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (var OutputWriter = new BinaryWriter(OutputStream))
                    {
                        // Write the header:
                        WriteHeader(BaseFile, OutputWriter, Waveforms);
                        
                        // Write the content:
                        WriteBody(BaseFile, OutputWriter, Waveforms, Report);

                        // Transfer the UDF content:
                        WriteUDFContent(BaseFile, OutputWriter);

                        // Embed the settings:
                        WriteSettings(Settings, OutputWriter);
                    }
                }
            }
            finally
            {
                // Close the base file:
                if (BaseFile != null)
                {
                    BaseFile.Close();
                }
            }
        }

        /// <summary>
        /// Writes the input header adjusted for the compact copy: records stored linearly, no
        /// concatenation, and marked with this assembly's version and UDF.
        /// </summary>
        private void WriteHeader(TSQFile InputFile, BinaryWriter OutputWriter, bool Waveforms)
        {
            // Get the version:
            Version Version = Assembly.GetExecutingAssembly().GetName().Version;

            // Get the input file's header information:
            var HeadersInfo = InputFile.HeadersInfo;
            var HeaderStruct = HeadersInfo.HeaderStruct;

            // Seek the writer stream at the beginning of the header:
            OutputWriter.BaseStream.Seek(0, SeekOrigin.Begin);

            // Populate the output header:
            HeaderStruct.H1.NumRecords = (uint)InputFile.RMSRecordAddresses.Length;
            HeaderStruct.H1.NumRecordsStoredBeforeWrapping = 0;
            HeaderStruct.H1.NoWaveFormDataFlag = Convert.ToByte(!Waveforms);
            HeaderStruct.H1.ConcatenatedFilesFlag = 0;
            HeaderStruct.H1.CompressedFileFlag = CompressedFileFlag.Compressed;
            HeaderStruct.H1.SoftwareRevisionCompressedFile_Major = (byte)Version.Major;
            HeaderStruct.H1.SoftwareRevisionCompressedFile_Minor = (byte)Version.Minor;
            HeaderStruct.H1.SoftwareRevisionCompressedFile_Build = (ushort)Version.Build;

            // If waveforms should not be written, specify no events:
            if (!Waveforms)
            {
                HeaderStruct.H2.NumRushEvents.SetValue(0);
                HeaderStruct.H2.NumSpikeEvents.SetValue(0);
                HeaderStruct.H2.NumSagEvents.SetValue(0);
            }

            // Specify no IEC supplementary data:
            HeaderStruct.H2.IECType = IECFlag.None;

            // Write the header:
            OutputWriter.Write(HeaderStruct.GetInFileBytes(HeadersInfo.UsingOLDHeader));
        }

        private void WriteBody(TSQFile InputFile, BinaryWriter OutputWriter, bool Waveforms, ProgressReporter Report)
        {
            // The body starts right after the header's length in the file, whatever the header
            // writer left the position at.
            BinaryReader Reader = InputFile.GetBinaryReader();

            // Get information:
            int RecordLengthInFile_Full = InputFile.HeadersInfo.RecordHeaderLength + InputFile.HeadersInfo.NumWaveForms * InputFile.HeadersInfo.waveLength;
            // Without waveforms only each record header is copied, but the full record is still
            // read.
            int RecordLengthInFile = Waveforms ? RecordLengthInFile_Full : InputFile.HeadersInfo.RecordHeaderLength;
            int RecordAmount = InputFile.RMSRecordAddresses.Length;
            int RushEventAmount = InputFile.NumRushEvents();
            int SpikeEventAmount = InputFile.NumSpikeEvents();
            int SagEventAmount = InputFile.NumSagSwellEvents();

            // Seek the writer stream at the end of the header part:
            OutputWriter.BaseStream.Seek(InputFile.HeadersInfo.LengthInFile, SeekOrigin.Begin);

            // Handle contents of the records:
            byte[] RecordContents;
            for (int Count = 0; Count < RecordAmount; Count++)
            {
                Report(string.Format("Writing record {0} of {1}...", Count + 1, RecordAmount));

                // Check for cancellation:
                Check();

                // Move the reader stream to the beginning of the record:
                Reader.BaseStream.Seek(InputFile.RMSRecordAddresses[Count], SeekOrigin.Begin);

                // Read the record contents:
                RecordContents = Reader.ReadBytes(RecordLengthInFile_Full);

                // Copy the record header and, optionally, the waveforms:
                OutputWriter.Write(RecordContents, 0, RecordLengthInFile);
            }

            // Handle events:
            if (Waveforms)
            {
                Report("Writing events...");
            }
            // Events are written in the order rush, spike and sag, each only when waveforms are
            // kept and at least one exists.
            if (Waveforms && RushEventAmount > 0)
            {
                var RushEvents = InputFile.GetEventData(PQProFramework.Data.Info.TSQ.EventType.Inrush, 0, RushEventAmount, 1);
                OutputWriter.Write(RushEvents);
            }
            if (Waveforms && SpikeEventAmount > 0)
            {
                var SpikeEvents = InputFile.GetEventData(PQProFramework.Data.Info.TSQ.EventType.Spike, 0, SpikeEventAmount, 1);
                OutputWriter.Write(SpikeEvents);
            }
            if (Waveforms && SagEventAmount > 0)
            {
                var SagEvents = InputFile.GetEventData(PQProFramework.Data.Info.TSQ.EventType.SagSwell, 0, SagEventAmount, 1);
                OutputWriter.Write(SagEvents);
            }
        }

        private void WriteUDFContent(FileBase InputFile, BinaryWriter OutputWriter)
        {
            // UDF content is written at the current position, directly after the body.
            if (InputFile.HeadersInfoBase.HasUDFContent)
            {
                InputFile.UDF.WriteTo(OutputWriter.BaseStream);
            }
        }

        private void WriteSettings(PVIISettings Settings, BinaryWriter OutputWriter)
        {
            if (Settings != null)
            {
                // Go to the end of the file:
                OutputWriter.Seek(0, SeekOrigin.End);

                // Create the settings:
                var Contents = SettingsHelper.GetSettingsBytes(Settings);
                // An empty settings buffer writes nothing.
                if (Contents.Length > 0)
                {
                    // Write the contents:
                    OutputWriter.Write(Contents);
                }
            }
        }

        /// <summary>
        /// Extracts an input file by stripping things down to just what is necessary, ironing out overflows and anomalies, and enhancing
        /// the resulting file's UDF with embedded settings (if specified).
        /// Does not support cancellation.
        /// </summary>
        /// <param name="InputFilePath">The location of the file to extract.</param>
        /// <param name="OutputFilePath">The location to where to output the extracted file.</param>
        /// <param name="Waveforms">Specifies whether output should have waveforms.</param>
        /// <param name="Settings">The settings to embed (or null if not to embed).</param>
        /// <param name="Report">Reports progress.</param>
        public void Extract(string InputFilePath, string OutputFilePath, bool Waveforms, PVIISettings Settings, ProgressReporter Report)
        {
            // A cancellation ends quietly; callers check PreviouslyCancelled to tell it apart from
            // completion.
            try
            {
                // Reset:
                PreviouslyCancelled = false;

                // Write:
                Write(InputFilePath, OutputFilePath, Waveforms, Settings, Report);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Cancels the file extraction.
        /// </summary>
        public void Cancel()
        {
            // Only sets a flag; the running extraction stops at its next check.
            Cancelled = true;
        }

        #endregion
    }
}
