/*
 * Implements a modal dialog that drives a file download and then saves a chosen subset of the data
 * as a TSQ file. Choosing a file in the combo box raises FileChosen; the host then calls
 * ReportDownloadProgress, ReportDownloadComplete or ReportDownloadCancel, which write shared step
 * counters under UpdateLock that UpdateTimer polls to move the progress bar. After a successful
 * download the header counts fill the summary, and four child view forms (RMS, inrush, spike,
 * voltage) let the user download parts; their success, fail and cancel events relabel the counts
 * and recompute DataAvailable, which enables Save. Saving runs on a BackgroundWorker that writes
 * the patched header, the corrected RMS records and the renumbered event records in that order,
 * then can raise FileOpenRequested with the saved path.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using PQProFramework.Data;
using PQProFramework.Data.Info.TSQ;
using PQProFramework.Data.HeaderStructs.TSQ;
using HeaderStructTSQ = PQProFramework.Data.HeaderStructs.TSQ.HeaderStructTSQ;
using PQProFramework.Data.RMSRecordStructs.TSQ;
using RMSRecordStructTSQ = PQProFramework.Data.RMSRecordStructs.TSQ.RMSRecordStructTSQ;
using PowerView2.Elements;
using PowerView2.EventRecords;
using PowerView2.Forms;
using PowerView2.Helpers;

namespace PowerView2
{
	/// <summary>
	/// The form holds one set of downloaded headers and child-form data at a time; selecting
	/// another file clears it all before the new download starts.
	/// </summary>
	public class DownloadForm : Form
	{
		#region Variables

		#region Constants

		private const string DefaultFileSummaryGroupBoxText = "File Summary";
		private const string DefaultDownloadedGroupBoxText = "Downloaded";
		private const string EventsAvailableText = "events available.";
		private const string EventsDownloadedText = "events downloaded.";
		
		/// <summary>
		/// Shown in count labels while no header or download result exists yet.
		/// </summary>
		private const string DefaultValueText = "X";
		/// <summary>
		/// Replaces the placeholder in the RMS downloaded count once a header has arrived but
		/// nothing has been downloaded.
		/// </summary>
		private const string ResetValueText = "0";
		
		/// <summary>
		/// Used by GenerateGroupBoxText for both ends of a time range, with milliseconds kept.
		/// </summary>
		private const string TimeFormat = "yyyy/MM/dd HH:mm:ss.fff";
		
		private const int EventNumberStartLocation = 1;

		#endregion

		#region Forms

		/// <summary>
		/// The four child forms are built once with this form and reused for every file;
		/// ClearDownloadedData resets their contents rather than replacing them.
		/// </summary>
		private RMSViewForm _DownloadRMSViewForm = new RMSViewForm();
		private EventInrushViewForm _DownloadEventInrushViewForm = new EventInrushViewForm();
		private EventSpikeViewForm _DownloadEventSpikeViewForm = new EventSpikeViewForm();
		private EventVoltageViewForm _DownloadEventVoltageViewForm = new EventVoltageViewForm();

		public RMSViewForm DownloadRMSViewForm
		{
			get
			{
				return _DownloadRMSViewForm;
			}
		}

		public EventInrushViewForm DownloadEventInrushViewForm
		{
			get
			{
				return _DownloadEventInrushViewForm;
			}
		}

		public EventSpikeViewForm DownloadEventSpikeViewForm
		{
			get
			{
				return _DownloadEventSpikeViewForm;
			}
		}

		public EventVoltageViewForm DownloadEventVoltageViewForm
		{
			get
			{
				return _DownloadEventVoltageViewForm;
			}
		}

		#endregion

		#region Download Variables

		// Source
		private DownloadableFile[] DownloadableFiles;
		
		// Metadata
		private bool Downloading;
		/// <summary>
		/// Set by RequestDownloadCancel or by closing with Cancel during a download, and cleared
		/// only in FinishDownload; the host reads it through CancellationPending.
		/// </summary>
		private bool _CancellationPending;

		// Target
		private HeadersInfoTSQ DownloadedFileHeader;
		/// <summary>
		/// These fields stay null or default until ReportDownloadComplete succeeds, and
		/// ClearDownloadedData resets them at the start of each download.
		/// </summary>
		private RMSRecordStructTSQ DownloadedRMSRecordHeader;
		private List<InrushEvent> DownloadedInrushEventHeaders;
		private List<SpikeEvent> DownloadedSpikeEventHeaders;
		private List<SagSwellEvent> DownloadedVoltageEventHeaders;
		/// <summary>
		/// Set from the start time the RMS form reports on success; saving writes it into the
		/// header start time and into the records CorrectData rebuilds.
		/// </summary>
		private DateTime DownloadedFirstRecordTime;

		#endregion

		#region Data Available

		private bool _DataAvailable;

		/// <summary>
		/// Setting this also enables or disables SaveButton, so every path that changes download
		/// results must assign it to keep Save in step.
		/// </summary>
		private bool DataAvailable
		{
			get
			{
				return _DataAvailable;
			}
			set
			{
				_DataAvailable = value;

				SaveButton.Enabled = value;
			}
		}

		#endregion

		#region Combo Box

		/// <summary>
		/// Both indices start at -1, meaning no file chosen; PreviousSelectedIndex decides whether
		/// switching files must be confirmed.
		/// </summary>
		private int PreviousSelectedIndex;
		private int CurrentSelectedIndex;
		/// <summary>
		/// While true, FileComboBox_SelectedIndexChanged ignores changes, so reverting a declined
		/// selection does not start another download.
		/// </summary>
		private bool Inhibit;

		public int FileNumber
		{
			get
			{
				// Needs a selected item: with none, SelectedItem is null and reading Number
				// throws.
				return ((DownloadableFile)FileComboBox.SelectedItem).Number;
			}
		}

		#endregion

		#region Flag Options

		public bool CancellationPending
		{
			get
			{
				return _CancellationPending;
			}
		}

		#endregion

		#region Progress Bar

		/// <summary>
		/// Guards CurrentStep and TotalSteps, which the save worker thread and the reporting
		/// methods write and the UI timer reads.
		/// </summary>
		private object UpdateLock;
		private int CurrentStep;
		private int TotalSteps;

		#endregion

		#region Save Arguments

		// Input
		private object WorkerArgument;

		// Output
		private bool WorkerSuccess;
		/// <summary>
		/// Filled in DoWork instead of through the worker's result, and read in RunWorkerCompleted
		/// on the UI thread.
		/// </summary>
		private string WorkerErrorMessage;

		#endregion

		#region Events

		public event FileChosenDelegate FileChosen;
		public event FileOpenRequestedDelegate FileOpenRequested;

		#endregion

		#endregion

		#region Constructor, Load, Close, Dispose

		/// <summary>
		/// InitializeComponent must run first because the clearing calls and event hookups below
		/// touch its controls.
		/// </summary>
		public DownloadForm()
		{
			InitializeComponent();
			this.DownloadSaveFileDialog.Filter = "PQPro Files|*.TSQ";

			this.PreviousSelectedIndex = -1;
			this.CurrentSelectedIndex = -1;

			this.UpdateLock = new object();

			ClearFileSummary();
			ClearDownloaded();

			// The finish time used for filtering is one Interval past the last downloaded record,
			// so with an Interval of 10 an event starting 8 seconds after that record is kept,
			// while the group box still shows the unextended finish.
			_DownloadRMSViewForm.DownloadSuccess += delegate(DateTime DownloadedStartTime, DateTime DownloadedFinishTime)
			{
				DateTime StartTime = DownloadedStartTime;
				DateTime FinishTime = DownloadedFinishTime.AddSeconds(DownloadedFileHeader.Interval);

				DownloadedFirstRecordTime = StartTime;
				DownloadedGroupBox.Text = GenerateGroupBoxText(DefaultDownloadedGroupBoxText, StartTime, DownloadedFinishTime);
				RMSRecordsDownloadedValueLabel.Text = _DownloadRMSViewForm.RecordsDownloaded.ToString();

				// Events are filtered against the downloaded RMS range each time, replacing
				// whatever set each event form held before.
				List<InrushEvent> FilteredEvents = FilterEvents<InrushEvent>(DownloadedInrushEventHeaders, StartTime, FinishTime);
				_DownloadEventInrushViewForm.SetEvents(FilteredEvents);
				InrushEventsQuantityLabel.Text = GenerateQuantityLabelText("inrush", EventsAvailableText);
				InrushEventsQuantityValueLabel.Text = _DownloadEventInrushViewForm.EventRecordsAvailable.ToString();

				List<SpikeEvent> FilteredEvents2 = FilterEvents<SpikeEvent>(DownloadedSpikeEventHeaders, StartTime, FinishTime);
				_DownloadEventSpikeViewForm.SetEvents(FilteredEvents2);
				SpikeEventsQuantityLabel.Text = GenerateQuantityLabelText("spike", EventsAvailableText);
				SpikeEventsQuantityValueLabel.Text = _DownloadEventSpikeViewForm.EventRecordsAvailable.ToString();

				List<SagSwellEvent> FilteredEvents3 = FilterEvents<SagSwellEvent>(DownloadedVoltageEventHeaders, StartTime, FinishTime);
				_DownloadEventVoltageViewForm.SetEvents(FilteredEvents3, DownloadedFileHeader.GetFrequency());
				VoltageEventsQuantityLabel.Text = GenerateQuantityLabelText("voltage", EventsAvailableText);
				VoltageEventsQuantityValueLabel.Text = _DownloadEventVoltageViewForm.EventRecordsAvailable.ToString();

				// Runs after the header is stored, so only event types whose header count is above
				// zero get their buttons.
				SetEventsButtonsEnable(true);

				DataAvailable = true;
			};

			// A failed RMS download also empties the event forms, because their events were chosen
			// from the RMS range; the "0" set afterwards overrides the "X" left by
			// ClearDownloaded.
			_DownloadRMSViewForm.DownloadFail += delegate
			{
				ClearDownloaded();
				ClearDownloadedEvents();
				RMSRecordsDownloadedValueLabel.Text = "0";
				
				DataAvailable = CheckForAvailableData();
			};

			_DownloadRMSViewForm.DownloadCancel += delegate
			{
				ClearDownloaded();
				ClearDownloadedEvents();
				RMSRecordsDownloadedValueLabel.Text = "0";
				
				DataAvailable = CheckForAvailableData();
			};


			// Each event form's three handlers only switch its label between downloaded and
			// available wording and recompute DataAvailable; success always enables Save.
			_DownloadEventInrushViewForm.DownloadSuccess += delegate
			{
				InrushEventsQuantityLabel.Text = GenerateQuantityLabelText("inrush", EventsDownloadedText);
				InrushEventsQuantityValueLabel.Text = _DownloadEventInrushViewForm.EventRecordsDownloaded.ToString();

				DataAvailable = true;
			};

			_DownloadEventInrushViewForm.DownloadFail += delegate
			{
				InrushEventsQuantityLabel.Text = GenerateQuantityLabelText("inrush", EventsAvailableText);
				InrushEventsQuantityValueLabel.Text = _DownloadEventInrushViewForm.EventRecordsAvailable.ToString();
				
				DataAvailable = CheckForAvailableData();
			};

			_DownloadEventInrushViewForm.DownloadCancel += delegate
			{
				InrushEventsQuantityLabel.Text = GenerateQuantityLabelText("inrush", EventsAvailableText);
				InrushEventsQuantityValueLabel.Text = _DownloadEventInrushViewForm.EventRecordsAvailable.ToString();
				
				DataAvailable = CheckForAvailableData();
			};

			_DownloadEventSpikeViewForm.DownloadSuccess += delegate
			{
				SpikeEventsQuantityLabel.Text = GenerateQuantityLabelText("spike", EventsDownloadedText);
				SpikeEventsQuantityValueLabel.Text = _DownloadEventSpikeViewForm.EventRecordsDownloaded.ToString();

				DataAvailable = true;
			};

			_DownloadEventSpikeViewForm.DownloadFail += delegate
			{
				SpikeEventsQuantityLabel.Text = GenerateQuantityLabelText("spike", EventsAvailableText);
				SpikeEventsQuantityValueLabel.Text = _DownloadEventSpikeViewForm.EventRecordsAvailable.ToString();

				DataAvailable = CheckForAvailableData();
			};

			_DownloadEventSpikeViewForm.DownloadCancel += delegate
			{
				SpikeEventsQuantityLabel.Text = GenerateQuantityLabelText("spike", EventsAvailableText);
				SpikeEventsQuantityValueLabel.Text = _DownloadEventSpikeViewForm.EventRecordsAvailable.ToString();

				DataAvailable = CheckForAvailableData();
			};

			_DownloadEventVoltageViewForm.DownloadSuccess += delegate
			{
				VoltageEventsQuantityLabel.Text = GenerateQuantityLabelText("voltage", EventsDownloadedText);
				VoltageEventsQuantityValueLabel.Text = _DownloadEventVoltageViewForm.EventRecordsDownloaded.ToString();

				DataAvailable = true;
			};

			_DownloadEventVoltageViewForm.DownloadFail += delegate
			{
				VoltageEventsQuantityLabel.Text = GenerateQuantityLabelText("voltage", EventsAvailableText);
				VoltageEventsQuantityValueLabel.Text = _DownloadEventVoltageViewForm.EventRecordsAvailable.ToString();

				DataAvailable = CheckForAvailableData();
			};

			_DownloadEventVoltageViewForm.DownloadCancel += delegate
			{
				VoltageEventsQuantityLabel.Text = GenerateQuantityLabelText("voltage", EventsAvailableText);
				VoltageEventsQuantityValueLabel.Text = _DownloadEventVoltageViewForm.EventRecordsAvailable.ToString();

				DataAvailable = CheckForAvailableData();
			};
		}

		/// <summary>
		/// True when any of the four child forms holds at least one downloaded record, which is the
		/// condition for enabling Save.
		/// </summary>
		private bool CheckForAvailableData()
		{
			return _DownloadRMSViewForm.RecordsDownloaded > 0
				|| _DownloadEventInrushViewForm.EventRecordsDownloaded > 0
				|| _DownloadEventSpikeViewForm.EventRecordsDownloaded > 0
				|| _DownloadEventVoltageViewForm.EventRecordsDownloaded > 0;
		}

		/// <summary>
		/// Builds "Title - start to finish" with both times in TimeFormat.
		/// </summary>
		private string GenerateGroupBoxText(string Title, DateTime StartTime, DateTime FinishTime)
		{
			string ResultGroupBoxText;
			string FormattedStartTime;
			string FormattedFinishTime;

			FormattedStartTime = StartTime.ToString(TimeFormat);
			FormattedFinishTime = FinishTime.ToString(TimeFormat);

			ResultGroupBoxText = Title + " - " + FormattedStartTime + " to " + FormattedFinishTime;

			return ResultGroupBoxText;
		}

		/// <summary>
		/// For example ("spike", EventsAvailableText) gives "spike events available."
		/// </summary>
		private string GenerateQuantityLabelText(string Event, string Description)
		{
			return Event + " " + Description;
		}

		/// <summary>
		/// The summary counts stay hidden until ReportDownloadComplete fills them from a header.
		/// </summary>
		private void SetCountsVisible(bool IsVisible)
		{
			this.RMSRecordsLabel.Visible = IsVisible;
			this.InrushEventsLabel.Visible = IsVisible;
			this.SpikeEventsLabel.Visible = IsVisible;
			this.VoltageEventsLabel.Visible = IsVisible;
			this.RMSRecordsValueLabel.Visible = IsVisible;
			this.InrushEventsValueLabel.Visible = IsVisible;
			this.SpikeEventsValueLabel.Visible = IsVisible;
			this.VoltageEventsValueLabel.Visible = IsVisible;
		}
		
		/// <summary>
		/// A type's button and labels show only when IsEnabled is true and the header reports more
		/// than zero events of that type; with no header each type counts as available, so
		/// IsEnabled alone decides.
		/// </summary>
		private void SetEventsButtonsEnable(bool IsEnabled)
		{
			bool Available1 = true;
			bool Available2 = true;
			bool Available3 = true;

			if (DownloadedFileHeader != null)
			{
				Available1 = DownloadedFileHeader.NumRushEvents > 0;
				Available2 = DownloadedFileHeader.NumSpikeEvents > 0;
				Available3 = DownloadedFileHeader.NumSagSwellEvents > 0;
			}

			this.InrushEventsButton.Enabled = Available1 && IsEnabled;
			this.SpikeEventsButton.Enabled = Available2 && IsEnabled;
			this.VoltageEventsButton.Enabled = Available3 && IsEnabled;
			this.InrushEventsQuantityLabel.Visible = Available1 && IsEnabled;
			this.SpikeEventsQuantityLabel.Visible = Available2 && IsEnabled;
			this.VoltageEventsQuantityLabel.Visible = Available3 && IsEnabled;
			this.InrushEventsQuantityValueLabel.Visible = Available1 && IsEnabled;
			this.SpikeEventsQuantityValueLabel.Visible = Available2 && IsEnabled;
			this.VoltageEventsQuantityValueLabel.Visible = Available3 && IsEnabled;
		}

		#region Clearing

		private void ClearFileSummary()
		{
			this.FileSummaryGroupBox.Text = DefaultFileSummaryGroupBoxText;

			this.RMSRecordsValueLabel.Text = DefaultValueText;
			this.InrushEventsValueLabel.Text = DefaultValueText;
			this.SpikeEventsValueLabel.Text = DefaultValueText;
			this.VoltageEventsValueLabel.Text = DefaultValueText;

			SetCountsVisible(false);
		}

		/// <summary>
		/// Resets only what is displayed; the child forms keep their data until
		/// ClearDownloadedEvents or ClearDownloadedData runs.
		/// </summary>
		private void ClearDownloaded()
		{
			this.DownloadedGroupBox.Text = DefaultDownloadedGroupBoxText;
			
			this.RMSRecordsDownloadedValueLabel.Text = DefaultValueText;
			this.InrushEventsQuantityValueLabel.Text = DefaultValueText;
			this.SpikeEventsQuantityValueLabel.Text = DefaultValueText;
			this.VoltageEventsQuantityValueLabel.Text = DefaultValueText;

			this.InrushEventsQuantityLabel.Text = GenerateQuantityLabelText("inrush", EventsAvailableText);
			this.SpikeEventsQuantityLabel.Text = GenerateQuantityLabelText("spike", EventsAvailableText);
			this.VoltageEventsQuantityLabel.Text = GenerateQuantityLabelText("voltage", EventsAvailableText);
			
			SetEventsButtonsEnable(false);
		}

		private void ClearDownloadedEvents()
		{
			DownloadEventInrushViewForm.ClearDownloadedData();
			DownloadEventSpikeViewForm.ClearDownloadedData();
			DownloadEventVoltageViewForm.ClearDownloadedData();
		}

		/// <summary>
		/// Drops every stored header and all child-form data, and setting DataAvailable to false
		/// disables Save.
		/// </summary>
		private void ClearDownloadedData()
		{
			this.DownloadedFileHeader = null;
			this.DownloadedRMSRecordHeader = new RMSRecordStructTSQ();
			this.DownloadedInrushEventHeaders = null;
			this.DownloadedSpikeEventHeaders = null;
			this.DownloadedVoltageEventHeaders = null;
			this.DownloadedFirstRecordTime = new DateTime();

			DownloadRMSViewForm.ClearDownloadedData();
			ClearDownloadedEvents();

			DataAvailable = false;
		}

		#endregion

		#region Filters

		/// <summary>
		/// Keeps events whose start time lies in the range with both ends inclusive; TheEvents must
		/// not be null, as Where throws on a null source.
		/// </summary>
		private List<T> FilterEvents<T>(List<T> TheEvents, DateTime TheStartTime, DateTime TheEndTime) where T: EventRecord
		{
			List<T> FilteredEvents;

			FilteredEvents = TheEvents
				.Where(
					delegate(T Event)
					{
						DateTime StartTime = Event.GetStartTime().Time;
						bool Include = false;

						if (TheStartTime <= StartTime && StartTime <= TheEndTime)
						{
							Include = true;
						}

						return Include;
					}
				)
				.ToList();

			return FilteredEvents;
		}

		#endregion

		#region Downloading
		/// <summary>
		/// Nothing changes when OnFileChosen returns false, either because no handler is attached
		/// or because the handler declined.
		/// </summary>
		private void StartDownload()
		{
			Downloading = OnFileChosen();

			if (Downloading)
			{
				ClearFileSummary();
				ClearDownloaded();

				// Runs after the display is cleared so the dialog holds no data from the previous
				// file while the new one downloads.
				ClearDownloadedData();

				this.FileSummaryGroupBox.Enabled = false;
				this.DownloadedGroupBox.Enabled = false;
				this.RMSRecordsDownloadedLabel.Visible = false;
				this.RMSRecordsDownloadedValueLabel.Visible = false;
				this.DownloadProgressBar.Value = 0;
				this.DownloadProgressBar.Visible = true;
			}
		}

		/// <summary>
		/// Clearing Downloading stops timer updates and ends the wait loop in
		/// DownloadForm_FormClosing; the counters are reset under the lock so the next operation
		/// starts from zero.
		/// </summary>
		private void FinishDownload()
		{
			Downloading = false;
			_CancellationPending = false;

			this.FileSummaryGroupBox.Enabled = true;
			this.DownloadProgressBar.Visible = false;

			lock(UpdateLock)
			{
				CurrentStep = 0;
				TotalSteps = 0;
			}
		}

		/// <summary>
		/// Scales the step ratio to the bar's Maximum, e.g. 25 of 100 steps with Maximum 100 gives
		/// 25; zero total steps gives 0 instead of dividing by zero.
		/// </summary>
		private int CalculateProgressValue(int TheCurrentStep, int TheTotalSteps)
		{
			int NewProgressValue;

			if (TheTotalSteps == 0)
			{
				NewProgressValue = 0;
			}
			else
			{
				NewProgressValue = (int)((double)TheCurrentStep / (double)TheTotalSteps * DownloadProgressBar.Maximum);
			}


			return NewProgressValue;
		}

		#endregion

		#region Saving

		/// <summary>
		/// Requires DownloadedFileHeader; the header is rewritten to describe the subset being
		/// saved rather than the file on the device.
		/// </summary>
		private void WriteDownloadedFileHeader(BinaryWriter Writer)
		{
			Version Version;

			Version = Assembly.GetExecutingAssembly().GetName().Version;

			HeaderStructTSQ HeaderStruct = DownloadedFileHeader.HeaderStruct;

			HeaderStruct.H1.DataFileStartTime.SetDate(DownloadedFirstRecordTime, true);

			HeaderStruct.H1.CompressedFileFlag = CompressedFileFlag.Compressed;
			// The casts keep only the low bits, so a major version of 300 would be stored as 44.
			HeaderStruct.H1.SoftwareRevisionCompressedFile_Major = (byte)Version.Major;
			HeaderStruct.H1.SoftwareRevisionCompressedFile_Minor = (byte)Version.Minor;
			HeaderStruct.H1.SoftwareRevisionCompressedFile_Build = (ushort)Version.Build;

			// Record and event counts are replaced with what was downloaded so they match the
			// records written after the header.
			HeaderStruct.H1.NumRecords = (uint)DownloadRMSViewForm.RecordsDownloaded;

			// The flag is 1 when the RMS download left out waveforms, 0 when it included them.
			HeaderStruct.H1.NoWaveFormDataFlag = Convert.ToByte(!DownloadRMSViewForm.DownloadedIncludeWaveforms);

			HeaderStruct.H2.NumRushEvents.SetValue(DownloadEventInrushViewForm.EventRecordsDownloaded);
			HeaderStruct.H2.NumSpikeEvents.SetValue(DownloadEventSpikeViewForm.EventRecordsDownloaded);
			HeaderStruct.H2.NumSagEvents.SetValue(DownloadEventVoltageViewForm.EventRecordsDownloaded);

			HeaderStruct.H2.HasUDFContent = UDFFlag.False;
			HeaderStruct.H2.IECType = IECFlag.None;

			Writer.Write(HeaderStruct.GetInFileBytes(DownloadedFileHeader.UsingOLDHeader));
		}

		/// <summary>
		/// Writes chunks in order but stops at TotalBytesToWrite, so padding at the end of the last
		/// chunk is dropped; with chunks of 1024 and 1024 and a total of 1536, it writes 1024 then
		/// 512 bytes.
		/// </summary>
		private void WriteDataList(BinaryWriter Writer, List<byte[]> DataList, int TotalBytesToWrite)
		{
			int Total = TotalBytesToWrite;
			int BytesLeft;
			// These locals shadow the shared progress fields; progress is reported before each
			// chunk, so the reported step reaches count minus one at most.
			int CurrentStep = 0;
			int TotalSteps = DataList.Count;

			foreach (byte[] Data in DataList)
			{
				ReportSaveProgress(CurrentStep, TotalSteps);

				BytesLeft = Math.Min(Data.Length, Total);

				Writer.Write(Data, 0, BytesLeft);

				Total -= BytesLeft;
				CurrentStep++;
			}
		}

		/// <summary>
		/// Builds one template record of RecordLength bytes: the tag byte first, 0xFF in bytes 1 to
		/// 12, and the first record time in bytes 233 to 239, with the year modulo 256 and
		/// milliseconds divided by 10 (456 ms gives 45). RecordLength must be at least 240.
		/// </summary>
		private void CorrectData(byte[] Data, int ValidBytes, int RecordLength)
		{
			byte TagByte = 82;
			byte[] ArrayWithFirstDate = new byte[RecordLength];
			bool AllTagBytes = true;
			ArrayWithFirstDate[0] = TagByte;
			ArrayWithFirstDate[1] = 0xFF;
			ArrayWithFirstDate[2] = 0xFF;
			ArrayWithFirstDate[3] = 0xFF;
			ArrayWithFirstDate[4] = 0xFF;
			ArrayWithFirstDate[5] = 0xFF;
			ArrayWithFirstDate[6] = 0xFF;
			ArrayWithFirstDate[7] = 0xFF;
			ArrayWithFirstDate[8] = 0xFF;
			ArrayWithFirstDate[9] = 0xFF;
			ArrayWithFirstDate[10] = 0xFF;
			ArrayWithFirstDate[11] = 0xFF;
			ArrayWithFirstDate[12] = 0xFF;
			ArrayWithFirstDate[233] = (byte)(DownloadedFirstRecordTime.Year % 256);
			ArrayWithFirstDate[234] = (byte)(DownloadedFirstRecordTime.Month);
			ArrayWithFirstDate[235] = (byte)(DownloadedFirstRecordTime.Day);
			ArrayWithFirstDate[236] = (byte)(DownloadedFirstRecordTime.Hour);
			ArrayWithFirstDate[237] = (byte)(DownloadedFirstRecordTime.Minute);
			ArrayWithFirstDate[238] = (byte)(DownloadedFirstRecordTime.Second);
			ArrayWithFirstDate[239] = (byte)(DownloadedFirstRecordTime.Millisecond / 10);

			// Checks only the first byte of each record within ValidBytes; bytes past ValidBytes
			// are never checked or changed.
			for(int i = 0; i < ValidBytes; i += RecordLength)
			{
				if(Data[i] != TagByte)
					AllTagBytes = false;
			}

			// When any record lacks the tag byte, every record in this chunk is overwritten with
			// the template, including those that had it.
			if (AllTagBytes == false)
			{
				for (int i = 0; i < ValidBytes; i += RecordLength)
				{

					Array.Copy(ArrayWithFirstDate, 0, Data, i, ArrayWithFirstDate.Length);
				}

			}
		}

		/// <summary>
		/// Corrects the downloaded RMS record data when the record length is 512 bytes
		/// </summary>
		/// <param name="DataList">DownloadedData List that has not been trimmed, except remainder of last array</param>
		/// <param name="RecordLength">Record Length of downloaded data</param>
		/// <param name="TotalBytes"> DownloadRecordViewForm.RecordsDownloaded * RecordLength</param>
		private void CorrectRMSRecords(List<byte[]> DataList, int RecordLength, int TotalBytes)
		{
			// Only 512-byte records are checked. With 5 records downloaded and 1536-byte chunks,
			// the first chunk checks 1536 bytes (3 records), the second 1024 (2 records) and any
			// later chunk 0.
			int TotalBytesLeft = TotalBytes;
			int BytesLeftInThisArray;

			if (RecordLength == 512)
			{
				foreach (byte[] Data in DataList)
				{
					BytesLeftInThisArray = Math.Min(Data.Length, TotalBytesLeft);

					CorrectData(Data, BytesLeftInThisArray, RecordLength);
					TotalBytesLeft -= BytesLeftInThisArray;

				}
			}
		}

		/// <summary>
		/// The record length depends on whether the RMS download kept waveforms; DownloadedData is
		/// corrected in place before it is written.
		/// </summary>
		private void WriteCorrectedRMSRecords(BinaryWriter Writer, RMSViewForm DownloadRecordViewForm)
		{
			int RecordLength;
			int DownloadTotal;

			RecordLength = DownloadRecordViewForm.DownloadedIncludeWaveforms ? DownloadedFileHeader.RecordLength : DownloadedFileHeader.RecordHeaderLength;
			DownloadTotal = DownloadRecordViewForm.RecordsDownloaded * RecordLength;

			CorrectRMSRecords(DownloadRecordViewForm.DownloadedData, RecordLength, DownloadTotal);
			WriteDataList(Writer, DownloadRecordViewForm.DownloadedData, DownloadTotal);
		}

		/// <summary>
		/// Matches the form by reference against the three event forms; any other form throws
		/// ArgumentException.
		/// </summary>
		private int DetermineEventRecordLength(EventViewForm DownloadEventViewForm)
		{
			int DownloadRecordLength;

			if (DownloadEventViewForm == DownloadEventInrushViewForm)
			{
				DownloadRecordLength = DownloadedFileHeader.RushEventRecordLength;
			}
			else if (DownloadEventViewForm == DownloadEventSpikeViewForm)
			{
				DownloadRecordLength = DownloadedFileHeader.SpikeEventRecordLength;
			}
			else if (DownloadEventViewForm == DownloadEventVoltageViewForm)
			{
				DownloadRecordLength = DownloadedFileHeader.SagSwellEventRecordLength;
			}
			else
			{
				throw new ArgumentException("Unknown EventViewForm of type '" + DownloadEventViewForm.GetType() + "'.");
			}

			return DownloadRecordLength;
		}

		/// <summary>
		/// DownloadedData and GroupedDownloadedEvents are read in parallel: the byte chunks at each
		/// index hold exactly as many records as the group at that index, and padding beyond that
		/// is cut off.
		/// </summary>
		private void WriteEventRecords(BinaryWriter Writer, EventViewForm DownloadEventViewForm)
		{
			int DownloadRecordLength;
			List<List<byte[]>> DownloadedData;
			List<List<int>> GroupedDownloadedEvents;

			DownloadRecordLength = DetermineEventRecordLength(DownloadEventViewForm);
			DownloadedData = DownloadEventViewForm.DownloadedData;
			GroupedDownloadedEvents = DownloadEventViewForm.GroupedDownloadedEvents;

			for (int Index = 0; Index < GroupedDownloadedEvents.Count; Index++)
			{
				WriteDataList(Writer, DownloadedData[Index], GroupedDownloadedEvents[Index].Count * DownloadRecordLength);
			}
		}

		/// <summary>
		/// Flattens the grouped chunks into one buffer, then cuts it into one array per record;
		/// TotalBytes holds the number of downloaded events, so 3 events of 256 bytes give a
		/// 768-byte buffer and three 256-byte arrays.
		/// </summary>
		private List<byte[]> ReorganizeEventDataLists(EventViewForm DownloadEventViewForm)
		{
			List<byte[]> ReorganizedDataList;
			int TotalBytes;
			int EventRecordLength;
			byte[] Data;

			ReorganizedDataList = new List<byte[]>();
			TotalBytes = DownloadEventViewForm.EventRecordsDownloaded;
			EventRecordLength = DetermineEventRecordLength(DownloadEventViewForm);
			Data = new byte[TotalBytes * EventRecordLength];

			using (BinaryWriter Writer = new BinaryWriter(new MemoryStream(Data)))
			{
				WriteEventRecords(Writer, DownloadEventViewForm);
			}

			using (BinaryReader Reader = new BinaryReader(new MemoryStream(Data)))
			{
				for (int Index = 0; Index < TotalBytes; Index++)
				{
					ReorganizedDataList.Add(Reader.ReadBytes(EventRecordLength));
				}
			}

			return ReorganizedDataList;
		}

		/// <summary>
		/// Copies three consecutive bytes into Byte1, Byte2 and Byte3 in that order; no reordering
		/// happens here.
		/// </summary>
		private ThreeByteUInt ConvertBigEndianArrayThreeByteUInt(byte[] Data, int Index)
		{
			ThreeByteUInt ThreeByteUInt;

			ThreeByteUInt.Byte1 = Data[Index];
			ThreeByteUInt.Byte2 = Data[Index + 1];
			ThreeByteUInt.Byte3 = Data[Index + 2];

			return ThreeByteUInt;
		}

		/// <summary>
		/// Sorts the records by the three-byte number at offset 1, then renumbers them from 1, so
		/// numbers 7, 3 and 12 end up written as 1, 2 and 3. The records are written straight after
		/// whatever DoWork wrote before this call.
		/// </summary>
		private void WriteCorrectedEventRecords(BinaryWriter Writer, EventViewForm DownloadEventViewForm)
		{
			List<byte[]> DataList;
			int CurrentStep;
			ThreeByteUInt EventNumber;

			EventNumber = new ThreeByteUInt();

			DataList = ReorganizeEventDataLists(DownloadEventViewForm);

			DataList.Sort(
				delegate(byte[] First, byte[] Second)
				{
					ThreeByteUInt Event1 = ConvertBigEndianArrayThreeByteUInt(First, 1);
					ThreeByteUInt Event2 = ConvertBigEndianArrayThreeByteUInt(Second, 1);

					// The difference is cast to int to serve as the comparison result, so only its
					// sign matters.
					return (int)(Event1.Value() - Event2.Value());
				}
			);

			CurrentStep = 1;

			foreach (byte[] Data in DataList)
			{
				// Progress restarts for each event type, since each call reports against its own
				// list count.
				ReportSaveProgress(CurrentStep - 1, DataList.Count);

				EventNumber.SetValue(CurrentStep);
				Data[1] = EventNumber.Byte1;
				Data[2] = EventNumber.Byte2;
				Data[3] = EventNumber.Byte3;

				Writer.Write(Data);
				CurrentStep++;
			}
		}

		/// <summary>
		/// Save and Cancel are disabled, and FormClosing refuses to close while the worker is busy,
		/// so the data cannot change during writing.
		/// </summary>
		private void StartSave()
		{
			this.FileSummaryGroupBox.Enabled = false;
			this.DownloadedGroupBox.Enabled = false;

			this.DownloadProgressBar.Value = 0;
			this.DownloadProgressBar.Visible = true;

			this.SaveButton.Enabled = false;
			this.QuitButton.Enabled = false;
		}

		private void FinishSave()
		{
			this.FileSummaryGroupBox.Enabled = true;
			this.DownloadedGroupBox.Enabled = true;

			this.DownloadProgressBar.Visible = false;

			lock (UpdateLock)
			{
				CurrentStep = 0;
				TotalSteps = 0;
			}

			// Save is re-enabled directly because data was present when the save began.
			this.SaveButton.Enabled = true;
			this.QuitButton.Enabled = true;
		}

		/// <summary>
		/// Called from the worker thread; updates are dropped once the worker is no longer busy.
		/// </summary>
		private void ReportSaveProgress(int TheCurrentStep, int TheTotalSteps)
		{
			if(SaveBackgroundWorker.IsBusy)
			lock (UpdateLock)
			{
				CurrentStep = TheCurrentStep;
				TotalSteps = TheTotalSteps;
			}
		}

		#endregion

		#region On Events

		/// <summary>
		/// The handler's return value decides whether a download starts; with no handler the result
		/// is false.
		/// </summary>
		protected bool OnFileChosen()
		{
			bool Success = false;

			if (FileChosen != null)
			{
				Success = FileChosen();
			}

			return Success;
		}

		/// <summary>
		/// Passes the path saved in WorkerArgument, so it is meaningful only after a save has run.
		/// </summary>
		protected bool OnFileOpenRequested()
		{
			bool Success = false;

			if (FileOpenRequested != null)
			{
				Success = FileOpenRequested(((string)WorkerArgument));
			}

			return Success;
		}

		#endregion

		/// <summary>
		/// The list is rebuilt only when the new array differs element by element, so showing the
		/// form again with the same files keeps the selection and any downloaded data.
		/// </summary>
		public void SetDownloadableFiles(DownloadableFile[] TheDownloadableFiles)
		{
			if (this.DownloadableFiles == null
				|| !Enumerable.SequenceEqual(this.DownloadableFiles, TheDownloadableFiles))
			{
				this.DownloadableFiles = TheDownloadableFiles;
				FileComboBox.Items.Clear();
				FileComboBox.Items.AddRange(this.DownloadableFiles);

				this.PreviousSelectedIndex = -1;
				// DownloadForm_Load applies this index, which selects the first file and starts
				// its download.
				this.CurrentSelectedIndex = 0;
			}
		}

		/// <summary>
		/// Reports arriving while no download is running are ignored.
		/// </summary>
		public void ReportDownloadProgress(int TheCurrentStep, int TheTotalSteps)
		{
			if (Downloading)
			{
				lock (UpdateLock)
				{
					CurrentStep = TheCurrentStep;
					TotalSteps = TheTotalSteps;
				}
			}
		}

		/// <summary>
		/// Ignored unless a download is running, so a late report after the download has ended
		/// changes nothing. FinishDownload runs first in both outcomes.
		/// </summary>
		public void ReportDownloadComplete(bool DownloadSuccessful, HeadersInfoTSQ TheDownloadedFileHeader, RMSRecordStructTSQ TheDownloadedRMSRecordHeader, List<InrushEvent> TheDownloadedInrushEventHeaders, List<SpikeEvent> TheDownloadedSpikeEventHeaders, List<SagSwellEvent> TheDownloadedVoltageEventHeaders)
		{
			if (Downloading)
			{
				FinishDownload();

				if (DownloadSuccessful)
				{
					// Save up these headers so that it may be passed onto other places
					this.DownloadedFileHeader = TheDownloadedFileHeader;
					this.DownloadedRMSRecordHeader = TheDownloadedRMSRecordHeader;
					this.DownloadedInrushEventHeaders = TheDownloadedInrushEventHeaders;
					this.DownloadedSpikeEventHeaders = TheDownloadedSpikeEventHeaders;
					this.DownloadedVoltageEventHeaders = TheDownloadedVoltageEventHeaders;

					// The full time range comes from the first RMS record time, the interval and
					// the record count in the header.
					DownloadRMSViewForm.SetTotalTimes(DownloadedRMSRecordHeader.RecordTime.GetDate(), DownloadedFileHeader.Interval, DownloadedFileHeader.NumberOfRecords);
					FileSummaryGroupBox.Text = GenerateGroupBoxText(DefaultFileSummaryGroupBoxText, DownloadRMSViewForm.TotalStartTime, DownloadRMSViewForm.TotalFinishTime);
					RMSRecordsValueLabel.Text = DownloadedFileHeader.NumberOfRecords.ToString();
					InrushEventsValueLabel.Text = DownloadedFileHeader.NumRushEvents.ToString();
					SpikeEventsValueLabel.Text = DownloadedFileHeader.NumSpikeEvents.ToString();
					VoltageEventsValueLabel.Text = DownloadedFileHeader.NumSagSwellEvents.ToString();

					SetCountsVisible(true);

					RMSRecordsDownloadedValueLabel.Text = ResetValueText;
					RMSRecordsDownloadedLabel.Visible = true;
					RMSRecordsDownloadedValueLabel.Visible = true;

					// Event buttons stay disabled here; they are enabled only after the RMS form
					// reports a successful download.
					DownloadedGroupBox.Enabled = true;
				}
				else
				{
					MessageBox.Show(
						"Download failed.",
						"Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
					);
				}
			}
		}

		/// <summary>
		/// Acts only after a cancel was requested through RequestDownloadCancel or by closing the
		/// form.
		/// </summary>
		public void ReportDownloadCancel()
		{
			if (Downloading && CancellationPending)
			{
				FinishDownload();

				MessageBox.Show(
					"Download cancelled.",
					"Information",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);
			}
		}

		public void RequestDownloadCancel()
		{
			if(Downloading && !CancellationPending)
			{
				_CancellationPending = true;
			}
		}

		/// <summary>
		/// Assigning the stored index raises SelectedIndexChanged, which is what starts the first
		/// download.
		/// </summary>
		private void DownloadForm_Load(object sender, EventArgs e)
		{
			this.FileComboBox.SelectedIndex = this.CurrentSelectedIndex;
		}

		private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Trying to close prior to finishing saving
			if (SaveBackgroundWorker.IsBusy)
			{
				e.Cancel = true;
				return;
			}

			SaveButton.Focus();

			// QuitButton closes with DialogResult.Cancel. During a download this requests
			// cancellation and pumps messages until the host's report calls FinishDownload, which
			// ends the loop.
			if (DialogResult == DialogResult.Cancel && Downloading)
			{
				_CancellationPending = true;
				
				while (Downloading)
				{
					Application.DoEvents();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Controls

		#region Combo Box

		/// <summary>
		/// A change to a negative index, or one made while Inhibit is set, is ignored.
		/// </summary>
		private void FileComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool DoNotChangeFile = true;

			if (!Inhibit && FileComboBox.SelectedIndex >= 0)
			{
				// The warning appears only when data has been downloaded and a file had been
				// chosen before; the first selection never prompts.
				if(DataAvailable && PreviousSelectedIndex >= 0 && DialogResult.No == MessageBox.Show(
					"Switching to a different file will delete downloaded data.\nAre you sure you want to continue?",
					"Warning",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button2
				))
				{
					// On No the combo box goes back to CurrentSelectedIndex with Inhibit set, so
					// the revert does not re-enter this handler.
					DoNotChangeFile = false;
					
					Inhibit = true;
					FileComboBox.SelectedIndex = this.CurrentSelectedIndex;
					Inhibit = false;
				}

				// When DoNotChangeFile is still true, the indices shift and a new download starts
				// for the selected file.
				if (DoNotChangeFile)
				{
					PreviousSelectedIndex = CurrentSelectedIndex;
					CurrentSelectedIndex = FileComboBox.SelectedIndex;

					StartDownload();
				}
			}
		}
		#endregion

		#region Advanced Buttons

		/// <summary>
		/// Each child form is shown modally; its success, fail and cancel handlers, wired in the
		/// constructor, update this form's labels.
		/// </summary>
		private void RMSButton_Click(object sender, EventArgs e)
		{
			DownloadRMSViewForm.ShowDialog();
		}

		private void InrushEventsButton_Click(object sender, EventArgs e)
		{
			DownloadEventInrushViewForm.ShowDialog();
		}

		private void SpikeEventsButton_Click(object sender, EventArgs e)
		{
			DownloadEventSpikeViewForm.ShowDialog();
		}

		private void VoltageEventsButton_Click(object sender, EventArgs e)
		{
			DownloadEventVoltageViewForm.ShowDialog();
		}

		#endregion

		#region Save Button

		/// <summary>
		/// The default name is "BT_" followed by the chosen file's name, and the last save folder
		/// for TSQ files is remembered through DirectoryHelper.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			string TheExtension;
			DownloadableFile TheFile = (DownloadableFile)FileComboBox.SelectedItem;

			TheExtension = "TSQ";
			this.DownloadSaveFileDialog.FileName = "BT_" + TheFile.Name;
			this.DownloadSaveFileDialog.InitialDirectory = DirectoryHelper.GetSaveDir(TheExtension);

			if (ReservedHelper.ShowDialog(this.DownloadSaveFileDialog) == DialogResult.OK)
			{
				DirectoryHelper.AddSaveDir(TheExtension, Path.GetDirectoryName(this.DownloadSaveFileDialog.FileName));
				StartSave();
				this.SaveBackgroundWorker.RunWorkerAsync(this.DownloadSaveFileDialog.FileName);
			}
		}

		#endregion

		#region Timers

		/// <summary>
		/// The counters are copied under the lock and the bar value is computed outside it; the bar
		/// is not updated while neither a download nor a save is running.
		/// </summary>
		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			if (Downloading || SaveBackgroundWorker.IsBusy)
			{
				int TheCurrentStep;
				int TheTotalSteps;

				lock (UpdateLock)
				{
					TheCurrentStep = CurrentStep;
					TheTotalSteps = TotalSteps;
				}

				this.DownloadProgressBar.Value = this.CalculateProgressValue(TheCurrentStep, TheTotalSteps);
			}
		}

		#endregion

		#region Workers

		/// <summary>
		/// Runs on a worker thread. The write order (header, RMS records, then inrush, spike and
		/// voltage events) sets the layout of the saved file.
		/// </summary>
		private void SaveBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			WorkerArgument = e.Argument;
			WorkerSuccess = true;
			WorkerErrorMessage = "";

			try
			{
				// FileMode.Create replaces any existing file at the path.
				using (FileStream Stream = new FileStream(((string)WorkerArgument), FileMode.Create, FileAccess.Write, FileShare.None))
				{
					using (BinaryWriter Writer = new BinaryWriter(Stream))
					{
						WriteDownloadedFileHeader(Writer);
						WriteCorrectedRMSRecords(Writer, _DownloadRMSViewForm);
						WriteCorrectedEventRecords(Writer, _DownloadEventInrushViewForm);
						WriteCorrectedEventRecords(Writer, _DownloadEventSpikeViewForm);
						WriteCorrectedEventRecords(Writer, _DownloadEventVoltageViewForm);
					}
				}
			}
			catch (Exception Ex)
			{
				WorkerSuccess = false;
				WorkerErrorMessage = Ex.Message;
			}
		}

		/// <summary>
		/// Runs on the UI thread after the save. The form closes only when the open request handler
		/// reports success.
		/// </summary>
		private void SaveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			FinishSave();

			if (WorkerSuccess)
			{
				MessageBox.Show(
					"Successfully saved to file '" + ((string)WorkerArgument) + "'.",
					"Information",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);

				if (MessageBox.Show(
					"Do you want to open the newly saved file?",
					"Information",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Information
				) == DialogResult.Yes)
				{
					if (OnFileOpenRequested())
					{
						Close();
					}
				}
			}
			else
			{
				MessageBox.Show(
					WorkerErrorMessage,
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
			}
		}

		#endregion

		#endregion

		#region Designer

		private IContainer components;
		private GroupBox FileSummaryGroupBox;
		private Label VoltageEventsValueLabel;
		private Label SpikeEventsValueLabel;
		private Label InrushEventsValueLabel;
		private Label RMSRecordsValueLabel;
		private Label VoltageEventsLabel;
		private Label SpikeEventsLabel;
		private Label InrushEventsLabel;
		private Label RMSRecordsLabel;
		private Label FileLabel;
		private ComboBox FileComboBox;
		private GroupBox DownloadedGroupBox;
		private Label VoltageEventsQuantityLabel;
		private Label SpikeEventsQuantityLabel;
		private Label InrushEventsQuantityLabel;
		private Label RMSRecordsDownloadedLabel;
		private Label VoltageEventsQuantityValueLabel;
		private Label SpikeEventsQuantityValueLabel;
		private Label InrushEventsQuantityValueLabel;
		private Label RMSRecordsDownloadedValueLabel;
		private Button VoltageEventsButton;
		private Button SpikeEventsButton;
		private Button InrushEventsButton;
		private Button RMSRecordsButton;
		private Button SaveButton;
		private Button QuitButton;
		private ProgressBar DownloadProgressBar;
		/// <summary>
		/// Enabled from construction with the default interval and drives progress updates for both
		/// downloads and saves.
		/// </summary>
		private Timer UpdateTimer;
		private SaveFileDialog DownloadSaveFileDialog;
		private BackgroundWorker SaveBackgroundWorker;

		/// <summary>
		/// QuitButton is both CancelButton and a DialogResult.Cancel button, which is what
		/// DownloadForm_FormClosing checks to cancel a running download.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.FileSummaryGroupBox = new GroupBox();
			this.VoltageEventsValueLabel = new Label();
			this.SpikeEventsValueLabel = new Label();
			this.InrushEventsValueLabel = new Label();
			this.RMSRecordsValueLabel = new Label();
			this.VoltageEventsLabel = new Label();
			this.SpikeEventsLabel = new Label();
			this.InrushEventsLabel = new Label();
			this.RMSRecordsLabel = new Label();
			this.FileLabel = new Label();
			this.FileComboBox = new ComboBox();
			this.DownloadedGroupBox = new GroupBox();
			this.VoltageEventsQuantityLabel = new Label();
			this.SpikeEventsQuantityLabel = new Label();
			this.InrushEventsQuantityLabel = new Label();
			this.RMSRecordsDownloadedLabel = new Label();
			this.VoltageEventsQuantityValueLabel = new Label();
			this.SpikeEventsQuantityValueLabel = new Label();
			this.InrushEventsQuantityValueLabel = new Label();
			this.RMSRecordsDownloadedValueLabel = new Label();
			this.VoltageEventsButton = new Button();
			this.SpikeEventsButton = new Button();
			this.InrushEventsButton = new Button();
			this.RMSRecordsButton = new Button();
			this.SaveButton = new Button();
			this.QuitButton = new Button();
			this.DownloadProgressBar = new ProgressBar();
			this.UpdateTimer = new Timer(this.components);
			this.DownloadSaveFileDialog = new SaveFileDialog();
			this.SaveBackgroundWorker = new BackgroundWorker();
			this.FileSummaryGroupBox.SuspendLayout();
			this.DownloadedGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// FileSummaryGroupBox
			// 
			this.FileSummaryGroupBox.Controls.Add(this.VoltageEventsValueLabel);
			this.FileSummaryGroupBox.Controls.Add(this.SpikeEventsValueLabel);
			this.FileSummaryGroupBox.Controls.Add(this.InrushEventsValueLabel);
			this.FileSummaryGroupBox.Controls.Add(this.RMSRecordsValueLabel);
			this.FileSummaryGroupBox.Controls.Add(this.VoltageEventsLabel);
			this.FileSummaryGroupBox.Controls.Add(this.SpikeEventsLabel);
			this.FileSummaryGroupBox.Controls.Add(this.InrushEventsLabel);
			this.FileSummaryGroupBox.Controls.Add(this.RMSRecordsLabel);
			this.FileSummaryGroupBox.Controls.Add(this.FileLabel);
			this.FileSummaryGroupBox.Controls.Add(this.FileComboBox);
			this.FileSummaryGroupBox.Location = new Point(12, 12);
			this.FileSummaryGroupBox.Name = "FileSummaryGroupBox";
			this.FileSummaryGroupBox.Size = new Size(360, 145);
			this.FileSummaryGroupBox.TabIndex = 0;
			this.FileSummaryGroupBox.TabStop = false;
			this.FileSummaryGroupBox.Text = "File Summary - 0000/00/00 00:00:00.000 to 0000/00/00 00:00:00.000";
			// 
			// VoltageEventsValueLabel
			// 
			this.VoltageEventsValueLabel.AutoSize = true;
			this.VoltageEventsValueLabel.Location = new Point(286, 110);
			this.VoltageEventsValueLabel.Name = "VoltageEventsValueLabel";
			this.VoltageEventsValueLabel.Size = new Size(13, 13);
			this.VoltageEventsValueLabel.TabIndex = 9;
			this.VoltageEventsValueLabel.Text = "0";
			// 
			// SpikeEventsValueLabel
			// 
			this.SpikeEventsValueLabel.AutoSize = true;
			this.SpikeEventsValueLabel.Location = new Point(286, 90);
			this.SpikeEventsValueLabel.Name = "SpikeEventsValueLabel";
			this.SpikeEventsValueLabel.Size = new Size(13, 13);
			this.SpikeEventsValueLabel.TabIndex = 7;
			this.SpikeEventsValueLabel.Text = "0";
			// 
			// InrushEventsValueLabel
			// 
			this.InrushEventsValueLabel.AutoSize = true;
			this.InrushEventsValueLabel.Location = new Point(286, 70);
			this.InrushEventsValueLabel.Name = "InrushEventsValueLabel";
			this.InrushEventsValueLabel.Size = new Size(13, 13);
			this.InrushEventsValueLabel.TabIndex = 5;
			this.InrushEventsValueLabel.Text = "0";
			// 
			// RMSRecordsValueLabel
			// 
			this.RMSRecordsValueLabel.AutoSize = true;
			this.RMSRecordsValueLabel.Location = new Point(133, 70);
			this.RMSRecordsValueLabel.Name = "RMSRecordsValueLabel";
			this.RMSRecordsValueLabel.Size = new Size(13, 13);
			this.RMSRecordsValueLabel.TabIndex = 3;
			this.RMSRecordsValueLabel.Text = "0";
			// 
			// VoltageEventsLabel
			// 
			this.VoltageEventsLabel.AutoSize = true;
			this.VoltageEventsLabel.Location = new Point(198, 110);
			this.VoltageEventsLabel.Name = "VoltageEventsLabel";
			this.VoltageEventsLabel.Size = new Size(82, 13);
			this.VoltageEventsLabel.TabIndex = 8;
			this.VoltageEventsLabel.Text = "Voltage Events:";
			// 
			// SpikeEventsLabel
			// 
			this.SpikeEventsLabel.AutoSize = true;
			this.SpikeEventsLabel.Location = new Point(207, 90);
			this.SpikeEventsLabel.Name = "SpikeEventsLabel";
			this.SpikeEventsLabel.Size = new Size(73, 13);
			this.SpikeEventsLabel.TabIndex = 6;
			this.SpikeEventsLabel.Text = "Spike Events:";
			// 
			// InrushEventsLabel
			// 
			this.InrushEventsLabel.AutoSize = true;
			this.InrushEventsLabel.Location = new Point(205, 70);
			this.InrushEventsLabel.Name = "InrushEventsLabel";
			this.InrushEventsLabel.Size = new Size(75, 13);
			this.InrushEventsLabel.TabIndex = 4;
			this.InrushEventsLabel.Text = "Inrush Events:";
			// 
			// RMSRecordsLabel
			// 
			this.RMSRecordsLabel.AutoSize = true;
			this.RMSRecordsLabel.Location = new Point(50, 70);
			this.RMSRecordsLabel.Name = "RMSRecordsLabel";
			this.RMSRecordsLabel.Size = new Size(77, 13);
			this.RMSRecordsLabel.TabIndex = 2;
			this.RMSRecordsLabel.Text = "RMS Records:";
			// 
			// FileLabel
			// 
			this.FileLabel.AutoSize = true;
			this.FileLabel.Location = new Point(20, 30);
			this.FileLabel.Name = "FileLabel";
			this.FileLabel.Size = new Size(26, 13);
			this.FileLabel.TabIndex = 0;
			this.FileLabel.Text = "File:";
			// 
			// FileComboBox
			// 
			this.FileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.FileComboBox.FormattingEnabled = true;
			this.FileComboBox.Location = new Point(52, 27);
			this.FileComboBox.Name = "FileComboBox";
			this.FileComboBox.Size = new Size(200, 21);
			this.FileComboBox.TabIndex = 1;
			this.FileComboBox.SelectedIndexChanged += new EventHandler(this.FileComboBox_SelectedIndexChanged);
			// 
			// DownloadedGroupBox
			// 
			this.DownloadedGroupBox.Controls.Add(this.VoltageEventsQuantityLabel);
			this.DownloadedGroupBox.Controls.Add(this.SpikeEventsQuantityLabel);
			this.DownloadedGroupBox.Controls.Add(this.InrushEventsQuantityLabel);
			this.DownloadedGroupBox.Controls.Add(this.RMSRecordsDownloadedLabel);
			this.DownloadedGroupBox.Controls.Add(this.VoltageEventsQuantityValueLabel);
			this.DownloadedGroupBox.Controls.Add(this.SpikeEventsQuantityValueLabel);
			this.DownloadedGroupBox.Controls.Add(this.InrushEventsQuantityValueLabel);
			this.DownloadedGroupBox.Controls.Add(this.RMSRecordsDownloadedValueLabel);
			this.DownloadedGroupBox.Controls.Add(this.VoltageEventsButton);
			this.DownloadedGroupBox.Controls.Add(this.SpikeEventsButton);
			this.DownloadedGroupBox.Controls.Add(this.InrushEventsButton);
			this.DownloadedGroupBox.Controls.Add(this.RMSRecordsButton);
			this.DownloadedGroupBox.Enabled = false;
			this.DownloadedGroupBox.Location = new Point(12, 163);
			this.DownloadedGroupBox.Name = "DownloadedGroupBox";
			this.DownloadedGroupBox.Size = new Size(360, 160);
			this.DownloadedGroupBox.TabIndex = 1;
			this.DownloadedGroupBox.TabStop = false;
			this.DownloadedGroupBox.Text = "Downloaded - 0000/00/00 00:00:00.000 to 0000/00/00 00:00:00.000";
			// 
			// VoltageEventsQuantityLabel
			// 
			this.VoltageEventsQuantityLabel.AutoSize = true;
			this.VoltageEventsQuantityLabel.Location = new Point(186, 122);
			this.VoltageEventsQuantityLabel.Name = "VoltageEventsQuantityLabel";
			this.VoltageEventsQuantityLabel.Size = new Size(125, 13);
			this.VoltageEventsQuantityLabel.TabIndex = 11;
			this.VoltageEventsQuantityLabel.Text = "voltage events available.";
			// 
			// SpikeEventsQuantityLabel
			// 
			this.SpikeEventsQuantityLabel.AutoSize = true;
			this.SpikeEventsQuantityLabel.Location = new Point(186, 93);
			this.SpikeEventsQuantityLabel.Name = "SpikeEventsQuantityLabel";
			this.SpikeEventsQuantityLabel.Size = new Size(115, 13);
			this.SpikeEventsQuantityLabel.TabIndex = 8;
			this.SpikeEventsQuantityLabel.Text = "spike events available.";
			// 
			// InrushEventsQuantityLabel
			// 
			this.InrushEventsQuantityLabel.AutoSize = true;
			this.InrushEventsQuantityLabel.Location = new Point(186, 64);
			this.InrushEventsQuantityLabel.Name = "InrushEventsQuantityLabel";
			this.InrushEventsQuantityLabel.Size = new Size(118, 13);
			this.InrushEventsQuantityLabel.TabIndex = 5;
			this.InrushEventsQuantityLabel.Text = "inrush events available.";
			// 
			// RMSRecordsDownloadedLabel
			// 
			this.RMSRecordsDownloadedLabel.AutoSize = true;
			this.RMSRecordsDownloadedLabel.Location = new Point(186, 35);
			this.RMSRecordsDownloadedLabel.Name = "RMSRecordsDownloadedLabel";
			this.RMSRecordsDownloadedLabel.Size = new Size(133, 13);
			this.RMSRecordsDownloadedLabel.TabIndex = 2;
			this.RMSRecordsDownloadedLabel.Text = "RMS records downloaded.";
			// 
			// VoltageEventsQuantityValueLabel
			// 
			this.VoltageEventsQuantityValueLabel.Location = new Point(130, 117);
			this.VoltageEventsQuantityValueLabel.Name = "VoltageEventsQuantityValueLabel";
			this.VoltageEventsQuantityValueLabel.RightToLeft = RightToLeft.No;
			this.VoltageEventsQuantityValueLabel.Size = new Size(50, 23);
			this.VoltageEventsQuantityValueLabel.TabIndex = 10;
			this.VoltageEventsQuantityValueLabel.Text = "X";
			this.VoltageEventsQuantityValueLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// SpikeEventsQuantityValueLabel
			// 
			this.SpikeEventsQuantityValueLabel.Location = new Point(130, 88);
			this.SpikeEventsQuantityValueLabel.Name = "SpikeEventsQuantityValueLabel";
			this.SpikeEventsQuantityValueLabel.RightToLeft = RightToLeft.No;
			this.SpikeEventsQuantityValueLabel.Size = new Size(50, 23);
			this.SpikeEventsQuantityValueLabel.TabIndex = 7;
			this.SpikeEventsQuantityValueLabel.Text = "X";
			this.SpikeEventsQuantityValueLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// InrushEventsQuantityValueLabel
			// 
			this.InrushEventsQuantityValueLabel.Location = new Point(130, 59);
			this.InrushEventsQuantityValueLabel.Name = "InrushEventsQuantityValueLabel";
			this.InrushEventsQuantityValueLabel.RightToLeft = RightToLeft.No;
			this.InrushEventsQuantityValueLabel.Size = new Size(50, 23);
			this.InrushEventsQuantityValueLabel.TabIndex = 4;
			this.InrushEventsQuantityValueLabel.Text = "X";
			this.InrushEventsQuantityValueLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// RMSRecordsDownloadedValueLabel
			// 
			this.RMSRecordsDownloadedValueLabel.Location = new Point(130, 30);
			this.RMSRecordsDownloadedValueLabel.Name = "RMSRecordsDownloadedValueLabel";
			this.RMSRecordsDownloadedValueLabel.RightToLeft = RightToLeft.No;
			this.RMSRecordsDownloadedValueLabel.Size = new Size(50, 23);
			this.RMSRecordsDownloadedValueLabel.TabIndex = 1;
			this.RMSRecordsDownloadedValueLabel.Text = "0";
			this.RMSRecordsDownloadedValueLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// VoltageEventsButton
			// 
			this.VoltageEventsButton.Location = new Point(23, 117);
			this.VoltageEventsButton.Name = "VoltageEventsButton";
			this.VoltageEventsButton.Size = new Size(100, 23);
			this.VoltageEventsButton.TabIndex = 9;
			this.VoltageEventsButton.Text = "Voltage Events";
			this.VoltageEventsButton.UseVisualStyleBackColor = true;
			this.VoltageEventsButton.Click += new EventHandler(this.VoltageEventsButton_Click);
			// 
			// SpikeEventsButton
			// 
			this.SpikeEventsButton.Location = new Point(23, 88);
			this.SpikeEventsButton.Name = "SpikeEventsButton";
			this.SpikeEventsButton.Size = new Size(100, 23);
			this.SpikeEventsButton.TabIndex = 6;
			this.SpikeEventsButton.Text = "Spike Events";
			this.SpikeEventsButton.UseVisualStyleBackColor = true;
			this.SpikeEventsButton.Click += new EventHandler(this.SpikeEventsButton_Click);
			// 
			// InrushEventsButton
			// 
			this.InrushEventsButton.Location = new Point(23, 59);
			this.InrushEventsButton.Name = "InrushEventsButton";
			this.InrushEventsButton.Size = new Size(100, 23);
			this.InrushEventsButton.TabIndex = 3;
			this.InrushEventsButton.Text = "Inrush Events";
			this.InrushEventsButton.UseVisualStyleBackColor = true;
			this.InrushEventsButton.Click += new EventHandler(this.InrushEventsButton_Click);
			// 
			// RMSRecordsButton
			// 
			this.RMSRecordsButton.Location = new Point(23, 30);
			this.RMSRecordsButton.Name = "RMSRecordsButton";
			this.RMSRecordsButton.Size = new Size(100, 23);
			this.RMSRecordsButton.TabIndex = 0;
			this.RMSRecordsButton.Text = "RMS Records";
			this.RMSRecordsButton.UseVisualStyleBackColor = true;
			this.RMSRecordsButton.Click += new EventHandler(this.RMSButton_Click);
			// 
			// SaveButton
			// 
			this.SaveButton.Enabled = false;
			this.SaveButton.Location = new Point(216, 335);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new Size(75, 23);
			this.SaveButton.TabIndex = 3;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
			// 
			// QuitButton
			// 
			this.QuitButton.DialogResult = DialogResult.Cancel;
			this.QuitButton.Location = new Point(297, 335);
			this.QuitButton.Name = "QuitButton";
			this.QuitButton.Size = new Size(75, 23);
			this.QuitButton.TabIndex = 4;
			this.QuitButton.Text = "Cancel";
			this.QuitButton.UseVisualStyleBackColor = true;
			// 
			// DownloadProgressBar
			// 
			this.DownloadProgressBar.Location = new Point(12, 335);
			this.DownloadProgressBar.Name = "DownloadProgressBar";
			this.DownloadProgressBar.Size = new Size(100, 23);
			this.DownloadProgressBar.TabIndex = 2;
			this.DownloadProgressBar.Visible = false;
			// 
			// UpdateTimer
			// 
			this.UpdateTimer.Enabled = true;
			this.UpdateTimer.Tick += new EventHandler(this.UpdateTimer_Tick);
			// 
			// DownloadSaveFileDialog
			// 
			this.DownloadSaveFileDialog.Filter = "PQPro Files|*.TSQ";
			// 
			// SaveBackgroundWorker
			// 
			this.SaveBackgroundWorker.DoWork += new DoWorkEventHandler(this.SaveBackgroundWorker_DoWork);
			this.SaveBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SaveBackgroundWorker_RunWorkerCompleted);
			// 
			// DownloadForm
			// 
			this.AcceptButton = this.SaveButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.QuitButton;
			this.ClientSize = new Size(385, 370);
			this.Controls.Add(this.DownloadProgressBar);
			this.Controls.Add(this.QuitButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.DownloadedGroupBox);
			this.Controls.Add(this.FileSummaryGroupBox);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Download File";
			this.FormClosing += new FormClosingEventHandler(this.DownloadForm_FormClosing);
			this.Load += new EventHandler(this.DownloadForm_Load);
			this.FileSummaryGroupBox.ResumeLayout(false);
			this.FileSummaryGroupBox.PerformLayout();
			this.DownloadedGroupBox.ResumeLayout(false);
			this.DownloadedGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
