/*
 * Turns one or more selected TSE files into a single TSE file at a path the user picks, then opens
 * it. Run reads each input's start time and waveform flag and sorts the paths by start time. It
 * then asks for a save path on the UI thread. More than one path is concatenated, and a single
 * path is extracted. Both steps report progress through WorkProgress and poll OpenBackgroundWorker
 * for cancellation. Unless the work was cancelled, OpenFile loads the result into AppContext.File
 * and calls OpenFiles.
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
    public static class TSEOpenMultipleHelper
    {
        const String Extension = "TSE";

        /// <summary>
        /// Opens every selected file to read its start time and waveLength. AllHaveWaveforms turns
        /// false if any file has a waveLength of 0.
        /// </summary>
        static void GoThroughFiles(OpenFileDialog dlg, out List<string> TheSortedFilePaths, out Boolean AllHaveWaveforms)
        {
            var tTheFile = default(TSEFile);
            var tTheFiles = new List<TSEFile>();
            AllHaveWaveforms = true;

            foreach (var tTheFilePath in dlg.FileNames)
            {
                tTheFile = new TSEFile(tTheFilePath, true, null);
                if (tTheFile.HeadersInfo.waveLength == 0) { AllHaveWaveforms = false; }
                tTheFiles.Add(tTheFile);
            }

            // Sorts ascending by DataFileStartTime, so the output follows recording time rather
            // than the order picked in the dialog. List.Sort is not stable, so files with equal
            // start times may come out in either order.
            tTheFiles.Sort((L, R) => DateTime.Compare(L.HeadersInfo.DataFileStartTime, R.HeadersInfo.DataFileStartTime));
            TheSortedFilePaths = tTheFiles.Select(F => F.FullPath).ToList();

            // The files are closed only after sorting, because the comparer reads each file's
            // header.
            for (int i = 0; i < tTheFiles.Count; ++i)
            {
                tTheFile = tTheFiles[i];
                tTheFile.Close();
            }
        }

        /// <summary>
        /// Sets Mode to RMSAndWaveforms directly, with no dialog and no question about missing
        /// waveforms.
        /// </summary>
        static void GetDesiredMode(MainWindow MainWindow, OpenMultipleForm MainOpenMultipleForm, Boolean AllHaveWaveforms, out OpenMultipleMode Mode)
        {
            Mode = OpenMultipleMode.RMSAndWaveforms;
        }

        static void Concatenate(BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, List<string> SortedFilePaths, string SaveFilePath, Boolean WantWaveforms, PVIISettings Settings, out Boolean WasCancelled)
        {
            var tTheConcatenator = new TSEConcatenator(SortedFilePaths, SaveFilePath, WantWaveforms, Settings);

            // Percentage callback: 37.5 shows "Concatenating TSE files... 37.50%". It reports only
            // while the worker is busy, and passes a pending cancellation to the concatenator
            // through Cancel.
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

            // Read after Concatenate returns, so it covers a Cancel issued from inside the
            // callback.
            WasCancelled = tTheConcatenator.PreviouslyCancelled;
        }

        static void Extract(BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, List<string> SortedFilePaths, string SaveFilePath, Boolean WantWaveforms, PVIISettings Settings, out Boolean WasCancelled)
        {
            // Only the first path is used. Run calls this when the sorted list holds no more than
            // one path, and index 0 needs that list to be non-empty.
            var tTheExtractor = new TSEExtractor(SortedFilePaths[0],SaveFilePath,WantWaveforms,Settings);

            // Returns false once the worker has a pending cancellation, after calling Cancel on
            // the extractor.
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
            // Nothing is opened when no save path was chosen or the work was cancelled.
            if (TheSaveFilePath != null && !WasCancelled)
            {
                // The output is opened with a message callback that reports progress and returns
                // false once cancellation is pending.
                PowerView2.Framework.AppContext.File = new TSEFile(TheSaveFilePath, false, (string TheMessage) =>
                {
                    Boolean tContinue = true;
                    if (OpenBackgroundWorker.IsBusy)
                    {
                        WorkProgress.Report(TheMessage);
                        tContinue = !OpenBackgroundWorker.CancellationPending;
                    }
                    return tContinue;
                });
                // A cancellation that arrives while loading closes the file just set as
                // AppContext.File and throws, so OpenFiles does not run.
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
            // Save dialog for the TSE extension. After OK, DirectoryHelper records the chosen
            // folder for that extension.
            var SaveFileDialog = DirectoryHelper.GetSaveFileDialog(Extension, Extension);

            var IsIECOnly = false;

            GoThroughFiles(dlg, out var SortedFilePaths, out var AllHaveWaveforms);

            // IsIECOnly is fixed at false here and handed to the form before the mode is chosen.
            MainOpenMultipleForm.Supply(IsIECOnly);

            GetDesiredMode(MainWindow, MainOpenMultipleForm, AllHaveWaveforms, out var Mode);

            if (Mode != null)
            {
                // Check for Waveforms
                var WantWaveforms = false;
                // Only the "RMS + Waveforms" name is handled; any other mode name throws
                // NotSupportedException.
                switch (Mode.Name)
                {
                    case ("RMS + Waveforms"):
                        WantWaveforms = true;
                        break;

                    default:
                        throw new NotSupportedException(String.Format("The mode '{0}' is not supported.", Mode.Name));
                }

                var tSettings = new PVIISettings(true);
                String tSaveFilePath = null;
                // MainWindow.Invoke runs the dialog on the window's UI thread and waits for its
                // result. ReservedHelper shows the dialog again while the chosen drive has a
                // reserved volume label.
                if ((DialogResult)MainWindow.Invoke((Func<DialogResult>)(() => ReservedHelper.ShowDialog(SaveFileDialog))) == DialogResult.OK)
                {
                    // The folder is recorded and SourceFilePaths set only after OK. A cancelled
                    // dialog writes no file.
                    DirectoryHelper.AddSaveDir(Extension, System.IO.Path.GetDirectoryName(SaveFileDialog.FileName));
                    tSettings.SourceFilePaths = SortedFilePaths;
                    tSaveFilePath = SaveFileDialog.FileName;

                    Boolean tWasCancelled;
                    // Two or more paths are concatenated in start-time order; a single path is
                    // extracted on its own.
                    if (SortedFilePaths.Count > 1) Concatenate(OpenBackgroundWorker, WorkProgress, SortedFilePaths, tSaveFilePath, WantWaveforms, tSettings, out tWasCancelled);
                    else Extract(OpenBackgroundWorker, WorkProgress, SortedFilePaths, tSaveFilePath, WantWaveforms, tSettings, out tWasCancelled);
                    OpenFile(OpenBackgroundWorker, WorkProgress, OpenFiles, tSaveFilePath, tWasCancelled);
                }
            }
        }
    }
}
