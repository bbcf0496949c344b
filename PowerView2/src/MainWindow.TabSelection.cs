/*
 * Handles the main window's tab workflow: the new-tab dialog, tab selection changes, renaming a
 * tab from its context menu, CSV/text export and disposal. NewTabSelected enables only the dialog
 * choices that suit the open file in AppContext.File, then dispatches the chosen TabType to the
 * matching Create method. CSVExport collects settings from the open tabs in myTabs and from the
 * selected page of graphTab, shows a ReportForm, and hands those settings to a CSVGenerator that
 * runs as a cancellable task. The rename handlers share the newNameText box and hotTab, and all
 * three commit through one key handler.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using PowerView2;
using PowerView2.Elements.CSV;
using PowerView2.Elements.CSV.Details;
using PowerView2.EventRecords;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Helpers;
using PowerView2.Interfaces;
using PowerView2.Properties;
using PowerView2.Settings;
using PowerView2.Tabs;
using PowerView2.Tabs.Bluetooth;

namespace PowerView2
{
	public partial class MainWindow : Form, ITranslatable
	{
		#region NewTabForm
		private void NewTabSelected(object sender, EventArgs e)
		{
			FileBase fileToBeUsed = AppContext.File;

			// The flag stays set while the dialog is open and the tab is built, so a second call
			// in that time does nothing.
			if (!this.TabCreationInProgress)
			{
				this.TabCreationInProgress = true;
				// Every choice is disabled first, so only the ones enabled below for the current
				// file are offered and no state from an earlier file remains.
				this.ProgramNewTabForm.SetAllRadioButtonEnabled(false);

				if (fileToBeUsed != null)
				{
					// An IEC-only file offers just the IEC choice. Any other file offers trend and
					// calculated events, plus choices that depend on its wave data, continuous
					// recording and event counts.
					if (!fileToBeUsed.IsIECOnly())
					{
						this.ProgramNewTabForm.SetTrendRadioButtonEnabled(true);
						this.ProgramNewTabForm.SetCalculatedEventsEnabled(true);

						if (fileToBeUsed.HasWaveData())
						{
							// Waveform needs at least one wave per record, while vector only needs
							// wave data.
							this.ProgramNewTabForm.SetWaveformRadioButtonEnabled(fileToBeUsed.NumWavesPerRecord() > 0);
							this.ProgramNewTabForm.SetVectorRadioButtonEnabled(true);

							if (fileToBeUsed.IsContinuous())
							{
								// Current inrush for continuous data needs at least one current
								// channel.
								this.ProgramNewTabForm.SetCWCurrentInrushRadioButtonEnabled(fileToBeUsed.GetNumIChan() > 0);
								this.ProgramNewTabForm.SetCWVoltageSpikeRadioButtonEnabled(true);
								this.ProgramNewTabForm.SetCWVoltageUnderOverRadioButtonEnabled(true);
								this.ProgramNewTabForm.SetIECRadioButtonEnabled(true);
							}
						}

						if (fileToBeUsed.HasEvents())
						{
							// Each event-tab choice is enabled only when the file holds at least
							// one event of that kind.
							this.ProgramNewTabForm.SetCurrentInrushRadioButtonEnabled(fileToBeUsed.NumRushEvents() > 0);
							this.ProgramNewTabForm.SetVoltageSpikeRadioButtonEnabled(fileToBeUsed.NumSpikeEvents() > 0);
							this.ProgramNewTabForm.SetVoltageUnderOverRadioButtonEnabled(fileToBeUsed.NumSagSwellEvents() > 0);
						}
					}
					else
					{
						this.ProgramNewTabForm.SetIECRadioButtonEnabled(true);
					}
				}

				// Instrument connections are offered when no file is open, or when the open file
				// is of the matching type (TSQ here, EPSD below) and has communications.
				this.ProgramNewTabForm.SetBluetoothLocalConnectionRadioButtonEnabled(fileToBeUsed == null ||
					(fileToBeUsed.GetFileType() == PQProFramework.Data.Info.FileType.TSQ && fileToBeUsed.HasCommunications()));

				this.ProgramNewTabForm.SetEPSDBluetoothLocalConnectionRadioButtonEnabled(fileToBeUsed == null ||
					(fileToBeUsed.GetFileType() == PQProFramework.Data.Info.FileType.EPSD && fileToBeUsed.HasCommunications()));

				if (this.ProgramNewTabForm.ShowDialog() == DialogResult.OK)
				{
					// A requested type with no case below creates nothing.
					TabType tType = this.ProgramNewTabForm.RequestedTabType;


					switch (tType)
					{
					case TabType.TREND:
						CreateTrendTab(true, false);
						break;
					case TabType.WAVEFORM:
						CreateWaveTab(true, false);
						break;
					case TabType.CURRENT_INRUSH:
					case TabType.VOLTAGE_SPIKE:
					case TabType.VOLTAGE_UO:
						// The three event types share one creator and are told apart by their
						// mapped event type.
						CreateEventTab(EventTypeHelper.TabTypeToEventType(tType), true);
						break;
					case TabType.CW_CURRENT_INRUSH:
					case TabType.CW_VOLTAGE_SPIKE:
					case TabType.CW_VOLTAGE_UO:
						CreateCWEventTab(EventTypeHelper.TabTypeToEventType(tType), true);
						break;
					case TabType.VECTOR:
						CreateVectorTab(true);
						break;
					case TabType.CALCULATED_EVENTS:
						CreateCalculatedEventsTab(true);
						break;
					case TabType.IEC_61000:
						CreateIEC61000Tab(true, false);
						break;
					case TabType.BT_INSTRUMENT:
						CreateBTInstrumentTab();
						break;
					case TabType.INET_LOCAL_INSTRUMENT:
						CreateINETLocalTab();
						break;
					case TabType.INET_ROUTER_INSTRUMENT:
						CreateINETRouterTab();
						break;
					case TabType.INET_HOTSPOT_INSTRUMENT:
						CreateINETHotspotTab();
						break;
					case TabType.BT_INSTRUMENT_EPSD:
						CreateEPBluetoothTab();
						break;
					}
				}
				else
				{
					// Cancelling moves the selection back to the first tab.
					graphTab.SelectedIndex = 0;
				}
				this.TabCreationInProgress = false;
			}
		}
		#endregion

		/// <summary>
		/// Updates the menus and calls Fix on the newly selected MyTab, skipping pages of other
		/// types. It then passes the selected page to every EPSD Bluetooth tab through
		/// UpdateInhibitor.
		/// </summary>
		private void graphTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateGraphMenuState();

			MyTab myTab = graphTab.SelectedTab as MyTab;

			myTab?.Fix();

			foreach (var bluetoothTab in EPBluetoothTabs)
				bluetoothTab.UpdateInhibitor(graphTab.SelectedTab);
		}

		void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter renames hotTab only when the box holds text; with an empty box the old name
			// stays and the menu stays open.
			if (e.KeyCode == Keys.Enter && newNameText.Text.Length > 0)
			{
				// Suppressing the key keeps the text box from processing Enter or Escape itself.
				e.SuppressKeyPress = true;
				this.hotTab.Text = newNameText.Text;
				contextMenuStrip1.Visible = false;
			}
			else if (e.KeyCode == Keys.Escape)
				e.SuppressKeyPress = true;
		}

		void CSVExport(object sender, EventArgs e)
		{
			// Get all the needed properties
			FileBase fileToBeUsed = AppContext.File;
			// Null when the file is not a TSQFile, which skips the event defaults below.
			TSQFile tsq = fileToBeUsed as TSQFile;

			// Get the Spike and Inrush event tab settings
			SpikeEventTab spikeSettings = (SpikeEventTab)myTabs.Find(Tab => Tab.GetTabType() == TabType.VOLTAGE_SPIKE);
			// Find returns null when no tab of that type is open, and the casts keep the null, so
			// any of these settings may be null.
			RushEventTab inrushSettings = (RushEventTab)myTabs.Find(Tab => Tab.GetTabType() == TabType.CURRENT_INRUSH);
			SagSwellEventTab sagSwellSettings = (SagSwellEventTab)myTabs.Find(Tab => Tab.GetTabType() == TabType.VOLTAGE_UO);

			// Get the CW Spike and Inrush event tab settings
			PowerView2.Tabs.CWEvents.CWSpikeEventTab CWSpikeSettings = (Tabs.CWEvents.CWSpikeEventTab)myTabs.Find(Tab => Tab.GetTabType() == TabType.CW_VOLTAGE_SPIKE);
			PowerView2.Tabs.CWEvents.CWInrushEventTab CWInrushSettings = (Tabs.CWEvents.CWInrushEventTab)myTabs.Find(Tab => Tab.GetTabType() == TabType.CW_CURRENT_INRUSH);
			PowerView2.Tabs.CWEvents.CWSagSwellEventTab CWSagSwellSettings = (Tabs.CWEvents.CWSagSwellEventTab)myTabs.Find(Tab => Tab.GetTabType() == TabType.CW_VOLTAGE_UO);

			// Get the Calculated Events settings
			PowerView2.Tabs.CalculatedEventsTab calculatedEventsTab = (PowerView2.Tabs.CalculatedEventsTab)myTabs.Find(x => x.GetTabType() == TabType.CALCULATED_EVENTS);

			string _fileTitle = fileToBeUsed.Title, _fileNotes = fileToBeUsed.Notes;

			ReportForm rForm = new ReportForm(_fileTitle, _fileNotes);
			int numSpikeEvents = fileToBeUsed.NumSpikeEvents(), numRushEvents = fileToBeUsed.NumRushEvents(), numSagSwellEvents = fileToBeUsed.NumSagSwellEvents();
			// For continuous files the counts come from the open continuous-event tabs instead of
			// the file; a kind with no open tab counts as zero.
			if (fileToBeUsed.IsContinuous())
			{
				numSpikeEvents = numRushEvents = numSagSwellEvents = 0;
				if (CWSpikeSettings != null)
					numSpikeEvents = CWSpikeSettings.GetEvents().Length;
				if (CWInrushSettings != null)
					numRushEvents = CWInrushSettings.GetEvents().Length;
				if (CWSagSwellSettings != null)
					numSagSwellEvents = CWSagSwellSettings.GetEvents().Length;
			}

			// Loop through all the existing tabs and get the names of them, excluding the vector tabs
			List<String> tabs = new List<string>();
			// Vector tabs are left out of the names offered to the report form.
			foreach (MyTab _tab in myTabs)
			{
				if (_tab.GetType() != typeof(VectorTab))
					tabs.Add(_tab.Text);
			}

			EventRecord spikeDefaults, inrushDefaults, sagSwellDefaults;
			spikeDefaults = inrushDefaults = sagSwellDefaults = null;
			CalculatedEventsTabSettings defaultCET = null;

			// Setup the defaults
			if (tsq != null)
			{
				// Defaults are the first event of each kind. Continuous files take them from the
				// open continuous-event tabs when present. FirstOrDefault gives null for an empty
				// array, so that kind gets no default.
				EventRecord[] _spikeDefaults = tsq.GetSpikeEvents().ToArray(), _inrushDefaults = tsq.GetInrushEvents().ToArray(), _sagSwellDefaults = tsq.GetSagSwellEvents().ToArray();
				if (fileToBeUsed.IsContinuous())
				{
					if (CWSpikeSettings != null) _spikeDefaults = CWSpikeSettings.GetEvents();
					if (CWInrushSettings != null) _inrushDefaults = CWInrushSettings.GetEvents();
					if (CWSagSwellSettings != null) _sagSwellDefaults = CWSagSwellSettings.GetEvents();
				}

				if (_spikeDefaults != null) spikeDefaults = _spikeDefaults.FirstOrDefault();
				if (_inrushDefaults != null) inrushDefaults = _inrushDefaults.FirstOrDefault();
				if (_sagSwellDefaults != null) sagSwellDefaults = _sagSwellDefaults.FirstOrDefault();
			}

			// Setup the Calculated Events defaults
			if (calculatedEventsTab != null)
				defaultCET = calculatedEventsTab.GetSettings(0, fileToBeUsed.GetNumRecord() - 1, fileToBeUsed.GetStartTime().Time, fileToBeUsed.GetEndTime().Time, fileToBeUsed.GetInterval());

			// Initialize the ReportForm
			rForm.Init(fileToBeUsed.GetFileType(), false,
				numSpikeEvents, numRushEvents, numSagSwellEvents, tabs.ToArray(),
				fileToBeUsed.HeadersInfoBase.ConnectionType, fileToBeUsed.GetNumVChan(), fileToBeUsed.GetNumIChan(),
				spikeDefaults, inrushDefaults, sagSwellDefaults, defaultCET,
				fileToBeUsed.HasWaveData(), fileToBeUsed.IsContinuous(), fileToBeUsed.HasGPSTimeStamps, fileToBeUsed.IsIECOnly());

			// Get the tab properties and give them to the ReportForm
			DateTime _lDate, _rDate;
			// Only RMS and IEC tabs supply a visible date range. For any other tab both dates are
			// set to the same fixed date.
			if (graphTab.SelectedTab.GetType() == typeof(RMSTab) || graphTab.SelectedTab.GetType() == typeof(IECTab))
			{
				MyTab myTab = (MyTab) graphTab.SelectedTab;
				_lDate = myTab.getMinDate();
				_rDate = myTab.getMaxDate();
			}
			else
			{
				_rDate = new DateTime(1492, 10, 10);
				_lDate = new DateTime(1492, 10, 10);
			}

			rForm.SetDates(fileToBeUsed.GetStartTime().Time, fileToBeUsed.GetEndTime().Time, fileToBeUsed.GetInterval(), _lDate, _rDate, fileToBeUsed.NumWavesPerRecord(), fileToBeUsed.RecordTimes, fileToBeUsed.GetNumSamplesPerCycle(), fileToBeUsed.GetNominalFrequency());
			// The selected page index is used to index myTabs, so this relies on myTabs holding
			// the tabs in the same order as graphTab's pages.
			rForm.SetDefault(myTabs[graphTab.SelectedIndex].GetTabType(), myTabs[graphTab.SelectedIndex].getLeftSide(), myTabs[graphTab.SelectedIndex].getRightSide(), myTabs[graphTab.SelectedIndex].GetStartRecordNumber(), myTabs[graphTab.SelectedIndex].GetFinishRecordNumber(), myTabs[graphTab.SelectedIndex].GetStartRecordSampleNumber(), myTabs[graphTab.SelectedIndex].GetFinishRecordSampleNumber(), myTabs[graphTab.SelectedIndex].GetCurrentRecordNumber(), myTabs[graphTab.SelectedIndex].IsEventShowingTable(), myTabs[graphTab.SelectedIndex].GetEventQualifier(), myTabs[graphTab.SelectedIndex].GetEventStartSampleNumber(), myTabs[graphTab.SelectedIndex].GetEventFinishSampleNumber(), myTabs[graphTab.SelectedIndex].GetHarmonicsState(), null, defaultCET);
			if (rForm.ShowDialog(this) == DialogResult.OK)
			{
				// A comma delimiter gives a .CSV file; any other delimiter gives .TXT. The
				// suggested name is the data file's name with that extension.
				string ext = rForm.GetSelectedDelimiter() == Delimiter.Comma ? "CSV" : "TXT";
				SaveFileDialog save = DirectoryHelper.GetSaveFileDialog(ext, ext, Path.ChangeExtension(fileToBeUsed.Filename, ext));

				if (VerifyLockedHelper.ShowDialog(save) == DialogResult.OK)
				{
					// Only the CSV save directory is remembered.
					if (ext == "CSV") DirectoryHelper.AddSaveDir(ext, Path.GetDirectoryName(save.FileName));
					// processStart records when the export began.
					processStart = DateTime.Now;

					//disable the menu strip
					menuStrip1.Enabled = false;

					// The generator writes from the tab settings gathered above; any of these
					// settings may be null when that tab is not open. Progress is reported through
					// UpdateProgress, and the completion action does nothing.
					CSVGenerator generator = new CSVGenerator(fileToBeUsed);
					CSVDetails details = new CSVDetails();
					details.Demand = this.DemandForm;
					details.Configuration = rForm;
					details.Spike = spikeSettings;
					details.Inrush = inrushSettings;
					details.SagSwell = sagSwellSettings;
					details.CWSpike = CWSpikeSettings;
					details.CWInrush = CWInrushSettings;
					details.CWSagSwell = CWSagSwellSettings;
					details.Calculated = calculatedEventsTab;
					//Run the task
					RunCancellableTask(generator, () => generator.Write(save.FileName, details, UpdateProgress), () => { }, true);

				}
			}
		}

		private void newNameText_Leave(object sender, EventArgs e)
		{
			// Leaving the box commits the name as if Enter were pressed; an empty box keeps the
			// old name.
			toolStripTextBox1_KeyDown(this.newNameText, new KeyEventArgs(Keys.Enter));
		}

		private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Closing the menu commits the typed name the same way, so a rename is not lost when
			// the user clicks elsewhere.
			toolStripTextBox1_KeyDown(this.newNameText, new KeyEventArgs(Keys.Enter));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when it exists and the call comes from Dispose rather
			// than a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
