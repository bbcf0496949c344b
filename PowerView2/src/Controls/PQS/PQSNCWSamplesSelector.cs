/*
 * Windows Forms control for picking a run of waveform samples from a file of fixed-size records.
 * It shows the run as start and finish record and sample numbers, their time stamps and a cycle
 * count. SetFile loads a file and SetRanges derives the total bounds; Reset then fills the
 * selection through the Samples setter, which writes the text and reruns the start-record
 * validation. Each edit goes through a Validating handler that turns the 1-based text into 0-based
 * values, clamps them with the Fix methods and rewrites the linked boxes. A position is a global
 * sample number: samples per record times record, plus the sample within the record. SetFile must
 * succeed before other members run, since they read File.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.Helpers;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Controls.TextBoxes;
using PQProFramework.Extensions;

namespace PowerView2.Controls.PQS
{
	public class PQSNCWSamplesSelector : UserControl
	{
		private FileBase File;
		private DateTime[] RecordTimes;

		/// <summary>
		/// Time stamps of the first sample of the minimum record and the last sample of the maximum
		/// record, as set by SetRanges and shown on the two disabled buttons.
		/// </summary>
		private DateTime MinimumTime;
		private DateTime MaximumTime;
		/// <summary>
		/// Zero-based bounds set by SetRanges: global sample numbers, record numbers, and sample
		/// numbers within one record.
		/// </summary>
		private int MinimumSampleNumber, MaximumSampleNumber;
		private int MinimumRecordNumber, MaximumRecordNumber;
		private int MinimumRecordSampleNumber, MaximumRecordSampleNumber;

		#region Designer

		private System.ComponentModel.IContainer components;
		private Label SelectedLabel;
		private Label TotalCyclesLabel;
		private Label FinishRecordNumberLabel;
		private DateTimeTextBox FinishSampleDateTimeTextBox;
		private Button CyclesButton;
		private Button MinimumButton;
		private NumberTextBox FinishRecordNumberTextBox;
		private Label TotalToLabel;
		private DateTimeTextBox StartSampleDateTimeTextBox;
		private NumberTextBox StartRecordNumberTextBox;
		private Label SampleToLabel;
		private Label SelectedToLabel;
		private Label SelectedCyclesLabel;
		private Label TotalLabel;
		private Label FinishRecordSampleNumberLabel;
		private Button MaximumButton;
		private NumberTextBox StartRecordSampleNumberTextBox;
		private Label StartRecordSampleNumberLabel;
		private NumberTextBox CyclesNumberTextBox;
		private Label StartRecordNumberLabel;
		private NumberTextBox FinishRecordSampleNumberTextBox;

		#endregion

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PQSSampleSelection Samples
		{
			get
			{
				// The boxes hold 1-based text, so each value is reduced by one and clamped on its
				// own; the result is zero-based.
				int StartRecord = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
				int StartRecordSample = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
				int FinishRecord = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
				int FinishRecordSample = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
				return new PQSSampleSelection(StartRecord, StartRecordSample, FinishRecord, FinishRecordSample);
			}
			set
			{
				// Writes 1-based text without clamping; the handler called next does the clamping,
				// forces the finish record to the start record and refreshes the time and cycle
				// boxes.
				StartRecordNumberTextBox.Text = (value.StartRecord + 1).ToString();
				StartRecordSampleNumberTextBox.Text = (value.StartRecordSample + 1).ToString();
				FinishRecordNumberTextBox.Text = (value.FinishRecord + 1).ToString();
				FinishRecordSampleNumberTextBox.Text = (value.FinishRecordSample + 1).ToString();
				// The handler ignores its sender and event arguments, so nulls are passed.
				StartRecordNumberTextBox_Validating(null, null);
			}
		}

		#endregion

		public PQSNCWSamplesSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Initialize();
		}

		private void Initialize()
		{
			// The cycles box, read later with getDouble, gets a different first setting from the
			// four record and sample boxes.
			CyclesNumberTextBox.SetSettings(true, false);
			StartRecordNumberTextBox.SetSettings(false, false);
			StartRecordSampleNumberTextBox.SetSettings(false, false);
			FinishRecordNumberTextBox.SetSettings(false, false);
			FinishRecordSampleNumberTextBox.SetSettings(false, false);
		}

		private DateTime GetTruncatedSampleTime(DateTime TheSampleTime)
		{
			// Times are brought to millisecond ticks so they match the millisecond masks of the
			// date boxes and the ".fff" button text.
			return TheSampleTime.RoundToTicks(TimeSpan.TicksPerMillisecond);
		}

		private DateTime[] GetSampleTimes(DateTime TheSampleTime, out int TheFirstSampleNumber)
		{
			int NumSamplesPerRecord = File.GetSamplesPerRecord();
			int Index = SearchHelper.SearchForCeiling(RecordTimes, TheSampleTime);
			int[] Range = new int[] { Index - 1, Index, Index + 1 };

			bool IsFirst = true;
			DateTime SampleTime;
			List<DateTime> SampleTimes = new List<DateTime>();
			TheFirstSampleNumber = int.MinValue;
			foreach (int i in Range)
				if (0 <= i && i < RecordTimes.Length)
				{
					if (IsFirst)
					{
						TheFirstSampleNumber = CombineToSampleNumber(i, 0);
						IsFirst = false;
					}
					for (int j = 0; j < NumSamplesPerRecord; j++)
					{
						SampleTime = File.GetRecordSampleTime(i, j).Time;
						SampleTimes.Add(SampleTime);
					}
				}
			return SampleTimes.ToArray();
		}

		private DateTime[] GetTruncatedSampleTimes(DateTime TheSampleTime, out int TheFirstSampleNumber)
		{
			return GetSampleTimes(TheSampleTime, out TheFirstSampleNumber).Select(GetTruncatedSampleTime).ToArray();
		}

		private DateTime FixSampleTime(DateTime TheSampleTime)
		{
			DateTime SampleTime = TheSampleTime;

			if (SampleTime < MinimumTime)
				SampleTime = MinimumTime;
			if (SampleTime > MaximumTime)
				SampleTime = MaximumTime;

			return SampleTime;
		}

		private double FixCycleAmount(double TheCycleAmount)
		{
			// Clamps a cycle count so that the selection covers at least one sample and never runs
			// past either the file's last sample or the end of the start record.
			int NumSamplesPerCycle = File.GetNumSamplesPerCycle();
			int NumSamplesPerRecord = File.GetSamplesPerRecord();

			int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
			int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
			int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);

			int WantedMinSampleNumber = 1;
			// The cycle count is capped by the samples left in the file and by the samples left
			// in the start record, so the finish cannot pass the end of the start record.
			int WantedMaxSampleNumber = Math.Min((MaximumSampleNumber - StartSampleNumber) + 1, NumSamplesPerRecord - StartRecordSampleNumber);

			// For example, with 64 samples per cycle and 256 per record, a start at in-record
			// sample 100 allows 1/64 = 0.015625 to 156/64 = 2.4375 cycles.
			double WantedMin = (double)WantedMinSampleNumber / NumSamplesPerCycle;
			double WantedMax = (double)WantedMaxSampleNumber / NumSamplesPerCycle;

			double CycleAmount = TheCycleAmount;

			if (CycleAmount < WantedMin)
				CycleAmount = WantedMin;
			if (CycleAmount > WantedMax)
				CycleAmount = WantedMax;

			return CycleAmount;
		}

		/// <summary>
		/// Clamps a zero-based record number into the range set by SetRanges.
		/// </summary>
		private int FixRecordNumber(int TheRecordNumber)
		{
			int RecordNumber = TheRecordNumber;

			if (RecordNumber < MinimumRecordNumber)
				RecordNumber = MinimumRecordNumber;
			if (RecordNumber > MaximumRecordNumber)
				RecordNumber = MaximumRecordNumber;

			return RecordNumber;
		}

		/// <summary>
		/// Clamps a zero-based in-record sample number to 0 through samples per record minus one.
		/// </summary>
		private int FixRecordSampleNumber(int TheRecordSampleNumber)
		{
			int RecordSampleNumber = TheRecordSampleNumber;

			if (RecordSampleNumber < MinimumRecordSampleNumber)
				RecordSampleNumber = MinimumRecordSampleNumber;
			if (RecordSampleNumber > MaximumRecordSampleNumber)
				RecordSampleNumber = MaximumRecordSampleNumber;

			return RecordSampleNumber;
		}

		/// <summary>
		/// Clamps a global sample number to the file's total range; the finish variant applies the
		/// same bounds.
		/// </summary>
		private int FixStartSampleNumber(int TheStartSampleNumber)
		{
			int SampleNumber = TheStartSampleNumber;

			if (SampleNumber < MinimumSampleNumber)
				SampleNumber = MinimumSampleNumber;
			if (SampleNumber > MaximumSampleNumber)
				SampleNumber = MaximumSampleNumber;

			return SampleNumber;
		}

		private int FixFinishSampleNumber(int TheFinishSampleNumber)
		{
			int SampleNumber = TheFinishSampleNumber;

			if (SampleNumber < MinimumSampleNumber)
				SampleNumber = MinimumSampleNumber;
			if (SampleNumber > MaximumSampleNumber)
				SampleNumber = MaximumSampleNumber;

			return SampleNumber;
		}

		private int ConvertSampleTimeToSampleNumber(DateTime TheSampleTime)
		{
			int FirstSampleNumber;
			DateTime[] SampleTimes = GetSampleTimes(TheSampleTime, out FirstSampleNumber);
			return FirstSampleNumber + SearchHelper.SearchForNearest(SampleTimes, TheSampleTime);
		}

		private DateTime ConvertSampleNumberToSampleTime(int TheSampleNumber)
		{
			// Splits a global sample number back into record and in-record sample; with 256
			// samples per record, 600 gives record 2, sample 88.
			int NumSamplesPerRecord = File.GetSamplesPerRecord();
			int RecordNumber = TheSampleNumber / NumSamplesPerRecord;
			int RecordSampleNumber = TheSampleNumber % NumSamplesPerRecord;
			return GetTruncatedSampleTime(File.GetRecordSampleTime(RecordNumber, RecordSampleNumber).Time);
		}

		private int CombineToSampleNumber(int TheRecordNumber, int TheRecordSampleNumber)
		{
			// With 256 samples per record, record 2 and in-record sample 88 give 600.
			return File.GetSamplesPerRecord() * TheRecordNumber + TheRecordSampleNumber;
		}

		private void SetStartSampleNumber(int TheStartSampleNumber)
		{
			// Shows a new start and recomputes the cycle count from the finish that is currently
			// in the boxes. With 64 samples per cycle, a start of 100 and a finish of 227 give 128
			// / 64 = 2 cycles.
			int NumSamplesPerCycle = File.GetNumSamplesPerCycle();
			int NumSamplesPerRecord = File.GetSamplesPerRecord();

			int FinishRecordNumber = FinishRecordNumberTextBox.getInt() - 1;
			int FinishRecordSampleNumber = FinishRecordSampleNumberTextBox.getInt() - 1;
			int FinishSampleNumber = CombineToSampleNumber(FinishRecordNumber, FinishRecordSampleNumber);

			double CycleAmount = (double)(FinishSampleNumber - TheStartSampleNumber + 1) / NumSamplesPerCycle;
			DateTime StartSampleTime = ConvertSampleNumberToSampleTime(TheStartSampleNumber);
			int StartRecordNumber = TheStartSampleNumber / NumSamplesPerRecord;
			int StartRecordSampleNumber = TheStartSampleNumber % NumSamplesPerRecord;

			StartSampleDateTimeTextBox.Value = StartSampleTime;
			CyclesNumberTextBox.Text = CycleAmount.ToString();
			StartRecordNumberTextBox.Text = (StartRecordNumber + 1).ToString();
			StartRecordSampleNumberTextBox.Text = (StartRecordSampleNumber + 1).ToString();
		}

		private void SetFinishSampleNumber(int TheFinishSampleNumber)
		{
			// Mirror of SetStartSampleNumber. The cycle count uses the start that is currently in
			// the boxes, so the start must be written first when both ends change.
			int NumSamplesPerCycle = File.GetNumSamplesPerCycle();
			int NumSamplesPerRecord = File.GetSamplesPerRecord();

			int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
			int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
			int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);

			double CycleAmount = (double)(TheFinishSampleNumber - StartSampleNumber + 1) / NumSamplesPerCycle;
			DateTime FinishSampleTime = ConvertSampleNumberToSampleTime(TheFinishSampleNumber);
			int FinishRecordNumber = TheFinishSampleNumber / NumSamplesPerRecord;
			int FinishRecordSampleNumber = TheFinishSampleNumber % NumSamplesPerRecord;

			FinishSampleDateTimeTextBox.Value = FinishSampleTime;
			CyclesNumberTextBox.Text = CycleAmount.ToString();
			FinishRecordNumberTextBox.Text = (FinishRecordNumber + 1).ToString();
			FinishRecordSampleNumberTextBox.Text = (FinishRecordSampleNumber + 1).ToString();
		}

		private void SetRanges(int TheMinimumRecordNumber, int TheMaximumRecordNumber)
		{
			// The value stored here as waves per cycle comes from NumWavesPerRecord. The total
			// shown on the cycles button is that value times the record count: 4 per record over
			// 10 records gives 40.
			int NumWavesPerCycle = File.NumWavesPerRecord();
			int NumSamplesPerRecord = File.GetSamplesPerRecord();

			int NumRecords = TheMaximumRecordNumber - TheMinimumRecordNumber + 1;

			int NumSamples = NumSamplesPerRecord * NumRecords;

			// Bounds come from the first sample of the minimum record and the last sample of the
			// maximum record.
			MinimumTime = GetTruncatedSampleTime(File.GetRecordSampleTime(TheMinimumRecordNumber, 0).Time);
			MaximumTime = GetTruncatedSampleTime(File.GetRecordSampleTime(TheMaximumRecordNumber, NumSamplesPerRecord - 1).Time);

			// For records 0 to 9 with 256 samples each, the global range is 0 to 2559.
			MinimumSampleNumber = NumSamplesPerRecord * TheMinimumRecordNumber;
			MaximumSampleNumber = MinimumSampleNumber + NumSamples - 1;

			MinimumRecordNumber = TheMinimumRecordNumber;
			MaximumRecordNumber = TheMaximumRecordNumber;

			MinimumRecordSampleNumber = 0;
			MaximumRecordSampleNumber = NumSamplesPerRecord - 1;

			MinimumButton.Text = MinimumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
			MaximumButton.Text = MaximumTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
			CyclesButton.Text = (NumWavesPerCycle * NumRecords).ToString();

			// Runs last so the new bounds are in place before the selection is refilled.
			Reset();
		}

		public void Reset()
		{
			// The default selection covers the whole of the minimum record, from its first sample
			// to its last.
			Samples = new PQSSampleSelection(MinimumRecordNumber, MinimumRecordSampleNumber, MinimumRecordNumber, MaximumRecordSampleNumber);
		}

		public void SetFile(FileBase TheFile)
		{
			// Files without wave data, and continuous files, are ignored; the control keeps its
			// previous file and ranges.
			if (TheFile.HasWaveData() && !TheFile.IsContinuous())
			{
				File = TheFile;
				RecordTimes = File.RecordTimes.Select(delegate(PQProFramework.Helpers.RecordTime Time) { return Time.Time; }).ToArray();
				// Every record of the file becomes the total range.
				SetRanges(0, TheFile.GetNumRecord() - 1);
			}
		}

		public void SetTemplate(PQSDetails TheTemplate)
		{
			// Maps a template's in-record sample positions onto this file by the ratio of samples
			// per record. A template with 128 per record and a file with 256 give a ratio of 2, so
			// samples 10 to 63 become 20 to 126.
			int NumSamplesPerRecord = TheTemplate.SamplesPerRecord;
			PQSSampleSelection Samples = TheTemplate.Instantaneous.Samples;
			// Despite its name, this holds the file's samples per record, the numerator of the
			// ratio.
			int WantedNumSamplesPerCycle = File.GetSamplesPerRecord();

			if (NumSamplesPerRecord > 0)
			{
				double Ratio = (double)WantedNumSamplesPerCycle / NumSamplesPerRecord;

				int LastRecord = MaximumRecordNumber;
				int Record = Samples.StartRecord;
				// Only a record above the file's last is pulled down here; the Samples setter
				// clamps any remaining values.
				if (Record > LastRecord)
					Record = LastRecord;
				int RecordSample3 = (int)Math.Floor(Samples.StartRecordSample * Ratio);
				// The finish is kept at or after the scaled start.
				int RecordSample4 = Math.Max((int)Math.Floor(Samples.FinishRecordSample * Ratio), RecordSample3);

				this.Samples = new PQSSampleSelection(Record, RecordSample3, Record, RecordSample4);
			}
			else
				Reset();
		}

		#region Validation

		private void CyclesNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			int NumSamplesPerCycle = File.GetNumSamplesPerCycle();

			int StartRecordNumber = StartRecordNumberTextBox.getInt() - 1;
			int StartRecordSampleNumber = StartRecordSampleNumberTextBox.getInt() - 1;
			int StartSampleNumber = CombineToSampleNumber(StartRecordNumber, StartRecordSampleNumber);

			double CycleAmount = FixCycleAmount(CyclesNumberTextBox.getDouble());
			// The finish is the start plus the clamped cycles in samples, minus one, rounded to a
			// whole sample. With a start of 100, 64 samples per cycle and 2 cycles, the finish is
			// 227.
			int FinishSampleNumber = FixFinishSampleNumber((int)Math.Round(StartSampleNumber + NumSamplesPerCycle * CycleAmount - 1));

			// Writing the finish also rewrites the cycle box from the rounded finish, so the cycle
			// count shown matches a whole number of samples.
			SetFinishSampleNumber(FinishSampleNumber);
		}

		private void StartRecordNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			int RecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
			int RecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
			int SampleNumber = FixStartSampleNumber(CombineToSampleNumber(RecordNumber, RecordSampleNumber));
			// The finish record is forced to the start record, and the finish record box is
			// read-only, so a selection stays inside one record.
			int FinishRecordNumber = RecordNumber;
			int FinishRecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
			int FinishSampleNumber = FixFinishSampleNumber(CombineToSampleNumber(FinishRecordNumber, FinishRecordSampleNumber));
			// The start is written before the finish, so SetFinishSampleNumber computes the cycle
			// count from the new start.
			SetStartSampleNumber(SampleNumber);
			SetFinishSampleNumber(FinishSampleNumber);
		}

		private void StartRecordSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			// Only the start moves; the finish boxes are left unchanged and the cycle count is
			// recomputed against them.
			int RecordNumber = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
			int RecordSampleNumber = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
			int SampleNumber = FixStartSampleNumber(CombineToSampleNumber(RecordNumber, RecordSampleNumber));
			SetStartSampleNumber(SampleNumber);
		}

		private void FinishRecordSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			// The finish record box is read-only and matches the start record, so only the
			// in-record finish sample changes here.
			int RecordNumber = FixRecordNumber(FinishRecordNumberTextBox.getInt() - 1);
			int RecordSampleNumber = FixRecordSampleNumber(FinishRecordSampleNumberTextBox.getInt() - 1);
			int SampleNumber = FixFinishSampleNumber(CombineToSampleNumber(RecordNumber, RecordSampleNumber));
			SetFinishSampleNumber(SampleNumber);
		}

		#endregion

		#region Designer Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container holds any components added in the designer, so it is released
			// only on explicit disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SelectedLabel = new System.Windows.Forms.Label();
			this.TotalCyclesLabel = new System.Windows.Forms.Label();
			this.FinishRecordNumberLabel = new System.Windows.Forms.Label();
			this.FinishSampleDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
			this.CyclesButton = new System.Windows.Forms.Button();
			this.MinimumButton = new System.Windows.Forms.Button();
			this.FinishRecordNumberTextBox = new NumberTextBox();
			this.TotalToLabel = new System.Windows.Forms.Label();
			this.StartSampleDateTimeTextBox = new PowerView2.Controls.TextBoxes.DateTimeTextBox();
			this.StartRecordNumberTextBox = new NumberTextBox();
			this.SampleToLabel = new System.Windows.Forms.Label();
			this.SelectedToLabel = new System.Windows.Forms.Label();
			this.SelectedCyclesLabel = new System.Windows.Forms.Label();
			this.TotalLabel = new System.Windows.Forms.Label();
			this.FinishRecordSampleNumberLabel = new System.Windows.Forms.Label();
			this.MaximumButton = new System.Windows.Forms.Button();
			this.StartRecordSampleNumberTextBox = new NumberTextBox();
			this.StartRecordSampleNumberLabel = new System.Windows.Forms.Label();
			this.CyclesNumberTextBox = new NumberTextBox();
			this.StartRecordNumberLabel = new System.Windows.Forms.Label();
			this.FinishRecordSampleNumberTextBox = new NumberTextBox();
			this.SuspendLayout();
			// 
			// SelectedLabel
			// 
			this.SelectedLabel.AutoSize = true;
			this.SelectedLabel.Location = new System.Drawing.Point(3, 6);
			this.SelectedLabel.Name = "SelectedLabel";
			this.SelectedLabel.Size = new System.Drawing.Size(87, 13);
			this.SelectedLabel.TabIndex = 0;
			this.SelectedLabel.Text = "Selected Range:";
			// 
			// TotalCyclesLabel
			// 
			this.TotalCyclesLabel.AutoSize = true;
			this.TotalCyclesLabel.Location = new System.Drawing.Point(553, 66);
			this.TotalCyclesLabel.Name = "TotalCyclesLabel";
			this.TotalCyclesLabel.Size = new System.Drawing.Size(38, 13);
			this.TotalCyclesLabel.TabIndex = 20;
			this.TotalCyclesLabel.Text = "Cycles";
			// 
			// FinishRecordNumberLabel
			// 
			this.FinishRecordNumberLabel.AutoSize = true;
			this.FinishRecordNumberLabel.Location = new System.Drawing.Point(291, 36);
			this.FinishRecordNumberLabel.Name = "FinishRecordNumberLabel";
			this.FinishRecordNumberLabel.Size = new System.Drawing.Size(55, 13);
			this.FinishRecordNumberLabel.TabIndex = 11;
			this.FinishRecordNumberLabel.Text = "Record #:";
			// 
			// FinishSampleDateTimeTextBox
			// 
			this.FinishSampleDateTimeTextBox.Location = new System.Drawing.Point(291, 3);
			this.FinishSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
			this.FinishSampleDateTimeTextBox.Name = "FinishSampleDateTimeTextBox";
			this.FinishSampleDateTimeTextBox.ReadOnly = true;
			this.FinishSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
			this.FinishSampleDateTimeTextBox.TabIndex = 3;
			this.FinishSampleDateTimeTextBox.Text = "00010101000000000";
			this.FinishSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.FinishSampleDateTimeTextBox.Value = new System.DateTime(0L);
			// 
			// CyclesButton
			// 
			this.CyclesButton.Enabled = false;
			this.CyclesButton.Location = new System.Drawing.Point(447, 61);
			this.CyclesButton.Name = "CyclesButton";
			this.CyclesButton.Size = new System.Drawing.Size(100, 23);
			this.CyclesButton.TabIndex = 19;
			this.CyclesButton.UseVisualStyleBackColor = true;
			// 
			// MinimumButton
			// 
			this.MinimumButton.Enabled = false;
			this.MinimumButton.Location = new System.Drawing.Point(113, 61);
			this.MinimumButton.Name = "MinimumButton";
			this.MinimumButton.Size = new System.Drawing.Size(150, 23);
			this.MinimumButton.TabIndex = 16;
			this.MinimumButton.UseVisualStyleBackColor = true;
			// 
			// FinishRecordNumberTextBox
			// 
			this.FinishRecordNumberTextBox.Location = new System.Drawing.Point(352, 33);
			this.FinishRecordNumberTextBox.Name = "FinishRecordNumberTextBox";
			this.FinishRecordNumberTextBox.ReadOnly = true;
			this.FinishRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.FinishRecordNumberTextBox.TabIndex = 12;
			this.FinishRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TotalToLabel
			// 
			this.TotalToLabel.AutoSize = true;
			this.TotalToLabel.Location = new System.Drawing.Point(269, 66);
			this.TotalToLabel.Name = "TotalToLabel";
			this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
			this.TotalToLabel.TabIndex = 17;
			this.TotalToLabel.Text = "to";
			// 
			// StartSampleDateTimeTextBox
			// 
			this.StartSampleDateTimeTextBox.Location = new System.Drawing.Point(113, 3);
			this.StartSampleDateTimeTextBox.Mask = "0000/00/00 00:00:00.000";
			this.StartSampleDateTimeTextBox.Name = "StartSampleDateTimeTextBox";
			this.StartSampleDateTimeTextBox.ReadOnly = true;
			this.StartSampleDateTimeTextBox.Size = new System.Drawing.Size(150, 20);
			this.StartSampleDateTimeTextBox.TabIndex = 1;
			this.StartSampleDateTimeTextBox.Text = "00010101000000000";
			this.StartSampleDateTimeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.StartSampleDateTimeTextBox.Value = new System.DateTime(0L);
			// 
			// StartRecordNumberTextBox
			// 
			this.StartRecordNumberTextBox.Location = new System.Drawing.Point(96, 33);
			this.StartRecordNumberTextBox.Name = "StartRecordNumberTextBox";
			this.StartRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.StartRecordNumberTextBox.TabIndex = 7;
			this.StartRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.StartRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordNumberTextBox_Validating);
			// 
			// SampleToLabel
			// 
			this.SampleToLabel.AutoSize = true;
			this.SampleToLabel.Location = new System.Drawing.Point(269, 36);
			this.SampleToLabel.Name = "SampleToLabel";
			this.SampleToLabel.Size = new System.Drawing.Size(16, 13);
			this.SampleToLabel.TabIndex = 10;
			this.SampleToLabel.Text = "to";
			// 
			// SelectedToLabel
			// 
			this.SelectedToLabel.AutoSize = true;
			this.SelectedToLabel.Location = new System.Drawing.Point(269, 6);
			this.SelectedToLabel.Name = "SelectedToLabel";
			this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
			this.SelectedToLabel.TabIndex = 2;
			this.SelectedToLabel.Text = "to";
			// 
			// SelectedCyclesLabel
			// 
			this.SelectedCyclesLabel.AutoSize = true;
			this.SelectedCyclesLabel.Location = new System.Drawing.Point(553, 6);
			this.SelectedCyclesLabel.Name = "SelectedCyclesLabel";
			this.SelectedCyclesLabel.Size = new System.Drawing.Size(38, 13);
			this.SelectedCyclesLabel.TabIndex = 5;
			this.SelectedCyclesLabel.Text = "Cycles";
			// 
			// TotalLabel
			// 
			this.TotalLabel.AutoSize = true;
			this.TotalLabel.Location = new System.Drawing.Point(21, 66);
			this.TotalLabel.Name = "TotalLabel";
			this.TotalLabel.Size = new System.Drawing.Size(69, 13);
			this.TotalLabel.TabIndex = 15;
			this.TotalLabel.Text = "Total Range:";
			// 
			// FinishRecordSampleNumberLabel
			// 
			this.FinishRecordSampleNumberLabel.AutoSize = true;
			this.FinishRecordSampleNumberLabel.Location = new System.Drawing.Point(408, 36);
			this.FinishRecordSampleNumberLabel.Name = "FinishRecordSampleNumberLabel";
			this.FinishRecordSampleNumberLabel.Size = new System.Drawing.Size(55, 13);
			this.FinishRecordSampleNumberLabel.TabIndex = 13;
			this.FinishRecordSampleNumberLabel.Text = "Sample #:";
			// 
			// MaximumButton
			// 
			this.MaximumButton.Enabled = false;
			this.MaximumButton.Location = new System.Drawing.Point(291, 61);
			this.MaximumButton.Name = "MaximumButton";
			this.MaximumButton.Size = new System.Drawing.Size(150, 23);
			this.MaximumButton.TabIndex = 18;
			this.MaximumButton.UseVisualStyleBackColor = true;
			// 
			// StartRecordSampleNumberTextBox
			// 
			this.StartRecordSampleNumberTextBox.Location = new System.Drawing.Point(213, 33);
			this.StartRecordSampleNumberTextBox.Name = "StartRecordSampleNumberTextBox";
			this.StartRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.StartRecordSampleNumberTextBox.TabIndex = 9;
			this.StartRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.StartRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordSampleNumberTextBox_Validating);
			// 
			// StartRecordSampleNumberLabel
			// 
			this.StartRecordSampleNumberLabel.AutoSize = true;
			this.StartRecordSampleNumberLabel.Location = new System.Drawing.Point(152, 36);
			this.StartRecordSampleNumberLabel.Name = "StartRecordSampleNumberLabel";
			this.StartRecordSampleNumberLabel.Size = new System.Drawing.Size(55, 13);
			this.StartRecordSampleNumberLabel.TabIndex = 8;
			this.StartRecordSampleNumberLabel.Text = "Sample #:";
			// 
			// CyclesNumberTextBox
			// 
			this.CyclesNumberTextBox.Location = new System.Drawing.Point(447, 3);
			this.CyclesNumberTextBox.Name = "CyclesNumberTextBox";
			this.CyclesNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.CyclesNumberTextBox.TabIndex = 4;
			this.CyclesNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.CyclesNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.CyclesNumberTextBox_Validating);
			// 
			// StartRecordNumberLabel
			// 
			this.StartRecordNumberLabel.AutoSize = true;
			this.StartRecordNumberLabel.Location = new System.Drawing.Point(35, 36);
			this.StartRecordNumberLabel.Name = "StartRecordNumberLabel";
			this.StartRecordNumberLabel.Size = new System.Drawing.Size(55, 13);
			this.StartRecordNumberLabel.TabIndex = 6;
			this.StartRecordNumberLabel.Text = "Record #:";
			// 
			// FinishRecordSampleNumberTextBox
			// 
			this.FinishRecordSampleNumberTextBox.Location = new System.Drawing.Point(469, 33);
			this.FinishRecordSampleNumberTextBox.Name = "FinishRecordSampleNumberTextBox";
			this.FinishRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.FinishRecordSampleNumberTextBox.TabIndex = 14;
			this.FinishRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.FinishRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishRecordSampleNumberTextBox_Validating);
			// 
			// PQSNCWSamplesSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.SelectedLabel);
			this.Controls.Add(this.TotalCyclesLabel);
			this.Controls.Add(this.FinishRecordNumberLabel);
			this.Controls.Add(this.FinishSampleDateTimeTextBox);
			this.Controls.Add(this.CyclesButton);
			this.Controls.Add(this.MinimumButton);
			this.Controls.Add(this.FinishRecordNumberTextBox);
			this.Controls.Add(this.TotalToLabel);
			this.Controls.Add(this.StartSampleDateTimeTextBox);
			this.Controls.Add(this.StartRecordNumberTextBox);
			this.Controls.Add(this.SampleToLabel);
			this.Controls.Add(this.SelectedToLabel);
			this.Controls.Add(this.SelectedCyclesLabel);
			this.Controls.Add(this.TotalLabel);
			this.Controls.Add(this.FinishRecordSampleNumberLabel);
			this.Controls.Add(this.MaximumButton);
			this.Controls.Add(this.StartRecordSampleNumberTextBox);
			this.Controls.Add(this.StartRecordSampleNumberLabel);
			this.Controls.Add(this.CyclesNumberTextBox);
			this.Controls.Add(this.StartRecordNumberLabel);
			this.Controls.Add(this.FinishRecordSampleNumberTextBox);
			this.Name = "PQSNCWSamplesSelector";
			this.Size = new System.Drawing.Size(594, 87);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion
	}
}
