/*
 * Handles the main window's file lifecycle and tab creation. It decides whether unsaved layout
 * changes warrant a prompt, closes the open file and rebuilds the initial tabs, saves all or part
 * of a file through a compressor, and creates graph and instrument tabs. GetSettings is shared by
 * the close and save paths: it snapshots every tab into a PVIISettings, which
 * AreSufficientlyDifferent compares with the settings stored in the file and SaveSegment hands to
 * the compressor. IsSaving is set by SaveSegment and cleared when that save ends, is cancelled or
 * gets no path, and AskWhetherToClose pumps messages until it clears. Instrument and network tabs
 * go in before the last page of graphTab, mostly from connection callbacks marshalled to the UI
 * thread, while new trend and IEC tabs take their numbers and positions from GetTabTypeCounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PowerView2.Elements;
using PowerView2.Events;
using PowerView2.Extensions;
using PowerView2.FileHelpers;
using PowerView2.Files;
using PowerView2.Forms;
using PowerView2.Forms.IEC;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Interfaces;
using PowerView2.Tabs;
using PowerView2.Tabs.Bluetooth;
using PowerView2.Tabs.CWEvents;
using PowerView2.Tabs.INET;
using PowerView2.Properties;
using PowerView2.Settings;

using PQProFramework.Bluetooth;
using PQProFramework.Data.Info;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Elements;
using PQProFramework.Elements.EP.Transmitter;
using PQProFramework.Elements.EP.Transmitter.Window;
using PQProFramework.Extensions;
using PQProFramework.Forms.WiFi;
using PQProFramework.Helpers;

namespace PowerView2 {
    public partial class MainWindow : Form, ITranslatable {


        /// <summary>
        /// Reports whether the settings built from the current tabs differ from those stored with
        /// the file enough to warrant a save prompt. Any DifferentException raised inside the try,
        /// whether thrown here or by ThrowIfDifferent, ends the comparison at once and makes the
        /// result true. Finishing the loop means no difference was found.
        /// </summary>
        private bool AreSufficientlyDifferent(PVIISettings ThePrevious, PVIISettings TheLatest) {
            try {
                // A file without stored settings is compared with DefaultSettings, so an unchanged
                // default layout does not count as a change.
                if (ThePrevious == null || ThePrevious.TabSettings == null) {
                    ThePrevious = DefaultSettings;
                }
                
                // Tab lists are matched by position. A different count, or a different concrete
                // type or name at any index, is a difference before any contents are checked.
                if (ThePrevious.TabSettings.Count != TheLatest.TabSettings.Count) {
                    throw new Exceptions.DifferentException();
                }

                for (int i = 0; i < ThePrevious.TabSettings.Count; ++i) {
                    TabSettings TabPrevious = ThePrevious.TabSettings[i];
                    TabSettings TabLatest = TheLatest.TabSettings[i];
                    if (TabPrevious.GetType() != TabLatest.GetType() || TabPrevious.TabName != TabLatest.TabName) {
                        throw new Exceptions.DifferentException();
                    }

                    // The type check above proved both tabs have the same runtime type, so each
                    // Latest cast below is non-null exactly when its Previous counterpart is.
                    RMSTabSettings Previous_RMSTabSettings = TabPrevious as RMSTabSettings;
                    WaveTabSettings Previous_WaveTabSettings = TabPrevious as WaveTabSettings;
                    EventTabSettings Previous_EventTabSettings = TabPrevious as EventTabSettings;
                    CWEventTabSettings Previous_CWEventTabSettings = TabPrevious as CWEventTabSettings;
                    VectorTabSettings Previous_VectorTabSettings = TabPrevious as VectorTabSettings;
					IECTabSettings Previous_IECTabSettings = TabPrevious as IECTabSettings;

                    RMSTabSettings Latest_RMSTabSettings = TabLatest as RMSTabSettings;
                    WaveTabSettings Latest_WaveTabSettings = TabLatest as WaveTabSettings;
                    EventTabSettings Latest_EventTabSettings = TabLatest as EventTabSettings;
                    CWEventTabSettings Latest_CWEventTabSettings = TabLatest as CWEventTabSettings;
					IECTabSettings Latest_IECTabSettings = TabLatest as IECTabSettings;

						if (Previous_RMSTabSettings != null) {
                            ThrowIfDifferent(Previous_RMSTabSettings.DataBoxes, Latest_RMSTabSettings.DataBoxes);
                            ThrowIfDifferent(Previous_RMSTabSettings.Bubbles, Latest_RMSTabSettings.Bubbles);
                            ThrowIfDifferent(Previous_RMSTabSettings.DeltaTimeOrganizerState, Latest_RMSTabSettings.DeltaTimeOrganizerState);
						}

						// The extra null checks leave event and CW event settings to their own
						// blocks below, which compare more fields than this one.
						if (Previous_WaveTabSettings != null && Previous_EventTabSettings == null && Previous_CWEventTabSettings == null) {
                            ThrowIfDifferent(Previous_WaveTabSettings.WaveDataBoxes, Latest_WaveTabSettings.WaveDataBoxes);
                            ThrowIfDifferent(Previous_WaveTabSettings.WaveBubbles, Latest_WaveTabSettings.WaveBubbles);
                            ThrowIfDifferent(Previous_WaveTabSettings.WaveDeltaTimeOrganizerStates, Latest_WaveTabSettings.WaveDeltaTimeOrganizerStates);
						}

						// Event settings carry both wave and RMS sets of data boxes, bubbles and
						// delta-time states, and all six must match.
						if (Previous_EventTabSettings != null) {
                            ThrowIfDifferent(Previous_EventTabSettings.WaveDataBoxes,            Latest_EventTabSettings.WaveDataBoxes);
                            ThrowIfDifferent(Previous_EventTabSettings.WaveBubbles,              Latest_EventTabSettings.WaveBubbles);
                            ThrowIfDifferent(Previous_EventTabSettings.WaveDeltaTimeOrganizerStates,          Latest_EventTabSettings.WaveDeltaTimeOrganizerStates);
                            ThrowIfDifferent(Previous_EventTabSettings.RMSDataBoxes,             Latest_EventTabSettings.RMSDataBoxes);
                            ThrowIfDifferent(Previous_EventTabSettings.RMSBubbles,               Latest_EventTabSettings.RMSBubbles);
                            ThrowIfDifferent(Previous_EventTabSettings.RMSDeltaTimeOrganizerStates,           Latest_EventTabSettings.RMSDeltaTimeOrganizerStates);
						}

						if (Previous_CWEventTabSettings != null) {
                            ThrowIfDifferent(Previous_CWEventTabSettings.WaveDataBoxes, Latest_CWEventTabSettings.WaveDataBoxes);
                            ThrowIfDifferent(Previous_CWEventTabSettings.WaveBubbles, Latest_CWEventTabSettings.WaveBubbles);
                            ThrowIfDifferent(Previous_CWEventTabSettings.WaveDeltaTimeOrganizerStates, Latest_CWEventTabSettings.WaveDeltaTimeOrganizerStates);
						}

						if (Previous_IECTabSettings != null) {
                            ThrowIfDifferent(Previous_IECTabSettings.DataBoxes, Latest_IECTabSettings.DataBoxes);
                            ThrowIfDifferent(Previous_IECTabSettings.Bubbles, Latest_IECTabSettings.Bubbles);
                            ThrowIfDifferent(Previous_IECTabSettings.DeltaTimeOrganizerState, Latest_IECTabSettings.DeltaTimeOrganizerState);
						}
					}
				} catch (Exceptions.DifferentException) {
					return true;
				}
			return false;
		}
		/// <summary>
		/// Returns false only when the user picks Cancel on the save prompt. With no file open, or
		/// when the layout is unchanged, it returns true without asking.
		/// </summary>
		private bool AskWhetherToClose() {
			DialogResult CloseDialog = DialogResult.None;

			FileBase file = AppContext.File;

			if (file != null) {
				int sourceNumRecord = file.GetNumRecord();
				DateTime sourceStart = file.GetStartTime().Time;
				DateTime sourceEnd = file.GetEndTime().Time;
				double sourceInterval = file.GetInterval();
				bool sourceIsIEC = file.IsIECOnly();
				bool sourceHasRMS = true;

				bool sourceHasWave = AppContext.File.HasWaveData() && AppContext.File.IsContinuous();

				// IEC content counts as needed for IEC-only files or for files with continuous
				// waveform data, the same rule SaveSegment applies to a whole-file save.
				bool sourceNeedToWriteIECContent = file.IsIECOnly() || (sourceHasRMS && sourceHasWave);

				// Settings as last stored with the file, the baseline for the comparison below.
				PVIISettings sourceSettings = file.ReadPVIISettings(false);
				// The snapshot mirrors a whole-file save: records from 0 to the file's record
				// count, the file's full time span, no manual X scaling, and true passed as the
				// entire-range flag so trend storage is included.
				PVIISettings newSettings = GetSettings(0, sourceNumRecord, sourceStart.ToDaysOffset(), sourceEnd.ToDaysOffset(), sourceInterval, false, sourceIsIEC, sourceHasRMS, sourceNeedToWriteIECContent);

				if (AreSufficientlyDifferent(sourceSettings, newSettings)) {
					// The third button, Cancel, is the default, so pressing Enter neither saves
					// nor closes.
					CloseDialog = MessageBox.Show("Save file before closing?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                	if (CloseDialog == DialogResult.Yes) {
                    	// Yes runs the Save As menu command. The loop after it pumps window
                    	// messages until IsSaving drops, so the file is not closed while a save
                    	// started by that command is still writing it.
                    	saveAsToolStripMenuItem.PerformClick();

						while (IsSaving) Application.DoEvents();
					}
				}
			}

			// Both Yes and No allow the close, and so does None, the value kept when no prompt was
			// shown.
			return CloseDialog != DialogResult.Cancel;
			}
		/// <summary>
		/// Resets the window to its empty state. Graph tabs and the IEC settings form are detached
		/// from the data first, then the file is closed and cleared, and the initial tabs are
		/// rebuilt.
		/// </summary>
		private void CloseFile() {
            graphTab.TabPages.Remove(newTabPage);
            ClearGraphTabs();
            MainIECSettingsForm.Disable_Checkbox_Settings();
            MainIECSettingsForm.SetDataSource(null);
			if (AppContext.File != null) {
                AppContext.File.Close();
                AppContext.File = null;
            }
			
			Text = "PV II";
			CreateInitialTabs();
            FileIsOpen=false;
            UpdateGraphMenuState();
		}
		/// <summary>
		/// Closes the file only when AskWhetherToClose allows it, and returns that same answer, so
		/// false means the file is still open.
		/// </summary>
		private bool CloseFileWithPrompt() {
			bool Success = AskWhetherToClose();
            if (Success) {
                CloseFile();
            }

			return Success;
		}

        /// <summary>
        /// Always removes index 0 until myTabs is empty, which avoids changing the list while
        /// enumerating it. Each tab leaves graphTab and myTabs before it is disposed.
        /// </summary>
        private void ClearGraphTabs()
        {
            while(myTabs.Count>0)
            {
                MyTab tab = (MyTab)myTabs[0];
                graphTab.TabPages.Remove((TabPage)tab);
                myTabs.Remove(tab);
                tab.Dispose();
                tab = null;
            }
        }
        /// <summary>
        /// Counts graph tabs by kind for numbering and placing new tabs. Each tab is counted at
        /// most once, by the first type test it passes in this order. Event and CW event tabs count
        /// only when their event type is Spike, Inrush or Sag, and tabs matching no test are not
        /// counted.
        /// </summary>
        private TabTypeCounts GetTabTypeCounts() {
            TabTypeCounts counts;
            // The chained assignment gives the struct local its values before it is read, since it
            // is declared without new.
            counts.NumTrend = counts.NumWave = counts.NumRush = counts.NumSag = counts.NumSpike = counts.NumVector = counts.NumHarm = counts.NumCalculated = counts.NumIEC = 0;
            foreach (MyTab tab in myTabs) {
                if (tab is RMSTab) {
                    counts.NumTrend++;
                } else if (tab is IECTab) {
                    counts.NumIEC++;
                } else if (tab is WaveTab) {
                    counts.NumWave++;
                } else if (tab is VectorTab) {
                    counts.NumVector++;
                } else if (tab is Harm3DTab) {
                    counts.NumHarm++;
                } else if (tab is EventTab) {
                    if ((tab as EventTab).GetEventType() == EventType.Spike) counts.NumSpike++;
                    else if ((tab as EventTab).GetEventType() == EventType.Inrush) counts.NumRush++;
                    else if ((tab as EventTab).GetEventType() == EventType.Sag) counts.NumSag++;
                } else if (tab is CWEventTab) {
                    if ((tab as CWEventTab).GetEventType() == EventType.Spike) counts.NumSpike++;
                    else if ((tab as CWEventTab).GetEventType() == EventType.Inrush) counts.NumRush++;
                    else if ((tab as CWEventTab).GetEventType() == EventType.Sag) counts.NumSag++;
                } else if (tab is CalculatedEventsTab) {
                    counts.NumCalculated++;
                }
            }
            return counts;
        }
        /// <summary>
        /// Inserts the page into graphTab at the given position without touching myTabs. With
        /// select set, the new page becomes the selected one.
        /// </summary>
        private void InsertTab(MyTab mt, int index, bool select) {
            graphTab.TabPages.Insert(index, mt);
            if (select) {
                graphTab.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Estimates remaining time by linear extrapolation. Elapsed seconds divided by the
        /// completed fraction give the projected total, and subtracting elapsed gives what remains.
        /// For example, 30 s elapsed at 25 of 100 gives 30 / 0.25 − 30 = 90 s, shown as 1m 30s.
        /// </summary>
        private void UpdateProgressTimeLeft() {
            double sLeft = (DateTime.Now - processStart).TotalSeconds;
            // Math.Max(1, value) keeps a zero progress value from dividing by zero; at that point
            // the estimate treats one step as done.
            int timeLeft = (int)(sLeft / (Math.Max(1, progressBar.Value) / (double)progressBar.Maximum) - sLeft);
            if (timeLeft < 1) timeLeft = 1; // round up
            // From 60 seconds up, the value is split into whole minutes and leftover seconds;
            // below that, only seconds are shown.
            if (timeLeft >= 60)
                timeRemaining.Text = Properties.Resources.TimeRemaining + (timeLeft / 60).ToString("0") + "m " + (timeLeft % 60).ToString("0") + "s";
            else
                timeRemaining.Text = Properties.Resources.TimeRemaining + timeLeft.ToString("0") + "s";
        }
        /// <summary>
        /// Builds a settings snapshot of the open file and every tab in myTabs for numRecord
        /// records starting at startRecord. Each tab receives startRecord + numRecord as the end of
        /// its range. start and end are day offsets, converted back to dates for event tabs. The
        /// result serves both the unsaved-change check and the content SaveSegment writes.
        /// </summary>
        private PVIISettings GetSettings(int startRecord, int numRecord, double start, double end, double interval, bool manXScale, bool wantIECOnly, bool IsEntireRange, bool NeedToWriteIECContent) {
            var File = AppContext.File;
            var lyst = myTabs;
            var result = new PVIISettings(true);
            
            result.m_AxisMinMaxes = File.m_AxisMinMaxes;
            result.SourceFilePaths = File.SourceFilePaths != null ? File.SourceFilePaths.ToList() : null;
            result.FileSettings = File.GetFileSettings();
            // Trend storage is carried only for a whole-file snapshot; a partial segment gets
            // null.
            result.TrendStorage = IsEntireRange ? File.TrendStorage : null;
            result.TabSettings = new List<TabSettings>();

            foreach (var tab in lyst) {
                 RMSTab rms_tab = tab as RMSTab;
				 WaveTab wave_tab = tab as WaveTab;
				 EventTab event_tab = tab as EventTab;
				 CWEventTab cw_event_tab = tab as CWEventTab;
				 CalculatedEventsTab calculated_event_tab = tab as CalculatedEventsTab;
				 VectorTab vector_tab = tab as VectorTab;
				 IECTab iec_tab = tab as IECTab;

				// When IEC content is needed and an IEC-only result is wanted, all non-IEC tabs
				// are left out and IEC tabs use the reduced map. Otherwise every recognised tab
				// type contributes, and a tab passing more than one cast adds an entry for each.
				// Tabs of other kinds add nothing.
				if (!(NeedToWriteIECContent && wantIECOnly)) {
                    if (rms_tab != null) {
                        // With manual X scaling, the tab's own current X range ([0] start, [1]
                        // end) replaces the requested start and end. The same rule applies to IEC
                        // tabs below.
                        var rms = rms_tab.GetSettings(startRecord, startRecord + numRecord, manXScale ? tab.getXScaling()[0] : start, manXScale ? tab.getXScaling()[1] : end);
                        result.TabSettings.Add(rms);
                    }
                    if (wave_tab != null) {
                        var wave = wave_tab.GetSettings(startRecord, startRecord + numRecord);
                        result.TabSettings.Add(wave);
                    }
                    if (event_tab != null) {
                        var eventt = event_tab.GetSettings(startRecord, startRecord + numRecord, start.FromDaysOffset(), end.FromDaysOffset(), interval);
                            result.TabSettings.Add(eventt);
                    }
                    if (cw_event_tab != null) {
                        var eventtx = cw_event_tab.GetSettings(startRecord, startRecord + numRecord, start.FromDaysOffset(), end.FromDaysOffset(), interval);
                            result.TabSettings.Add(eventtx);
                    }
                    if (calculated_event_tab != null) {
                        var eventx = calculated_event_tab.GetSettings(startRecord, startRecord + numRecord, start.FromDaysOffset(), end.FromDaysOffset(), interval);
                            result.TabSettings.Add(eventx);
                    }
                    if (vector_tab != null) {
                        var vector = vector_tab.GetSettings();
                        result.TabSettings.Add(vector);
                    }
                }
                if (iec_tab != null) {
					var map_type = IECTab.MapType.Regular;
					if (NeedToWriteIECContent && wantIECOnly) {
						map_type = IECTab.MapType.Reduced;
					}
                    var iec = iec_tab.GetSettings(startRecord, startRecord + numRecord, manXScale ? tab.getXScaling()[0] : start, manXScale ? tab.getXScaling()[1] : end, map_type);
                    result.TabSettings.Add(iec);
                }
            }
            return result;
        }
        /// <summary>
        /// Writes records startRecord to startRecord + numRecord of the open file to a new or
        /// overwritten file through a cancellable compression task. With becomeNewFile the open
        /// file object is pointed at the result; otherwise the file is closed and the result opened
        /// afresh. IsSaving stays true from here until the save ends, is cancelled, or no path is
        /// chosen.
        /// </summary>
        private void SaveSegment(int startRecord, int numRecord, double start, double end, double interval, bool manXScale, bool becomeNewFile, bool wantIECOnly = false) {
            FileBase File = AppContext.File;
            bool cancel = false;
            FileType type = File.GetFileType();
            string filePath = "";
            IsSaving = true;

            // If it's an IEC file, they always need the relevant content.
            if (File.IsIECOnly()) {
                wantIECOnly = true;
            }

            // Overwriting a path that ReservedHelper rejects is refused: the message is shown and
            // the method falls back to asking for a new path.
            if (overwriteCurrent && ReservedHelper.IsIllegal(File.FullPath)) {
			    ReservedHelper.ShowIllegalMessage();
			    overwriteCurrent = false;
			}

            if (!overwriteCurrent) {
                SaveFileDialog save = null;
                // The dialog is chosen by file type, and the suggested name starts from the
                // current file name.
                switch (type) {
                    case FileType.TSQ:
                        save = DirectoryHelper.GetSaveFileDialog("PQPro", "TSQ", File.Filename, "");
                        break;
                    case FileType.TSE:
                        save = DirectoryHelper.GetSaveFileDialog("EP600i", "TSE", File.Filename, "");
                        break;
                    case FileType.TSS:
                        save = DirectoryHelper.GetSaveFileDialog("EPsd", "TSS", File.Filename, "");
                        break;
                }
                string nameNoExtension = System.IO.Path.GetFileNameWithoutExtension(File.Filename);
                // Saving IEC-only content from a non-IEC file suggests the current name with "i"
                // appended, so "site" becomes "sitei".
                if (!File.IsIECOnly() && wantIECOnly) {
                    save.FileName = nameNoExtension + "i";
                }
                // Repeats the dialog until a usable path is chosen or the user cancels. A locked
                // file is rejected unless it is the open file itself, since that case becomes an
                // overwrite below.
                do {
                    if (ReservedHelper.ShowDialog(save) == DialogResult.OK) {
                        if (FileHelper.IsFileLocked(save.FileName) && save.FileName != File.FullPath) {
                            MessageBox.Show(Resources.SelectFileNotInUse);
                        } else {
							filePath = save.FileName;
						}
                    } else {
                        cancel = true;
                    }
                } while (!cancel && filePath.Length == 0);
            }

            // Choosing the open file's own path in the dialog is handled as an overwrite.
            overwriteCurrent = overwriteCurrent || File.FullPath == filePath;
            string currentFilePath = File.FullPath;
            // An overwrite is written to a sibling path with "TEMP" inserted before the last four
            // characters, so "C:\data\log.TSQ" becomes "C:\data\logTEMP.TSQ". The result is
            // swapped in only after the write succeeds.
            if (overwriteCurrent) {
                filePath = File.FullPath;
                filePath = filePath.Insert(filePath.Length - 4, "TEMP");
            }

            // An empty path here means the dialog was cancelled, and the else branch then only
            // clears IsSaving.
            if (filePath.Length > 0) {
                DirectoryHelper.AddSaveDir(ExtensionHelper.GetExtension(filePath), Path.GetDirectoryName(filePath));
                // IEC content is written for IEC-only files, or for a whole-file save of a source
                // with continuous waveform data. A partial range of a non-IEC file never carries
                // it.
                bool IsEntireRange = startRecord == 0 && numRecord == File.GetNumRecord();
				bool sourceHasWave = File.HasWaveData() && File.IsContinuous();
				bool NeedToWriteIECContent = File.IsIECOnly() || (IsEntireRange && sourceHasWave);

				PVIISettings settings = GetSettings(
					startRecord, numRecord, start, end, interval, 
					manXScale, wantIECOnly, IsEntireRange, NeedToWriteIECContent);

                string fileExtension = "";
                switch (type)
                {
                    case FileType.TSQ:
                        fileExtension = "TSQ";
                        break;
                    case FileType.TSE:
                    	fileExtension = "TSE";
                        break;
                    case FileType.TSS: 
						fileExtension = "TSS";
						break;
                    default:
                        throw new NotSupportedException(String.Format("Type '{0}' is not supported.", type));
                }
                
                // The extension always comes from the source type, whatever extension was typed in
                // the dialog.
                string newFileName = Path.ChangeExtension(filePath, fileExtension);

				FileCompressor compressor = new FileCompressor(newFileName, startRecord, numRecord, NeedToWriteIECContent, wantIECOnly, settings, becomeNewFile);

                RunCancellableTask(compressor, () => {
                    compressor.Compress(File, delegate(int progress) {
                        UpdateProgress(progress);

                        // While Wait is set, the compressor's progress callback stays here,
                        // holding compression at that step until Wait is cleared.
                        while (Wait)
                            ; //<--yes! it is meant to be empty
                    });
                }, () => {
                    // This completion step runs whether or not compression finished. Only an
                    // uncancelled run saves the config and swaps in or opens the result, and
                    // IsSaving is cleared in both cases.
                    if (!compressor.WasCancelled()) {

                        SavePVIIConfig();

                        string pivotFilePath;
                        if (becomeNewFile) {
                            // The open file is partly closed before the original path is deleted
                            // and replaced, then Relocate points the same file object at the final
                            // path.
                            File.PartialClose();
                            if (overwriteCurrent) {
                                System.IO.File.Delete(currentFilePath);
                                System.IO.File.Move(newFileName, currentFilePath);
                                pivotFilePath = currentFilePath;
							} else {
								pivotFilePath = newFileName;
							}

                            File.Relocate(pivotFilePath);

                            Text = File.Filename;
							FileSavedForm.ShowDialog();
							
                        } else {
							//we need them to close in case we tryna save
							//on its own filename.
							File.Close();

							if (overwriteCurrent) {
                                System.IO.File.Delete(currentFilePath);
                                System.IO.File.Move(newFileName, currentFilePath);
                                pivotFilePath = currentFilePath;
							} else {
								pivotFilePath = newFileName;
							}
							
							FileSavedForm.ShowDialog();
							// The written file is then opened in place of the one just closed.
							OpenFileImmediately(pivotFilePath);
						}
                    }
                    IsSaving = false;
                }, true);                
            } else {
                IsSaving = false;
            }
        }

		/// <summary>
		/// Returns the Bluetooth instrument tabs that are currently pages of graphTab, leaving out
		/// tabs in BTInstrumentTabs that were removed from the control.
		/// </summary>
		public List<BTInstrumentTabTSQ> GetActiveBTInstrumentTabs()
		{
			return BTInstrumentTabs.Where(t => graphTab.TabPages.Contains(t)).ToList();
		}

		/// <summary>
		/// True when any tab in BTInstrumentTabs has exactly this instrument name, whether or not
		/// it is currently shown.
		/// </summary>
		public bool InstrumentTabExists(String instrumentName)
		{
			return BTInstrumentTabs.Where(t => t.InstrumentName == instrumentName).Count() != 0; 
		}

        /// <summary>
        /// Each call creates a new wait form, and graphTab stays disabled until HideWaitForm.
        /// DoEvents lets the form paint before the caller's blocking work starts.
        /// </summary>
        public void ShowWaitForm()
        {
            m_WaitForm = new global::PQProFramework.Forms.Wait.BluetoothWaitForm();//start to show wait form.
            m_WaitForm.StartPosition = FormStartPosition.CenterScreen;
            m_WaitForm.Show();
            graphTab.Enabled = false;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Closes the last wait form shown, if any, and re-enables graphTab even when no wait form
        /// was shown.
        /// </summary>
        public void HideWaitForm()
        {
            if (m_WaitForm != null)
            {
                m_WaitForm.Close(); //close wait form if file is loading completely.
            }
            graphTab.Enabled = true;
        }

        /// <summary>
        /// Lets the user pick a Bluetooth device and opens a tab for it. If a tab with that name is
        /// already in BTInstrumentTabs, it goes back into graphTab and null is returned. A new tab
        /// is returned as soon as connecting starts, before the result is known, and joins graphTab
        /// only if the connection succeeds. Cancelling the dialog selects the first page and
        /// returns null.
        /// </summary>
        public BTInstrumentTabTSQ CreateBTInstrumentTab()
        {
            BTDiscover p_discover = BTDiscover.Instance();
            if (p_discover.ShowDialog() == DialogResult.OK)
            {
                string devName = p_discover.DeviceName;
                if (InstrumentTabExists(devName))
                {
                    // The existing page is appended at the end and is not selected.
                    graphTab.TabPages.Add(BTInstrumentTabs.Where(t => t.InstrumentName == devName).First());
                }
                else
				{
					// The tab is sized to graphTab less 8 pixels of width and 16 of height, the
					// same margins used by every tab created here.
					BTInstrumentTabTSQ instTab = new PowerView2.Tabs.BTInstrumentTabTSQ(devName, this, new System.Drawing.Size(graphTab.Width - 8, graphTab.Height - 16));
                    
                    ShowWaitForm();
                    instTab.Connect(p_discover.GetClientInfo(), delegate(bool success) {
                        // The connect callback may arrive off the UI thread, so its work is
                        // marshalled through Invoke before it touches controls.
                        this.Invoke(new System.Action(delegate()
                        {
                            if (success)
                            {
                                // Inserting at TabCount - 1 keeps the current last page at the end
                                // of the strip.
                                graphTab.TabPages.Insert(graphTab.TabCount - 1, instTab);
                                graphTab.SelectedTab = instTab;
                            }
                            else
                            {
                                MessageBox.Show("Cannot connect to " + devName
                                + ". Please ensure the device is turned on and in range, and that your"
                                + " computer has Bluetooth connectivity.");
                            }
                            // The wait form is hidden on success and failure alike.
                            HideWaitForm();
                        }));
                    });
                    return instTab;
				}
            }
            else
            {
                graphTab.SelectedIndex = 0;
            }
            return null;
        }

        /// <summary>
        /// Connects synchronously to the address and port of the alias chosen in the connection
        /// form. Any exception, including one from Connect, is shown in a message box, and the tab
        /// may then be returned without having been added to graphTab. Cancelling the form selects
        /// the first page and returns null.
        /// </summary>
        public RemoteBTInstrumentTab CreateRemoteBTInstrumentTab()
        {
            RemoteBTInstrumentTab instrumentTab = null;
            try
            {
                if (MainConnectionForm.ShowDialog() == DialogResult.OK)
                {
                    IPAlias alias = MainConnectionForm.SelectedAlias;
                    instrumentTab = new RemoteBTInstrumentTab(this, new System.Drawing.Size(graphTab.Width - 8, graphTab.Height - 16));
                    instrumentTab.Connect(alias.Address, alias.Port);
                    graphTab.TabPages.Insert(graphTab.TabCount - 1, instrumentTab);
                    graphTab.SelectedTab = instrumentTab;
                }
                else
                {
                    graphTab.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return instrumentTab;
        }

        /// <summary>
        /// Requires the "WLAN AutoConfig" service to be running, then joins the Wi-Fi network
        /// chosen in the networks form and connects a local tab asynchronously. A stopped service
        /// or any other exception shows a message and selects the first page. The tab is returned
        /// before the connection result arrives.
        /// </summary>
        public INETLocalTab CreateINETLocalTab()
        {
            INETLocalTab Tab = null;
            try
            {
                using (System.ServiceProcess.ServiceController Controller = new System.ServiceProcess.ServiceController("WLAN AutoConfig"))
                {
                    if (Controller.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        throw new InvalidOperationException(String.Format("The '{0}' service is not started.", Controller.DisplayName));
                    }
                }

                // The networks form is created once and reused on later calls.
                if (MainWiFiNetworksForm == null)
                {
                    MainWiFiNetworksForm = new WiFiNetworksForm();
                    MainWiFiNetworksForm.SetActText("Connect");
                }

                if (MainWiFiNetworksForm.ShowDialog() == DialogResult.OK)
                {
                    MainWiFiNetworksForm.Connect();
                    Tab = new PowerView2.Tabs.INET.INETLocalTab(this, new System.Drawing.Size(graphTab.Width - 8, graphTab.Height - 16));
                    Tab.Connect(delegate(bool Success)
                    {
                        this.Invoke(new System.Action(delegate()
                        {
                            if (Success)
                            {
                                graphTab.TabPages.Insert(graphTab.TabCount - 1, Tab);
                                graphTab.SelectedTab = Tab;
                            }
                            else
                            {
                                MessageBox.Show(String.Format("Cannot connect to {0}:{1}.", INETLocalTab.Address, INETLocalTab.Port));
                                // A failed tab connection also drops the Wi-Fi connection made
                                // above.
                                MainWiFiNetworksForm.Disconnect();
                            }
                            HideWaitForm();
                        }));
                    });                 
                }
                else
                {
                    graphTab.SelectedIndex = 0;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                graphTab.SelectedIndex = 0;
            }

            return Tab;
        }

        /// <summary>
        /// Connects a router tab to the chosen alias asynchronously. On success the tab is inserted
        /// before the last page and selected; on failure the address and port are reported. The tab
        /// is returned before the result is known, and cancelling the form selects the first page.
        /// </summary>
        public INETRouterTab CreateINETRouterTab()
        {
            INETRouterTab Tab = null;

            try
            {
                if (MainConnectionForm.ShowDialog() == DialogResult.OK)
                {
                    IPAlias Alias = MainConnectionForm.SelectedAlias;
                    Tab = new PowerView2.Tabs.INET.INETRouterTab(this, new System.Drawing.Size(graphTab.Width - 8, graphTab.Height - 16));
                    Tab.Connect(Alias.Address, Alias.Port, delegate(bool Success) {
                        this.Invoke(new System.Action(delegate()
                        {
                            if (Success)
                            {
                                graphTab.TabPages.Insert(graphTab.TabCount - 1, Tab);
                                graphTab.SelectedTab = Tab;
                            }
                            else
                            {
                                MessageBox.Show(String.Format("Cannot connect to {0}:{1}.", Alias.Address, Alias.Port));
                            }
                            HideWaitForm();
                        }));
                    });
                }
                else
                {
                    graphTab.SelectedIndex = 0;
                }
            }
            catch (Exception Ex)
            {  
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return Tab;
        }

        /// <summary>
        /// Starts a hotspot tab listening on the port from the server form. The callback inserts
        /// and selects the tab on success or reports the port on failure, and exceptions are shown
        /// in a message box.
        /// </summary>
        public INETHotspotTab CreateINETHotspotTab()
        {
            INETHotspotTab Tab = null;
            try
            {
                if (MainServerForm.ShowDialog() == DialogResult.OK)
                {
                    int Port = MainServerForm.Port;
                    Tab = new PowerView2.Tabs.INET.INETHotspotTab(this, new System.Drawing.Size(graphTab.Width - 8, graphTab.Height - 16));
                    Tab.Listen(Port, delegate(bool Success)
                    {
                        this.Invoke(new System.Action(delegate()
                        {
                            if (Success)
                            {
                                graphTab.TabPages.Insert(graphTab.TabCount - 1, Tab);
                                graphTab.SelectedTab = Tab;
                            }
                            else
                            {
                                MessageBox.Show(String.Format("Cannot listen on port {0}.", Port));
                            }
                            HideWaitForm();
                        }));
                    });                    
                }
                else
                {
                    graphTab.SelectedIndex = 0;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return Tab;
        }

        /// <summary>
        /// Uses the shared EPBluetoothForm instance to pick a device; cancelling selects the first
        /// page and returns null.
        /// </summary>
        public EPBluetoothTab CreateEPBluetoothTab()
        {
            EPBluetoothForm BTForm = EPBluetoothForm.Instance;
            EPBluetoothTab InstrumentTab = null;

            if (BTForm.ShowDialog() == DialogResult.OK)
            {
                InstrumentTab = new EPBluetoothTab(BTForm.DeviceName, this, new Size(graphTab.Width - 8, graphTab.Height - 16));
                
                try
                {
                    ShowWaitForm();
                    // Connect here is synchronous, so the tab is inserted only after it returns.
                    // If it throws, the wait form is closed and graphTab enabled again, while the
                    // unconnected tab is still returned.
                    InstrumentTab.Connect(BTForm.GetClient());
                    graphTab.TabPages.Insert(graphTab.TabCount - 1, InstrumentTab);
                    graphTab.SelectedTab = InstrumentTab;
                    HideWaitForm();
                }
                catch (Exception e)
                {
                    HideWaitForm();
                    MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                graphTab.SelectedIndex = 0;
            }

            return InstrumentTab;
        }

        /// <summary>
        /// Numbers the new trend tab one past the existing trend count: with two trend tabs, it is
        /// captioned with the Trend resource text plus " - 3" and named "Trend3". It is inserted at
        /// index NumTrend, directly after the first NumTrend pages, and hooked to the window's
        /// drag-drop and unit-change handlers.
        /// </summary>
        public RMSTab CreateTrendTab(bool selectAfterCreate = true, bool doSimplerLoad = false) {
            TabTypeCounts counts = GetTabTypeCounts();
            RMSTab newOne = new RMSTab(Resources.Trend + " - " + (counts.NumTrend+1).ToString(), this, true, doSimplerLoad);
            newOne.Name = "Trend" + (counts.NumTrend+1).ToString();
            newOne.BackColor = Color.White;
            newOne.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);
            newOne.WantsUnitChange += new MyTab.UnitChangeHandler(myTab_WantsUnitChange);
            InsertTab(newOne, counts.NumTrend, selectAfterCreate);
            return newOne;
        }

        /// <summary>
        /// Numbered like trend tabs, but inserted at the sum of all tab counts; two trend tabs, one
        /// wave tab and one IEC tab give index 4. Uncounted tabs are not part of that sum.
        /// </summary>
        public IECTab CreateIEC61000Tab(bool selectAfterCreate = true, bool doSimplerLoad = false) {
            TabTypeCounts counts = GetTabTypeCounts();
            IECTab newOne = new IECTab(Resources.IEC + " - " + (counts.NumIEC + 1).ToString(), this, true, doSimplerLoad);
            newOne.BackColor = Color.White;
            newOne.Name = "IEC" + (counts.NumIEC + 1).ToString();
            newOne.fileDragDropped += new MyTab.FileDragDroppedHandler(tabPage1_fileDragDropped);
            newOne.WantsUnitChange += new MyTab.UnitChangeHandler(myTab_WantsUnitChange);
            InsertTab(newOne, counts.NumHarm + counts.NumTrend + counts.NumWave + counts.NumRush + counts.NumSag + counts.NumSpike + counts.NumVector + counts.NumCalculated + counts.NumIEC, selectAfterCreate);
            return newOne;
		}
    }
}
