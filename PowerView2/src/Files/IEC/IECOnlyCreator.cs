namespace PowerView2.Files.IEC
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using PQProFramework.Data.HeaderStructs.TSQ;
    using PQProFramework.Data.Info.TSQ;
    using PowerView2.Delegates;
    using PowerView2.Elements.IEC;
    using PowerView2.Files.IEC.Sources;
    using PowerView2.Files.IEC.Sources.Specific;
    using PowerView2.Forms.IEC;
    using PowerView2.Framework;
    using PowerView2.Helpers;
    using PowerView2.Settings;
    using PowerView2.Storages;

    /// <summary>
    /// Responsible for creating an IEC only file.
    /// </summary>
    public class IECOnlyCreator : ICancellable
    {
        /// <summary>
        /// Volatile because Cancel may be called from another thread while the work runs.
        /// </summary>
        private volatile bool Cancelled;
        private volatile bool _PreviouslyCancelled;
        /// <summary>
        /// Determines if the previous write operation was cancelled.
        /// </summary>
        public bool PreviouslyCancelled { get { return _PreviouslyCancelled; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="IECOnlyCreator"/> class.
        /// </summary>
        public IECOnlyCreator()
        {

        }

        /// <summary>
        /// If cancellation is pending then it will be cancelled.
        /// </summary>
        private void CheckForCancel()
        {
            // Clears the pending request so the next run starts fresh, records that this run was
            // cancelled, and unwinds by throwing.
            if (Cancelled)
            {
                Cancelled = false;
                _PreviouslyCancelled = true;
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Opens the provided files in the provided order.
        /// </summary>
        /// <param name="TheSortedFilePaths">The provided file paths.</param>
        /// <exception cref="ArgumentException">If the files are not sorted by start time, then this <see cref="Exception"/> is thrown.</exception>
        /// <returns>The opened files.</returns>
        private FileBase[] OpenFiles(String[] TheSortedFilePaths, bool OnlyHeaders, ProgressReporter Report)
        {
            string FilePath;
            FileBase CurrentFile;
            // Starting at the minimum time lets the first file pass the ordering check.
            DateTime LastTime = DateTime.MinValue;
            DialogResult CWControlMode = DialogResult.None;
            FileBase[] Files = null;

            try
            {
                Files = new FileBase[TheSortedFilePaths.Length];


                for (int FileCount = 0; FileCount < Files.Length; FileCount++)
                {
                    FilePath = TheSortedFilePaths[FileCount];
                    CurrentFile = new TSQFile(FilePath, OnlyHeaders, CWControlMode,
                        (string TheMessage) =>
                        {
                            // The lambda captures the loop variables, so the message shows the
                            // file and count current when the progress callback runs.
                            string Description = string.Format("Opening file '{0}'...", Path.GetFileName(FilePath));
                            string Details = TheMessage;
                            string Completion = string.Format("{0:0.00}% completed", (FileCount / (double)(Files.Length)) * 100);

                            return Report(GetCustomMessage(Description, Details, Completion));
                        });

                    Files[FileCount] = CurrentFile;
                    DateTime CurrentTime = CurrentFile.HeadersInfoBase.DataFileStartTime;
                    // Equal start times are allowed; only a file starting before the previous one
                    // is rejected.
                    if (CurrentTime < LastTime)
                    {
                        throw new ArgumentException("The provided files must be sorted by start time.");
                    }
                    else if (FileCount == 0)
                    {
                        // The GPS time stamp choice is taken from the first file and passed to
                        // every later file opened.
                        CWControlMode = CurrentFile.HasGPSTimeStamps ? DialogResult.Yes : DialogResult.No;
                    }

                    LastTime = CurrentTime;

                    CheckForCancel();
                }
            }
            catch
            {
                // Files opened so far are closed before the error is rethrown; slots not yet
                // filled are null and skipped by CloseFiles.
                if (Files != null)
                {
                    CloseFiles(Files);
                }

                throw;
            }

            return Files;
        }

        /// <summary>
        /// Calls <see cref="FileBase.Close"/> on each file if it is not null.
        /// </summary>
        /// <param name="TheFiles">The provided files.</param>
        private void CloseFiles(FileBase[] TheFiles)
        {
            foreach (FileBase File in TheFiles)
            {
                if (File != null)
                {
                    File.Close();
                }
            }
        }

        /// <summary>
        /// Gets the user choices for the calculations to make and the output file.
        /// </summary>
        /// <param name="TheSortedFilePaths">The file paths that form a file set.</param>
        /// <param name="TheMainWindow">The <see cref="MainWindow"/> for this application.</param>
        /// <param name="TheOutputFilePath">The user provided output file path if provided; otherwise null.</param>
        /// <returns>The <see cref="IECYDataStorage"/> containing the user's preferences.</returns>
        private IECYDataStorage GetUserChoices(string[] TheSortedFilePaths, MainWindow TheMainWindow,
            out string TheOutputFilePath, ProgressReporter Report)
        {
            FileBase FirstFile;
            FileBase[] Files = null;
            IECDataSource DataSource = null;
            DialogResult Result = DialogResult.None;
            IECYDataStorage OutputStorage = null;
            string FileDescription = "TSQ";

            SaveFileDialog SaveDialog = DirectoryHelper.GetSaveFileDialog(FileDescription,
                FileDescription, "", "");

            TheOutputFilePath = null;

            try
            {
                // Only headers are opened here, to fill the settings dialog; the files are closed
                // again in finally and reopened in full later.
                Files = OpenFiles(TheSortedFilePaths, true, Report);
                FirstFile = Files.First();

                DataSource = new IECMultipleFileIncompleteDataSource(Files);
                // The instance is not kept; constructing it is needed for its effect on the data
                // source.
                new IECFunctions(DataSource);

                Report("Getting user settings...");

                // Dialogs are shown on the UI thread through Invoke, since this work runs off it.
                TheMainWindow.Invoke(new MethodInvoker(() =>
                {
                    using (IECSettingsForm Form = new IECSettingsForm())
                    {
                        Form.DoCalculationsOnOK = false;
                        Form.SetDataSource(DataSource);
                        Form.Initialize_CheckBox_Settings(FirstFile.HeadersInfoBase);
                        Form.Update_IEC_Measurement_Checkbox(DataSource.Storage.Get_IEC_Checked_Calculations(), DataSource.Storage.Get_IEC_FlagSettings());
                        Form.IEC_SetCheckboxes();

                        Result = Form.ShowDialog();
                    }
                }));

                if (Result == DialogResult.OK)
                {
                    OutputStorage = DataSource.Storage;

                    Result = (DialogResult)TheMainWindow.Invoke(new Func<DialogResult>(() =>
                    {
                        return ReservedHelper.ShowDialog(SaveDialog);
                    }));

                    if (Result == DialogResult.OK)
                    {
                        DirectoryHelper.AddSaveDir(FileDescription, Path.GetDirectoryName(SaveDialog.FileName));
                        TheOutputFilePath = SaveDialog.FileName;
                    }
                    else
                    {
                        // Declining the save dialog or the settings dialog turns into an
                        // OperationCanceledException through the cancel flag.
                        Cancel();
                        CheckForCancel();
                    }
                }
                else
                {
                    Cancel();
                    CheckForCancel();
                }
            }
            finally
            {
                if (Files != null)
                {
                    CloseFiles(Files);
                }
            }

            return OutputStorage;
        }

        /// <summary>
        /// Writes the header to the output file.
        /// </summary>
        /// <param name="TheDataSource">The <see cref="IECDataSource"/> that was computing the data.</param>
        /// <param name="TheFirstHeader">The <see cref="HeadersInfoTSQ"/> of the first file in the <see cref="TSQFile"/>.</param>
        /// <param name="TheOutputWriter">The <see cref="BinaryWriter"/> for the output file.</param>
        private void WriteHeader(IECDataSource TheDataSource, HeadersInfoTSQ TheFirstHeader, BinaryWriter TheOutputWriter)
        {
            var Version = Assembly.GetExecutingAssembly().GetName().Version;
            HeaderStructTSQ FileHeaderStruct = TheFirstHeader.HeaderStruct;

            TheOutputWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            // The header copied from the first input is patched to describe the new file: the
            // combined record count, no wrapping, no concatenation, and IEC-only content.
            FileHeaderStruct.H1.NumRecords = (uint)TheDataSource.GetRecordAmount();
            FileHeaderStruct.H1.NumRecordsStoredBeforeWrapping = 0;
            FileHeaderStruct.H1.ConcatenatedFilesFlag = 0;
            FileHeaderStruct.H1.CompressedFileFlag = CompressedFileFlag.Compressed;
            // The version is stored narrowed to byte and ushort, so larger parts wrap around.
            FileHeaderStruct.H1.SoftwareRevisionCompressedFile_Major = (byte)Version.Major;
            FileHeaderStruct.H1.SoftwareRevisionCompressedFile_Minor = (byte)Version.Minor;
            FileHeaderStruct.H1.SoftwareRevisionCompressedFile_Build = (ushort)Version.Build;
            FileHeaderStruct.H2.SummaryType = SummaryFlag.None;
            FileHeaderStruct.H2.HasUDFContent = UDFFlag.False;
            FileHeaderStruct.H2.IECType = IECFlag.IECOnly;
            TheOutputWriter.Write(FileHeaderStruct.GetInFileBytes(TheFirstHeader.UsingOLDHeader));
        }

        /// <summary>
        /// Writes the <see cref="IECContent"/>.
        /// </summary>
        /// <param name="TheDataSource">The <see cref="IECDataSource"/> that was computing the data.</param>
        /// <param name="TheOutputWriter">The <see cref="BinaryWriter"/> for the output file.</param>
        private void WriteIECContent(IECDataSource TheDataSource, BinaryWriter TheOutputWriter)
        {
            bool? HasGPSTimeStamps = TheDataSource.HasGPSTimeStamps;
            byte[] FirstRecordData = TheDataSource.FirstRecordData;
            var RecordTimes = TheDataSource.RecordTimes;
            IECContent IECElement = new IECContent(HasGPSTimeStamps, FirstRecordData, RecordTimes, TheDataSource.Storage);
            IECElement.WriteTo(TheOutputWriter.BaseStream);
        }

        /// <summary>
        /// Writes the <see cref="PVIISettings"/>.
        /// </summary>
        /// <param name="TheOutputWriter">The <see cref="BinaryWriter"/> for the output file.</param>
        /// <param name="TheSettings">The <see cref="PVIISettings"/> to write.</param>
        private void WriteSettings(BinaryWriter TheOutputWriter, PVIISettings TheSettings)
        {
            byte[] TheSettingsBytes = SettingsHelper.GetSettingsBytes(TheSettings);
            // Empty settings are skipped rather than written as a zero-length block.
            if (TheSettingsBytes.Length != 0)
            {
                TheOutputWriter.Write(TheSettingsBytes);
            }
        }

        /// <summary>
        /// Writes all needed data to an IONLY file.
        /// </summary>
        /// <param name="TheSortedFilePaths">The file paths that form a file set.</param>
        /// <param name="TheSettings">The <see cref="PVIISettings"/> to write.</param>
        /// <param name="TheMainWindow">The <see cref="MainWindow"/> for this application.</param>
        /// <param name="TheOutputFilePath">The user provided output file path if provided; otherwise null.</param>
        private void Write(String[] TheSortedFilePaths, PVIISettings TheSettings,
            MainWindow TheMainWindow, out String TheOutputFilePath, ProgressReporter Report)
        {
            IECYDataStorage OutputStorage;
            FileBase[] Files = null;
            IECDataSource DataSource = null;
            DialogResult Result = DialogResult.None;

            try
            {
                // User choices come first, so cancelling there throws before any full file is
                // opened.
                OutputStorage = GetUserChoices(TheSortedFilePaths, TheMainWindow, out TheOutputFilePath, Report);

                Files = OpenFiles(TheSortedFilePaths, false, Report);
                FileBase FirstFile = Files.First();

                DataSource = new IECMultipleFileDataSource(Files);
                DataSource.Storage.Set_IEC_Checked_Calculations(OutputStorage.Get_IEC_Checked_Calculations());
                DataSource.Storage.Set_IEC_FlagSettings(OutputStorage.Get_IEC_FlagSettings());
                new IECFunctions(DataSource);

                Report("Computing IEC quantities...");

                TheMainWindow.Invoke(new MethodInvoker(() =>
                {
                    using (IECProgressForm Form = new IECProgressForm())
                    {
                        Form.SetDataSource(DataSource);
                        Result = Form.ShowDialog();
                    }
                }));

                if (Result == DialogResult.OK)
                {
                    Report("Writing IEC only file...");

                    // FileMode.Create overwrites an existing file; it is opened only after the
                    // progress dialog returns OK.
                    using (FileStream TheOutputStream =
                        new FileStream(TheOutputFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    using (BinaryWriter TheOutputWriter = new BinaryWriter(TheOutputStream))
                    {
                        // Order matters: header, then IEC content, then settings, matching the
                        // layout readers expect.
                        WriteHeader(DataSource, (HeadersInfoTSQ)FirstFile.HeadersInfoBase, TheOutputWriter);
                        WriteIECContent(DataSource, TheOutputWriter);
                        WriteSettings(TheOutputWriter, TheSettings);
                    }
                }
                else
                {
                    Cancel();
                    CheckForCancel();
                }
            }
            finally
            {
                if (Files != null)
                {
                    CloseFiles(Files);
                }
            }
        }

        /// <summary>
        /// Creates an IONLY file based on the provided file paths which are expected to be files from a TSQ file set.
        /// </summary>
        /// <param name="TheSortedFilePaths">The file paths which are also the TSQ files in a TSQ file set sorted by start time in ascending order.</param>
        /// <param name="TheSettings">The <see cref="PVIISettings"/>.</param>
        /// <param name="TheMainWindow">The <see cref="MainWindow"/>.</param>
        /// <param name="TheOutputFilePath">Outputs the output file path after the user was prompted where they want to save the file.</param>
        /// <exception cref="IOException">If an issue occurs while writing to the output file, this exception is thrown.</exception>
        public void Create(String[] TheSortedFilePaths, PVIISettings TheSettings, MainWindow TheMainWindow,
            out String TheOutputFilePath, ProgressReporter Report)
        {
            TheOutputFilePath = null;

            try
            {
                // Reset on each call so the flag only describes this run.
                _PreviouslyCancelled = false;
                Write(TheSortedFilePaths, TheSettings, TheMainWindow, out TheOutputFilePath, Report);
            }
            catch (OperationCanceledException)
            {
                //Do nothing.
            }
        }

        /// <summary>
        /// Tells this operation to cancel.
        /// </summary>
        public void Cancel()
        {
            Cancelled = true;
        }

        private static string GetCustomMessage(string TheDescription, string TheDetails, string TheCompletion)
        {
            // Description, details and completion separated by blank lines.
            return TheDescription + Environment.NewLine + Environment.NewLine +
                TheDetails + Environment.NewLine + Environment.NewLine + TheCompletion;
        }
    }
}
