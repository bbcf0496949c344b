/*
 * Lists sag and swell voltage events in the shared event grid, keeping all seven columns.
 * SetEvents sorts the events by start and copies them for the available count. For each event it
 * turns the duration count into readable text, rewrites the flag text for events of at least two
 * seconds, and adds a row. It then refreshes the base form's selection and clears any earlier
 * download.
 */
namespace PowerView2.Forms {

	public class EventVoltageViewForm : EventViewForm {
		private System.ComponentModel.IContainer components = null;
		
		public override int EventRecordsAvailable {
			get { return AvailableEvents.Count; }
		}
		
		private System.Collections.Generic.List<SagSwellEvent> AvailableEvents = new System.Collections.Generic.List<SagSwellEvent>();

		public EventVoltageViewForm () {
			InitializeComponent ();
			
			EventRecordsGroupBoxText = "Voltage Event Records";
		}
		
		// External method to set the event view data for this form.
		public void SetEvents (System.Collections.Generic.List<SagSwellEvent> TheEvents, double TheFrequency) {
			TheEvents.Sort (new System.Comparison<SagSwellEvent> (TSQFile.CompareEventStarts));
			
			AvailableEvents.Clear  ();
			AvailableEvents.AddRange (TheEvents);
			
			EventDataGridView.Rows.Clear ();
			
			double halfDuration, wave_dur;
			System.TimeSpan _duration;
			string dur_str;
			string form_flag;
			string flag;
			foreach (SagSwellEvent TheEvent in TheEvents) {
				// assuming eventN[EV_DURATION] is full cycle (positive to negative), halfDuration is ~1/2 cycle.
				halfDuration = TheEvent.Duration / 2.0d;
				// TheFrequency must be nonzero. For example, Duration 600 at 50 gives halfDuration
				// 300 and wave_dur 6 seconds, shown as "6 s".
				wave_dur = halfDuration / TheFrequency; // duration in seconds
				
				_duration = new System.TimeSpan( (long)System.Math.Round(wave_dur*1e7) ); //10 million cnt per second.
				
				// Formats from the largest nonzero unit down. Below three whole seconds the raw
				// half-duration is shown instead, so Duration 10 at 60 gives about 0.083 s and the
				// text "5 Cycles".
				if ( _duration.Days > 0 )
					dur_str = System.String.Format("{3:D1} d {0:D1} h {1:D1} m {2:D1} s", _duration.Hours,
							_duration.Minutes, _duration.Seconds, _duration.Days);
				else if ( _duration.Hours > 0 )
					dur_str = System.String.Format("{0:D1} h {1:D1} m {2:D1} s", _duration.Hours,
							_duration.Minutes, _duration.Seconds);
				else if ( _duration.Minutes > 0 )
					dur_str = System.String.Format("{0:D1} m {1:D1} s", _duration.Minutes, _duration.Seconds);
				else if ( _duration.Seconds > 2 )
					dur_str = System.String.Format("{0:D1} s", _duration.Seconds);
				else
					dur_str = System.String.Format("{0} Cycles", halfDuration);
				
				form_flag = TheEvent.sagFlag;	// form_flag has Sag,Swell Info for flag column
				// For events of two seconds or more, the first three characters of sagFlag are
				// kept and the rest is replaced. The rest becomes Resources.Over when it equals
				// Resources.Swell, and Resources.Under otherwise. sagFlag needs at least three
				// characters here, or Substring throws.
				if (_duration.TotalSeconds >= 2) {
					string _flg = TheEvent.sagFlag.Substring(0,3); // Sag,Loss,Swel,Over,Swll,Unvr
					flag = TheEvent.sagFlag.Substring(3);
					if (flag == Properties.Resources.Swell)
						flag = Properties.Resources.Over;
					else
						flag = Properties.Resources.Under;
					form_flag = _flg + flag;
				}
					
				// Magnitudes are narrowed to float, then rounded to one decimal.
				EventDataGridView.Rows.Add ( TheEvent.GetEventNumber (), TheEvent.GetStartTime().Time.ToString (StartTimeFormat),
						dur_str, form_flag, System.Math.Round ((float)TheEvent.Magnitude, 1),
						System.Math.Round ((float)TheEvent.RelativeMagnitude, 1), InitialSelected);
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
			this.ClientSize = new System.Drawing.Size (750, 430);
			this.Name = "EventVoltageViewForm";
			this.Text = "Voltage Events";
			this.ResumeLayout (false);
		}
	}
}
