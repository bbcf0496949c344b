/*
 * Carries out the main window's menu commands for the recording held in AppContext.File: saving
 * and loading display templates, saving the whole file or a segment, exporting to PQDIF, COMTRADE
 * and a custom CSV format, switching the UI language, and editing preferences, ratios and demand
 * settings. Most handlers read the file's capabilities (record count, start and end times,
 * interval, wave data, continuity, IEC-only status) to decide which tabs or options apply. They
 * then show a modal form and act only when it returns OK. Long work goes through
 * RunCancellableTask, whose export progress callbacks spin while Wait is set. The save handlers
 * set overwriteCurrent and DoNotShowSavePrompt before calling SaveSegment.
 */
using PowerView2.Elements.CFF;
using PowerView2.Elements.PQD;
using PowerView2.Elements.PQD.Details;
using PowerView2.Elements.PQD.Details.Detailed;
using PowerView2.Elements.PVT;
using PowerView2.FileHelpers;
using PowerView2.Forms;
using PowerView2.Forms.CFF;
using PowerView2.Forms.PQD;
using PowerView2.Forms.PQS;
using PowerView2.Forms.UDF;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Interfaces;
using PowerView2.Properties;
using PowerView2.Settings;
using PowerView2.Tabs;
using PowerView2.Tabs.CWEvents;
using PQProFramework.Extensions;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2
{
	public partial class MainWindow : Form, ITranslatable
	{
		#region GENERATION CODE SEGMENTS

		/// <summary>
		/// Builds a PVT template from the open file's full record range plus the PQT held by the
		/// PQS form, and writes it only if the user picks a save path.
		/// </summary>
		private void SaveTemplateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var File = AppContext.File;								// Template from opened file

			int numRecord = File.GetNumRecord();
			var start = File.GetStartTime().Time;
			var end = File.GetEndTime().Time;
			double interval = File.GetInterval();
			bool IECOnly = File.IsIECOnly();
			// magIsAvailable is fixed at true, so iec below reduces to IsIECOnly() or (wave data
			// and continuous); for example, a continuous file with wave data that is not IEC-only
			// gives iec = true.
			bool magIsAvailable = true;
			bool magIECOnly = File.HasWaveData() && File.IsContinuous();
			bool iec = File.IsIECOnly() || (magIsAvailable && magIECOnly);

			string Name = "PVT";

			// Record 0 with the full record count and the file's own start and end times makes the
			// template describe the whole recording rather than a segment.
			var settings = GetSettings(0, numRecord, start.ToDaysOffset(), end.ToDaysOffset(), interval, false, IECOnly, magIsAvailable, iec);

			var PQT = MainPQSForm.GetPQT();							// PQT from PQS 

			var pvt = new PVTContent(settings, PQT);

			// The dialog is keyed by "PVT" and suggests the open file's name without its
			// extension.
			var Dialog = DirectoryHelper.GetSaveFileDialog(Name, Name, Path.GetFileNameWithoutExtension(File.Filename));

			if (Dialog.ShowDialog() == DialogResult.OK)
			{
				// Remembering the chosen folder under the same key lets the next PVT dialog open
				// there.
				DirectoryHelper.AddSaveDir(Name, Path.GetDirectoryName(Dialog.FileName));
				pvt.Save(Dialog.FileName);
				TemplateExportedForm.ShowDialog();
			}
		}

		#endregion


		#region LOAD CODE SEGMENTS

		/// <summary>
		/// Reads a PVT template, checks it against the open file, and after confirmation rebuilds
		/// the graph tabs from its tab settings; any exception from reading, verifying or
		/// rebuilding ends up in the error box below.
		/// </summary>
		private void LoadTemplateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var File = AppContext.File;						// Template to opened file

			string Name = "PVT";

			try
			{
				var Dialog = DirectoryHelper.GetOpenFileDialog(Name, Name);

				if (Dialog.ShowDialog() == DialogResult.OK)
				{
					DirectoryHelper.AddOpenDir(Name, Path.GetDirectoryName(Dialog.FileName));

					var pvt = new PVTContent(Dialog.FileName);

					// Verification runs before the warning and before any tab is cleared, so an
					// incompatible template that throws here leaves the current layout untouched.
					pvt.VerifyCompatibilityWith(File);

					var Settings = pvt.Settings;

					// Button2 is the default, so pressing Enter answers No and keeps the current
					// formatting.
					var r = MessageBox.Show(
						"Any format changes will be replaced by the template formatting." + Environment.NewLine + Environment.NewLine + "Do you wish to continue?",
						"Warning",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button2
						);

					//search for user response and acts dependable
					if (r == DialogResult.Yes)
					{
						// newTabPage is taken out before clearing and added back at the end, so it
						// always sits after every tab the template creates.
						graphTab.TabPages.Remove(newTabPage);
						ClearGraphTabs();

						// Each entry is tested against every settings type with as-casts, which
						// yield null for types that do not match.
						foreach (var tab in Settings.TabSettings)
						{
							var rmsTab = tab as RMSTabSettings;
							var waveTab = tab as WaveTabSettings;

							var eventTab = tab as EventTabSettings;
							var cwEventTab = tab as CWEventTabSettings;

							var calcEventsTab = tab as CalculatedEventsTabSettings;

							var vectorTab = tab as VectorTabSettings;

							var iec61000Tab = tab as IECTabSettings;

							// For IEC-only files every branch inside is skipped, so only IEC 61000
							// tabs can be rebuilt.
							if (!File.IsIECOnly())
							{
								if (rmsTab != null)
								{
									// Tabs are created without selecting them, and the first page
									// is selected once after the loop.
									var trendTab = CreateTrendTab(selectAfterCreate: false);
									trendTab.SetTemplate(rmsTab);
								}

								// The wave branch also requires the event, CW event and calculated
								// casts to be null, so an entry matching one of those types as
								// well as WaveTabSettings does not also create a waveform tab.
								if (waveTab != null && eventTab == null && cwEventTab == null && calcEventsTab == null && File.HasWaveData())
								{
									var waveformTab = CreateWaveTab(selectAfterCreate: false);
									waveformTab.SetTemplate(waveTab);
								}

								// An event entry whose type has no events in the file is dropped
								// without notice.
								if (eventTab != null && File.HasEvents(eventTab.EventType))
									CreateEventTab(eventTab.EventType, selectAfterCreate: false);

								// CW event tabs need wave data recorded continuously; otherwise
								// the entry is skipped.
								if (cwEventTab != null && File.HasWaveData() && File.IsContinuous())
									CreateCWEventTab(cwEventTab.Type, selectAfterCreate: false);

								if (calcEventsTab != null)
									CreateCalculatedEventsTab(selectAfterCreate: false);

								if (vectorTab != null && File.HasWaveData())
								{
									var vectorTab_New = CreateVectorTab(selectAfterCreate: false);
									vectorTab_New.SetTemplate(vectorTab);
								}
							}

							// This test sits outside the IEC-only guard, so it applies to every
							// file that has continuous wave data.
							if (iec61000Tab != null && File.HasWaveData() && File.IsContinuous())
							{
								CreateIEC61000Tab();
							}
						}
						graphTab.TabPages.Add(newTabPage);
						graphTab.SelectedIndex = 0;
					}
					// The template's PQT is applied even when the user answers No, provided the
					// template loaded and passed verification.
					MainPQSForm.SetPQT(pvt.PQT);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
		#region SAVE CODE SEGMENTS

		/// <summary>
		/// Saves the whole file, from record 0 through its full record count, and sets
		/// overwriteCurrent so SaveSegment replaces the current file.
		/// </summary>
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// save file
			overwriteCurrent = true;
			SaveSegment(0, AppContext.File.GetNumRecord(), AppContext.File.GetStartTime().Time.ToDaysOffset(), AppContext.File.GetEndTime().Time.ToDaysOffset(), AppContext.File.GetInterval(), true, true);
		}

		/// <summary>
		/// Same full range as Save, but with overwriteCurrent cleared so the data goes to a new
		/// file.
		/// </summary>
		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// save file as
			overwriteCurrent = false;
			SaveSegment(0, AppContext.File.GetNumRecord(), AppContext.File.GetStartTime().Time.ToDaysOffset(), AppContext.File.GetEndTime().Time.ToDaysOffset(), AppContext.File.GetInterval(), true, true);
		}

		/// <summary>
		/// Lets the user choose a record range to save; when the selected tab is exactly an RMSTab,
		/// its visible date span becomes the dialog's starting range.
		/// </summary>
		private void saveFileSegmentToolStripMenuItem_Click(object sender, EventArgs e)
		{

			SaveSegmentForm dialog = new SaveSegmentForm();

			// GetType equality matches RMSTab only, not its subclasses, which fall through to the
			// whole-file range.
			if (graphTab.SelectedTab.GetType() == typeof(RMSTab))
			{
				MyTab current = (MyTab)graphTab.SelectedTab;
				dialog.setTimes(AppContext.File.GetStartTime().Time, AppContext.File.GetEndTime().Time, AppContext.File.GetInterval(),
					current.getMinDate(), current.getMaxDate(), AppContext.File.RecordTimes);
			}
			else
			{
				dialog.setTimes(AppContext.File.GetStartTime().Time, AppContext.File.GetEndTime().Time, AppContext.File.GetInterval(), AppContext.File.RecordTimes);
			}

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				overwriteCurrent = false;
				// Both flags are set before SaveSegment, and only once the dialog is confirmed.
				DoNotShowSavePrompt = true;

				// Start record, count and times come from the dialog, while the interval stays the
				// file's own.
				SaveSegment(dialog.getStartRecord(), dialog.getNumRecord(), dialog.GetStart(), dialog.GetEnd(), AppContext.File.GetInterval(), false, false);
			}
		}
		#endregion

		/// <summary>
		/// Closing goes through the prompting path, so the user can be asked before the file is
		/// closed.
		/// </summary>
		private void closeFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//close file
			CloseFileWithPrompt();
		}

		private void englishToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The culture is set first and Translate runs afterwards, so the window's texts are
			// refreshed for the chosen language.
			System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
			Translate();
		}

		private void españolToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("es");
			Translate();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MainAboutForm.ShowDialog();
		}

		/// <summary>
		/// Title and notes are both assigned before SaveTitle, so they are persisted together.
		/// </summary>
		private void editNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//title and notes
			TitleForm dialog2 = new TitleForm();
			dialog2.SetText(AppContext.File.Title, AppContext.File.Notes);
			if (dialog2.ShowDialog() == DialogResult.OK)
			{
				// save any changes
				AppContext.File.Title = dialog2.title;
				AppContext.File.Notes = dialog2.notes;
				AppContext.File.SaveTitle();
			}
		}

		/// <summary>
		/// Opens further files on OpenBackgroundWorker through HandleOpenMultipleFiles;
		/// RunWorkerAsync throws InvalidOperationException if that worker is still busy.
		/// </summary>
		private void concatToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// concatenate with another file
			WorkerArgument Argument = new WorkerArgument(HandleOpenMultipleFiles);

			// Cleared so the combined result does not overwrite the current file.
			overwriteCurrent = false;
			OpenBackgroundWorker.RunWorkerAsync(Argument);
		}

		/// <summary>
		/// Axis index 0 is the x axis; the cast throws if the selected page is not a MyTab.
		/// </summary>
		private void xAxisToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// change x-Axis
			((MyTab)graphTab.SelectedTab).UserWantsChangeAxis(0);
		}

		/// <summary>
		/// Index 1 selects the left y axis.
		/// </summary>
		private void yAxisToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//change left side
			((MyTab)graphTab.SelectedTab).UserWantsChangeAxis(1);
		}

		/// <summary>
		/// Index 2 selects the right y axis.
		/// </summary>
		private void rYAxisToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//change right side
			((MyTab)graphTab.SelectedTab).UserWantsChangeAxis(2);
		}

		private void tracesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//style and colors
			((MyTab)graphTab.SelectedTab).UserWantsChangeSettings();
		}

		/// <summary>
		/// The five 3D harmonics handlers assume the selected page is a Harm3DTab and pass which
		/// plot element to edit; on any other page the cast throws.
		/// </summary>
		private void ChannelsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((Harm3DTab)graphTab.SelectedTab).HandleElementRequest(_3DHarmonicsSelected.Channels);
		}

		private void ColorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((Harm3DTab)graphTab.SelectedTab).HandleElementRequest(_3DHarmonicsSelected.Colours);
		}

		private void TimesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((Harm3DTab)graphTab.SelectedTab).HandleElementRequest(_3DHarmonicsSelected.Times);
		}

		private void HarmonicsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((Harm3DTab)graphTab.SelectedTab).HandleElementRequest(_3DHarmonicsSelected.Harmonics);
		}

		private void MagnitudesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((Harm3DTab)graphTab.SelectedTab).HandleElementRequest(_3DHarmonicsSelected.Magnitudes);
		}

		/// <summary>
		/// Exports a custom CSV; the range starts from the visible dates of the first tab page,
		/// which must be a MyTab.
		/// </summary>
		private void customToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveSegmentForm dialog = new SaveSegmentForm();

			MyTab rms = (MyTab)graphTab.TabPages[0];

			//This sets start times
			dialog.setTimes(AppContext.File.GetStartTime().Time, AppContext.File.GetEndTime().Time, AppContext.File.GetInterval(),
				rms.getMinDate(), rms.getMaxDate(), AppContext.File.RecordTimes);

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// A second dialog picks the format file; cancelling it ends the command without
				// exporting.
				OpenFileDialog loadDialog = DirectoryHelper.GetOpenFileDialog("PVII Template", "PVIIcust");
				loadDialog.Title = "Select a file to use as format";
				if (loadDialog.ShowDialog() == DialogResult.OK)
				{
					DirectoryHelper.AddOpenDir("PVIIcust", Path.GetDirectoryName(loadDialog.FileName));

					Cursor.Current = Cursors.WaitCursor;

					// No reference is kept: the constructor does the work, and completion is
					// reported as soon as it returns.
					new CustomCSV(loadDialog.FileName, AppContext.File, dialog.GetStartTime(), dialog.GetEndTime(), dialog.getNumRecord(), dialog.getStartRecord(), DemandForm);

					MessageBox.Show("Export Complete");
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Graph Any Data runs only when the first tab is exactly an RMSTab.
		/// </summary>
		private void graphAnyDataItem_Click(object sender, EventArgs e)
		{
			GraphAnyDataForm dialog = new GraphAnyDataForm();
			if (dialog.ShowDialog() == DialogResult.OK && myTabs[0].GetType() == typeof(RMSTab))
			{
				RMSTab rms = (RMSTab)myTabs[0];
				// The tab is prepared with the chosen name before the data is computed, and
				// UndoGraphAnyData runs after the data is added.
				rms.GraphAnyData(dialog.GetName());

				// Starting with an empty array means the completion callback never receives null,
				// even if the work delegate did not assign it.
				float[] data = new float[0];

				var graphAnyData = new GraphAnyDataTask();

				RunCancellableTask(graphAnyData, () =>
				{
					// Computed on the cancellable task with progress reported through
					// UpdateProgress.
					data = graphAnyData.GraphAnyData(dialog, UpdateProgress);
				}, () =>
				{
					rms.AddToSideN1(data, "Name", "", true);
					rms.UndoGraphAnyData();
				}
				);
			}
		}

		private void viewInstrumentSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The image is built from the open file and shown in a PictureForm that the using
			// block disposes after it closes.
			Bitmap Image = InstrumentSetupHelper.GetInstrumentSetupImage(AppContext.File);
			using (var Picture_Form = new PictureForm())
			{
				Picture_Form.SetPicture(Image, Resources.InstrumentSetup);
				Picture_Form.ShowDialog();
			}
		}

		private void instrumentOptionsMenuItem_Click(object sender, EventArgs e)
		{
			// Same pattern as the setup view, with a fixed caption in place of a resource string.
			Bitmap Image = InstrumentOptionsHelper.GetInstrumentOptionsImage(AppContext.File);
			using (var Picture_Form = new PictureForm())
			{
				Picture_Form.SetPicture(Image, "Instrument Options");
				Picture_Form.ShowDialog();
			}
		}

		private void ViewAdjustmentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The form is given the current file before it opens, so it reflects the file that is
			// loaded now.
			MainUDFAdjustmentsForm.SetFile(AppContext.File);
			MainUDFAdjustmentsForm.ShowDialog();
		}

		private void AddBTLocalTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateBTInstrumentTab();
		}

		private void AddWiFiLocalTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateINETLocalTab();
		}

		private void AddWiFiRouterTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateINETRouterTab();
		}

		private void AddWiFiHotspotTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateINETHotspotTab();
		}

		private void AddEPSDBTLocalTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateEPBluetoothTab();
		}

		/// <summary>
		/// Configures the PQDIF export form: categories are enabled by what the file holds, and
		/// pre-checked by the type of the selected tab.
		/// </summary>
		private void PQDIFToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var File = AppContext.File;

			bool TrendAvailable = true;
			bool WaveformAvailable = File.HasWaveData();
			bool HarmonicsAvailable = File.HasWaveData();
			// Events are available when the file holds recorded events, or when continuous wave
			// data lets CW events be derived.
			bool EventAvailable = File.HasEvents() || (WaveformAvailable && File.IsContinuous());
			bool CalcuEventAvailable = true;
			bool IECAvailable = File.HasWaveData() && File.IsContinuous();

			bool IECOnly = File.IsIECOnly();

			// myTabs is indexed by graphTab's selected index, so the two must stay in the same
			// order; with no selected page the index is -1 and the lookup throws.
			var tab_type = myTabs[graphTab.SelectedIndex].GetTabType();

			bool WAVE_Checked = tab_type == TabType.WAVEFORM;
			// For example, a selected CW_VOLTAGE_SPIKE tab leaves EVENT_Checked false but sets
			// CW_EVENT_Checked, and both feed the single Events box below.
			bool EVENT_Checked = (tab_type == TabType.VOLTAGE_SPIKE ||
								 tab_type == TabType.CURRENT_INRUSH ||
								 tab_type == TabType.VOLTAGE_UO);
			bool CW_EVENT_Checked = (tab_type == TabType.CW_VOLTAGE_SPIKE ||
								     tab_type == TabType.CW_CURRENT_INRUSH ||
								     tab_type == TabType.CW_VOLTAGE_UO);
			bool CALCU_EVENT_Checked = tab_type == TabType.CALCULATED_EVENTS;
			bool IEC_Checked = tab_type == TabType.IEC_61000;

			var PQDExportForm = new PQDExportForm();

			// The default range is the first RMS tab's visible dates when one exists, otherwise
			// the whole file.
			var rmsTab = myTabs.FirstOrDefault(t => t is RMSTab);

			var Generator = new PQDGenerator(File);

			if (rmsTab == null)
				PQDExportForm.setTimes(File.GetStartTime().Time, File.GetEndTime().Time, File.GetInterval(), File.RecordTimes);
			else
				PQDExportForm.setTimes(File.GetStartTime().Time, File.GetEndTime().Time, File.GetInterval(), rmsTab.getMinDate(), rmsTab.getMaxDate(), File.RecordTimes);

			if (!IECOnly)
			{
				PQDExportForm.SetTrendEnabled(TrendAvailable);
				PQDExportForm.SetWaveformEnabled(WaveformAvailable);
				PQDExportForm.SetHarmonicsEnabled(HarmonicsAvailable);
				PQDExportForm.SetEventsEnabled(EventAvailable);
				PQDExportForm.SetCalculatedEventsEnabled(CalcuEventAvailable);
				PQDExportForm.SetIECEnabled(IECAvailable);

				// Trend is always pre-checked for files that are not IEC-only.
				PQDExportForm.SetTrendChecked(true);
				PQDExportForm.SetWaveformChecked(WAVE_Checked);
				PQDExportForm.SetEventsChecked(EVENT_Checked || CW_EVENT_Checked);
				PQDExportForm.SetCalculatedEventsChecked(CALCU_EVENT_Checked);
				PQDExportForm.SetIECChecked(IEC_Checked);
			}
			else
			{
				// For IEC-only files, IEC data is the only category enabled, and it is
				// pre-checked.
				PQDExportForm.SetTrendEnabled(false);
				PQDExportForm.SetWaveformEnabled(false);
				PQDExportForm.SetHarmonicsEnabled(false);
				PQDExportForm.SetEventsEnabled(false);
				PQDExportForm.SetCalculatedEventsEnabled(false);
				PQDExportForm.SetIECEnabled(true);
				PQDExportForm.SetIECChecked(true);
			}

			PQDExportForm.SetFile(File);

			if (PQDExportForm.ShowDialog() == DialogResult.OK)
			{
				string Name = "PQDIF";

				var Dialog = DirectoryHelper.GetSaveFileDialog(Name, "pqd", Path.ChangeExtension(File.Filename, "pqd"));

				SpikeEventTab SpikeTab = null;
				RushEventTab RushTab = null;
				SagSwellEventTab SagSwellTab = null;
				CWSpikeEventTab CWSpikeTab = null;
				CWInrushEventTab CWInrushTab = null;
				CWSagSwellEventTab CWSagSwellTab = null;
				CalculatedEventsTab CalculatedTab = null;

				// Nothing is written unless this dialog returns OK.
				if (VerifyLockedHelper.ShowDialog(Dialog) == DialogResult.OK)
				{
					// List.Find returns null when no tab of that type exists, and casting null
					// succeeds, so each missing tab becomes a null reference in the details.
					SpikeTab = (SpikeEventTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.VOLTAGE_SPIKE; });
					RushTab = (RushEventTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.CURRENT_INRUSH; });
					SagSwellTab = (SagSwellEventTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.VOLTAGE_UO; });

					CWSpikeTab = (CWSpikeEventTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.CW_VOLTAGE_SPIKE; });
					CWInrushTab = (CWInrushEventTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.CW_CURRENT_INRUSH; });
					CWSagSwellTab = (CWSagSwellEventTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.CW_VOLTAGE_UO; });

					CalculatedTab = (CalculatedEventsTab)myTabs.Find((Tab) => { return Tab.GetTabType() == TabType.CALCULATED_EVENTS; });

					DirectoryHelper.AddSaveDir("pqd", Path.GetDirectoryName(Dialog.FileName));

					//Add every Element here from the PQD Export Form
					var Details = new PQDDetails();

					// The record range comes from the export form, which may differ from the
					// default range set earlier.
					Details.StartRecord = PQDExportForm.getStartRecord();
					Details.RecordAmount = PQDExportForm.getNumRecord();

					Details.Trend = new PQDTrendDetails
					{
						Enabled = PQDExportForm.GetTrendChecked(),
						I4Mode = PQDExportForm.GetTrendI4Mode()
					};

					Details.TrendHarmonic = new PQDTrendHarmonicDetails
					{
						Enabled = PQDExportForm.GetHarmonicsChecked(),
						Harmonics = PQDExportForm.GetHarmonics(),
						Resolution = PQDExportForm.GetHarmonicResolution(),
						Mode = PQDExportForm.GetHarmonicMode(),
						Period = PQDExportForm.GetHarmonicAggregationPeriod(),
						I4Mode = PQDExportForm.GetHarmonicI4Mode(),
					};

					Details.Waveform = new PQDWaveformDetails
					{
						Enabled = PQDExportForm.GetWaveformChecked(),
						I4Mode = PQDExportForm.GetWaveformI4Mode()
					};

					// Classic and CW event details both follow the single Events checkbox, so they
					// are always enabled or disabled together.
					Details.Event = new PQDEventDetails
					{
						Enabled = PQDExportForm.GetEventsChecked(),
						ExportSpikes = true,
						ExportInrushes = true,
						ExportSagSwells = true,
						Spike = SpikeTab,
						Inrush = RushTab,
						SagSwell = SagSwellTab,
					};

					Details.CWEvent = new PQDCWEventDetails
					{
						Enabled = PQDExportForm.GetEventsChecked(),
						Spike = CWSpikeTab,
						Inrush = CWInrushTab,
						SagSwell = CWSagSwellTab
					};

					Details.CalculatedEvent = new PQDCalculatedEventDetails
					{
						Enabled = PQDExportForm.GetCalculatedEventsChecked(),
						Calculated = CalculatedTab,
						ShownQuantityOnly = false
					};

					Details.IEC = new PQDIECDetails
					{
						Enabled = PQDExportForm.GetIECChecked(),
						ExportMode = PQDExportForm.GetIECExportMode()
					};

					// The generator is the cancellable task; each progress report updates the UI,
					// then spins while Wait is true, holding the writer until it is cleared.
					RunCancellableTask(Generator, () =>
					{
						Generator.Write(Dialog.FileName, Details, (Percent) =>
						{
							UpdateProgress(Percent);
							while (Wait) ;
						});
					},
					() => { });
				}
			}
		}

		/// <summary>
		/// Exports COMTRADE: the default path is the open file's name with a ".cff" extension, and
		/// export settings come from MainCFFExportForm.Details.
		/// </summary>
		private void COMTRADEToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var File = AppContext.File;
			string Name = "CFF";

			string Title = Path.ChangeExtension(File.Filename, Name.ToLower());
			var Dialog = DirectoryHelper.GetSFNSaveForm(Name, Title);
			var Generator = new CFFGenerator(File);

			MainCFFExportForm.SetFile(File);

			if (MainCFFExportForm.ShowDialog() == DialogResult.OK)
			{
				// The save dialog is shown only after the export form returns OK.
				if (ReservedHelper.ShowDialog(Dialog) == DialogResult.OK)
				{
					DirectoryHelper.AddSaveDir(Name, Path.GetDirectoryName(Dialog.FilePath));

					RunCancellableTask(Generator, () =>
					{
						// Progress is handled as in the PQDIF export, spinning on Wait after every
						// update.
						Generator.Write(Dialog.FilePath, MainCFFExportForm.Details, (Percent) =>
						{
							UpdateProgress(Percent);
							while(Wait);
						});
					},
					() => { });
				}
			}
		}

		/// <summary>
		/// Saves the whole file to a new file without the save prompt, passing an extra final true
		/// argument to SaveSegment that the other whole-file saves do not.
		/// </summary>
		private void IECOnlyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var File = AppContext.File;
			int numRecord = File.GetNumRecord();
			var start = File.GetStartTime().Time;
			var end = File.GetEndTime().Time;
			double interval = File.GetInterval();

			overwriteCurrent = false;
			DoNotShowSavePrompt = true;

			SaveSegment(0, numRecord, start.ToDaysOffset(), end.ToDaysOffset(), interval, false, false, true);
		}

		private void IEC61000430SetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowIECSettings();
		}

		/// <summary>
		/// Applies preference changes by comparing values captured before the dialog with those
		/// after it.
		/// </summary>
		private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Rated current and demand interval are captured first; for example, rated current 5
			// before and 10 after sets neededUpdateRatedI.
			float iRated = Preferences.GetRatedI();
			int i = DemandForm.getInterval();

			// preferences
			if (GraphPreferencesForm.ShowDialog() == DialogResult.OK)
			{
				bool neededUpdateRatedI = iRated != Preferences.GetRatedI();

				// The demand file is re-read before the interval comparison, so the comparison
				// sees the newly loaded interval.
				DemandForm.ReadTXT(Preferences.GetDemandFile());
				bool neededUpdateMaxDmd = i != DemandForm.getInterval();

				if (neededUpdateMaxDmd)
				{
					UpdateMaximumDemandCurrent();
				}

				TabPage old = graphTab.SelectedTab;
				foreach (MyTab account in myTabs)
				{
					// Each tab is made the selected page while it is refreshed, and the original
					// selection is restored after the loop.
					graphTab.SelectedTab = account;

					account.SetHints();
					account.SetGraphSettings();
					account.SetEventMarkerVisibility();

					// TDD axes are re-requested only on RMS tabs, and only when rated current or
					// demand interval changed; false targets the left side and true the right.
					if (AppContext.File != null && account is RMSTab && (neededUpdateRatedI || neededUpdateMaxDmd))
					{
						if (account.getLeftSide().Quantity == QUANTITY.TDD)
						{
							account.MakeWantData(false);
						}
						if (account.getRightSide().Quantity == QUANTITY.TDD)
						{
							account.MakeWantData(true);
						}
					}
				}
				graphTab.SelectedTab = old;

				SavePVIIConfig();
			}
		}

		private void PTCTRatiosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (AppContext.File != null)
			{
				// The file type, cast to int, is passed to the form, which is then filled with the
				// current and external factors.
				PTCTForm dialog = new PTCTForm((int)AppContext.File.GetFileType());
				dialog.SetFactors(AppContext.File.GetFactors());
				dialog.setExtFactors(AppContext.File.GetExtFactors());

				// Short-circuiting means SetFactors is not called on cancel, and tabs are renewed
				// only when it reports success.
				if (dialog.ShowDialog() == DialogResult.OK && AppContext.File.SetFactors(dialog.GetFactors()))
				{
					Renew<MyTab>();
				}
			}
		}

		private void demandAndCostingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The demand interval is captured before the popup so a change can be detected
			// afterwards.
			int i = this.DemandForm.getInterval();

			if (this.DemandForm.ShowPopUpForm() == DialogResult.OK)
			{
				bool neededUpdateMaxDmd = i != DemandForm.getInterval();

				// The demand file name is stored in preferences whether or not the interval
				// changed.
				Preferences.SetDemandFile(this.DemandForm.GetFileName());

				if (neededUpdateMaxDmd)
				{
					UpdateMaximumDemandCurrent();
				}

				foreach (MyTab account in myTabs)
				{
					QuantityUUID quantLeft = account.getLeftSide();
					QuantityUUID quantRight = account.getRightSide();
					// Only RMS tabs with both sides set are checked; any demand or cost quantity
					// on either side refreshes the label, the demand view, both sides and the cost
					// table.
					if (quantLeft != null && quantRight != null && account.GetType() == typeof(RMSTab))
					{
						if (quantLeft.Qualifier == QUALIFIER.DEMAND || quantRight.Qualifier == QUALIFIER.DEMAND
							|| quantLeft.Qualifier == QUALIFIER.COST || quantRight.Qualifier == QUALIFIER.COST)
						{
							RMSTab rms = (RMSTab)account;
							// With a 15 minute interval, the label becomes "15min " followed by
							// the Integration resource text.
							rms.SetXAxisLabel(this.DemandForm.getInterval().ToString() + "min " + Resources.Integration);
							rms.OnDemand();
							rms.MakeWantData(false);
							rms.MakeWantData(true);
							rms.ShowCostTable();
						}
					}
					// As in preferences, TDD sides are re-requested only when the demand interval
					// changed.
					if (AppContext.File != null && account is RMSTab && neededUpdateMaxDmd)
					{
						if (account.getRightSide().Quantity == QUANTITY.TDD)
						{
							account.MakeWantData(true);
						}
						if (account.getLeftSide().Quantity == QUANTITY.TDD)
						{
							account.MakeWantData(false);
						}
					}
				}

				SavePVIIConfig();
			}
		}

		/// <summary>
		/// Same edit as editNotesToolStripMenuItem_Click, but the dialog is disposed when the using
		/// block ends.
		/// </summary>
		private void TitleAndNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var File = AppContext.File;

			using (var dialog = new TitleForm())
			{
				dialog.SetText(File.Title, File.Notes);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// save any changes
					File.Title = dialog.title;
					File.Notes = dialog.notes;
					File.SaveTitle();
				}
			}
		}
	}
}
