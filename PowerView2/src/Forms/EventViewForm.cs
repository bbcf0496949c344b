using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PowerView2.Properties;

namespace PowerView2.Forms {

	/// <summary>
	/// Returning false from the handler means the download did not start and the form stays idle.
	/// </summary>
	public delegate bool EventDownloadRequestedDelegate (List<List<int>> GroupedEventsToDownload);
	public delegate bool EventDownloadProgressDelegate (int CurrentStep, int TotalSteps);
	public delegate void EventDownloadSuccessDelegate ();
	public delegate void EventDownloadFailDelegate ();
	public delegate void EventDownloadCancelDelegate ();
	
	public abstract partial class EventViewForm : Form {
		/// <summary>
		/// Each derived form reports how many records it was given.
		/// </summary>
		public abstract int EventRecordsAvailable { get; }
		protected string EventRecordsGroupBoxText {
			get { return EventRecordsGroupBox.Text; }
			set { EventRecordsGroupBox.Text = value; }
		}
		
		public event EventDownloadRequestedDelegate DownloadRequested;
		public event EventDownloadSuccessDelegate DownloadSuccess;
		public event EventDownloadFailDelegate DownloadFail;
		public event EventDownloadCancelDelegate DownloadCancel;
		
		protected const string StartTimeFormat = "yyyy/MM/dd HH:mm:ss.fff";
		protected const bool InitialSelected = true;
		
		// Flags and Counters to allow flow control between this thread and the Main Thread
		private bool Downloading = false;
		private bool _CancellationPending = false;
		public bool CancellationPending {
			get {
				return _CancellationPending; }
		}
		
		/// <summary>
		/// Outer list per contiguous event group, inner list per downloaded record, as handed in on
		/// success.
		/// </summary>
		private System.Collections.Generic.List<System.Collections.Generic.List<byte[]>> _DownloadedData = null;
		public System.Collections.Generic.List<System.Collections.Generic.List<byte[]>> DownloadedData {
			get {
				return _DownloadedData; }
		}
		
		private int _EventRecordsDownloaded = 0;
		public int EventRecordsDownloaded {
			get {
				return _EventRecordsDownloaded; }
		}
		
		/// <summary>
		/// Rebuilt on every read from the events of the last successful download.
		/// </summary>
		public System.Collections.Generic.List<System.Collections.Generic.List<int>> GroupedDownloadedEvents {
			get {
				return CalculateGroupedEvents (DownloadedEvents); }
		}
		
		// Internal Download state counters
		private int CurrentStep;
		private int TotalSteps;
		private int PreviousGroupsSteps;
		/// <summary>
		/// True once a step report has arrived for the current group; false between groups, so the
		/// time estimate skips the mixed totals.
		/// </summary>
		private bool Consistent;
		
		private System.Collections.Generic.List<int> SelectedEvents = new System.Collections.Generic.List<int> ();
		private System.Collections.Generic.List<int> DownloadedEvents = new System.Collections.Generic.List<int> ();
		private System.Collections.Generic.List<int> CurrentSelectedEvents = new System.Collections.Generic.List<int> ();
		private System.Collections.Generic.List<System.Collections.Generic.List<int>> GroupedEvents;
		
		// For Downloading event records in groups
		private int EventGroupCount;
		private int EventCount;
		private int TotalEvents;
		
		// This object is used for locking the main and this thread while updating
		// all of the relevant information to download progress
		private object UpdateLock = new object ();
		
		public EventViewForm () {
			InitializeComponent ();
		}
		
		/// <summary>
		/// Splits an ascending list into runs of consecutive numbers, e.g. 3,4,5,9,10 gives [3,4,5]
		/// and [9,10]; an empty list gives no groups. Duplicates or unsorted input break runs.
		/// </summary>
		private System.Collections.Generic.List<System.Collections.Generic.List<int>> CalculateGroupedEvents (System.Collections.Generic.List<int> TheEvents) {
			System.Collections.Generic.List<System.Collections.Generic.List<int>> theReturn = new System.Collections.Generic.List<System.Collections.Generic.List<int>> ();
			
			if (TheEvents.Count > 0) {
				System.Collections.Generic.List<int> CurrentGroup = new System.Collections.Generic.List<int>();
				int EventNumber;
				
				for (int i = 0; i < TheEvents.Count; ++i) {
					EventNumber = TheEvents[i];
					
					// Check if the sequence has been broken
					if (i > 0 && (TheEvents[i - 1] + 1) != EventNumber) {
						theReturn.Add (CurrentGroup);
						CurrentGroup = new System.Collections.Generic.List<int>();
					}
					CurrentGroup.Add (EventNumber);
				}
				// Store the last group
				theReturn.Add (CurrentGroup);
			}
			
			return theReturn;
		}
		
		private void SetAllRowsSelected (bool IsSelected) {
			foreach (DataGridViewRow TheRow in EventDataGridView.Rows)
				TheRow.Cells[SelectedColumn.Name].Value = IsSelected;
		}
		
