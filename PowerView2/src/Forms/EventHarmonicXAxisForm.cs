/*
 * Runs a modal dialog that sets the X axis of a harmonic plot for one event record: a waveform
 * window, given as a start sample and a cycle count, and a plotted range, given either in harmonic
 * numbers or in hertz. SetInitial has to come first. It takes the file from AppContext, shows one
 * of the two range sets and calls SetRanges, which works out every limit from the record's samples
 * and cycles and the file's nominal frequency. The Fix methods clamp against those shared limit
 * fields, and each Validating handler writes the clamped value back into its box. Cycle validation
 * is the central step: it re-clamps the start sample, refreshes both resolution boxes and turns
 * interharmonics on or off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PowerView2.EventRecords;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Interfaces;

namespace PowerView2.Forms
{
	public class EventHarmonicXAxisForm : Form, IHarmonicXAxisForm
	{
		/// <summary>
		/// Null until SetInitial assigns it, so SetRanges and CyclesNumberTextBox_Validating, which
		/// both read the nominal frequency from it, cannot run before then.
		/// </summary>
		private FileBase File;

		private IContainer components;

		private Button QuitButton;

		private Button MaximumFrequencyButton;

		private Button MinimumFrequencyButton;

		private NumberTextBox FinishFrequencyNumberTextBox;

		private NumberTextBox StartFrequencyNumberTextBox;

		private Label FrequencyLabel;

		private NumberTextBox CyclesNumberTextBox;

		private Label CyclesLabel;

		private NumberTextBox StartSampleNumberTextBox;

		private Label TotalToLabel;

		private Button MaximumHarmonicButton;

		private Button MinimumHarmonicButton;

		private NumberTextBox FinishHarmonicNumberTextBox;

		private NumberTextBox StartHarmonicNumberTextBox;

		private Label SelectedToLabel;

		private Label TotalLabel;

		private Label HarmonicNumberLabel;

		private Label StartSampleNumberLabel;

		private Button OKButton;

		private GroupBox ConfigurationGroupBox;

		private NumberTextBox CyclesAvailableNumberTextBox;

		private Label CyclesAvailableLabel;

		private NumberTextBox FrequencyResolutionNumberTextBox;

		private Label FrequencyResolutionLabel;

		private NumberTextBox HarmonicResolutionNumberTextBox;

		private Label HarmonicResolutionLabel;

		private CheckBox InterharmonicsCheckBox;

		/// <summary>
		/// Count of waveform samples in the record. It is also the modulus that SetWaves uses to
		/// keep a start index inside the record.
		/// </summary>
		private int SampleLimit;

		private int CycleLimit;

		/// <summary>
		/// Record samples divided by record cycles. It converts between cycles and sample indices
		/// in both directions.
		/// </summary>
		private double SamplesPerCycle;

		/// <summary>
		/// This and the bounds below are inclusive limits, all set by SetRanges. Sample numbers
		/// here are 0-based indices, while the start box shows them 1-based.
		/// </summary>
		private int MinimumSampleNumber;

		private int MaximumSampleNumber;

		private int MinimumCycleAmount;

		private int MaximumCycleAmount;

		private double MinimumHarmonicNumber;

		private double MaximumHarmonicNumber;

		private double MinimumFrequency;

		private double MaximumFrequency;

		public EventHarmonicXAxisForm()
		{
			this.InitializeComponent();
			// Must follow InitializeComponent because it configures text boxes that only exist
			// once that has run.
			this.Initialize();
		}

		private void Initialize()
		{
			this.StartSampleNumberTextBox.SetSettings(false, false);
			this.CyclesNumberTextBox.SetSettings(false, false);
			this.StartHarmonicNumberTextBox.SetSettings(true, false);
			this.FinishHarmonicNumberTextBox.SetSettings(true, false);
		}

		/// <summary>
		/// Clamps to [MinimumSampleNumber, MaximumSampleNumber]. The upper test runs second, so it
		/// wins if the bounds were ever inverted.
		/// </summary>
		private int FixSampleNumber(int TheSampleNumber)
		{
			int num = TheSampleNumber;
			bool flag = num < this.MinimumSampleNumber;
			if (flag)
			{
				num = this.MinimumSampleNumber;
			}
			bool flag2 = num > this.MaximumSampleNumber;
			if (flag2)
			{
				num = this.MaximumSampleNumber;
			}
			return num;
		}

		/// <summary>
		/// With 8 recorded cycles, 0 becomes 1 and 20 becomes 8.
		/// </summary>
		private int FixCycleAmount(int TheCycleAmount)
		{
			int num = TheCycleAmount;
			bool flag = num < this.MinimumCycleAmount;
			if (flag)
			{
				num = this.MinimumCycleAmount;
			}
			bool flag2 = num > this.MaximumCycleAmount;
			if (flag2)
			{
				num = this.MaximumCycleAmount;
			}
			return num;
		}

		/// <summary>
		/// At 128 samples per cycle the range is 0 to 64, so 70 becomes 64.
		/// </summary>
		private double FixHarmonicNumber(double TheHarmonicNumber)
		{
			double num = TheHarmonicNumber;
			bool flag = num < this.MinimumHarmonicNumber;
			if (flag)
			{
				num = this.MinimumHarmonicNumber;
			}
			bool flag2 = num > this.MaximumHarmonicNumber;
			if (flag2)
			{
				num = this.MaximumHarmonicNumber;
			}
			return num;
		}

		/// <summary>
		/// Same clamp in hertz, from 0 up to MaximumHarmonicNumber times the nominal frequency.
		/// </summary>
		private double FixFrequency(double TheFrequency)
		{
			double num = TheFrequency;
			bool flag = num < this.MinimumFrequency;
			if (flag)
			{
				num = this.MinimumFrequency;
			}
			bool flag2 = num > this.MaximumFrequency;
			if (flag2)
			{
				num = this.MaximumFrequency;
			}
			return num;
		}

		/// <summary>
		/// Takes a 0-based index. It reads the cycle count from the cycle box, not from a
		/// parameter, so that box must already hold the intended count.
		/// </summary>
		private int FixStartSampleNumber(int TheStartSampleNumber)
		{
			int cycleAmount = this.FixCycleAmount(this.CyclesNumberTextBox.getInt());
			int num = (int)Math.Round(this.SamplesPerCycle * (double)cycleAmount);
			// Last start index that still leaves cycleAmount*SamplesPerCycle samples before
			// MaximumSampleNumber. With 1024 samples over 8 cycles (128 per cycle) and 3 cycles
			// chosen, the window is 384 samples and the latest start index is 1023 - 384 + 1 =
			// 640.
			int num2 = this.MaximumSampleNumber - num + 1;
			int num3 = TheStartSampleNumber;
			bool flag = num3 > num2;
			if (flag)
			{
				num3 = num2;
			}
			// The lower bound is applied after the window limit, so when the window is longer than
			// the record (num2 below zero) the start falls back to MinimumSampleNumber rather than
			// going negative.
			bool flag2 = num3 < this.MinimumSampleNumber;
			if (flag2)
			{
				num3 = this.MinimumSampleNumber;
			}
			// Catches a window that rounds to zero samples, where num2 lands one past the last
			// index.
			bool flag3 = num3 > this.MaximumSampleNumber;
			if (flag3)
			{
				num3 = this.MaximumSampleNumber;
			}
			return num3;
		}

		/// <summary>
		/// Returns the spacing between spectral lines in harmonic units.
		/// CyclesNumberTextBox_Validating multiplies it by the nominal frequency to get the
		/// resolution in hertz.
		/// </summary>
		private double GetDistance()
		{
			int cycleAmount = this.FixCycleAmount(this.CyclesNumberTextBox.getInt());
			bool @checked = this.InterharmonicsCheckBox.Checked;
			double result;
			if (@checked)
			{
				// With interharmonics the bin spacing is the reciprocal of the cycle count, so 4
				// cycles give a resolution of 0.25 harmonic; without them only whole harmonics are
				// resolved.
				result = 1.0 / (double)cycleAmount;
			}
			else
			{
				result = 1.0;
			}
			return result;
		}

		/// <summary>
		/// Hides the check box as well as disabling it. Unchecking a checked box raises
		/// CheckedChanged, which runs cycle validation again; on that pass Checked is already
		/// false, so the recursion ends.
		/// </summary>
		private void SetInterharmonicsEnabled(bool IsEnabled)
		{
			this.InterharmonicsCheckBox.Enabled = IsEnabled;
			this.InterharmonicsCheckBox.Visible = IsEnabled;
			bool flag = !IsEnabled;
			if (flag)
			{
				this.InterharmonicsCheckBox.Checked = false;
			}
		}

		private void SetFile(FileBase TheFile)
		{
			this.File = TheFile;
		}

		/// <summary>
		/// Needs File set. Every limit field is recomputed here from the record, so showing the
		/// form for another record resets the window and the range to defaults.
		/// </summary>
		private void SetRanges(EventRecord TheEventRecord)
		{
			int nominalFrequency = this.File.GetNominalFrequency();
			double[] waveformSampleTimes = TheEventRecord.GetWaveformSampleTimes();
			this.SampleLimit = waveformSampleTimes.Length;
			this.CycleLimit = TheEventRecord.GetCycleAmount();
			// Samples per cycle may be fractional, for example 1000 samples over 3 cycles gives
			// 333.33, so every sample count derived from it is rounded.
			this.SamplesPerCycle = (double)this.SampleLimit / (double)this.CycleLimit;
			this.MinimumSampleNumber = 0;
			this.MaximumSampleNumber = this.SampleLimit - 1;
			this.MinimumCycleAmount = 1;
			this.MaximumCycleAmount = this.CycleLimit;
			this.MinimumHarmonicNumber = 0.0;
			// The highest harmonic is half the samples per cycle: at 128 samples per cycle it is
			// 64, which at a nominal 50 Hz makes a MaximumFrequency of 3200 Hz.
			this.MaximumHarmonicNumber = this.SamplesPerCycle / 2.0;
			this.MinimumFrequency = 0.0;
			this.MaximumFrequency = this.MaximumHarmonicNumber * (double)nominalFrequency;
			this.CyclesAvailableNumberTextBox.Text = this.CycleLimit.ToString();
			// With a single cycle recorded the only window is the whole record, so the start
			// sample and cycle count are made read-only.
			this.StartSampleNumberTextBox.ReadOnly = (this.CycleLimit == 1);
			// The box is 1-based, so index 0 shows as 1.
			this.StartSampleNumberTextBox.Text = (this.MinimumSampleNumber + 1).ToString();
			this.CyclesNumberTextBox.ReadOnly = (this.CycleLimit == 1);
			this.CyclesNumberTextBox.Text = this.MinimumCycleAmount.ToString();
			this.MinimumHarmonicButton.Text = this.MinimumHarmonicNumber.ToString();
			this.MaximumHarmonicButton.Text = this.MaximumHarmonicNumber.ToString();
			this.MinimumFrequencyButton.Text = this.MinimumFrequency.ToString();
			this.MaximumFrequencyButton.Text = this.MaximumFrequency.ToString();
			// The Minimum/Maximum click handlers are called directly to load the default full
			// range into both the harmonic and the frequency boxes, whichever set is visible.
			this.MinimumHarmonicButton_Click(null, null);
			this.MaximumHarmonicButton_Click(null, null);
			this.MinimumFrequencyButton_Click(null, null);
			this.MaximumFrequencyButton_Click(null, null);
			// Runs last so the cycle count, start sample, resolution boxes and interharmonics
			// check box are brought into line with the new ranges.
			this.CyclesNumberTextBox_Validating(null, null);
		}

		/// <summary>
		/// harm decides which of the two overlapping control sets is shown. It also sets the
		/// Enabled flags on the two labels, and GetStartHarm and GetEndHarm test those flags later.
		/// </summary>
		public void SetInitial(double begin, double finish, bool harm, double waves, bool continuous, int startRecord, int numRecords, int samples, double frequency, bool numWaveMustBeMultiple, EventRecord eventRecord)
		{
			this.SetFile(AppContext.File);
			this.File.NumWavesPerRecord();
			this.HarmonicNumberLabel.Enabled = harm;
			this.HarmonicNumberLabel.Visible = harm;
			this.StartHarmonicNumberTextBox.Visible = harm;
			this.FinishHarmonicNumberTextBox.Visible = harm;
			this.HarmonicResolutionLabel.Visible = harm;
			this.HarmonicResolutionNumberTextBox.Visible = harm;
			this.MinimumHarmonicButton.Visible = harm;
			this.MaximumHarmonicButton.Visible = harm;
			this.FrequencyLabel.Enabled = !harm;
			this.FrequencyLabel.Visible = !harm;
			this.StartFrequencyNumberTextBox.Visible = !harm;
			this.FinishFrequencyNumberTextBox.Visible = !harm;
			this.FrequencyResolutionLabel.Visible = !harm;
			this.FrequencyResolutionNumberTextBox.Visible = !harm;
			this.MinimumFrequencyButton.Visible = !harm;
			this.MaximumFrequencyButton.Visible = !harm;
			// SetRanges needs File, so SetFile has to run before it; the begin and finish values
			// are written only after SetRanges so they replace the defaults it puts in.
			this.SetRanges(eventRecord);
			bool flag = harm;
			if (flag)
			{
				this.StartHarmonicNumberTextBox.Text = begin.ToString();
				this.FinishHarmonicNumberTextBox.Text = finish.ToString();
			}
			else
			{
				this.StartFrequencyNumberTextBox.Text = begin.ToString();
				this.FinishFrequencyNumberTextBox.Text = finish.ToString();
			}
		}

		public void HideStartWave()
		{
		}

		public void SetWaves(double begin, int numWaves, bool wantInterharmonics)
		{
			// begin is given in cycles and is turned into a sample index; the modulo keeps the
			// index inside the record when begin is a whole record length or more.
			int num = (int)Math.Round(this.SamplesPerCycle * begin) % this.SampleLimit;
			// With 1024 samples at 128 per cycle, begin 2.5 gives index 320, shown as 321. Begin 9
			// gives 1152 % 1024 = 128.
			this.StartSampleNumberTextBox.Text = (num + 1).ToString();
			this.CyclesNumberTextBox.Text = numWaves.ToString();
			// Validating the cycle count here also re-clamps the start sample just written against
			// the new window length.
			this.CyclesNumberTextBox_Validating(null, null);
			this.InterharmonicsCheckBox.Checked = wantInterharmonics;
			// The handler is called explicitly because setting Checked to the value it already has
			// raises no CheckedChanged, and the resolution boxes still need updating.
			this.InterharmonicsCheckBox_CheckedChanged(null, null);
		}

		/// <summary>
		/// Box 321 at 128 samples per cycle gives 320 / 128 = 2.5 cycles. Clamping may have moved
		/// the start, so the result can differ from the begin passed to SetWaves.
		/// </summary>
		public double GetStartWave()
		{
			// Turns the 1-based start sample back into a start position in cycles, the reverse of
			// SetWaves.
			return (double)(this.StartSampleNumberTextBox.getInt() - 1) / this.SamplesPerCycle;
		}

		/// <summary>
		/// Returns the box as it stands, which holds a clamped value once
		/// CyclesNumberTextBox_Validating has run.
		/// </summary>
		public int GetNumWave()
		{
			return this.CyclesNumberTextBox.getInt();
		}

		public bool Interharmonics()
		{
			return this.InterharmonicsCheckBox.Checked;
		}

		/// <summary>
		/// The result is in whichever unit SetInitial chose: harmonic number when harm was true,
		/// hertz otherwise.
		/// </summary>
		public double GetStartHarm()
		{
			double result = 0.0;
			// The Enabled state of the label set by SetInitial decides whether the range is read
			// as harmonic numbers or as frequencies.
			bool enabled = this.HarmonicNumberLabel.Enabled;
			if (enabled)
			{
				result = this.StartHarmonicNumberTextBox.getDouble();
			}
			else
			{
				bool enabled2 = this.FrequencyLabel.Enabled;
				if (enabled2)
				{
					result = this.StartFrequencyNumberTextBox.getDouble();
				}
			}
			return result;
		}

		/// <summary>
		/// Mirrors GetStartHarm for the upper end of the range.
		/// </summary>
		public double GetEndHarm()
		{
			double result = 0.0;
			bool enabled = this.HarmonicNumberLabel.Enabled;
			if (enabled)
			{
				result = this.FinishHarmonicNumberTextBox.getDouble();
			}
			else
			{
				bool enabled2 = this.FrequencyLabel.Enabled;
				if (enabled2)
				{
					result = this.FinishFrequencyNumberTextBox.getDouble();
				}
			}
			return result;
		}

		/// <summary>
		/// OK and Cancel carry DialogResult values, and the form's AcceptButton and CancelButton
		/// map Enter and Esc to them, so the result shows how the dialog was closed.
		/// </summary>
		public DialogResult ShowForm()
		{
			return this.ShowDialog();
		}

		/// <summary>
		/// With 1024 samples, 128 per cycle and 3 cycles, typing 700 becomes index 699, is clamped
		/// to 640 and shows as 641.
		/// </summary>
		private void StartSampleNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			// The text box shows 1-based sample numbers while FixStartSampleNumber works on
			// 0-based indices, so one is taken off before clamping and added back after.
			this.StartSampleNumberTextBox.Text = (this.FixStartSampleNumber(this.StartSampleNumberTextBox.getInt() - 1) + 1).ToString();
		}

		private void CyclesNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			// Prints up to six decimals with no trailing zeros and no leading zero, so 0.25 shows
			// as ".25", 1.0 shows as "1", and 50 Hz times 0.25 shows as "12.5".
			string format = "#.######";
			int nominalFrequency = this.File.GetNominalFrequency();
			int num = this.FixCycleAmount(this.CyclesNumberTextBox.getInt());
			double distance = this.GetDistance();
			// The clamped cycle count is written back before the start sample is validated,
			// because FixStartSampleNumber reads the cycle count from this box.
			this.CyclesNumberTextBox.Text = num.ToString();
			this.StartSampleNumberTextBox_Validating(null, null);
			this.HarmonicResolutionNumberTextBox.Text = distance.ToString(format);
			this.FrequencyResolutionNumberTextBox.Text = (nominalFrequency * distance).ToString(format);
			// Interharmonic spacing needs more than one cycle; disabling the check box also
			// unchecks it, so GetDistance returns 1.0 for a single cycle.
			this.SetInterharmonicsEnabled(num > 1);
		}

		private void InterharmonicsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Reuses the cycle validation so the resolution boxes follow the check box state.
			CancelEventArgs e2 = new CancelEventArgs();
			this.CyclesNumberTextBox_Validating(this.CyclesNumberTextBox, e2);
		}

		/// <summary>
		/// Each harmonic box is clamped on its own; nothing here orders start against finish.
		/// </summary>
		private void StartHarmonicNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			this.StartHarmonicNumberTextBox.Text = this.FixHarmonicNumber(this.StartHarmonicNumberTextBox.getDouble()).ToString();
		}

		private void FinishHarmonicNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			this.FinishHarmonicNumberTextBox.Text = this.FixHarmonicNumber(this.FinishHarmonicNumberTextBox.getDouble()).ToString();
		}

		/// <summary>
		/// Frequency boxes get the same independent clamp, in hertz.
		/// </summary>
		private void StartFrequencyNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			this.StartFrequencyNumberTextBox.Text = this.FixFrequency(this.StartFrequencyNumberTextBox.getDouble()).ToString();
		}

		private void FinishFrequencyNumberTextBox_Validating(object sender, CancelEventArgs e)
		{
			this.FinishFrequencyNumberTextBox.Text = this.FixFrequency(this.FinishFrequencyNumberTextBox.getDouble()).ToString();
		}

		/// <summary>
		/// SetRanges writes the limits into these four buttons' captions. A click copies the
		/// matching limit into the start or finish box.
		/// </summary>
		private void MinimumHarmonicButton_Click(object sender, EventArgs e)
		{
			this.StartHarmonicNumberTextBox.Text = this.MinimumHarmonicNumber.ToString();
		}

		private void MaximumHarmonicButton_Click(object sender, EventArgs e)
		{
			this.FinishHarmonicNumberTextBox.Text = this.MaximumHarmonicNumber.ToString();
		}

		private void MinimumFrequencyButton_Click(object sender, EventArgs e)
		{
			this.StartFrequencyNumberTextBox.Text = this.MinimumFrequency.ToString();
		}

		private void MaximumFrequencyButton_Click(object sender, EventArgs e)
		{
			this.FinishFrequencyNumberTextBox.Text = this.MaximumFrequency.ToString();
		}

		/// <summary>
		/// InitializeComponent never assigns components, so the null check decides whether it is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The harmonic and frequency controls share locations, as do the two resolution boxes, so
		/// only the visibility set by SetInitial decides which set appears. OK and Cancel close the
		/// dialog through their DialogResult values.
		/// </summary>
		private void InitializeComponent()
		{
			this.QuitButton = new Button();
			this.MaximumFrequencyButton = new Button();
			this.MinimumFrequencyButton = new Button();
			this.FrequencyLabel = new Label();
			this.CyclesLabel = new Label();
			this.TotalToLabel = new Label();
			this.MaximumHarmonicButton = new Button();
			this.MinimumHarmonicButton = new Button();
			this.SelectedToLabel = new Label();
			this.TotalLabel = new Label();
			this.HarmonicNumberLabel = new Label();
			this.StartSampleNumberLabel = new Label();
			this.OKButton = new Button();
			this.ConfigurationGroupBox = new GroupBox();
			this.FrequencyResolutionNumberTextBox = new NumberTextBox();
			this.FrequencyResolutionLabel = new Label();
			this.CyclesAvailableNumberTextBox = new NumberTextBox();
			this.HarmonicResolutionNumberTextBox = new NumberTextBox();
			this.CyclesAvailableLabel = new Label();
			this.HarmonicResolutionLabel = new Label();
			this.FinishFrequencyNumberTextBox = new NumberTextBox();
			this.StartFrequencyNumberTextBox = new NumberTextBox();
			this.CyclesNumberTextBox = new NumberTextBox();
			this.StartSampleNumberTextBox = new NumberTextBox();
			this.FinishHarmonicNumberTextBox = new NumberTextBox();
			this.StartHarmonicNumberTextBox = new NumberTextBox();
			this.InterharmonicsCheckBox = new CheckBox();
			this.ConfigurationGroupBox.SuspendLayout();
			base.SuspendLayout();
			this.QuitButton.DialogResult = DialogResult.Cancel;
			this.QuitButton.Location = new System.Drawing.Point(322, 305);
			this.QuitButton.Name = "QuitButton";
			this.QuitButton.Size = new System.Drawing.Size(75, 23);
			this.QuitButton.TabIndex = 2;
			this.QuitButton.Text = "Cancel";
			this.QuitButton.UseVisualStyleBackColor = true;
			this.MaximumFrequencyButton.Location = new System.Drawing.Point(262, 235);
			this.MaximumFrequencyButton.Name = "MaximumFrequencyButton";
			this.MaximumFrequencyButton.Size = new System.Drawing.Size(100, 23);
			this.MaximumFrequencyButton.TabIndex = 23;
			this.MaximumFrequencyButton.UseVisualStyleBackColor = true;
			this.MaximumFrequencyButton.Click += new EventHandler(this.MaximumFrequencyButton_Click);
			this.MinimumFrequencyButton.Location = new System.Drawing.Point(134, 235);
			this.MinimumFrequencyButton.Name = "MinimumFrequencyButton";
			this.MinimumFrequencyButton.Size = new System.Drawing.Size(100, 23);
			this.MinimumFrequencyButton.TabIndex = 22;
			this.MinimumFrequencyButton.UseVisualStyleBackColor = true;
			this.MinimumFrequencyButton.Click += new EventHandler(this.MinimumFrequencyButton_Click);
			this.FrequencyLabel.AutoSize = true;
			this.FrequencyLabel.Location = new System.Drawing.Point(68, 210);
			this.FrequencyLabel.Name = "FrequencyLabel";
			this.FrequencyLabel.Size = new System.Drawing.Size(60, 13);
			this.FrequencyLabel.TabIndex = 15;
			this.FrequencyLabel.Text = "Frequency:";
			this.CyclesLabel.AutoSize = true;
			this.CyclesLabel.Location = new System.Drawing.Point(87, 90);
			this.CyclesLabel.Name = "CyclesLabel";
			this.CyclesLabel.Size = new System.Drawing.Size(41, 13);
			this.CyclesLabel.TabIndex = 4;
			this.CyclesLabel.Text = "Cycles:";
			this.TotalToLabel.AutoSize = true;
			this.TotalToLabel.Location = new System.Drawing.Point(240, 240);
			this.TotalToLabel.Name = "TotalToLabel";
			this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
			this.TotalToLabel.TabIndex = 20;
			this.TotalToLabel.Text = "to";
			this.MaximumHarmonicButton.Location = new System.Drawing.Point(262, 235);
			this.MaximumHarmonicButton.Name = "MaximumHarmonicButton";
			this.MaximumHarmonicButton.Size = new System.Drawing.Size(100, 23);
			this.MaximumHarmonicButton.TabIndex = 21;
			this.MaximumHarmonicButton.UseVisualStyleBackColor = true;
			this.MaximumHarmonicButton.Click += new EventHandler(this.MaximumHarmonicButton_Click);
			this.MinimumHarmonicButton.Location = new System.Drawing.Point(134, 235);
			this.MinimumHarmonicButton.Name = "MinimumHarmonicButton";
			this.MinimumHarmonicButton.Size = new System.Drawing.Size(100, 23);
			this.MinimumHarmonicButton.TabIndex = 19;
			this.MinimumHarmonicButton.UseVisualStyleBackColor = true;
			this.MinimumHarmonicButton.Click += new EventHandler(this.MinimumHarmonicButton_Click);
			this.SelectedToLabel.AutoSize = true;
			this.SelectedToLabel.Location = new System.Drawing.Point(240, 210);
			this.SelectedToLabel.Name = "SelectedToLabel";
			this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
			this.SelectedToLabel.TabIndex = 13;
			this.SelectedToLabel.Text = "to";
			this.TotalLabel.AutoSize = true;
			this.TotalLabel.Location = new System.Drawing.Point(94, 240);
			this.TotalLabel.Name = "TotalLabel";
			this.TotalLabel.Size = new System.Drawing.Size(34, 13);
			this.TotalLabel.TabIndex = 18;
			this.TotalLabel.Text = "Total:";
			this.HarmonicNumberLabel.AutoSize = true;
			this.HarmonicNumberLabel.Location = new System.Drawing.Point(63, 210);
			this.HarmonicNumberLabel.Name = "HarmonicNumberLabel";
			this.HarmonicNumberLabel.Size = new System.Drawing.Size(65, 13);
			this.HarmonicNumberLabel.TabIndex = 11;
			this.HarmonicNumberLabel.Text = "Harmonic #:";
			this.StartSampleNumberLabel.AutoSize = true;
			this.StartSampleNumberLabel.Location = new System.Drawing.Point(48, 60);
			this.StartSampleNumberLabel.Name = "StartSampleNumberLabel";
			this.StartSampleNumberLabel.Size = new System.Drawing.Size(80, 13);
			this.StartSampleNumberLabel.TabIndex = 2;
			this.StartSampleNumberLabel.Text = "Start Sample #:";
			this.OKButton.DialogResult = DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(241, 305);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.ConfigurationGroupBox.Controls.Add(this.InterharmonicsCheckBox);
			this.ConfigurationGroupBox.Controls.Add(this.FrequencyResolutionNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.FrequencyResolutionLabel);
			this.ConfigurationGroupBox.Controls.Add(this.CyclesAvailableNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.HarmonicResolutionNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.CyclesAvailableLabel);
			this.ConfigurationGroupBox.Controls.Add(this.HarmonicResolutionLabel);
			this.ConfigurationGroupBox.Controls.Add(this.MaximumFrequencyButton);
			this.ConfigurationGroupBox.Controls.Add(this.MinimumFrequencyButton);
			this.ConfigurationGroupBox.Controls.Add(this.FinishFrequencyNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.StartFrequencyNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.FrequencyLabel);
			this.ConfigurationGroupBox.Controls.Add(this.CyclesNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.CyclesLabel);
			this.ConfigurationGroupBox.Controls.Add(this.StartSampleNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.TotalToLabel);
			this.ConfigurationGroupBox.Controls.Add(this.MaximumHarmonicButton);
			this.ConfigurationGroupBox.Controls.Add(this.MinimumHarmonicButton);
			this.ConfigurationGroupBox.Controls.Add(this.FinishHarmonicNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.StartHarmonicNumberTextBox);
			this.ConfigurationGroupBox.Controls.Add(this.SelectedToLabel);
			this.ConfigurationGroupBox.Controls.Add(this.TotalLabel);
			this.ConfigurationGroupBox.Controls.Add(this.HarmonicNumberLabel);
			this.ConfigurationGroupBox.Controls.Add(this.StartSampleNumberLabel);
			this.ConfigurationGroupBox.Location = new System.Drawing.Point(12, 12);
			this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
			this.ConfigurationGroupBox.Size = new System.Drawing.Size(385, 280);
			this.ConfigurationGroupBox.TabIndex = 0;
			this.ConfigurationGroupBox.TabStop = false;
			this.ConfigurationGroupBox.Text = "Configuration";
			this.FrequencyResolutionNumberTextBox.Location = new System.Drawing.Point(134, 117);
			this.FrequencyResolutionNumberTextBox.Name = "FrequencyResolutionNumberTextBox";
			this.FrequencyResolutionNumberTextBox.ReadOnly = true;
			this.FrequencyResolutionNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.FrequencyResolutionNumberTextBox.TabIndex = 9;
			this.FrequencyResolutionNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.FrequencyResolutionLabel.AutoSize = true;
			this.FrequencyResolutionLabel.Location = new System.Drawing.Point(15, 120);
			this.FrequencyResolutionLabel.Name = "FrequencyResolutionLabel";
			this.FrequencyResolutionLabel.Size = new System.Drawing.Size(113, 13);
			this.FrequencyResolutionLabel.TabIndex = 8;
			this.FrequencyResolutionLabel.Text = "Frequency Resolution:";
			this.CyclesAvailableNumberTextBox.Location = new System.Drawing.Point(134, 27);
			this.CyclesAvailableNumberTextBox.Name = "CyclesAvailableNumberTextBox";
			this.CyclesAvailableNumberTextBox.ReadOnly = true;
			this.CyclesAvailableNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.CyclesAvailableNumberTextBox.TabIndex = 1;
			this.CyclesAvailableNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.HarmonicResolutionNumberTextBox.Location = new System.Drawing.Point(134, 117);
			this.HarmonicResolutionNumberTextBox.Name = "HarmonicResolutionNumberTextBox";
			this.HarmonicResolutionNumberTextBox.ReadOnly = true;
			this.HarmonicResolutionNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.HarmonicResolutionNumberTextBox.TabIndex = 7;
			this.HarmonicResolutionNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.CyclesAvailableLabel.AutoSize = true;
			this.CyclesAvailableLabel.Location = new System.Drawing.Point(41, 30);
			this.CyclesAvailableLabel.Name = "CyclesAvailableLabel";
			this.CyclesAvailableLabel.Size = new System.Drawing.Size(87, 13);
			this.CyclesAvailableLabel.TabIndex = 0;
			this.CyclesAvailableLabel.Text = "Cycles Available:";
			this.HarmonicResolutionLabel.AutoSize = true;
			this.HarmonicResolutionLabel.Location = new System.Drawing.Point(20, 120);
			this.HarmonicResolutionLabel.Name = "HarmonicResolutionLabel";
			this.HarmonicResolutionLabel.Size = new System.Drawing.Size(108, 13);
			this.HarmonicResolutionLabel.TabIndex = 6;
			this.HarmonicResolutionLabel.Text = "Harmonic Resolution:";
			this.FinishFrequencyNumberTextBox.Location = new System.Drawing.Point(262, 207);
			this.FinishFrequencyNumberTextBox.Name = "FinishFrequencyNumberTextBox";
			this.FinishFrequencyNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.FinishFrequencyNumberTextBox.TabIndex = 17;
			this.FinishFrequencyNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.FinishFrequencyNumberTextBox.Validating += new CancelEventHandler(this.FinishFrequencyNumberTextBox_Validating);
			this.StartFrequencyNumberTextBox.Location = new System.Drawing.Point(134, 207);
			this.StartFrequencyNumberTextBox.Name = "StartFrequencyNumberTextBox";
			this.StartFrequencyNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.StartFrequencyNumberTextBox.TabIndex = 16;
			this.StartFrequencyNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.StartFrequencyNumberTextBox.Validating += new CancelEventHandler(this.StartFrequencyNumberTextBox_Validating);
			this.CyclesNumberTextBox.Location = new System.Drawing.Point(134, 87);
			this.CyclesNumberTextBox.Name = "CyclesNumberTextBox";
			this.CyclesNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.CyclesNumberTextBox.TabIndex = 5;
			this.CyclesNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.CyclesNumberTextBox.Validating += new CancelEventHandler(this.CyclesNumberTextBox_Validating);
			this.StartSampleNumberTextBox.Location = new System.Drawing.Point(134, 57);
			this.StartSampleNumberTextBox.Name = "StartSampleNumberTextBox";
			this.StartSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
			this.StartSampleNumberTextBox.TabIndex = 3;
			this.StartSampleNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.StartSampleNumberTextBox.Validating += new CancelEventHandler(this.StartSampleNumberTextBox_Validating);
			this.FinishHarmonicNumberTextBox.Location = new System.Drawing.Point(262, 207);
			this.FinishHarmonicNumberTextBox.Name = "FinishHarmonicNumberTextBox";
			this.FinishHarmonicNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.FinishHarmonicNumberTextBox.TabIndex = 14;
			this.FinishHarmonicNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.FinishHarmonicNumberTextBox.Validating += new CancelEventHandler(this.FinishHarmonicNumberTextBox_Validating);
			this.StartHarmonicNumberTextBox.Location = new System.Drawing.Point(134, 207);
			this.StartHarmonicNumberTextBox.Name = "StartHarmonicNumberTextBox";
			this.StartHarmonicNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.StartHarmonicNumberTextBox.TabIndex = 12;
			this.StartHarmonicNumberTextBox.TextAlign = HorizontalAlignment.Center;
			this.StartHarmonicNumberTextBox.Validating += new CancelEventHandler(this.StartHarmonicNumberTextBox_Validating);
			this.InterharmonicsCheckBox.AutoSize = true;
			this.InterharmonicsCheckBox.Location = new System.Drawing.Point(134, 150);
			this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
			this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
			this.InterharmonicsCheckBox.TabIndex = 10;
			this.InterharmonicsCheckBox.Text = "Interharmonics";
			this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
			this.InterharmonicsCheckBox.CheckedChanged += new EventHandler(this.InterharmonicsCheckBox_CheckedChanged);
			base.AcceptButton = this.OKButton;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.QuitButton;
			base.ClientSize = new System.Drawing.Size(410, 340);
			base.Controls.Add(this.QuitButton);
			base.Controls.Add(this.OKButton);
			base.Controls.Add(this.ConfigurationGroupBox);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "EventHarmonicXAxisForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "X Axis Scaling";
			this.ConfigurationGroupBox.ResumeLayout(false);
			this.ConfigurationGroupBox.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
