/*
 * Turns one or more selected TSS files into a single TSS file and opens it. GoThroughFiles reads
 * each input's start time and waveform flag. GetDesiredMode then shows MainOpenMultipleForm until
 * a usable mode is chosen or the form is cancelled. After a save path is chosen on the UI thread,
 * more than one path is concatenated and a single path is extracted, both polling
 * OpenBackgroundWorker for cancellation. Unless the work was cancelled, OpenFile loads the result
 * into AppContext.File and calls OpenFiles.
 */
using PowerView2.Constants;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Forms;
using PowerView2.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    public static class TSSOpenMultipleHelper
    {
        const string Extension = "TSS";

        /// <summary>
        /// Opens each selected file to read its header. AllHaveWaveforms becomes false if any file
        /// has a waveLength of 0.
        /// </summary>
        static void GoThroughFiles(OpenFileDialog dlg, out List<string> TheSortedFilePaths, out Boolean AllHaveWaveforms)
        {
            var tTheFile = default(TSSFile);
            var tTheFiles = new List<TSSFile>();
            AllHaveWaveforms = true;
            
            foreach (var tTheFilePath in dlg.FileNames)
            {
                tTheFile = new TSSFile(tTheFilePath, true, null);
                if (tTheFile.HeadersInfo.waveLength == 0) { AllHaveWaveforms = false; }
                tTheFiles.Add(tTheFile);
            }

            // Sorts ascending by DataFileStartTime, so concatenation follows recording time rather
            // than selection order. List.Sort may place files with equal times in either order.
            tTheFiles.Sort((L, R) => DateTime.Compare(L.HeadersInfo.DataFileStartTime, R.HeadersInfo.DataFileStartTime));
            TheSortedFilePaths = tTheFiles.Select(F => F.FullPath).ToList();

            // The files are closed after sorting, because the comparer reads their headers.
            for (int i = 0; i < tTheFiles.Count; ++i)
            {
                tTheFile = tTheFiles[i];
                tTheFile.Close();
            }
        }

        /// <summary>
        /// Shows the mode form until the choice is settled. If RMS + Waveforms is chosen while some
        /// file lacks waveforms, Yes switches the mode to RMS and No reopens the form. A cancelled
        /// form leaves Mode null, and Run then stops.
        /// </summary>
        static void GetDesiredMode(MainWindow MainWindow, OpenMultipleForm MainOpenMultipleForm, Boolean AllHaveWaveforms, out OpenMultipleMode Mode)
        {
            var tDialogResult = default(DialogResult);
            Boolean tGetModeAgain;

            do
            {
                tGetModeAgain = false;
                // Reset on each pass, so a cancel after a No answer does not leave the earlier
                // mode in place.
                Mode = null;
                tDialogResult = (DialogResult)MainWindow.Invoke((Func<DialogResult>)MainOpenMultipleForm.ShowDialog);

                if (tDialogResult == DialogResult.OK)
                {
                    Mode = MainOpenMultipleForm.Mode;
                    // Reset so that only a No to the waveform question repeats the loop, not the
                    // OK just read.
                    tDialogResult = DialogResult.None;

                    if (Mode == OpenMultipleMode.RMSAndWaveforms)
                    {
                        if (AllHaveWaveforms == false)
                        {
                            tDialogResult = (DialogResult)MainWindow.Invoke((Func<String, String, MessageBoxButtons, MessageBoxIcon, DialogResult>)MessageBox.Show, "Not all files have waveforms.  Open files without waveforms?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (tDialogResult == DialogResult.Yes)
                            {
                                Mode = OpenMultipleMode.RMS;
                            }
                        }
                    }

                    tGetModeAgain = tDialogResult == DialogResult.No;
                }
            }
            while (tGetModeAgain);
        }

        static void Concatenate(BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, List<string> SortedFilePaths, string SaveFilePath, Boolean WantWaveforms, PVIISettings Settings, out Boolean WasCancelled)
        {
            var tTheConcatenator = new TSSConcatenator(SortedFilePaths, SaveFilePath, WantWaveforms, Settings);

            // Percentage callback: 37.5 shows "Concatenating TSS files... 37.50%". It reports only
            // while the worker is busy, and passes a pending cancellation to Cancel.
            void tReport(double ThePercentage)
            {
                if (OpenBackgroundWorker.IsBusy)
                {
                    WorkProgress.Report(String.Format("Concatenating {0} files... {1:0.00}%", Extension, ThePercentage));

                    if (OpenBackgroundWorker.CancellationPending)
                        tTheConcatenator.Cancel();
                }
            }

            tTheConcatenator.Concatenate(tReport);

            WasCancelled = tTheConcatenator.PreviouslyCancelled;
        }

        static void Extract(BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, List<string> SortedFilePaths, string SaveFilePath, Boolean WantWaveforms, PVIISettings Settings, out Boolean WasCancelled)
        {
            // Only the first path is used. Run calls this when the sorted list holds no more than
            // one path, and index 0 needs that list to be non-empty.
            var tTheExtractor = new TSSExtractor(SortedFilePaths[0], SaveFilePath, WantWaveforms, Settings);

            // Returns false once cancellation is pending, after calling Cancel on the extractor.
            Boolean tFunction(String TheMessage)
            {
                var tContinue = true;

                if (OpenBackgroundWorker.IsBusy)
                {
                    WorkProgress.Report(TheMessage);

                    tContinue = !OpenBackgroundWorker.CancellationPending;
                    if (!tContinue) tTheExtractor.Cancel();
                }

                return tContinue;
            }

            tTheExtractor.Extract(tFunction);

            WasCancelled = tTheExtractor.PreviouslyCancelled;
        }

        static void OpenFile(BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, Action OpenFiles, string TheSaveFilePath, Boolean WasCancelled)
        {
            // Skipped when no save path exists or the work was cancelled.
            if (TheSaveFilePath != null && !WasCancelled)
            {
                PowerView2.Framework.AppContext.File = new TSSFile(TheSaveFilePath, false, (string TheMessage) =>
                {
                    Boolean tContinue = true;
                    if (OpenBackgroundWorker.IsBusy)
                    {
                        WorkProgress.Report(TheMessage);
                        tContinue = !OpenBackgroundWorker.CancellationPending;
                    }
                    return tContinue;
                });
                // A cancellation during loading closes the file just set as AppContext.File and
                // throws OperationCanceledException, so OpenFiles does not run.
                if (OpenBackgroundWorker.CancellationPending)
                {
                    PowerView2.Framework.AppContext.File.Close();
                    throw new OperationCanceledException();
                }
                OpenFiles();
            }
        }

        public static void Run(MainWindow MainWindow, OpenFileDialog dlg, OpenMultipleForm MainOpenMultipleForm, BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, Action OpenFiles)
        {
            var SaveFileDialog = DirectoryHelper.GetSaveFileDialog(Extension, Extension);

            var IsIECOnly = false;

            GoThroughFiles(dlg, out var SortedFilePaths, out var AllHaveWaveforms);

            MainOpenMultipleForm.Supply(IsIECOnly);

            GetDesiredMode(MainWindow, MainOpenMultipleForm, AllHaveWaveforms, out var Mode);

            // Mode is null only when the mode form was cancelled.
            if (Mode != null)
            {
                // Check for Waveforms
                var WantWaveforms = false;
                // Only RMS and RMS + Waveforms are accepted; any other mode name throws
                // NotSupportedException.
                switch (Mode.Name)
                {
                    case ("RMS"):
                        WantWaveforms = false;
                        break;

                    case ("RMS + Waveforms"):
                        WantWaveforms = true;
                        break;

                    default:
                        throw new NotSupportedException(String.Format("The mode '{0}' is not supported.", Mode.Name));
                }

                var tSettings = new PVIISettings(true);
                String tSaveFilePath = null;
                // Invoke runs ReservedHelper's dialog on the window's UI thread and waits for its
                // result. The dialog is shown again while the chosen drive has a reserved volume
                // label.
                if ((DialogResult)MainWindow.Invoke((Func<DialogResult>)(() => ReservedHelper.ShowDialog(SaveFileDialog))) == DialogResult.OK)
                {
                    DirectoryHelper.AddSaveDir(Extension, System.IO.Path.GetDirectoryName(SaveFileDialog.FileName));
                    tSettings.SourceFilePaths = SortedFilePaths;
                    tSaveFilePath = SaveFileDialog.FileName;

                    Boolean tWasCancelled;
                    // Two or more paths are concatenated in start-time order; a single path is
                    // extracted.
                    if (SortedFilePaths.Count > 1) Concatenate(OpenBackgroundWorker, WorkProgress, SortedFilePaths, tSaveFilePath, WantWaveforms, tSettings, out tWasCancelled);
                    else Extract(OpenBackgroundWorker, WorkProgress, SortedFilePaths, tSaveFilePath, WantWaveforms, tSettings, out tWasCancelled);
                    OpenFile(OpenBackgroundWorker, WorkProgress, OpenFiles, tSaveFilePath, tWasCancelled);
                }
            }
        }
    }
}
