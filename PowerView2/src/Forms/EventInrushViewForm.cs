/*
 * Lists inrush events in the shared event grid. SetEvents sorts the events by start, copies them
 * for the available count and adds one row per event. It then refreshes the base form's selection
 * and clears any earlier download. With Duration removed, each row holds six values, ending with
 * the checkbox.
 */
namespace PowerView2.Forms {

	public class EventInrushViewForm : EventViewForm {
		private System.ComponentModel.IContainer components = null;
		
		public override int EventRecordsAvailable {
			get { return AvailableEvents.Count; }
		}
		
		private System.Collections.Generic.List<EventRecords.InrushEvent> AvailableEvents = new System.Collections.Generic.List<EventRecords.InrushEvent>();

		public EventInrushViewForm () {
			InitializeComponent ();
			
			EventRecordsGroupBoxText = "Inrush Event Records";
			
			EventDataGridView.Columns.Remove (DurationColumn);
		}

		// External method to set the event view data for this form.
		public void SetEvents (System.Collections.Generic.List<EventRecords.InrushEvent> TheEvents) {
			// List.Sort works in place, so the caller's list is reordered as well.
			TheEvents.Sort (new System.Comparison<EventRecords.InrushEvent> (TSQFile.CompareEventStarts));
			
			AvailableEvents.Clear  ();
			AvailableEvents.AddRange (TheEvents);
			
			EventDataGridView.Rows.Clear ();
			foreach (EventRecords.InrushEvent TheEvent in TheEvents) {
				EventDataGridView.Rows.Add (
						TheEvent.GetEventNumber (),
						TheEvent.GetStartTime().Time.ToString (StartTimeFormat),
						TheEvent.type,
						System.Math.Round (TheEvent.Magnitude, 3),
						System.Math.Round (TheEvent.RelativeMagnitude, 3),
						InitialSelected);
			}
			
			// Must follow the row loop, because it reads the checkbox cells (all true via
			// InitialSelected) to rebuild the selected event numbers.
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
			this.Name = "EventInrushViewForm";
			this.Text = "Inrush Events";
			this.ResumeLayout (false);
		}
	}
}
