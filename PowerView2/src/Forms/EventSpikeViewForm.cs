/*
 * Lists spike events in the shared event grid with only number, time, flag and checkbox columns.
 * The constructor strips the three other data columns and relabels the time header. SetEvents then
 * sorts the events by start, copies them for the available count and adds a four-value row per
 * event. Last, it refreshes the base form's selection and clears any earlier download.
 */
namespace PowerView2.Forms {

	public class EventSpikeViewForm : EventViewForm {
		private System.ComponentModel.IContainer components = null;
		
		public override int EventRecordsAvailable {
			get { return AvailableEvents.Count; }
		}
		
		private System.Collections.Generic.List<EventRecords.SpikeEvent> AvailableEvents = new System.Collections.Generic.List<EventRecords.SpikeEvent>();

		public EventSpikeViewForm () {
			InitializeComponent ();
			
			EventRecordsGroupBoxText = "Spike Event Records";
			
			// Each removal shrinks the row layout, and the four values added in SetEvents must
			// match what remains, in order.
			EventDataGridView.Columns.Remove (DurationColumn);
			EventDataGridView.Columns.Remove (MagnitudeColumn);
			EventDataGridView.Columns.Remove (RelativeMagnitudeColumn);
			
			StartTimeColumn.HeaderText = "Time";
		}

		// External method to set the event view data for this form.
		public void SetEvents (System.Collections.Generic.List<EventRecords.SpikeEvent> TheEvents) {
			TheEvents.Sort (new System.Comparison<EventRecords.SpikeEvent> (TSQFile.CompareEventStarts));
			
			AvailableEvents.Clear  ();
			AvailableEvents.AddRange (TheEvents);
			
			EventDataGridView.Rows.Clear ();
			foreach (EventRecords.SpikeEvent TheEvent in TheEvents) {
				// The third value fills TypeColumn with the event's flag.
				EventDataGridView.Rows.Add (
						TheEvent.GetEventNumber (),
						TheEvent.GetStartTime().Time.ToString (StartTimeFormat),
						TheEvent.flag,
						InitialSelected);
			}
			
			SetupSelectedEvents ();
			ClearDownloadedData ();
		}
		
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		
		private void InitializeComponent () {
			this.SuspendLayout ();
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "EventSpikeViewForm";
			this.Text = "Spike Events";
			this.ResumeLayout (false);
		}
	}
}