		protected void SetupSelectedEvents () {
			SelectedEvents = GetUserSelectedEvents ();
		}
		
		private System.Collections.Generic.List<int> GetUserSelectedEvents () {
			System.Collections.Generic.List<int> UserSelectedEvents = new System.Collections.Generic.List<int>();
			UserSelectedEvents.Clear ();
			
			foreach (DataGridViewRow TheRow in EventDataGridView.Rows) {
				// The cast assumes every row holds a bool in the selected cell; rows are added
				// with InitialSelected so this holds.
				if ((bool)TheRow.Cells[SelectedColumn.Name].Value)
				UserSelectedEvents.Add (System.Convert.ToInt32 (TheRow.Cells[NumberColumn.Name].Value));
			}
			
			// Make sure the list is in order of event number
			UserSelectedEvents.Sort ();
			
			return UserSelectedEvents;
		}
		
		private void SetUserSelectedEvents (System.Collections.Generic.List<int> TheCurrentSelectedEvents) {
			foreach (DataGridViewRow TheRow in EventDataGridView.Rows) {
				TheRow.Cells[SelectedColumn.Name].Value = (TheCurrentSelectedEvents.Contains (System.Convert.ToInt32 (TheRow.Cells[NumberColumn.Name].Value)));
			}
		}
		
		// Prepare form controls for starting the download
		private void StartDownload () {
			// Counters are reset inside OnDownloadRequested before the handler runs, so the
			// download thread can report at once.
			Downloading = OnDownloadRequested ();
			
			if (Downloading) {
				EventRecordsGroupBox.Enabled = false;
				DownloadProgressBar.Value = 0;
				DownloadProgressBar.Visible = true;
				EventCountLabel.Visible = true;
				DownloadRemainingTimeLabel.Reset ();
				DownloadRemainingTimeLabel.Start ();
				DownloadRemainingTimeLabel.Visible = true;
				DownloadButton.Enabled = false;
				
				// Old data is dropped only after the request is accepted, so a refused request
				// keeps it.
				ClearDownloadedData();
			}
		}
		
		// Restore the form to its normal state after the
		// download attempt has completed
		private void FinishDownload () {
			Downloading = false;
			_CancellationPending = false;
			EventRecordsGroupBox.Enabled = true;
			DownloadProgressBar.Visible = false;
			
			lock (UpdateLock) {
				CurrentStep = 0;
				TotalSteps = 0;
			}
			
			EventCountLabel.Visible = false;
			DownloadRemainingTimeLabel.Stop ();
			DownloadRemainingTimeLabel.Visible = false;
			DownloadButton.Enabled = true;
		}
		
		// Calculate the value for the progress bar
		private int CalculateProgressValue (int TheCurrentStep, int TheTotalSteps) {
			int Value = 0;
			if (TheTotalSteps != 0)
				Value = (int)((double)TheCurrentStep / (double)TheTotalSteps * DownloadProgressBar.Maximum);
			
			return Value;
		}
		
		protected bool OnDownloadRequested () {
			bool isDownloadRequested = false;
			
			if (DownloadRequested != null) {
				// One entry per run of consecutive selected events; the group index in
				// ReportGroupDownloadSuccess walks this list.
				GroupedEvents = CalculateGroupedEvents (CurrentSelectedEvents);
				EventGroupCount = 0;
				EventCount = 0;
				TotalEvents = CurrentSelectedEvents.Count;
				
				
				PreviousGroupsSteps = 0;
				Consistent = false;
				isDownloadRequested = DownloadRequested (GroupedEvents);
			}
			
			return isDownloadRequested;
		}
		
		protected void OnDownloadSuccess () {
			if (DownloadSuccess != null) DownloadSuccess ();
		}
		
		protected void OnDownloadFail () {
			if (DownloadFail != null) DownloadFail ();
		}
		
		protected void OnDownloadCancel () {
			if (DownloadCancel != null) DownloadCancel ();
		}
		
		// Remove any downloaded data this event view form may have
		public void ClearDownloadedData () {
			_DownloadedData = null;
			_EventRecordsDownloaded = 0;
			DownloadedEvents = new System.Collections.Generic.List<int>();
		}
		
		// Called from outside thread.  (Does not run in this thread)
		public void ReportDownloadProgress (int TheCurrentStep, int TheTotalSteps) {
			if (Downloading) {
				lock (UpdateLock) {
					CurrentStep = TheCurrentStep;
					TotalSteps = TheTotalSteps;
					
					Consistent = true;
				}
			}
		}
		
