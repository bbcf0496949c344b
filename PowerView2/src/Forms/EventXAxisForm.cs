/*
 * Lets the user pick the x-axis window of one event record as a range of sample indices, shown
 * beside the matching timestamps and a cycle or sample count. SetEventRecord loads the sample
 * times for the waveform or RMS view, fixes the full-range limits and selects everything. After
 * that, each edit to a time, index, cycle or sample-count box is clamped by a Fix method and
 * pushed back to all boxes by SetStartSampleNumber or SetFinishSampleNumber. The index boxes show
 * 1-based numbers while the code works with 0-based indices, so reads subtract one and writes add
 * one. The interface getters read the chosen indices back from those boxes and return untruncated
 * sample times.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using PowerView2.Interfaces;
using PowerView2.EventRecords;
using PowerView2.Helpers;
using PQProFramework.Helpers;
using PQProFramework.Extensions;

namespace PowerView2.Forms
{
	public class EventXAxisForm : PopupForm, IXAxisSettings
	{
		#region Properties

		#region Public Properties

		/// <summary>
		/// 0-based index, so a box showing 1 gives 0.
		/// </summary>
		public int SelectedStartSampleNumber
		{
			get { return StartSampleNumberTextBox.getInt() - 1; }
		}

		public int SelectedFinishSampleNumber
		{
			get { return FinishSampleNumberTextBox.getInt() - 1; }
		}
		#endregion
		#region Private Properties

		private FileBase File;
		private EventRecord Event;
		/// <summary>
		/// Absolute time of each sample: the trigger time plus each offset in seconds. It is used
		/// for nearest-time lookups and for the dates returned to callers.
		/// </summary>
		private DateTime[] SampleTimes;
		/// <summary>
		/// Same times passed through RoundToTicks with 10000 ticks (one millisecond), matching the
		/// .fff precision shown in the date boxes; used only for display.
		/// </summary>
		private DateTime[] TruncatedSampleTimes;
		private DateTime MinimumTime;
		private DateTime MaximumTime;
		/// <summary>
		/// Index bounds, set by SetSampleRanges to 0 and the last index of the sample arrays.
		/// </summary>
		private int MinimumSampleNumber;
		private int MaximumSampleNumber;
		/// <summary>
		/// Text held when the box gains focus, so Validating can skip the update when nothing was
		/// typed.
		/// </summary>
		private string StartTextBackup;
		private string FinishTextBackup;

		#endregion

		#endregion

		#region Constructors

		public EventXAxisForm()
		{
			InitializeComponent();
			Initialize();
		}

		#endregion

		#region Methods

		#region Private Methods

		private void Initialize()
		{
			CyclesNumberTextBox.SetSettings(true, false);
			SamplesNumberTextBox.SetSettings(true, false);
			StartSampleNumberTextBox.SetSettings(false, false);
			FinishSampleNumberTextBox.SetSettings(false, false);
		}

		/// <summary>
		/// Average samples per cycle, e.g. 512 samples over 4 cycles gives 128. A zero cycle count
		/// gives Infinity or NaN through double division instead of throwing.
		/// </summary>
		private double GetSamplesPerCycle()
		{
			int sampleAmount = SampleTimes.Length;
			int cycleAmount = Event.GetCycleAmount();
			return (double)sampleAmount / cycleAmount;
		}

		/// <summary>
		/// WAVE shows the cycle controls and RMS the sample-count controls; any other qualifier
		/// hides both. Other methods test the Enabled flag of these boxes to choose which count to
		/// refresh, so this must run before SetSampleRanges.
		/// </summary>
		private void SetEnabledState(SECOND_QUALIFIER TheQualifier)
		{
			bool EnableCycles = (TheQualifier == SECOND_QUALIFIER.WAVE);
			bool EnableSamples = (TheQualifier == SECOND_QUALIFIER.RMS);

			CyclesNumberTextBox.Enabled = EnableCycles;
			DisplayCyclesLabel.Enabled = EnableCycles;
			DataCyclesLabel.Enabled = EnableCycles;

			SamplesNumberTextBox.Enabled = EnableSamples;
			DisplaySamplesLabel.Enabled = EnableSamples;
			DataSamplesLabel.Enabled = EnableSamples;

			CyclesNumberTextBox.Visible = CyclesNumberTextBox.Enabled;
			DisplayCyclesLabel.Visible = DisplayCyclesLabel.Enabled;
			CyclesButton.Visible = EnableCycles;
			DataCyclesLabel.Visible = DataCyclesLabel.Enabled;

			SamplesNumberTextBox.Visible = SamplesNumberTextBox.Enabled;
			DisplaySamplesLabel.Visible = DisplaySamplesLabel.Enabled;
			SamplesButton.Visible = EnableSamples;
			DataSamplesLabel.Visible = DataSamplesLabel.Enabled;
		}

		private DateTime TruncateTime(DateTime TheTime)
		{
			return TheTime.RoundToTicks(10000L);
		}

		private DateTime FixSampleTime(DateTime TheSampleTime)
		{
			DateTime SampleTime = TheSampleTime;
			if (SampleTime < MinimumTime)
			{
				SampleTime = MinimumTime;
			}
			if (SampleTime > MaximumTime)
			{
				SampleTime = MaximumTime;
			}
			return SampleTime;
		}

		/// <summary>
		/// Bounds run from one sample up to every sample from the current start through the last
		/// index. Example: last index 511, start index 100 gives 412 samples, so at 128 samples per
		/// cycle the range is 1/128 to 3.21875 cycles.
		/// </summary>
		private double FixCycleAmount(double TheCycleAmount)
		{
			double SamplesPerCycle = GetSamplesPerCycle();
			int StartSampleNumber = StartSampleNumberTextBox.getInt() - 1; //0-based
			int MinSampleNumber = 1;
			int MaxSampleNumber = MaximumSampleNumber - StartSampleNumber + 1;
			double MinCycleAmount = MinSampleNumber / SamplesPerCycle;
			double MaxCycleAmount = MaxSampleNumber / SamplesPerCycle;
			double CycleAmount = TheCycleAmount;
			if (CycleAmount < MinCycleAmount)
			{
				CycleAmount = MinCycleAmount;
			}
			if (CycleAmount > MaxCycleAmount)
			{
				CycleAmount = MaxCycleAmount;
			}
			return CycleAmount;
		}

		/// <summary>
		/// Same bounds as FixCycleAmount, counted in samples.
		/// </summary>
		private double FixSampleAmount(double TheSampleAmount)
		{
			int StartSampleNumber = StartSampleNumberTextBox.getInt() - 1; //0-based
			int MinSampleNumber = 1;
			int MaxSampleNumber = MaximumSampleNumber - StartSampleNumber + 1;
			double MinSampleAmount = MinSampleNumber;
			double MaxSampleAmount = MaxSampleNumber;
			double SampleAmount = TheSampleAmount;
			if (SampleAmount < MinSampleAmount)
			{
				SampleAmount = MinSampleAmount;
			}
			if (SampleAmount > MaxSampleAmount)
			{
				SampleAmount = MaxSampleAmount;
			}
			return SampleAmount;
		}

		/// <summary>
		/// The start is first held at or below the finish index in its box, then forced into the
		/// full range; the range checks come last, so they win if the finish box holds an
		/// out-of-range value.
		/// </summary>
		private int FixStartSampleNumber(int TheStartSampleNumber)
		{
			int FinishSampleNumber = FinishSampleNumberTextBox.getInt() - 1; //0-based
			int StartSampleNumber = TheStartSampleNumber;
			if (StartSampleNumber > FinishSampleNumber)
			{
				StartSampleNumber = FinishSampleNumber;
			}
			if (StartSampleNumber < MinimumSampleNumber)
			{
				StartSampleNumber = MinimumSampleNumber;
			}
			if (StartSampleNumber > MaximumSampleNumber)
			{
				StartSampleNumber = MaximumSampleNumber;
			}
			return StartSampleNumber;
		}

		/// <summary>
		/// Mirror of FixStartSampleNumber: the finish is held at or above the start index, then
		/// forced into the full range.
		/// </summary>
		private int FixFinishSampleNumber(int TheFinishSampleNumber)
		{
			int StartSampleNumber = StartSampleNumberTextBox.getInt() - 1; //0-based
			int FinishSampleNumber = TheFinishSampleNumber;
			if (FinishSampleNumber < StartSampleNumber)
			{
				FinishSampleNumber = StartSampleNumber;
			}
			if (FinishSampleNumber < MinimumSampleNumber)
			{
				FinishSampleNumber = MinimumSampleNumber;
			}
			if (FinishSampleNumber > MaximumSampleNumber)
			{
				FinishSampleNumber = MaximumSampleNumber;
			}
			return FinishSampleNumber;
		}

		/// <summary>
		/// Nearest index in the untruncated times, offset by MinimumSampleNumber, which
		/// SetSampleRanges sets to 0.
		/// </summary>
		private int ConvertSampleTimeToSampleNumber(DateTime TheSampleTime)
		{
			return MinimumSampleNumber + SearchHelper.SearchForNearest(SampleTimes, TheSampleTime);
		}

		/// <summary>
		/// Returns the millisecond-rounded time for display; the index must lie between 0 and
		/// MaximumSampleNumber.
		/// </summary>
		private DateTime ConvertSampleNumberToSampleTime(int TheSampleNumber)
		{
			return TruncatedSampleTimes[TheSampleNumber];
		}

		/// <summary>
		/// Refreshes every box from a new start index, taking the finish from its box. The count is
		/// inclusive: start 0 and finish 255 at 128 samples per cycle give 2 cycles or 256 samples.
		/// </summary>
		private void SetStartSampleNumber(int TheStartSampleNumber)
		{
			int SelectedStartSampleNumber = TheStartSampleNumber;
			int SelectedFinishSampleNumber = FinishSampleNumberTextBox.getInt() - 1;
			double SamplesPerCycle, CycleAmount, SamplesAmount;
			DateTime StartSampleTime = ConvertSampleNumberToSampleTime(SelectedStartSampleNumber);

			if (CyclesNumberTextBox.Enabled)
			{
				SamplesPerCycle = GetSamplesPerCycle();
				// The index difference is an int; dividing by the double keeps the fractional
				// cycle count.
				CycleAmount = (SelectedFinishSampleNumber - SelectedStartSampleNumber + 1) / SamplesPerCycle;
				CyclesNumberTextBox.Text = CycleAmount.ToString();
			}

			if (SamplesNumberTextBox.Enabled)
			{
				SamplesAmount = SelectedFinishSampleNumber - SelectedStartSampleNumber + 1;
				SamplesNumberTextBox.Text = SamplesAmount.ToString();
			}

			StartSampleDateTimeTextBox.Value = StartSampleTime;
			StartSampleNumberTextBox.Text = (SelectedStartSampleNumber + 1).ToString();
		}

		/// <summary>
		/// Mirror of SetStartSampleNumber for the finish index, taking the start from its box.
		/// </summary>
		private void SetFinishSampleNumber(int TheFinishSampleNumber)
		{
			double SamplesPerCycle = GetSamplesPerCycle();
			int SelectedStartSampleNumber = StartSampleNumberTextBox.getInt() - 1;
			int SelectedFinishSampleNumber = TheFinishSampleNumber;
			double CycleAmount = (SelectedFinishSampleNumber - SelectedStartSampleNumber + 1) / SamplesPerCycle, SamplesAmount;
			DateTime FinishSampleTime = ConvertSampleNumberToSampleTime(SelectedFinishSampleNumber);
			if (CyclesNumberTextBox.Enabled)
			{
				SamplesPerCycle = GetSamplesPerCycle();
				CycleAmount = (SelectedFinishSampleNumber - SelectedStartSampleNumber + 1) / SamplesPerCycle;
				CyclesNumberTextBox.Text = CycleAmount.ToString();
			}

			if (SamplesNumberTextBox.Enabled)
			{
				SamplesAmount = SelectedFinishSampleNumber - SelectedStartSampleNumber + 1;
				SamplesNumberTextBox.Text = SamplesAmount.ToString();
			}

			FinishSampleDateTimeTextBox.Value = FinishSampleTime;
			FinishSampleNumberTextBox.Text = (SelectedFinishSampleNumber + 1).ToString();
		}

		private void SetFile(FileBase TheFile)
		{
			File = TheFile;
		}

		/// <summary>
		/// The sample arrays must not be empty, because First and Last throw on an empty sequence.
		/// The minimum and maximum buttons show the full data range, and the cycle or sample-count
		/// button shows the total for whichever mode is enabled.
		/// </summary>
		private void SetSampleRanges()
		{
			MinimumTime = TruncatedSampleTimes.First();
			MaximumTime = TruncatedSampleTimes.Last();
			MinimumSampleNumber = 0;
			MaximumSampleNumber = TruncatedSampleTimes.Length - 1;

			StartSampleDateTimeTextBox.Text = MinimumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
			FinishSampleDateTimeTextBox.Text = MaximumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
			MinimumButton.Text = MinimumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
			MaximumButton.Text = MaximumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
			if (CyclesNumberTextBox.Enabled)
			{
				CyclesButton.Text = Event.GetCycleAmount().ToString();
			}
			if (SamplesNumberTextBox.Enabled)
			{
				SamplesButton.Text = SampleTimes.Length.ToString();
			}

			// Start goes first: it becomes 0 whatever the old finish box holds, since any clamp to
			// a lower finish is undone by the minimum check. The finish then becomes the last
			// index, and this second call leaves the counts correct for the whole range.
			MinimumButton_Click(null, null);
			MaximumButton_Click(null, null);
		}

		#endregion

		#region Public Methods

		public void SetWaveformStartRecord(int startRecord)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Event is stored before anything else because GetSamplesPerCycle and SetSampleRanges read
		/// it. An unsupported qualifier throws only after the controls have been hidden and Event
		/// has been replaced.
		/// </summary>
		public void SetEventRecord(EventRecord record, SECOND_QUALIFIER qualifier)
		{
			DateTime TriggerTime = record.GetEventTriggerTime();
			Event = record;

			SetEnabledState(qualifier);

			double[] Times;
			switch (qualifier)
			{
				case SECOND_QUALIFIER.WAVE:
					Times = record.GetWaveformSampleTimes();
					break;
				case SECOND_QUALIFIER.RMS:
					Times = record.GetRMSSampleTimes();
					break;
				default:
					throw new NotSupportedException(string.Format("Qualifier '{0}' is not supported.", qualifier));
			}
			// Sample times come as offsets in seconds from the trigger.
			SampleTimes = Times.Select(Time => TriggerTime.AddSecondsHighResolution(Time)).ToArray();
			TruncatedSampleTimes = SampleTimes.Select(TruncateTime).ToArray();
			SetSampleRanges();
		}

		/// <summary>
		/// Start and end are day offsets. Each maps to its nearest index, is written to its box and
		/// goes through the same Validating handler as typed input. Because start is set first, it
		/// is clamped against the finish still in its box: a selection of 0 to 100 changed to 200
		/// to 300 ends as 100 to 300.
		/// </summary>
		public void SetTimeSpan(double start, double end)
		{
			DateTime StartSampleTime = TimeHelper.FromDaysOffset(start);
			int StartSampleNumber = ConvertSampleTimeToSampleNumber(StartSampleTime);
			DateTime FinishSampleTime = TimeHelper.FromDaysOffset(end);
			int FinishSampleNumber = ConvertSampleTimeToSampleNumber(FinishSampleTime);

			StartSampleNumberTextBox.Text = (StartSampleNumber + 1).ToString();
			StartSampleNumberTextBox_Validating(null, null);

			FinishSampleNumberTextBox.Text = (FinishSampleNumber + 1).ToString();
			FinishSampleNumberTextBox_Validating(null, null);
		}

		/// <summary>
		/// The extra arguments are not used; only the time span is applied.
		/// </summary>
		public void SetTimeSpan(double start, double end, double[] starts)
		{
			SetTimeSpan(start, end);
		}

		public void SetTimeSpan(double start, double end, double[] starts, int numWaves, double samplesPerCycle)
		{
			SetTimeSpan(start, end);
		}

		/// <summary>
		/// Has no effect; the range always comes from the event record.
		/// </summary>
		public void SetOriginal(double start, double end, bool timeMode, double timeBetween)
		{
			//Nothing needed
		}

		public void SetOriginal(double start, double end, bool timeMode, double timeBetween, double freq)
		{
			SetOriginal(start, end, timeMode, timeBetween);
		}

		/// <summary>
		/// With milli set, the day offset from the first sample is multiplied by 86400, giving
		/// seconds; a difference of 1/86400 day returns 1.
		/// </summary>
		public double GetStart(bool milli)
		{
			double Start = GetStartDate().ToDaysOffset();
			if (milli)
			{
				Start = (Start - GetOriginalStart()) * 24d * 60d * 60d;
			}
			return Start;
		}

		/// <summary>
		/// Reads the index box and returns the untruncated time, so the value can hold more
		/// precision than the box displays.
		/// </summary>
		public DateTime GetStartDate()
		{
			int StartSampleNumber = StartSampleNumberTextBox.getInt() - 1;
			return SampleTimes[StartSampleNumber];
		}

		public DateTime GetEndDate()
		{
			int FinishSampleNumber = FinishSampleNumberTextBox.getInt() - 1;
			return SampleTimes[FinishSampleNumber];
		}

		public double GetEnd(bool milli)
		{
			double End = GetEndDate().ToDaysOffset();
			if (milli)
			{
				End = (End - GetOriginalStart()) * 24d * 60d * 60d;
			}
			return End;
		}

		/// <summary>
		/// The first untruncated sample time as a day offset; GetStart and GetEnd measure from it.
		/// </summary>
		public double GetOriginalStart()
		{
			return SampleTimes.First().ToDaysOffset();
		}

		public double GetOriginalEnd()
		{
			return SampleTimes.Last().ToDaysOffset();
		}

		public int GetStartRecord()
		{
			throw new NotSupportedException();
		}

		public int GetNumRecord()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Always reports automatic mode.
		/// </summary>
		public bool GetAuto()
		{
			return true;
		}

		/// <summary>
		/// The dates are ignored; only the application's current file is stored.
		/// </summary>
		public void SetSurveryTime(DateTime start, DateTime end)
		{
			SetFile(PowerView2.Framework.AppContext.File);
		}

		/// <summary>
		/// Length divided by length over cycles gives back the cycle count, e.g. 512 / 128 = 4.
		/// </summary>
		public double GetCycleLimit()
		{
			double SamplesPerCycle = GetSamplesPerCycle();
			return SampleTimes.Length / SamplesPerCycle;
		}

		/// <summary>
		/// Nearest index divided by samples per cycle, e.g. index 256 at 128 samples per cycle
		/// gives 2.0.
		/// </summary>
		public double ConvertStartTimeToStartCycle(double startTime)
		{
			double SamplesPerCycle = GetSamplesPerCycle();
			DateTime StartSampleTime = TimeHelper.FromDaysOffset(startTime);
			return ConvertSampleTimeToSampleNumber(StartSampleTime) / SamplesPerCycle;
		}

		/// <summary>
		/// Inclusive count: indices 100 through 355 at 128 samples per cycle give 2 cycles.
		/// </summary>
		public double ConvertTimeRangeToCycleAmount(double startTime, double endTime)
		{
			double SamplesPerCycle = GetSamplesPerCycle();
			DateTime StartSampleTime = TimeHelper.FromDaysOffset(startTime);
			int StartSampleNumber = ConvertSampleTimeToSampleNumber(StartSampleTime);
			DateTime FinishSampleTime = TimeHelper.FromDaysOffset(endTime);
			return (ConvertSampleTimeToSampleNumber(FinishSampleTime) - StartSampleNumber + 1) / SamplesPerCycle;
		}

		public DialogResult ShowForm()
		{
			return ShowPopUpForm();
		}

		#endregion

		#region Event-Handling Methods

		private void EventXAxisForm_Load(object sender, EventArgs e)
		{
			TimeScaleGroupBox.Select();
		}

		/// <summary>
		/// Moving focus to OK makes the focused box raise Validating, so a pending edit is applied
		/// before the caller reads the values.
		/// </summary>
		private void EventXAxisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			OKButton.Select();
		}

		private void StartSampleDateTimeTextBox_Enter(object sender, EventArgs e)
		{
			StartTextBackup = StartSampleDateTimeTextBox.Text;
		}

		/// <summary>
		/// The typed time is clamped to the data range, mapped to the nearest index and held at or
		/// below the finish. The boxes are updated only if the text changed since Enter, so moving
		/// through the box without typing leaves the exact index alone.
		/// </summary>
		private void StartSampleDateTimeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DateTime StartSampleTime = FixSampleTime(StartSampleDateTimeTextBox.Value);
			int StartSampleNumber = FixStartSampleNumber(ConvertSampleTimeToSampleNumber(StartSampleTime));
			if (StartSampleDateTimeTextBox.Text != StartTextBackup)
			{
				SetStartSampleNumber(StartSampleNumber);
			}
		}

		private void FinishSampleDateTimeTextBox_Enter(object sender, EventArgs e)
		{
			FinishTextBackup = FinishSampleDateTimeTextBox.Text;
		}

		/// <summary>
		/// Mirror of the start handler for the finish time.
		/// </summary>
		private void FinishSampleDateTimeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DateTime FinishSampleTime = FixSampleTime(FinishSampleDateTimeTextBox.Value);
			int FinishSampleNumber = FixFinishSampleNumber(ConvertSampleTimeToSampleNumber(FinishSampleTime));
			if (FinishSampleDateTimeTextBox.Text != FinishTextBackup)
			{
				SetFinishSampleNumber(FinishSampleNumber);
			}
		}

		/// <summary>
		/// Finish index = round(start + samples per cycle × cycles − 1). Example: start 100, 2
		/// cycles at 128 samples per cycle gives 355.
		/// </summary>
		private void CyclesNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double SamplesPerCycle = GetSamplesPerCycle();
			int StartSampleNumber = StartSampleNumberTextBox.getInt() - 1;

			if (CyclesNumberTextBox.Enabled)
			{
				SamplesPerCycle = GetSamplesPerCycle();
				double CycleAmount = FixCycleAmount(CyclesNumberTextBox.getDouble());
				int FinishSampleNumber = FixFinishSampleNumber((int)Math.Round(StartSampleNumber + SamplesPerCycle * CycleAmount - 1));
				SetFinishSampleNumber(FinishSampleNumber);
			}
		}

		/// <summary>
		/// Finish index = round(start + count − 1); start 100 and 50 samples give 149.
		/// </summary>
		private void SamplesNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int StartSampleNumber = StartSampleNumberTextBox.getInt() - 1;

			if (SamplesNumberTextBox.Enabled)
			{
				double SampleAmount = FixSampleAmount(SamplesNumberTextBox.getDouble()); ;
				int FinishSampleNumber = FixFinishSampleNumber((int)Math.Round(StartSampleNumber + SampleAmount - 1));
				SetFinishSampleNumber(FinishSampleNumber);
			}
			
		}

		private void StartSampleNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int StartSampleNumber = FixStartSampleNumber(StartSampleNumberTextBox.getInt() - 1);
			SetStartSampleNumber(StartSampleNumber);
		}

		private void FinishSampleNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int FinishSampleNumber = FixFinishSampleNumber(FinishSampleNumberTextBox.getInt() - 1);
			SetFinishSampleNumber(FinishSampleNumber);
		}

		/// <summary>
		/// Also run directly with null arguments from SetSampleRanges; writes the lowest 1-based
		/// index and runs the start handler to refresh the other boxes.
		/// </summary>
		private void MinimumButton_Click(object sender, EventArgs e)
		{
			StartSampleNumberTextBox.Text = (MinimumSampleNumber + 1).ToString();
			StartSampleNumberTextBox_Validating(null, null);
		}

		private void MaximumButton_Click(object sender, EventArgs e)
		{
			FinishSampleNumberTextBox.Text = (MaximumSampleNumber + 1).ToString();
			FinishSampleNumberTextBox_Validating(null, null);
		}

		#endregion

		#region Deconstructor

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#endregion

		#region Windows Form Designer-Generated Code

		/// <summary>
		/// CyclesButton and SamplesButton share one position and start disabled; SetEnabledState
		/// makes just one of them visible, and they only display totals.
		/// </summary>
		private void InitializeComponent()
		{
			this.QuitButton = new System.Windows.Forms.Button();
			this.DataCyclesLabel = new System.Windows.Forms.Label();
			this.CyclesButton = new System.Windows.Forms.Button();
			this.DisplayCyclesLabel = new System.Windows.Forms.Label();
			this.CyclesNumberTextBox = new NumberTextBox();
			this.MaximumButton = new System.Windows.Forms.Button();
			this.DataToLabel = new System.Windows.Forms.Label();
			this.MinimumButton = new System.Windows.Forms.Button();
			this.DataFromLabel = new System.Windows.Forms.Label();
			this.FinishSampleNumberTextBox = new NumberTextBox();
			this.SelectedToLabel = new System.Windows.Forms.Label();
			this.StartSampleNumberTextBox = new NumberTextBox();
			this.SampleNumberLabel = new System.Windows.Forms.Label();
			this.FinishSampleDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
			this.DisplayToLabel = new System.Windows.Forms.Label();
			this.StartSampleDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
			this.DisplayFromLabel = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.TimeScaleGroupBox = new System.Windows.Forms.GroupBox();
			this.DataSamplesLabel = new System.Windows.Forms.Label();
			this.DisplaySamplesLabel = new System.Windows.Forms.Label();
			this.SamplesButton = new System.Windows.Forms.Button();
			this.SamplesNumberTextBox = new NumberTextBox();
			this.TimeScaleGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// QuitButton
			// 
			this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.QuitButton.Location = new System.Drawing.Point(552, 155);
			this.QuitButton.Name = "QuitButton";
			this.QuitButton.Size = new System.Drawing.Size(75, 23);
			this.QuitButton.TabIndex = 2;
			this.QuitButton.Text = "Cancel";
			this.QuitButton.UseVisualStyleBackColor = true;
			// 
			// DataCyclesLabel
			// 
			this.DataCyclesLabel.AutoSize = true;
			this.DataCyclesLabel.Location = new System.Drawing.Point(553, 90);
			this.DataCyclesLabel.Name = "DataCyclesLabel";
			this.DataCyclesLabel.Size = new System.Drawing.Size(38, 13);
			this.DataCyclesLabel.TabIndex = 17;
			this.DataCyclesLabel.Text = "Cycles";
			// 
			// CyclesButton
			// 
			this.CyclesButton.Enabled = false;
			this.CyclesButton.Location = new System.Drawing.Point(447, 85);
			this.CyclesButton.Name = "CyclesButton";
			this.CyclesButton.Size = new System.Drawing.Size(100, 23);
			this.CyclesButton.TabIndex = 16;
			this.CyclesButton.UseVisualStyleBackColor = true;
			// 
			// DisplayCyclesLabel
			// 
			this.DisplayCyclesLabel.AutoSize = true;
			this.DisplayCyclesLabel.Location = new System.Drawing.Point(553, 30);
			this.DisplayCyclesLabel.Name = "DisplayCyclesLabel";
			this.DisplayCyclesLabel.Size = new System.Drawing.Size(38, 13);
			this.DisplayCyclesLabel.TabIndex = 5;
			this.DisplayCyclesLabel.Text = "Cycles";
			// 
			// CyclesNumberTextBox
			// 
			this.CyclesNumberTextBox.Location = new System.Drawing.Point(447, 27);
			this.CyclesNumberTextBox.Name = "CyclesNumberTextBox";
			this.CyclesNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.CyclesNumberTextBox.TabIndex = 4;
			this.CyclesNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.CyclesNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.CyclesNumberTextBox_Validating);
			// 
			// MaximumButton
			// 
			this.MaximumButton.Location = new System.Drawing.Point(291, 85);
			this.MaximumButton.Name = "MaximumButton";
			this.MaximumButton.Size = new System.Drawing.Size(150, 23);
			this.MaximumButton.TabIndex = 15;
			this.MaximumButton.UseVisualStyleBackColor = true;
			this.MaximumButton.Click += new System.EventHandler(this.MaximumButton_Click);
			// 
			// DataToLabel
			// 
			this.DataToLabel.AutoSize = true;
			this.DataToLabel.Location = new System.Drawing.Point(269, 90);
			this.DataToLabel.Name = "DataToLabel";
			this.DataToLabel.Size = new System.Drawing.Size(16, 13);
			this.DataToLabel.TabIndex = 14;
			this.DataToLabel.Text = "to";
			// 
			// MinimumButton
			// 
			this.MinimumButton.Location = new System.Drawing.Point(113, 85);
			this.MinimumButton.Name = "MinimumButton";
			this.MinimumButton.Size = new System.Drawing.Size(150, 23);
			this.MinimumButton.TabIndex = 13;
			this.MinimumButton.UseVisualStyleBackColor = true;
			this.MinimumButton.Click += new System.EventHandler(this.MinimumButton_Click);
			// 
			// DataFromLabel
			// 
			this.DataFromLabel.AutoSize = true;
			this.DataFromLabel.Location = new System.Drawing.Point(31, 90);
			this.DataFromLabel.Name = "DataFromLabel";
			this.DataFromLabel.Size = new System.Drawing.Size(59, 13);
			this.DataFromLabel.TabIndex = 12;
			this.DataFromLabel.Text = "Data From:";
			// 
			// FinishSampleNumberTextBox
			// 
			this.FinishSampleNumberTextBox.Location = new System.Drawing.Point(291, 57);
			this.FinishSampleNumberTextBox.Name = "FinishSampleNumberTextBox";
			this.FinishSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.FinishSampleNumberTextBox.TabIndex = 11;
			this.FinishSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.FinishSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishSampleNumberTextBox_Validating);
			// 
			// SelectedToLabel
			// 
			this.SelectedToLabel.AutoSize = true;
			this.SelectedToLabel.Location = new System.Drawing.Point(269, 60);
			this.SelectedToLabel.Name = "SelectedToLabel";
			this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
			this.SelectedToLabel.TabIndex = 10;
			this.SelectedToLabel.Text = "to";
			// 
			// StartSampleNumberTextBox
			// 
			this.StartSampleNumberTextBox.Location = new System.Drawing.Point(213, 57);
			this.StartSampleNumberTextBox.Name = "StartSampleNumberTextBox";
			this.StartSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.StartSampleNumberTextBox.TabIndex = 9;
			this.StartSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.StartSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartSampleNumberTextBox_Validating);
			// 
			// SampleNumberLabel
			// 
			this.SampleNumberLabel.AutoSize = true;
			this.SampleNumberLabel.Location = new System.Drawing.Point(35, 60);
			this.SampleNumberLabel.Name = "SampleNumberLabel";
			this.SampleNumberLabel.Size = new System.Drawing.Size(55, 13);
			this.SampleNumberLabel.TabIndex = 8;
			this.SampleNumberLabel.Text = "Sample #:";
			// 
			// FinishSampleDateTimeTextBox
			// 
			this.FinishSampleDateTimeTextBox.Location = new System.Drawing.Point(291, 27);
			this.FinishSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
			this.FinishSampleDateTimeTextBox.Name = "FinishSampleDateTimeTextBox";
			this.FinishSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
			this.FinishSampleDateTimeTextBox.TabIndex = 3;
			this.FinishSampleDateTimeTextBox.Text = "00010101000000000";
			this.FinishSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.FinishSampleDateTimeTextBox.Value = new System.DateTime(0L);
			this.FinishSampleDateTimeTextBox.Enter += new System.EventHandler(this.FinishSampleDateTimeTextBox_Enter);
			this.FinishSampleDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishSampleDateTimeTextBox_Validating);
			// 
			// DisplayToLabel
			// 
			this.DisplayToLabel.AutoSize = true;
			this.DisplayToLabel.Location = new System.Drawing.Point(269, 30);
			this.DisplayToLabel.Name = "DisplayToLabel";
			this.DisplayToLabel.Size = new System.Drawing.Size(16, 13);
			this.DisplayToLabel.TabIndex = 2;
			this.DisplayToLabel.Text = "to";
			// 
			// StartSampleDateTimeTextBox
			// 
			this.StartSampleDateTimeTextBox.Location = new System.Drawing.Point(113, 27);
			this.StartSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
			this.StartSampleDateTimeTextBox.Name = "StartSampleDateTimeTextBox";
			this.StartSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
			this.StartSampleDateTimeTextBox.TabIndex = 1;
			this.StartSampleDateTimeTextBox.Text = "00010101000000000";
			this.StartSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.StartSampleDateTimeTextBox.Value = new System.DateTime(0L);
			this.StartSampleDateTimeTextBox.Enter += new System.EventHandler(this.StartSampleDateTimeTextBox_Enter);
			this.StartSampleDateTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartSampleDateTimeTextBox_Validating);
			// 
			// DisplayFromLabel
			// 
			this.DisplayFromLabel.AutoSize = true;
			this.DisplayFromLabel.Location = new System.Drawing.Point(20, 30);
			this.DisplayFromLabel.Name = "DisplayFromLabel";
			this.DisplayFromLabel.Size = new System.Drawing.Size(70, 13);
			this.DisplayFromLabel.TabIndex = 0;
			this.DisplayFromLabel.Text = "Display From:";
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(471, 155);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// TimeScaleGroupBox
			// 
			this.TimeScaleGroupBox.Controls.Add(this.DataSamplesLabel);
			this.TimeScaleGroupBox.Controls.Add(this.DisplaySamplesLabel);
			this.TimeScaleGroupBox.Controls.Add(this.SamplesButton);
			this.TimeScaleGroupBox.Controls.Add(this.SamplesNumberTextBox);
			this.TimeScaleGroupBox.Controls.Add(this.DataCyclesLabel);
			this.TimeScaleGroupBox.Controls.Add(this.CyclesButton);
			this.TimeScaleGroupBox.Controls.Add(this.DisplayCyclesLabel);
			this.TimeScaleGroupBox.Controls.Add(this.CyclesNumberTextBox);
			this.TimeScaleGroupBox.Controls.Add(this.MaximumButton);
			this.TimeScaleGroupBox.Controls.Add(this.DataToLabel);
			this.TimeScaleGroupBox.Controls.Add(this.MinimumButton);
			this.TimeScaleGroupBox.Controls.Add(this.DataFromLabel);
			this.TimeScaleGroupBox.Controls.Add(this.FinishSampleNumberTextBox);
			this.TimeScaleGroupBox.Controls.Add(this.SelectedToLabel);
			this.TimeScaleGroupBox.Controls.Add(this.StartSampleNumberTextBox);
			this.TimeScaleGroupBox.Controls.Add(this.SampleNumberLabel);
			this.TimeScaleGroupBox.Controls.Add(this.FinishSampleDateTimeTextBox);
			this.TimeScaleGroupBox.Controls.Add(this.DisplayToLabel);
			this.TimeScaleGroupBox.Controls.Add(this.StartSampleDateTimeTextBox);
			this.TimeScaleGroupBox.Controls.Add(this.DisplayFromLabel);
			this.TimeScaleGroupBox.Location = new System.Drawing.Point(12, 12);
			this.TimeScaleGroupBox.Name = "TimeScaleGroupBox";
			this.TimeScaleGroupBox.Size = new System.Drawing.Size(615, 130);
			this.TimeScaleGroupBox.TabIndex = 0;
			this.TimeScaleGroupBox.TabStop = false;
			this.TimeScaleGroupBox.Text = "Time Scale";
			// 
			// DataSamplesLabel
			// 
			this.DataSamplesLabel.AutoSize = true;
			this.DataSamplesLabel.Location = new System.Drawing.Point(503, 90);
			this.DataSamplesLabel.Name = "DataSamplesLabel";
			this.DataSamplesLabel.Size = new System.Drawing.Size(47, 13);
			this.DataSamplesLabel.TabIndex = 19;
			this.DataSamplesLabel.Text = "Samples";
			// 
			// DisplaySamplesLabel
			// 
			this.DisplaySamplesLabel.AutoSize = true;
			this.DisplaySamplesLabel.Location = new System.Drawing.Point(503, 30);
			this.DisplaySamplesLabel.Name = "DisplaySamplesLabel";
			this.DisplaySamplesLabel.Size = new System.Drawing.Size(47, 13);
			this.DisplaySamplesLabel.TabIndex = 7;
			this.DisplaySamplesLabel.Text = "Samples";
			// 
			// SamplesButton
			// 
			this.SamplesButton.Enabled = false;
			this.SamplesButton.Location = new System.Drawing.Point(447, 85);
			this.SamplesButton.Name = "SamplesButton";
			this.SamplesButton.Size = new System.Drawing.Size(50, 23);
			this.SamplesButton.TabIndex = 18;
			this.SamplesButton.UseVisualStyleBackColor = true;
			// 
			// SamplesNumberTextBox
			// 
			this.SamplesNumberTextBox.Location = new System.Drawing.Point(447, 27);
			this.SamplesNumberTextBox.Name = "SamplesNumberTextBox";
			this.SamplesNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.SamplesNumberTextBox.TabIndex = 6;
			this.SamplesNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SamplesNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SamplesNumberTextBox_Validating);
			// 
			// EventXAxisForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.QuitButton;
			this.ClientSize = new System.Drawing.Size(640, 190);
			this.Controls.Add(this.QuitButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.TimeScaleGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EventXAxisForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "X Axis Scaling";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventXAxisForm_FormClosing);
			this.Load += new System.EventHandler(this.EventXAxisForm_Load);
			this.TimeScaleGroupBox.ResumeLayout(false);
			this.TimeScaleGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#region Components

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button QuitButton;
		private System.Windows.Forms.Label DataCyclesLabel;
		private System.Windows.Forms.Button CyclesButton;
		private System.Windows.Forms.Label DisplayCyclesLabel;
		private NumberTextBox CyclesNumberTextBox;
		private System.Windows.Forms.Button MaximumButton;
		private System.Windows.Forms.Label DataToLabel;
		private System.Windows.Forms.Button MinimumButton;
		private System.Windows.Forms.Label DataFromLabel;
		private NumberTextBox FinishSampleNumberTextBox;
		private System.Windows.Forms.Label SelectedToLabel;
		private NumberTextBox StartSampleNumberTextBox;
		private System.Windows.Forms.Label SampleNumberLabel;
		private Controls.TextBoxes.DateTimeTextBox FinishSampleDateTimeTextBox;
		private System.Windows.Forms.Label DisplayToLabel;
		private Controls.TextBoxes.DateTimeTextBox StartSampleDateTimeTextBox;
		private System.Windows.Forms.Label DisplayFromLabel;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.GroupBox TimeScaleGroupBox;
		private System.Windows.Forms.Label DisplaySamplesLabel;
		private System.Windows.Forms.Button SamplesButton;
		private NumberTextBox SamplesNumberTextBox;
		private System.Windows.Forms.Label DataSamplesLabel;

		#endregion
	}
}
