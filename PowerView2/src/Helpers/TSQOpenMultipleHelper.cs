/*
 * Builds one TSQ output from several selected TSQ files, according to a mode picked in
 * MainOpenMultipleForm, then opens it. Run scans the inputs for missing waveforms, continuity and
 * IEC-only content, sorts them by start time and refuses IEC-only inputs. The chosen mode selects
 * one of four paths: an IEC-only creator, a summarizer, a concatenator for several files or an
 * extractor for one. Dialogs run on the UI thread through MainWindow.Invoke, and progress goes to
 * WorkProgress. Each callback polls OpenBackgroundWorker for cancellation. A cancelled output is
 * deleted; otherwise it becomes AppContext.File and OpenFiles is called.
 */
using PowerView2.Constants;
using PowerView2.Delegates;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.FileHelpers.Extractor;
using PowerView2.Files.FileHelpers.Summarizer;
using PowerView2.Files.IEC;
using PowerView2.Forms;
using PowerView2.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Helpers
{
    public static class TSQOpenMultipleHelper
    {
        public static void Run(MainWindow MainWindow, OpenFileDialog dlg, OpenMultipleForm MainOpenMultipleForm, BackgroundWorker OpenBackgroundWorker, ProgressForm WorkProgress, Action OpenFiles)
        {
            var tTheDialogResult = default(DialogResult);
            // Starts true and can only turn false, so a single file without waveforms clears it.
            Boolean tNewAllHaveWaveforms = true;
            Boolean tIsContinuous = false;
            Boolean tIsIECOnly = false;
            List<TSQFile> tTheFiles = new List<TSQFile>();
            List<String> tTheSortedFilePaths = new List<string>();
            OpenMultipleMode tMode = null;

            SaveFileDialog SaveFileDialog = DirectoryHelper.GetSaveFileDialog("TSQ", "TSQ");

            #region Go Through All Files

            foreach (String tFileName in dlg.FileNames)
            {
                // Each input is opened to read its header. The flags record whether any file lacks
                // waveforms (waveLength 0), is continuous or is IEC only.
                TSQFile tTheFile = new TSQFile(tFileName, true, DialogResult.None, null);

                if (tTheFile.HeadersInfo.waveLength == 0) { tNewAllHaveWaveforms = false; }
                if (tTheFile.IsContinuous()) { tIsContinuous = true; }
                if (tTheFile.IsIECOnly()) { tIsIECOnly = true; }

                tTheFiles.Add(tTheFile);
            }

            // Sorts ascending by start time so every later step gets the files in recording order;
            // equal times compare as 0.
            tTheFiles.Sort((FirstFile, SecondFile) =>
            {
                DateTime tFirstDateTime = FirstFile.HeadersInfoBase.DataFileStartTime;
                DateTime tSecondDateTime = SecondFile.HeadersInfoBase.DataFileStartTime;

                if (tFirstDateTime < tSecondDateTime) return -1;
                else if (tFirstDateTime > tSecondDateTime) return 1;
                else return 0;
            });

            tTheSortedFilePaths = tTheFiles.Select(File => File.FullPath).ToList();

            // The files are closed after sorting, because the comparer reads each file's header.
            // The IEC-only return below comes after this step, so it leaves no input open.
            foreach (TSQFile tTheFile in tTheFiles)
            {
                tTheFile.Close();
            }

            #endregion

            // A single IEC-only input is enough to stop the whole operation, with a message and no
            // output.
            if (tIsIECOnly)
            {
                MainWindow.Invoke((Func<String, String, MessageBoxButtons, MessageBoxIcon, DialogResult>)MessageBox.Show, "Multiple file open is not supported for IEC only files.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The continuity flag is handed to the form before the form is first shown.
            MainOpenMultipleForm.Supply(tIsContinuous);

            #region Retry Open Mulitiple Window Until "No Waveforms" Option is Chosen

            Boolean tGetModeAgain;

            // Shows the mode form again only when the user answers No to the waveform question.
            // Yes downgrades RMS + Waveforms to RMS, and a cancelled form ends the loop with a
            // non-OK result.
            do
            {
                tGetModeAgain = false;

                tTheDialogResult = (DialogResult)MainWindow.Invoke((Func<DialogResult>)MainOpenMultipleForm.ShowDialog);

                if (tTheDialogResult == DialogResult.OK)
                {
                    tMode = MainOpenMultipleForm.Mode;
                    // Stays None when no question is asked, so the loop ends for any other mode,
                    // or when every file has waveforms.
                    DialogResult wvf_question_result = DialogResult.None;

                    // Confirms mode (How Do You want to Open?)
                    if (tMode == OpenMultipleMode.RMSAndWaveforms)
                    {
                        if (tNewAllHaveWaveforms == false)
                        {
                            wvf_question_result = (DialogResult)MainWindow.Invoke((Func<String, String, MessageBoxButtons, MessageBoxIcon, DialogResult>)MessageBox.Show, "Not all files have waveforms.  Open files without waveforms?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (wvf_question_result == DialogResult.Yes)
                            {
                                // Change New Mode If to "RMS" open
                                tMode = OpenMultipleMode.RMS;
                            }
                        }
                    }

                    tGetModeAgain = wvf_question_result == DialogResult.No;
                }
            }
            // They Choose "No", retry opening multiple window.
            while (tGetModeAgain);

            #endregion

            #region Decide What Mode to Use

            // The result is non-OK here only when the mode form was cancelled, and then nothing is
            // written.
            if (tTheDialogResult == DialogResult.OK)
            {
                Boolean tIsIECOnlyHeaderGrabber;
                Boolean tIsRMSHeaderGrabber;
                Boolean tIsHeaderXSummary;
                Boolean tWantWaveforms;

                // Maps the mode name to four flags. IEC 61000-4-30 Only uses its own creator. The
                // two summary modes use the summarizer, and only the transient one sets
                // tIsHeaderXSummary. RMS and RMS + Waveforms differ only in tWantWaveforms.
                // Unknown names throw.
                switch (tMode.Name)
                {
                    case ("IEC 61000-4-30 Only"):
                        tIsIECOnlyHeaderGrabber = true;
                        tIsRMSHeaderGrabber = false;
                        tIsHeaderXSummary = false;
                        tWantWaveforms = false;
                        break;

                    case ("RMS Summary"):
                        tIsIECOnlyHeaderGrabber = false;
                        tIsRMSHeaderGrabber = true;
                        tIsHeaderXSummary = false;
                        tWantWaveforms = false;
                        break;

                    case ("RMS + Transient Summary"):
                        tIsIECOnlyHeaderGrabber = false;
                        tIsRMSHeaderGrabber = true;
                        tIsHeaderXSummary = true;
                        tWantWaveforms = false;
                        break;

                    case ("RMS"):
                        tIsIECOnlyHeaderGrabber = false;
                        tIsRMSHeaderGrabber = false;
                        tIsHeaderXSummary = false;
                        tWantWaveforms = false;
                        break;

                    case ("RMS + Waveforms"):
                        tIsIECOnlyHeaderGrabber = false;
                        tIsRMSHeaderGrabber = false;
                        tIsHeaderXSummary = false;
                        tWantWaveforms = true;
                        break;

                    default:
                        throw new NotSupportedException(String.Format("Mode '{0}' is not supported.", tMode.Name));
                }

                Boolean tWasCancelled = false;

                var tSettings = new PVIISettings(true);
                String tSaveFilePath = null;

                // The IEC-only creator receives MainWindow and sets tSaveFilePath through its out
                // parameter, so this path shows no SaveFileDialog here.
                if (tIsIECOnlyHeaderGrabber)
                {
                    IECOnlyCreator tIECOnlyCreator = new IECOnlyCreator();
                    tIECOnlyCreator.Create(tTheSortedFilePaths.ToArray(), tSettings, MainWindow, out tSaveFilePath, Message =>
                    {
                        // Same pattern as the callbacks below: report only while the worker is
                        // busy, and on a pending cancellation call Cancel and return false so the
                        // worker stops.
                        Boolean tContinue = true;
                        if (OpenBackgroundWorker.IsBusy)
                        {
                            WorkProgress.Report(Message);
                            tContinue = !OpenBackgroundWorker.CancellationPending;
                            if (!tContinue) tIECOnlyCreator.Cancel();
                        }
                        return tContinue;
                    });
                    tWasCancelled = tIECOnlyCreator.PreviouslyCancelled;
                }
                else if ((DialogResult)MainWindow.Invoke((Func<DialogResult>)(() => ReservedHelper.ShowDialog(SaveFileDialog))) == DialogResult.OK)
                {
                    // The folder is recorded and SourceFilePaths set only after OK. A cancelled
                    // save dialog leaves tSaveFilePath null, so the final block does nothing.
                    DirectoryHelper.AddSaveDir("TSQ", System.IO.Path.GetDirectoryName(SaveFileDialog.FileName));
                    tSettings.SourceFilePaths = tTheSortedFilePaths;
                    tSaveFilePath = SaveFileDialog.FileName;

                    // The summary modes pass every sorted file to the summarizer whatever the
                    // count; only the RMS and RMS + Waveforms modes branch on the count.
                    if (tIsRMSHeaderGrabber)
                    {
                        FileSummarizer tFileSummarizer = new FileSummarizer();
                        tFileSummarizer.Summarize(tTheSortedFilePaths.ToArray(), SaveFileDialog.FileName, tIsHeaderXSummary, tSettings, Message =>
                        {
                            Boolean tContinue = true;
                            if (OpenBackgroundWorker.IsBusy)
                            {
                                WorkProgress.Report(Message);
                                tContinue = !OpenBackgroundWorker.CancellationPending;
                                if (!tContinue) tFileSummarizer.Cancel();
                            }
                            return tContinue;
                        });

                        tWasCancelled = tFileSummarizer.PreviouslyCancelled;
                    }
                    else if (tTheSortedFilePaths.Count > 1)
                    {
                        // With two or more files the concatenator gets two callbacks: one for text
                        // messages, and one for a percentage. A value of 12.5 is shown as
                        // "Concatenating TSQ files... 12.50%".
                        FileConcatenator tFileConcatenator = new FileConcatenator(tTheSortedFilePaths, SaveFileDialog.FileName, tWantWaveforms, tSettings);
                        tFileConcatenator.Concatenate(TheMessage =>
                        {
                            var tContinue = true;
                            if (OpenBackgroundWorker.IsBusy)
                            {
                                WorkProgress.Report(TheMessage);
                                tContinue = !OpenBackgroundWorker.CancellationPending;
                                if (!tContinue) tFileConcatenator.Cancel();
                            }
                            return tContinue;
                        }, progress =>
                        {
                            if (OpenBackgroundWorker.IsBusy)
                            {
                                WorkProgress.Report(String.Format("{0} {1:0.00}%", "Concatenating TSQ files...", progress));

                                if (OpenBackgroundWorker.CancellationPending)
                                    tFileConcatenator.Cancel();
                            }
                        });

                        // This path reads WasCancelled, while the other three paths read
                        // PreviouslyCancelled.
                        tWasCancelled = tFileConcatenator.WasCancelled;
                    }
                    else
                    {
                        FileExtractor tFileExtractor = new FileExtractor();
                        // With a single sorted path, First() is that file.
                        tFileExtractor.Extract(tTheSortedFilePaths.First(), SaveFileDialog.FileName, tWantWaveforms, tSettings, Message =>
                        {
                            Boolean tContinue = true;
                            if (OpenBackgroundWorker.IsBusy)
                            {
                                WorkProgress.Report(Message);
                                tContinue = !OpenBackgroundWorker.CancellationPending;
                                if (!tContinue) tFileExtractor.Cancel();
                            }
                            return tContinue;
                        });

                        tWasCancelled = tFileExtractor.PreviouslyCancelled;
                    }
                }

                // tSaveFilePath is null when the save dialog was cancelled, or when the IEC-only
                // creator leaves it unset.
                if (tSaveFilePath != null)
                {
                    if (!tWasCancelled)
                    {
                        // The message callback returns false once cancellation is pending, so
                        // loading can stop early.
                        PowerView2.Framework.AppContext.File = new TSQFile(tSaveFilePath, false, DialogResult.None, TheMessage =>
                        {
                            Boolean tContinue = true;
                            if (OpenBackgroundWorker.IsBusy)
                            {
                                WorkProgress.Report(TheMessage);
                                tContinue = !OpenBackgroundWorker.CancellationPending;
                            }
                            return tContinue;
                        });
                        // A cancellation during loading closes the file just set as
                        // AppContext.File and throws OperationCanceledException before OpenFiles
                        // runs.
                        if (OpenBackgroundWorker.CancellationPending)
                        {
                            PowerView2.Framework.AppContext.File.Close();
                            throw new OperationCanceledException();
                        }
                        OpenFiles();
                    }
                    else // if it was cancelled, delete the file
                    {
                        // A cancelled build removes its output. File.Delete does nothing if the
                        // file does not exist.
                        System.IO.File.Delete(tSaveFilePath);
                    }
                }
            }

            #endregion
        }
    }
}