		// Called from outside thread.  (Does not run in this thread)
		public void ReportDownloadComplete (bool DownloadSuccessful,
				System.Collections.Generic.List<System.Collections.Generic.List<byte[]>> TheDownloadedData) {
			// Reports that arrive after the download finished or was cancelled are ignored.
			if (Downloading) {
				FinishDownload ();
				
				if (DownloadSuccessful)
				{
					_DownloadedData = TheDownloadedData;
					_EventRecordsDownloaded = CurrentSelectedEvents.Count;
					
					// Copies, so later changes to the current selection do not alter the
					// downloaded set.
					DownloadedEvents = new System.Collections.Generic.List<int>(CurrentSelectedEvents);
					SelectedEvents = new System.Collections.Generic.List<int>(CurrentSelectedEvents);
					
					OnDownloadSuccess ();
					
					MessageBox.Show ("Download successful.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					
					// Closing with a result other than Cancel skips the wait loop in FormClosing.
					Close ();
				} else {
					OnDownloadFail ();
					
					MessageBox.Show ("Download failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		// Called from outside thread.  (Does not run in this thread)
		public void ReportDownloadCancel () {
			// Only a cancel this form asked for is honoured.
			if (Downloading && _CancellationPending) {
				FinishDownload ();
				
				OnDownloadCancel ();
				
				MessageBox.Show ("Download cancelled.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		public void RequestDownloadCancel () {
			if (Downloading && ! _CancellationPending) {
				_CancellationPending = true;
			}
		}
		
		// Called from outside thread.  (Does not run in this thread)
		public void ReportGroupDownloadSuccess () {
			if (Downloading) {
				lock (UpdateLock) {
					// Increment the number of events downloaded
					EventCount += GroupedEvents[EventGroupCount].Count;
					EventGroupCount++;
					
					// Update the time estimate
					PreviousGroupsSteps += TotalSteps;
					
					Consistent = false;
				}
			}
		}
		
		// When cancelled during a download, keep processing messages
		// until the download has stopped.
		private void EventViewForm_FormClosing (object sender, FormClosingEventArgs e) {
			// Moving focus first lets grid edits commit before closing.
			DownloadButton.Focus ();
			
			if (DialogResult == DialogResult.Cancel && Downloading) {
				_CancellationPending = true;
				
				// Pumps messages so the download thread's completion or cancel report can clear
				// Downloading; without it the form would close mid-download.
				while (Downloading) {
					Application.DoEvents();
				}
			}
		}
		
		private void EventViewForm_Load (object sender, EventArgs e) {
			SetUserSelectedEvents (SelectedEvents);
			
			EventDataGridView.ClearSelection ();
		}
		
		// Software Controls
		private void CheckButton_Click (object sender, EventArgs e) {
			SetAllRowsSelected (true);
		}
		
		private void UncheckButton_Click (object sender, EventArgs e) {
			SetAllRowsSelected (false);
		}
		
		private void DownloadButton_Click (object sender, EventArgs e) {
			bool DoDownload = true;
			CurrentSelectedEvents = GetUserSelectedEvents ();
			
			// Check if the user wants to overwrite previously downloaded event data
			if ((_DownloadedData != null) && (MessageBox.Show ("Are you sure you want to overwrite existing downloaded event data?",
					"Warning",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button2) == DialogResult.No)) {
				
				DoDownload = false;
			}
			
			if (DoDownload) {
				StartDownload ();
			}
		}
		
		private void UpdateTime_Tick (object sender, EventArgs e) {
			if (Downloading) {
				// In order to not hold up the download thread from events processing at a decent rate,
				// Allow only a quick copy of the state variables that this update method needs.
				int CurrentStepSnapshot, TotalStepsSnapshot, EventCountSnapshot, EventGroupCountSnapshot;
				int CurrentStepTotalSnapshot, TotalStepsTotalSnapshot;
				lock (UpdateLock) {
					// Copy all of the data to local variables to allow for long UI update
					CurrentStepSnapshot = CurrentStep;
					TotalStepsSnapshot = TotalSteps;
					EventCountSnapshot = EventCount;
					EventGroupCountSnapshot = EventGroupCount;
					
					// Calculate the new values of the total steps.
					CurrentStepTotalSnapshot = PreviousGroupsSteps + CurrentStepSnapshot;
					// Scales steps so far by events remaining, e.g. 200 steps over 10 of 40 events
					// estimates 800. Reading GroupedEvents at EventGroupCount assumes a group is
					// still pending.
					TotalStepsTotalSnapshot = (PreviousGroupsSteps + TotalStepsSnapshot) * TotalEvents / (EventCountSnapshot + GroupedEvents[EventGroupCountSnapshot].Count);
				}
				
				// Update the progress bar
				DownloadProgressBar.Value = (int)CalculateProgressValue (CurrentStepSnapshot, TotalStepsSnapshot);
				
				// Update the event count label
				EventCountLabel.Text = String.Format ("{0}/{1}", EventCountSnapshot, TotalEvents);
				
				
				// Update the time remaining label
				// Only do this if the timing variables are consistent
				if (Consistent)
					DownloadRemainingTimeLabel.ReportProgress (CurrentStepTotalSnapshot, TotalStepsTotalSnapshot);
			}
		}
	}
}
