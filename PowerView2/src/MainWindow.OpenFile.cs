/*
 * Opens a data file chosen by the user and builds the main window's graph tabs for it. OpenFile
 * checks the file type and asks about EPF conversion and removed-card recovery, then loads the
 * file through FileFactory into the shared AppContext.File. OpenFiles then either restores saved
 * tabs with OpenFileTabs or, for an uncompressed file, goes through CompressFile, which writes a
 * processed copy, reopens it and calls OpenFiles again. These methods report progress through
 * WorkProgress and check OpenBackgroundWorker for a pending cancel between steps, and they show
 * dialogs through Invoke. The ThrowIfDifferent overloads compare two sets of saved graph state and
 * throw DifferentException at the first mismatch.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;

using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Files;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;
using PQProFramework;
using PQProFramework.Data.Info;
using PQProFramework.Extensions;
using PQProFramework.Helpers;




using Gigasoft.ProEssentials;


using PowerView2.FileHelpers;
using PowerView2.Settings;
using PowerView2.Elements.CFF;
using PowerView2.Delegates;
using PowerView2.Helpers;
using PowerView2.Exceptions;
using PowerView2.States.Organizers;
using PowerView2.States.Graph_Controls;
using PowerView2.Extensions;
using PowerView2.Forms;

namespace PowerView2
{
	public partial class MainWindow : Form, Interfaces.ITranslatable
	{
		#region Private Methods

		/// <summary>
		/// Loads fileName into AppContext.File and opens its tabs, or shows a message and stops.
		/// Dialogs and CloseFile go through Invoke, so this can run on the open worker's thread. A
		/// pending cancel on OpenBackgroundWorker ends the method early.
		/// </summary>
		private void OpenFile(string fileName)
		{
			// The upper-case comparisons below rely on the form ExtensionHelper returns, such as
			// "EPF".
			string openedFileType = ExtensionHelper.GetExtension(fileName);

			// b = Was Canceled
			bool b = false;

			// The bubble-fix handler is detached so that removing and adding tab pages during the
			// open does not raise it. No method here attaches it again.
			graphTab.SelectedIndexChanged -= graphTab_SelectedIndexChangedFixBubbles;
			bubbleListener = false;

			// Is the opened file an EPF file? Then it will ask if you want to convert it to a TSE file.
			if (openedFileType == "EPF")
			{
				// Loading State
				if (OpenBackgroundWorker.IsBusy)
				{
					// Progress is only reported, and cancel only checked, while the open worker is
					// running. A direct call skips both steps.
					WorkProgress.Report("Opening EPF file...");

					if (OpenBackgroundWorker.CancellationPending)
					{
						return;
					}
				}

				// Ask
				if ((DialogResult)Invoke(new Func<string, string, MessageBoxButtons, DialogResult>(MessageBox.Show), PowerView2.Properties.Resources.ConvertTSE, PowerView2.Properties.Resources.Continue, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Create Save File dialog.
					SaveFileDialog sf = DirectoryHelper.GetSaveFileDialog("EP600i", "TSE", "", "");
					sf.FileName = Path.GetFileNameWithoutExtension(fileName);

					// ReservedHelper.ShowDialog is wrapped in a delegate so the save dialog is
					// shown from the window's thread.
					if ((DialogResult)Invoke(new ShowDialogDelegate(() => { return ReservedHelper.ShowDialog(sf); })) == DialogResult.OK)
					{
						// Loading State 2
						if (OpenBackgroundWorker.IsBusy)
						{
							WorkProgress.Report("Converting EPF File to TSE file...");

							if (OpenBackgroundWorker.CancellationPending)
							{
								return;
							}
						}

						// Writes a TSE copy that leaves out the first 128 bytes and the last 12076
						// bytes of the EPF file. For example, a 20000-byte file gives 20000 - 128
						// - 12076 = 7796 copied bytes.
						BinaryReader reader = new BinaryReader(new FileStream(fileName, FileMode.Open));
						reader.ReadBytes(128);
						BinaryWriter writer = new BinaryWriter(new FileStream(sf.FileName, FileMode.Create));
						writer.Write(reader.ReadBytes((int)reader.BaseStream.Length - 128 - 12076));
						reader.Close();
						writer.Close();

						// Opens the converted TSE file through the same path. The EPF itself is
						// never loaded, because b is set to true below whether or not the user
						// converted it.
						OpenFile(sf.FileName);
					}
				}

				// Cancelled equals true
				b = true;
			}

			// Ask whether to recover data from a removed memory card
			if (WasCardRemoved(fileName) && (DialogResult)Invoke(new Func<string, string, MessageBoxButtons, DialogResult>(MessageBox.Show), PowerView2.Properties.Resources.MemCardRemoved, PowerView2.Properties.Resources.RecoverData, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				// Declining recovery means the file is not opened at all.
				b = true;
			}

			// Reached only when the file is not an EPF and the removed-card prompt was not
			// declined.
			if (!b)
			{
				// Is file locked? Then show messagebox.
				if (!FileHelper.IsFileLocked(fileName))
				{
					// The current file is closed first, so AppContext.File is replaced only after
					// the old one has been released.
					Invoke((MethodInvoker)CloseFile);

					GC.Collect();

					// The callback's return value tells the loader whether to go on. It reports
					// each message and returns false once a cancel is pending. When the worker is
					// not running, it always returns true.
					AppContext.File = FileFactory.CreateFile(fileName, false, TheMessage =>
					{
						var proceed = true;

						if (OpenBackgroundWorker.IsBusy)
						{
							WorkProgress.Report(TheMessage);

							proceed = !OpenBackgroundWorker.CancellationPending;
						}

						return proceed;
					});

					// Return if user wants to cancel to closing the file.
					if (OpenBackgroundWorker.IsBusy && OpenBackgroundWorker.CancellationPending)
					{
						// The file may have loaded only in part. It is closed so AppContext.File
						// does not stay half open.
						Invoke((MethodInvoker)CloseFile);

						return;
					}

					// A PowerPro file is rejected here unless its firmware string is exactly
					// "POWERFLOW+".
					if (AppContext.File.GetFileType() == FileType.PowerPro && AppContext.File.HeadersInfoBase.FirmwareVersion != "POWERFLOW+")
					{
						Invoke(new Func<string, DialogResult>(MessageBox.Show), $"PowerPro Firmware '{AppContext.File.HeadersInfoBase.FirmwareVersion}' is not currently supported");

						Invoke((MethodInvoker)CloseFile);

						return;
					}
					// Only Pqube, Pqube_2 and EnvidasDLMC files go on to OpenFiles. Every other
					// type, including a PowerPro file that passed the check above, gets the
					// license message and is closed.
					if (AppContext.File.GetFileType() == FileType.Pqube || AppContext.File.GetFileType() == FileType.Pqube_2 || AppContext.File.GetFileType() == FileType.EnvidasDLMC)
					{
						// A file that loaded with an error message is still opened after the
						// message is shown.
						if (AppContext.File.ErrorMessage.Length > 0)
						{
							Invoke(new Func<string, DialogResult>(MessageBox.Show), AppContext.File.ErrorMessage);
						}
						// The folder is remembered under the file's suffix. The config is saved
						// only after OpenFiles has returned without throwing.
						DirectoryHelper.AddOpenDir(AppContext.File.Suffix, Path.GetDirectoryName(fileName));
						OpenFiles();

						SavePVIIConfig();
					}
					else
					{
						Invoke(new Func<string, DialogResult>(MessageBox.Show), "PVII does not have the correct license to open files from this instrument.\n\nInstrument Name: " + AppContext.File.GetLoggerSerial());
						Invoke((MethodInvoker)CloseFile);
					}
				}
				else
				{
					Invoke(new Func<string, DialogResult>(MessageBox.Show), PowerView2.Properties.Resources.FileInUse);
				}
			}
		}

		/// <summary>
		/// Decides how a loaded file is shown. A compressed file gets its saved settings applied,
		/// or a version mismatch is handled. An uncompressed file must be processed first through
		/// CompressFile, which calls back into this method.
		/// </summary>
		private void OpenFiles()
		{
			try
			{
				Invoke((MethodInvoker)(() =>
				{
					// The flag is cleared on the UI thread before any tab work. OpenFileTabs sets
					// it again once the request listener has started.
					FileIsOpen = false;
				}));

				GraphPreferencesForm.SetAutoRatedI(0);

				if (AppContext.File.IsCompressed())
				{
					// ts may be null. OpenFileTabs then builds the default tabs.
					var ts = AppContext.File.ReadPVIISettings(true);

					// The validity check applies only to Pqube files. Settings of other types are
					// passed on as they are.
					if (AppContext.File.GetFileType() == FileType.Pqube && ts != null && !ts.IsValid())
					{
						HandleDifferentVersion(ts);
					}
					else
					{
						OpenFileTabs(ts);
					}
				}
				else
				{
					CompressFile();
				}
			}
			catch
			{
				// Any failure closes the half-opened file and rethrows, so the caller still sees
				// the error.
				Invoke((MethodInvoker)CloseFile);

				throw;
			}
		}

		/// <summary>
		/// Starts the file's request listener and sets the menu items from what the file holds. It
		/// then rebuilds the graph tabs from settings, or falls back to defaults when there are no
		/// saved tab settings.
		/// </summary>
		private void OpenFileTabs(PVIISettings settings)
		{
			// first Invoke block
			Invoke((MethodInvoker)(() =>
			{
				var worker = new BackgroundWorker();

				// ListenForRequests runs on its own worker, so it does not block the UI while it
				// runs.
				worker.DoWork += (sender, args) =>
				{
					AppContext.File.ListenForRequests();
				};

				worker.RunWorkerCompleted += (sender, e) =>
				{
					// Only a failed listener does anything on completion. The user is told,
					// progress ends and the file is closed. An IOException gets a fixed message in
					// place of its own text.
					if (e.Error != null)
					{
						Invoke((MethodInvoker)(() =>
						{
							string error = e.Error.Message;

							if (e.Error is IOException)
							{
								error = "I/O exception has occurred.";
							}

							MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

							EndProgress();
							CloseFile();
						}));
					}
				};

				worker.RunWorkerAsync();

				FileIsOpen = true;

				// Each menu item below depends only on the opened file's capabilities. For
				// example, the IEC-only item shows only for continuous wave data that is not
				// already IEC-only.
				COMTRADEToolStripMenuItem.Visible = CFFGenerator.MeetsRequirements(AppContext.File);

				IECOnlyToolStripMenuItem.Enabled = AppContext.File.IECStorage.HasIECCalculations();
				IECOnlyToolStripMenuItem.Visible = AppContext.File.HasWaveData() && AppContext.File.IsContinuous() && !AppContext.File.IsIECOnly();
				customToolStripMenuItem.Visible = !AppContext.File.IsContinuous();
				saveSegToolStripItem.Visible = !AppContext.File.IsIECOnly();
				ReportToolStripMenuItem.Visible = !AppContext.File.IsIECOnly();
				IEC61000430ReportToolStripMenuItem.Visible = AppContext.File.HasWaveData() && AppContext.File.IsContinuous();
				ViewAdjustmentsToolStripMenuItem.Visible = AppContext.File.UDF.IsValid();
				Text = AppContext.File.Filename;
				DemandForm.SetCalendarMonth(AppContext.File.GetStartTime().Time);
			}));

			DateTime start = DateTime.Now;
			// Runs outside the UI Invoke blocks, between the menu setup and the tab rebuild.
			UpdateMaximumDemandCurrent();
			DateTime end = DateTime.Now;
			double timeElapsed = (end - start).TotalMilliseconds;

			if (OpenBackgroundWorker.IsBusy)
			{
				WorkProgress.Report("Opening tabs...");
			}

			// Everything below runs on the UI thread, because it creates and removes tab pages.
			Invoke((MethodInvoker)(() =>
			{
				try
				{
					if (settings != null)
					{
						if (settings.m_AxisMinMaxes != null)
						{
							// Saved axis limits and source paths replace the file's own values
							// only when they are present in the settings.
							AppContext.File.m_AxisMinMaxes = settings.m_AxisMinMaxes;
						}
						if (settings.SourceFilePaths != null)
						{
							AppContext.File.SourceFilePaths = settings.SourceFilePaths.ToArray();
						}
					}

					if (settings == null || settings.TabSettings == null)
					{
						SetDefaultTabs();
					}
					else
					{
						// newTabPage is taken out before the tabs are rebuilt and added back at
						// the end, so it always stays the last page.
						graphTab.TabPages.Remove(newTabPage);

						ClearGraphTabs();

						// Ensure the file channel options are set prior
						// to creating tabs
						AppContext.File.SetFileSettings(settings.FileSettings);

						if (settings.TrendStorage != null)
						{
							AppContext.File.TrendStorage = settings.TrendStorage;
						}

						// Each settings entry is checked against every tab type with as-casts. One
						// entry can create more than one tab if it casts to more than one type.
						foreach (TabSettings TheTabSettings in settings.TabSettings)
						{
							var TrendTabSettings = TheTabSettings as RMSTabSettings;
							var WaveformTabSettings = TheTabSettings as WaveTabSettings;
							var EventTabSettings = TheTabSettings as EventTabSettings;
							var CWEventTabSettings = TheTabSettings as CWEventTabSettings;
							var CalculatedEventsTabSettings = TheTabSettings as CalculatedEventsTabSettings;
							var VectorTabSettings = TheTabSettings as VectorTabSettings;
							var IECTabSettings = TheTabSettings as IECTabSettings;

							if (TrendTabSettings != null)
							{
								RMSTab TrendTab = CreateTrendTab(true, true);
								TrendTab.SetSettings(TrendTabSettings);
							}
							// A settings object that also casts to an event, CW event or
							// calculated-events type gets only that tab, not an extra waveform
							// tab.
							if (WaveformTabSettings != null && EventTabSettings == null && CWEventTabSettings == null && CalculatedEventsTabSettings == null)
							{
								WaveTab WaveformTab = CreateWaveTab(true, true);
								WaveformTab.SetSettings(WaveformTabSettings);
							}
							if (EventTabSettings != null)
							{
								EventTab EventTab = CreateEventTab(EventTabSettings.EventType, true);
								EventTab.SetSettings(EventTabSettings);
							}
							if (CWEventTabSettings != null)
							{
								CWEventTab CWEventTab = CreateCWEventTab(CWEventTabSettings.Type, true);
								CWEventTab.SetSettings(CWEventTabSettings);
							}
							if (CalculatedEventsTabSettings != null)
							{
								CalculatedEventsTab CalculatedEventsTab = CreateCalculatedEventsTab(true);
								CalculatedEventsTab.SetSettings(CalculatedEventsTabSettings);
							}
							if (VectorTabSettings != null)
							{
								VectorTab VectorTab = CreateVectorTab(true);
								VectorTab.SetSettings(VectorTabSettings);
							}
							if (IECTabSettings != null)
							{
								IECTab IECTab = CreateIEC61000Tab(true, true);
								IECTab.SetSettings(IECTabSettings, AppContext.File.IECContentHasValidStorage);
							}
						}

						// If no saved entry produced a tab, one fallback tab is made: IEC for
						// IEC-only files, trend otherwise.
						if (graphTab.TabPages.Count == 0)
						{
							if (AppContext.File.IsIECOnly())
							{
								CreateIEC61000Tab(true, false);
							}
							else
							{
								CreateTrendTab(true, false);
							}
						}

						graphTab.TabPages.Add(newTabPage);
						graphTab.SelectedIndex = 0;
					}
					// A trend range from the command line adds one more trend tab set to that
					// range, after the saved or default tabs.
					if (Program.Arguments.TrendRange != null)
					{
						CreateTrendTab(true, false).SetRange(Program.Arguments.TrendRange);
					}
				}
				catch
				{
					// Any failure while applying the settings is handed to HandleDifferentVersion
					// with the same settings object.
					HandleDifferentVersion(settings);
				}
			}));
		}

		/// <summary>
		/// Builds the standard tab set for the current file and records the matching
		/// DefaultSettings. The file's record count, times and interval are read before the tabs
		/// are cleared.
		/// </summary>
		private void SetDefaultTabs()
		{
			FileBase file = AppContext.File;
			var TheNumRecords = file.GetNumRecord();
			DateTime TheStartTime = file.GetStartTime().Time;
			DateTime TheEndTime = file.GetEndTime().Time;
			var TheInterval = file.GetInterval();
			var TheIsIECOnly = file.IsIECOnly();
			// Always true, so TheHasIEC reduces to IsIECOnly, or HasWaveData and IsContinuous
			// together. This is the same condition used for the IEC tab below.
			var TheVisibleChannels = true;
			var TheHasWaveData = file.HasWaveData() && file.IsContinuous();
			var TheHasIEC = file.IsIECOnly() || TheVisibleChannels && TheHasWaveData;

			graphTab.TabPages.Remove(newTabPage);

			ClearGraphTabs();

			AppContext.File.GetFileType();

			if (!AppContext.File.IsIECOnly())
			{
				// A file that is not IEC-only always gets a trend tab first. A waveform tab is
				// added when it has wave data.
				CreateTrendTab(true, false);

				if (AppContext.File.HasWaveData())
				{
					CreateWaveTab(true, false);
				}

				// Event tabs exist only for TSQ files. Each event kind gets a tab only when its
				// count is above zero.
				if (AppContext.File is TSQFile)
				{
					if ((AppContext.File as TSQFile).NumSpikeEvents() > 0)
					{
						CreateEventTab(PQProFramework.Data.Info.TSQ.EventType.Impulse, true);
					}
					if ((AppContext.File as TSQFile).NumRushEvents() > 0)
					{
						CreateEventTab(PQProFramework.Data.Info.TSQ.EventType.Rush, true);
					}
					if ((AppContext.File as TSQFile).NumSagSwellEvents() > 0)
					{
						CreateEventTab(PQProFramework.Data.Info.TSQ.EventType.SagSwell, true);
					}
				}

				if (AppContext.File.HasWaveData())
				{
					CreateVectorTab(true);
				}
			}

			// An IEC-only file always gets an IEC tab. Otherwise an IEC tab needs continuous wave
			// data, which matches the IEC menu visibility set when the file opens.
			if (AppContext.File.IsIECOnly() || (AppContext.File.HasWaveData() && AppContext.File.IsContinuous()))
			{
				CreateIEC61000Tab(true, false);
			}

			// newTabPage is added back last and the first tab is selected. UpdateGraphMenuState
			// then runs against the new tab set.
			graphTab.TabPages.Add(newTabPage);
			graphTab.SelectedIndex = 0;

			UpdateGraphMenuState();

			// The start and end times are passed as day offsets, together with the values captured
			// at the top.
			DefaultSettings = GetSettings(0, TheNumRecords, TheStartTime.ToDaysOffset(), TheEndTime.ToDaysOffset(), TheInterval, false, TheIsIECOnly, TheVisibleChannels, TheHasIEC);
		}

		/// <summary>
		/// Processes an uncompressed raw file into a new file chosen by the user. It then reopens
		/// the result and calls OpenFiles. Every path that does not reach OpenFiles closes the
		/// current file.
		/// </summary>
		private void CompressFile()
		{
			if ((DialogResult)Invoke(new Func<string, string, MessageBoxButtons, DialogResult>(MessageBox.Show), PowerView2.Properties.Resources.ProcessQuestion, PowerView2.Properties.Resources.Process2, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Default file name
				string TheSaveFilename = "";

				if (AppContext.File is TSQFile && WasCardRemoved(AppContext.File.Filename))
				{
					var filename = ((TSQFile)AppContext.File).HeadersInfo.DataFileName;
					// A dot is put before the last three characters of the header's data file
					// name. For example, "ABCDEFXYZ" becomes "ABCDEF.XYZ".
					TheSaveFilename = filename.Insert(filename.Length - 3, ".");
				}
				else if (AppContext.File is TSQFile)
				{
					// TSQ
					TheSaveFilename = (Path.ChangeExtension(AppContext.File.Filename, null)) + "p.TSQ";
				}
				else if (AppContext.File is TSEFile)
				{
					// TSE
					TheSaveFilename = (Path.ChangeExtension(AppContext.File.Filename, null)) + "p.TSE";
				}
				else if (AppContext.File is Files.TSSFile)
				{
					// TSS
					TheSaveFilename = (Path.ChangeExtension(AppContext.File.Filename, null)) + "p.TSS";
				}

				SaveFileDialog saveDialog = null;

				if (AppContext.File is TSQFile)
				{
					saveDialog = DirectoryHelper.GetSaveFileDialog("PQPro", "TSQ", TheSaveFilename, "");
				}
				else if (AppContext.File is TSEFile)
				{
					saveDialog = DirectoryHelper.GetSaveFileDialog("EP600i", "TSE", TheSaveFilename, "");
				}
				else if (AppContext.File is Files.TSSFile)
				{
					saveDialog = DirectoryHelper.GetSaveFileDialog("EPsd", "TSS", TheSaveFilename, "");
				}

				bool b = false;
				DialogResult dialogResult = DialogResult.OK;

				// The dialog is shown again until the user cancels or picks a target. A target is
				// refused if it is the raw file's own path or a locked file.
				while (dialogResult == DialogResult.OK && !b)
				{
					dialogResult = (DialogResult)Invoke(new ShowDialogDelegate(() => { return ReservedHelper.ShowDialog(saveDialog); }));

					if (dialogResult == DialogResult.OK)
					{
						if (saveDialog.FileName == AppContext.File.FullPath)
						{
							Invoke(new Func<string, DialogResult>(MessageBox.Show), PowerView2.Properties.Resources.CantOverwriteRawFile);
						}
						else if (FileHelper.IsFileLocked(saveDialog.FileName))
						{
							Invoke(new Func<string, DialogResult>(MessageBox.Show), $"{saveDialog.FileName}{PowerView2.Properties.Resources.FileInUse2}");
						}
						else
						{
							b = true;
						}
					}
				}

				if (dialogResult == DialogResult.OK)
				{
					string CompressionMessage = "";

					// Add to recent directory paths.
					DirectoryHelper.AddSaveDir(AppContext.File.Suffix, Path.GetDirectoryName(saveDialog.FileName));

					string file = null;

					// When scrub is set, ScrubData runs before compression. Its returned message
					// is shown only when showScrub is also set.
					if (scrub)
					{
						string message = AppContext.File.ScrubData();

						if (showScrub)
						{
							Invoke(new Func<string, DialogResult>(MessageBox.Show), message);
						}
					}

					file = saveDialog.FileName;

					// The compressor covers records 0 through the file's record count.
					var compressor = new FileCompressor(file, 0, AppContext.File.GetNumRecord(), false, false, null, true);

					// Allow Cancel
					if (OpenBackgroundWorker.IsBusy)
					{
						CompressionMessage = "Processing file...";

						WorkProgress.Report(CompressionMessage);

						if (OpenBackgroundWorker.IsBusy && OpenBackgroundWorker.CancellationPending)
						{
							Invoke((MethodInvoker)CloseFile);

							return;
						}
					}

					// The progress callback reports the percentage after the message. It asks the
					// compressor to cancel once the worker has a cancel pending, and WasCancelled
					// is checked afterwards.
					compressor.Compress(AppContext.File, (progress) =>
					{
						if (OpenBackgroundWorker.IsBusy)
						{
							WorkProgress.Report($"{CompressionMessage} {progress}%");

							if (OpenBackgroundWorker.CancellationPending)
							{
								compressor.Cancel();
							}
						}
					});

					if (!compressor.WasCancelled())
					{
						// Removes the four characters that start eight characters from the end.
						// For example, "ABCDEFGHIJ" becomes "ABGHIJ". This path is computed before
						// Close, while FullPath is still read from the current file.
						string TheOldFilePath = AppContext.File.FullPath.Remove(AppContext.File.FullPath.Length - 8, 4);
						AppContext.File.Close();

						if (overwriteCurrent)
						{
							// With overwriteCurrent set, the file at FullPath is copied over the
							// derived path and then deleted. It is reopened from the derived path
							// with no progress callback, so that load cannot be cancelled.
							File.Delete(TheOldFilePath);
							File.Copy(AppContext.File.FullPath, TheOldFilePath);
							File.Delete(AppContext.File.FullPath);
							AppContext.File = FileFactory.CreateFile(TheOldFilePath, false, null);
						}
						else
						{
							// The other branch reopens from FullPath with the same progress and
							// cancel callback used in OpenFile.
							AppContext.File = FileFactory.CreateFile(AppContext.File.FullPath, false, TheMessage =>
							{
								var proceed = true;

								if (OpenBackgroundWorker.IsBusy)
								{
									WorkProgress.Report(TheMessage);

									proceed = !OpenBackgroundWorker.CancellationPending;
								}

								return proceed;
							});

							if (OpenBackgroundWorker.IsBusy && OpenBackgroundWorker.CancellationPending)
							{
								Invoke((MethodInvoker)CloseFile);

								return;
							}
						}

						// The title form appears only when the file has no title. SaveTitle runs
						// only if the user entered a title or notes.
						if (AppContext.File.Title.Length == 0)
						{
							TitleForm form = new TitleForm();

							if ((DialogResult)Invoke(new ShowDialogDelegate(form.ShowDialog)) == DialogResult.OK)
							{
								AppContext.File.Title = form.title;
								AppContext.File.Notes = form.notes;

								if (form.title.Length > 0 || form.notes.Length > 0)
								{
									AppContext.File.SaveTitle();
								}
							}
						}

						// Runs OpenFiles again on the reopened file.
						OpenFiles();
					}
					else
					{
						Invoke((MethodInvoker)CloseFile);
					}
				}
				else
				{
					Invoke((MethodInvoker)CloseFile);
				}
			}
			else
			{
				Invoke((MethodInvoker)CloseFile);
			}
		}

		/// <summary>
		/// Compares two data box arrays by RecordNumber at each index. It throws DifferentException
		/// if only one side is null-or-empty by IsNullOrEmpty, if the lengths differ, or at the
		/// first mismatched record.
		/// </summary>
		private void ThrowIfDifferent(DataBoxInfo[] ThePreviousDataBoxes, DataBoxInfo[] TheLatestDataBoxes)
		{
			if (ThePreviousDataBoxes.IsNullOrEmpty() != TheLatestDataBoxes.IsNullOrEmpty())
			{
				throw new DifferentException();
			}
			// When either side is null, the element checks are skipped, so only the test above can
			// throw.
			if (ThePreviousDataBoxes != null && TheLatestDataBoxes != null)
			{
				if (ThePreviousDataBoxes.Length != TheLatestDataBoxes.Length)
				{
					throw new DifferentException();
				}
				for (var i = 0; i < ThePreviousDataBoxes.Length; i++)
				{
					DataBoxInfo ThePreviousDataBox = ThePreviousDataBoxes[i];
					DataBoxInfo TheLatestDataBox = TheLatestDataBoxes[i];
					if (ThePreviousDataBox.RecordNumber != TheLatestDataBox.RecordNumber)
					{
						throw new DifferentException();
					}
				}
			}
		}
		/// <summary>
		/// Two bubble arrays count as equal only when every bubble at the same index has the same
		/// Text and the same X1, Y1, X2 and Y2.
		/// </summary>
		private void ThrowIfDifferent(BubbleInfo[] ThePreviousBubbles, BubbleInfo[] TheLatestBubbles)
		{
			if (ThePreviousBubbles.IsNullOrEmpty() != TheLatestBubbles.IsNullOrEmpty())
			{
				throw new DifferentException();
			}
			if (ThePreviousBubbles != null && TheLatestBubbles != null)
			{
				if (ThePreviousBubbles.Length != TheLatestBubbles.Length)
				{
					throw new DifferentException();
				}
				for (var i = 0; i < ThePreviousBubbles.Length; i++)
				{
					BubbleInfo ThePreviousBubble = ThePreviousBubbles[i];
					BubbleInfo TheLatestBubble = TheLatestBubbles[i];
					if (
						ThePreviousBubble.Text != TheLatestBubble.Text
						|| ThePreviousBubble.X1 != TheLatestBubble.X1
						|| ThePreviousBubble.Y1 != TheLatestBubble.Y1
						|| ThePreviousBubble.X2 != TheLatestBubble.X2
						|| ThePreviousBubble.Y2 != TheLatestBubble.Y2
					)
					{
						throw new DifferentException();
					}
				}
			}
		}
		/// <summary>
		/// Compares only the arrow-head values of each delta time. The two DeltaTimes arrays must
		/// have the same length.
		/// </summary>
		private void ThrowIfDifferent(DeltaTimeOrganizerState ThePreviousDeltaTimeOrganizerState, DeltaTimeOrganizerState TheLatestDeltaTimeOrganizerState)
		{
			if (ThePreviousDeltaTimeOrganizerState.IsNullOrEmpty() != TheLatestDeltaTimeOrganizerState.IsNullOrEmpty())
			{
				throw new DifferentException();
			}
			if (ThePreviousDeltaTimeOrganizerState != null && TheLatestDeltaTimeOrganizerState != null)
			{
				DeltaTimeState[] ThePreviousDeltaTimes = ThePreviousDeltaTimeOrganizerState.DeltaTimes;
				DeltaTimeState[] TheLatestDeltaTimes = TheLatestDeltaTimeOrganizerState.DeltaTimes;
				if (ThePreviousDeltaTimes.Length != TheLatestDeltaTimes.Length)
				{
					throw new DifferentException();
				}
				for (var i = 0; i < ThePreviousDeltaTimes.Length; i++)
				{
					DeltaTimeState ThePreviousDeltaTime = ThePreviousDeltaTimes[i];
					DeltaTimeState TheLatestDeltaTime = TheLatestDeltaTimes[i];
					if (ThePreviousDeltaTime.LArrowHead != TheLatestDeltaTime.LArrowHead || ThePreviousDeltaTime.RArrowHead != TheLatestDeltaTime.RArrowHead)
					{
						throw new DifferentException();
					}
				}
			}
		}
		/// <summary>
		/// Compares two lists of data box arrays. The lists must be the same size, and each pair at
		/// the same index goes through the array overload above.
		/// </summary>
		private void ThrowIfDifferent(List<DataBoxInfo[]> ThePreviousDataBoxesList, List<DataBoxInfo[]> TheLatestDataBoxesList)
		{
			if (ThePreviousDataBoxesList.IsNullOrEmpty() != TheLatestDataBoxesList.IsNullOrEmpty())
			{
				throw new DifferentException();
			}
			if (ThePreviousDataBoxesList != null && TheLatestDataBoxesList != null)
			{
				if (ThePreviousDataBoxesList.Count != TheLatestDataBoxesList.Count)
				{
					throw new DifferentException();
				}
				for (var i = 0; i < ThePreviousDataBoxesList.Count; i++)
				{
					ThrowIfDifferent(ThePreviousDataBoxesList[i], TheLatestDataBoxesList[i]);
				}
			}
		}
		/// <summary>
		/// Compares two lists of bubble arrays in the same way, one index at a time.
		/// </summary>
		private void ThrowIfDifferent(List<BubbleInfo[]> ThePreviousBubblesList, List<BubbleInfo[]> TheLatestBubblesList)
		{
			if (ThePreviousBubblesList.IsNullOrEmpty() != TheLatestBubblesList.IsNullOrEmpty())
			{
				throw new DifferentException();
			}
			if (ThePreviousBubblesList != null && TheLatestBubblesList != null)
			{
				if (ThePreviousBubblesList.Count != TheLatestBubblesList.Count)
				{
					throw new DifferentException();
				}
				for (var i = 0; i < ThePreviousBubblesList.Count; i++)
				{
					ThrowIfDifferent(ThePreviousBubblesList[i], TheLatestBubblesList[i]);
				}
			}
		}
		/// <summary>
		/// Compares two lists of delta time organizer states. Each state is compared with the
		/// single-state overload, so any arrow-head mismatch at any index throws.
		/// </summary>
		private void ThrowIfDifferent(List<DeltaTimeOrganizerState> ThePreviousDeltaTimeOrganizerStateList, List<DeltaTimeOrganizerState> TheLatestDeltaTimeOrganizerStateList)
		{
			if (ThePreviousDeltaTimeOrganizerStateList.IsNullOrEmpty() != TheLatestDeltaTimeOrganizerStateList.IsNullOrEmpty())
			{
				throw new DifferentException();
			}
			if (ThePreviousDeltaTimeOrganizerStateList != null && TheLatestDeltaTimeOrganizerStateList != null)
			{
				if (ThePreviousDeltaTimeOrganizerStateList.Count != TheLatestDeltaTimeOrganizerStateList.Count)
				{
					throw new DifferentException();
				}
				for (var i = 0; i < ThePreviousDeltaTimeOrganizerStateList.Count; i++)
				{
					ThrowIfDifferent(ThePreviousDeltaTimeOrganizerStateList[i], TheLatestDeltaTimeOrganizerStateList[i]);
				}
			}
		}

		#endregion
	}
}
