using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerView2.Forms
{
    public class WaveformHarmonicXAxisForm : Form, PowerView2.Interfaces.IHarmonicXAxisForm
    {
        private FileBase File;

        private Int32 MinimumSampleNumber;
        private Int32 MaximumSampleNumber;

        private Int32 MinimumRecordNumber;
        private Int32 MaximumRecordNumber;

        private Int32 MinimumRecordSampleNumber;
        private Int32 MaximumRecordSampleNumber;
        
        private Int32 MinimumCycleAmount;
        private Int32 MaximumCycleAmount;

        private double MinimumHarmonicNumber;
        private double MaximumHarmonicNumber;

        private double MinimumFrequency;
        private double MaximumFrequency;

        public WaveformHarmonicXAxisForm()
        {
            InitializeComponent();
            Initialize();
        }

        ////////////////////////////////////////////////////////////////////////////

        #region FormLogic

        /// <summary>
        /// Sets up information.
        /// </summary>
        private void Initialize()
        {
            StartRecordNumberTextBox.SetSettings(false, false);
            StartRecordSampleNumberTextBox.SetSettings(false, false);
            CyclesNumberTextBox.SetSettings(false, false);

            StartHarmonicNumberTextBox.SetSettings(true, false);
            FinishHarmonicNumberTextBox.SetSettings(true, false);
        }

        /// <summary>
        /// Checks a record number, and if it is outside of the range,
        /// the range's value is given.
        /// </summary>
        /// <param name="TheRecordNumber">Record Number</param>
        /// <returns>New, "valid" record number</returns>
        private Int32 FixRecordNumber(Int32 TheRecordNumber)
        {
            Int32 a = TheRecordNumber;

            if (a < MinimumRecordNumber)
            {
                a = MinimumRecordNumber;
            }

            if (a > MaximumRecordNumber)
            {
                a = MaximumRecordNumber;
            }

            return a;
        }

        /// <summary>
        /// Checks a record sample number, and if it is outside of the range,
        /// the range's value is given.
        /// </summary>
        /// <param name="TheRecordSampleNumber">Record Sample Number</param>
        /// <returns>New, "valid" record sample number</returns>
        private Int32 FixRecordSampleNumber(Int32 TheRecordSampleNumber)
        {
            Int32 a = TheRecordSampleNumber;

            if (a < MinimumRecordSampleNumber)
            {
                a = MinimumRecordSampleNumber;
            }

            if (a > MaximumRecordSampleNumber)
            {
                a = MaximumRecordSampleNumber;
            }

            return a;
        }

        /// <summary>
        /// Checks a cycle amount, and if it is outside of the range,
        /// the range's value is given.
        /// </summary>
        /// <param name="TheCycleAmount">Cycle Amount</param>
        /// <returns>New, "valid" cycle amount</returns>
        private Int32 FixCycleAmount(Int32 TheCycleAmount)
        {
            Int32 a = TheCycleAmount;

            if (a < MinimumCycleAmount)
            {
                a = MinimumCycleAmount;
            }

            if (a > MaximumCycleAmount)
            {
                a = MaximumCycleAmount;
            }

            return a;
        }

        /// <summary>
        /// Checks a harmonic number, and if it is outside of the range,
        /// the range's value is given.
        /// </summary>
        /// <param name="TheHarmonicNumber">Harmonic Number</param>
        /// <returns>New, "valid" harmonic number</returns>
        private double FixHarmonicNumber(double TheHarmonicNumber)
        {
            double a = TheHarmonicNumber;

            if (a < MinimumHarmonicNumber)
            {
                a = MinimumHarmonicNumber;
            }

            if (a > MaximumHarmonicNumber)
            {
                a = MaximumHarmonicNumber;
            }

            return a;
        }

        /// <summary>
        /// Checks a frequency, and if it is outside of the range,
        /// the range's value is given.
        /// </summary>
        /// <param name="TheFrequency">Frequency</param>
        /// <returns>New, "valid" frequency</returns>
        private double FixFrequency(double TheFrequency)
        {
            double a = TheFrequency;

            if (a < MinimumFrequency)
            {
                a = MinimumFrequency;
            }

            if (a > MaximumFrequency)
            {
                a = MaximumFrequency;
            }

            return a;
        }

        /// <summary>
        /// This uses the cycle amount, so if the requested sample includes
        /// too many samples for the file, it will be adjusted properly.
        /// </summary>
        /// <param name="TheStartSampleNumber">Start Sample Number</param>
        /// <returns>Valid, adjusted starting sample number</returns>
        private Int32 FixStartSampleNumber(Int32 TheStartSampleNumber)
        {
            // Grab base values.
            Int32 a = File.GetNumSamplesPerCycle();
            Int32 b = FixCycleAmount(CyclesNumberTextBox.getInt());

            Int32 c = a * b;
            Int32 d = MaximumSampleNumber - c + 1;
            Int32 e = TheStartSampleNumber;

            if (e > d)
            {
                e = d;
            }

            if (e < MinimumSampleNumber)
            {
                e = MinimumSampleNumber;
            }

            if (e > MaximumSampleNumber)
            {
                e = MaximumSampleNumber;
            }

            return e;
        }

        /// <summary>
        /// Combines a given record number and a given record sample number
        /// together to return the corresponding sample number.
        /// </summary>
        /// <param name="TheRecordNumber">Record Number</param>
        /// <param name="TheRecordSampleNumber">Record Sample Number</param>
        /// <returns>Combined value</returns>
        private Int32 CombineToSampleNumber(Int32 TheRecordNumber, Int32 TheRecordSampleNumber)
        {
            Int32 a = File.GetSamplesPerRecord() * TheRecordNumber + TheRecordSampleNumber;

            return a;
        }

        /// <summary>
        /// Grabs the distance between data points. This uses the
        /// interharmonics checkbox's value to determine this number.
        /// </summary>
        /// <returns>Data point distance in hertz</returns>
        private double GetDistance()
        {
            Int32 a = FixCycleAmount(CyclesNumberTextBox.getInt());
            Boolean b = InterharmonicsCheckBox.Checked;
            double c = 1;

            if (b)
            {
                c = 1.0 / a;
            }

            return c;
        }

        #endregion
        
        ////////////////////////////////////////////////////////////////////////////

        #region ChangeLogic

        /// <summary>
        /// Sets the starting record number textbox and the starting
        /// record sample textbox based off of a given sample number.
        /// </summary>
        /// <param name="TheStartSampleNumber">Starting sample number</param>
        private void SetStartSampleNumber(Int32 TheStartSampleNumber)
        {
            Int32 a = File.GetNumSamplesPerCycle();
            Int32 b = File.GetSamplesPerRecord();
            Int32 c = TheStartSampleNumber / b;
            Int32 d = TheStartSampleNumber % b;

            StartRecordNumberTextBox.Text = (c + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (d + 1).ToString();
        }

        private void SetInterharmonicsEnabled(Boolean IsEnabled)
        {
            InterharmonicsCheckBox.Enabled = IsEnabled;
            InterharmonicsCheckBox.Visible = IsEnabled;

            if (!IsEnabled)
            {
                InterharmonicsCheckBox.Checked = false;
            }
        }

        private void SetFile(FileBase TheFile)
        {
            File = TheFile;
        }

        private void SetRanges(Int32 TheMinimumRecordNumber, Int32 TheMaximumRecordNumber)
        {
            // Just grab and store the base values.
            Boolean a = File.IsContinuous();
            Int32 b = File.GetNominalFrequency();
            Int32 c = File.NumWavesPerRecord();
            Int32 d = File.GetNumSamplesPerCycle();
            Int32 e = File.GetSamplesPerRecord();

            // Amounts to make calculations easier.
            Int32 f = TheMaximumRecordNumber - TheMinimumRecordNumber + 1;
            Int32 g = e * f;

            // Sample numbers.
            MinimumSampleNumber = e * TheMinimumRecordNumber;
            MaximumSampleNumber = MinimumSampleNumber + g - 1;

            // Record numbers.
            MinimumRecordNumber = TheMinimumRecordNumber;
            MaximumRecordNumber = TheMaximumRecordNumber;

            // Record sample numbers.
            MinimumRecordSampleNumber = 0;
            MaximumRecordSampleNumber = e - 1;

            // Cycle amounts.
            MinimumCycleAmount = 1;
            MaximumCycleAmount = a ? c * f : c;
            
            // Harmonic numbers.
            MinimumHarmonicNumber = 0;
            MaximumHarmonicNumber = (double)d / 2;

            // Frequency numbers.
            MinimumFrequency = 0;
            MaximumFrequency = MaximumHarmonicNumber * b;

            // Setup the starting configuration.
            CyclesAvailableNumberTextBox.Text = MaximumCycleAmount.ToString();

            StartRecordNumberTextBox.ReadOnly = !a;
            StartRecordNumberTextBox.Text = (MinimumRecordNumber + 1).ToString();

            StartRecordSampleNumberTextBox.ReadOnly = (c == 1);
            StartRecordSampleNumberTextBox.Text = (MinimumRecordSampleNumber + 1).ToString();
            
            CyclesNumberTextBox.ReadOnly = (c == 1);
            CyclesNumberTextBox.Text = MinimumCycleAmount.ToString();
            
            MinimumHarmonicButton.Text = MinimumHarmonicNumber.ToString();
            MaximumHarmonicButton.Text = MaximumHarmonicNumber.ToString();
            MinimumFrequencyButton.Text = MinimumFrequency.ToString();
            MaximumFrequencyButton.Text = MaximumFrequency.ToString();

            // Fill in the harmonic/frequency inputs.
            MinimumHarmonicButton_Click(null, null);
            MaximumHarmonicButton_Click(null, null);
            MinimumFrequencyButton_Click(null, null);
            MaximumFrequencyButton_Click(null, null);

            // Just to make sure things are right.
            CyclesNumberTextBox_Validating(null, null);
        }
        
        #endregion

        ////////////////////////////////////////////////////////////////////////////

        #region IHarmonicXAxisForm

        public void SetInitial(double begin, double finish, Boolean harm, double waves, Boolean continuous, Int32 startRecord, Int32 numRecords, Int32 samples, double frequency, Boolean numWaveMustBeMultiple, PowerView2.EventRecords.EventRecord eventRecord)
        {
            // Grab information.
            SetFile(PowerView2.Framework.AppContext.File);

            Boolean a = File.IsContinuous();
            Double b = File.NumWavesPerRecord();
            Int32 c = File.GetNumRecord();

            // Setup the harmonic and frequency displays.
            HarmonicNumberLabel.Enabled = harm;
            HarmonicNumberLabel.Visible = harm;

            StartHarmonicNumberTextBox.Visible = harm;
            FinishHarmonicNumberTextBox.Visible = harm;
            HarmonicResolutionLabel.Visible = harm;
            HarmonicResolutionNumberTextBox.Visible = harm;
            MinimumHarmonicButton.Visible = harm;
            MaximumHarmonicButton.Visible = harm;

            FrequencyLabel.Enabled = !harm;
            FrequencyLabel.Visible = !harm;

            StartFrequencyNumberTextBox.Visible = !harm;
            FinishFrequencyNumberTextBox.Visible = !harm;
            FrequencyResolutionLabel.Visible = !harm;
            FrequencyResolutionNumberTextBox.Visible = !harm;
            MinimumFrequencyButton.Visible = !harm;
            MaximumFrequencyButton.Visible = !harm;

            SetRanges(startRecord, (a ? c - 1 : startRecord));

            if (harm)
            {
                StartHarmonicNumberTextBox.Text = begin.ToString();
                FinishHarmonicNumberTextBox.Text = finish.ToString();
            }
            else
            {
                StartFrequencyNumberTextBox.Text = begin.ToString();
                FinishFrequencyNumberTextBox.Text = finish.ToString();
            }
        }

        public void HideStartWave()
        {
        }

        public void SetWaves(double begin, Int32 numWaves, Boolean wantInterharmonics)
        {
            Int32 a = File.GetNumSamplesPerCycle();
            Int32 b = File.GetSamplesPerRecord();
            Int32 c = (Int32)Math.Round(a * begin);
            Int32 d = c / b;
            Int32 e = c % b;

            StartRecordNumberTextBox.Text = (d + 1).ToString();
            StartRecordSampleNumberTextBox.Text = (e + 1).ToString();
            CyclesNumberTextBox.Text = numWaves.ToString();

            CyclesNumberTextBox_Validating(null, null);
            InterharmonicsCheckBox.Checked = wantInterharmonics;
            InterharmonicsCheckBox_CheckedChanged(null, null);
        }

        public double GetStartWave()
        {
            Int32 a = File.GetNumSamplesPerCycle();
            Int32 b = File.GetSamplesPerRecord();

            Int32 c = StartRecordNumberTextBox.getInt() - 1;
            Int32 d = StartRecordSampleNumberTextBox.getInt() - 1;

            double e = (c * b + d) / (double)a;

            return e;
        }

        public Int32 GetNumWave()
        {
            return CyclesNumberTextBox.getInt();
        }

        public Boolean Interharmonics()
        {
            return InterharmonicsCheckBox.Checked;
        }

        public double GetStartHarm()
        {
            double a = 0;

            if (HarmonicNumberLabel.Enabled)
            {
                a = StartHarmonicNumberTextBox.getDouble();
            }
            else if (FrequencyLabel.Enabled)
            {
                a = StartFrequencyNumberTextBox.getDouble();
            }

            return a;
        }

        public double GetEndHarm()
        {
            double a = 0;

            if (HarmonicNumberLabel.Enabled)
            {
                a = FinishHarmonicNumberTextBox.getDouble();
            }
            else if (FrequencyLabel.Enabled)
            {
                a = FinishFrequencyNumberTextBox.getDouble();
            }

            return a;
        }

        public DialogResult ShowForm()
        {
            return ShowDialog();
        }
        
        #endregion
        
        ////////////////////////////////////////////////////////////////////////////

        private void StartRecordNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            Int32 a = FixRecordNumber(StartRecordNumberTextBox.getInt() - 1);
            Int32 b = FixRecordSampleNumber(StartRecordSampleNumberTextBox.getInt() - 1);
            Int32 c = CombineToSampleNumber(a, b);
            Int32 d = FixStartSampleNumber(c);

            SetStartSampleNumber(d);
        }

        private void StartRecordSampleNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            StartRecordNumberTextBox_Validating(null, null);
        }

        private void CyclesNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            String a = "#.######";
            Int32 b = File.GetNominalFrequency();
            Int32 c = FixCycleAmount(CyclesNumberTextBox.getInt());
            double d = GetDistance();

            CyclesNumberTextBox.Text = c.ToString();

            StartRecordNumberTextBox_Validating(null, null);

            HarmonicResolutionNumberTextBox.Text = d.ToString(a);
            FrequencyResolutionNumberTextBox.Text = (b * d).ToString(a);
            SetInterharmonicsEnabled((c > 1));
        }

        private void InterharmonicsCheckBox_CheckedChanged(Object sender, System.EventArgs e)
        {
            var temp = new System.ComponentModel.CancelEventArgs();
            
            CyclesNumberTextBox_Validating(CyclesNumberTextBox, temp);
        }

        private void StartHarmonicNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            StartHarmonicNumberTextBox.Text = FixHarmonicNumber(StartHarmonicNumberTextBox.getDouble()).ToString();
        }

        private void FinishHarmonicNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            FinishHarmonicNumberTextBox.Text = FixHarmonicNumber(FinishHarmonicNumberTextBox.getDouble()).ToString();
        }

        private void StartFrequencyNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            StartFrequencyNumberTextBox.Text = FixFrequency(StartFrequencyNumberTextBox.getDouble()).ToString();
        }

        private void FinishFrequencyNumberTextBox_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            FinishFrequencyNumberTextBox.Text = FixFrequency(FinishFrequencyNumberTextBox.getDouble()).ToString();
        }

        private void MinimumHarmonicButton_Click(Object sender, EventArgs e)
        {
            StartHarmonicNumberTextBox.Text = MinimumHarmonicNumber.ToString();
        }

        private void MaximumHarmonicButton_Click(Object sender, EventArgs e)
        {
            FinishHarmonicNumberTextBox.Text = MaximumHarmonicNumber.ToString();
        }

        private void MinimumFrequencyButton_Click(Object sender, EventArgs e)
        {
            StartFrequencyNumberTextBox.Text = MinimumFrequency.ToString();
        }

        private void MaximumFrequencyButton_Click(Object sender, EventArgs e)
        {
            FinishFrequencyNumberTextBox.Text = MaximumFrequency.ToString();
        }

        #region DesignerCode

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.FrequencyResolutionNumberTextBox = new PowerView2.NumberTextBox();
            this.FrequencyResolutionLabel = new System.Windows.Forms.Label();
            this.HarmonicResolutionNumberTextBox = new PowerView2.NumberTextBox();
            this.HarmonicResolutionLabel = new System.Windows.Forms.Label();
            this.CyclesAvailableNumberTextBox = new PowerView2.NumberTextBox();
            this.CyclesAvailableLabel = new System.Windows.Forms.Label();
            this.MaximumFrequencyButton = new System.Windows.Forms.Button();
            this.MinimumFrequencyButton = new System.Windows.Forms.Button();
            this.FinishFrequencyNumberTextBox = new PowerView2.NumberTextBox();
            this.StartFrequencyNumberTextBox = new PowerView2.NumberTextBox();
            this.FrequencyLabel = new System.Windows.Forms.Label();
            this.CyclesNumberTextBox = new PowerView2.NumberTextBox();
            this.CyclesLabel = new System.Windows.Forms.Label();
            this.StartRecordNumberTextBox = new PowerView2.NumberTextBox();
            this.StartRecordSampleNumberTextBox = new PowerView2.NumberTextBox();
            this.TotalToLabel = new System.Windows.Forms.Label();
            this.MaximumHarmonicButton = new System.Windows.Forms.Button();
            this.MinimumHarmonicButton = new System.Windows.Forms.Button();
            this.FinishHarmonicNumberTextBox = new PowerView2.NumberTextBox();
            this.StartHarmonicNumberTextBox = new PowerView2.NumberTextBox();
            this.SelectedToLabel = new System.Windows.Forms.Label();
            this.TotalLabel = new System.Windows.Forms.Label();
            this.HarmonicNumberLabel = new System.Windows.Forms.Label();
            this.StartRecordSampleNumberLabel = new System.Windows.Forms.Label();
            this.StartRecordNumberLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.QuitButton = new System.Windows.Forms.Button();
            this.InterharmonicsCheckBox = new System.Windows.Forms.CheckBox();
            this.ConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.InterharmonicsCheckBox);
            this.ConfigurationGroupBox.Controls.Add(this.FrequencyResolutionNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.FrequencyResolutionLabel);
            this.ConfigurationGroupBox.Controls.Add(this.HarmonicResolutionNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.HarmonicResolutionLabel);
            this.ConfigurationGroupBox.Controls.Add(this.CyclesAvailableNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.CyclesAvailableLabel);
            this.ConfigurationGroupBox.Controls.Add(this.MaximumFrequencyButton);
            this.ConfigurationGroupBox.Controls.Add(this.MinimumFrequencyButton);
            this.ConfigurationGroupBox.Controls.Add(this.FinishFrequencyNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.StartFrequencyNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.FrequencyLabel);
            this.ConfigurationGroupBox.Controls.Add(this.CyclesNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.CyclesLabel);
            this.ConfigurationGroupBox.Controls.Add(this.StartRecordNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.StartRecordSampleNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.TotalToLabel);
            this.ConfigurationGroupBox.Controls.Add(this.MaximumHarmonicButton);
            this.ConfigurationGroupBox.Controls.Add(this.MinimumHarmonicButton);
            this.ConfigurationGroupBox.Controls.Add(this.FinishHarmonicNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.StartHarmonicNumberTextBox);
            this.ConfigurationGroupBox.Controls.Add(this.SelectedToLabel);
            this.ConfigurationGroupBox.Controls.Add(this.TotalLabel);
            this.ConfigurationGroupBox.Controls.Add(this.HarmonicNumberLabel);
            this.ConfigurationGroupBox.Controls.Add(this.StartRecordSampleNumberLabel);
            this.ConfigurationGroupBox.Controls.Add(this.StartRecordNumberLabel);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(12, 12);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(385, 280);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // FrequencyResolutionNumberTextBox
            // 
            this.FrequencyResolutionNumberTextBox.Location = new System.Drawing.Point(134, 117);
            this.FrequencyResolutionNumberTextBox.Name = "FrequencyResolutionNumberTextBox";
            this.FrequencyResolutionNumberTextBox.ReadOnly = true;
            this.FrequencyResolutionNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.FrequencyResolutionNumberTextBox.TabIndex = 11;
            this.FrequencyResolutionNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FrequencyResolutionLabel
            // 
            this.FrequencyResolutionLabel.AutoSize = true;
            this.FrequencyResolutionLabel.Location = new System.Drawing.Point(15, 120);
            this.FrequencyResolutionLabel.Name = "FrequencyResolutionLabel";
            this.FrequencyResolutionLabel.Size = new System.Drawing.Size(113, 13);
            this.FrequencyResolutionLabel.TabIndex = 10;
            this.FrequencyResolutionLabel.Text = "Frequency Resolution:";
            // 
            // HarmonicResolutionNumberTextBox
            // 
            this.HarmonicResolutionNumberTextBox.Location = new System.Drawing.Point(134, 117);
            this.HarmonicResolutionNumberTextBox.Name = "HarmonicResolutionNumberTextBox";
            this.HarmonicResolutionNumberTextBox.ReadOnly = true;
            this.HarmonicResolutionNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.HarmonicResolutionNumberTextBox.TabIndex = 9;
            this.HarmonicResolutionNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // HarmonicResolutionLabel
            // 
            this.HarmonicResolutionLabel.AutoSize = true;
            this.HarmonicResolutionLabel.Location = new System.Drawing.Point(20, 120);
            this.HarmonicResolutionLabel.Name = "HarmonicResolutionLabel";
            this.HarmonicResolutionLabel.Size = new System.Drawing.Size(108, 13);
            this.HarmonicResolutionLabel.TabIndex = 8;
            this.HarmonicResolutionLabel.Text = "Harmonic Resolution:";
            // 
            // CyclesAvailableNumberTextBox
            // 
            this.CyclesAvailableNumberTextBox.Location = new System.Drawing.Point(134, 27);
            this.CyclesAvailableNumberTextBox.Name = "CyclesAvailableNumberTextBox";
            this.CyclesAvailableNumberTextBox.ReadOnly = true;
            this.CyclesAvailableNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.CyclesAvailableNumberTextBox.TabIndex = 1;
            this.CyclesAvailableNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CyclesAvailableLabel
            // 
            this.CyclesAvailableLabel.AutoSize = true;
            this.CyclesAvailableLabel.Location = new System.Drawing.Point(41, 30);
            this.CyclesAvailableLabel.Name = "CyclesAvailableLabel";
            this.CyclesAvailableLabel.Size = new System.Drawing.Size(87, 13);
            this.CyclesAvailableLabel.TabIndex = 0;
            this.CyclesAvailableLabel.Text = "Cycles Available:";
            // 
            // MaximumFrequencyButton
            // 
            this.MaximumFrequencyButton.Location = new System.Drawing.Point(262, 235);
            this.MaximumFrequencyButton.Name = "MaximumFrequencyButton";
            this.MaximumFrequencyButton.Size = new System.Drawing.Size(100, 23);
            this.MaximumFrequencyButton.TabIndex = 25;
            this.MaximumFrequencyButton.UseVisualStyleBackColor = true;
            this.MaximumFrequencyButton.Click += new System.EventHandler(this.MaximumFrequencyButton_Click);
            // 
            // MinimumFrequencyButton
            // 
            this.MinimumFrequencyButton.Location = new System.Drawing.Point(134, 235);
            this.MinimumFrequencyButton.Name = "MinimumFrequencyButton";
            this.MinimumFrequencyButton.Size = new System.Drawing.Size(100, 23);
            this.MinimumFrequencyButton.TabIndex = 24;
            this.MinimumFrequencyButton.UseVisualStyleBackColor = true;
            this.MinimumFrequencyButton.Click += new System.EventHandler(this.MinimumFrequencyButton_Click);
            // 
            // FinishFrequencyNumberTextBox
            // 
            this.FinishFrequencyNumberTextBox.Location = new System.Drawing.Point(262, 207);
            this.FinishFrequencyNumberTextBox.Name = "FinishFrequencyNumberTextBox";
            this.FinishFrequencyNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.FinishFrequencyNumberTextBox.TabIndex = 19;
            this.FinishFrequencyNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishFrequencyNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishFrequencyNumberTextBox_Validating);
            // 
            // StartFrequencyNumberTextBox
            // 
            this.StartFrequencyNumberTextBox.Location = new System.Drawing.Point(134, 207);
            this.StartFrequencyNumberTextBox.Name = "StartFrequencyNumberTextBox";
            this.StartFrequencyNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.StartFrequencyNumberTextBox.TabIndex = 18;
            this.StartFrequencyNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartFrequencyNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartFrequencyNumberTextBox_Validating);
            // 
            // FrequencyLabel
            // 
            this.FrequencyLabel.AutoSize = true;
            this.FrequencyLabel.Location = new System.Drawing.Point(68, 210);
            this.FrequencyLabel.Name = "FrequencyLabel";
            this.FrequencyLabel.Size = new System.Drawing.Size(60, 13);
            this.FrequencyLabel.TabIndex = 17;
            this.FrequencyLabel.Text = "Frequency:";
            // 
            // CyclesNumberTextBox
            // 
            this.CyclesNumberTextBox.Location = new System.Drawing.Point(134, 87);
            this.CyclesNumberTextBox.Name = "CyclesNumberTextBox";
            this.CyclesNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.CyclesNumberTextBox.TabIndex = 7;
            this.CyclesNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CyclesNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.CyclesNumberTextBox_Validating);
            // 
            // CyclesLabel
            // 
            this.CyclesLabel.AutoSize = true;
            this.CyclesLabel.Location = new System.Drawing.Point(87, 90);
            this.CyclesLabel.Name = "CyclesLabel";
            this.CyclesLabel.Size = new System.Drawing.Size(41, 13);
            this.CyclesLabel.TabIndex = 6;
            this.CyclesLabel.Text = "Cycles:";
            // 
            // StartRecordNumberTextBox
            // 
            this.StartRecordNumberTextBox.Location = new System.Drawing.Point(134, 57);
            this.StartRecordNumberTextBox.Name = "StartRecordNumberTextBox";
            this.StartRecordNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordNumberTextBox.TabIndex = 3;
            this.StartRecordNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordNumberTextBox_Validating);
            // 
            // StartRecordSampleNumberTextBox
            // 
            this.StartRecordSampleNumberTextBox.Location = new System.Drawing.Point(314, 57);
            this.StartRecordSampleNumberTextBox.Name = "StartRecordSampleNumberTextBox";
            this.StartRecordSampleNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.StartRecordSampleNumberTextBox.TabIndex = 5;
            this.StartRecordSampleNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartRecordSampleNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartRecordSampleNumberTextBox_Validating);
            // 
            // TotalToLabel
            // 
            this.TotalToLabel.AutoSize = true;
            this.TotalToLabel.Location = new System.Drawing.Point(240, 240);
            this.TotalToLabel.Name = "TotalToLabel";
            this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalToLabel.TabIndex = 22;
            this.TotalToLabel.Text = "to";
            // 
            // MaximumHarmonicButton
            // 
            this.MaximumHarmonicButton.Location = new System.Drawing.Point(262, 235);
            this.MaximumHarmonicButton.Name = "MaximumHarmonicButton";
            this.MaximumHarmonicButton.Size = new System.Drawing.Size(100, 23);
            this.MaximumHarmonicButton.TabIndex = 23;
            this.MaximumHarmonicButton.UseVisualStyleBackColor = true;
            this.MaximumHarmonicButton.Click += new System.EventHandler(this.MaximumHarmonicButton_Click);
            // 
            // MinimumHarmonicButton
            // 
            this.MinimumHarmonicButton.Location = new System.Drawing.Point(134, 235);
            this.MinimumHarmonicButton.Name = "MinimumHarmonicButton";
            this.MinimumHarmonicButton.Size = new System.Drawing.Size(100, 23);
            this.MinimumHarmonicButton.TabIndex = 21;
            this.MinimumHarmonicButton.UseVisualStyleBackColor = true;
            this.MinimumHarmonicButton.Click += new System.EventHandler(this.MinimumHarmonicButton_Click);
            // 
            // FinishHarmonicNumberTextBox
            // 
            this.FinishHarmonicNumberTextBox.Location = new System.Drawing.Point(262, 207);
            this.FinishHarmonicNumberTextBox.Name = "FinishHarmonicNumberTextBox";
            this.FinishHarmonicNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.FinishHarmonicNumberTextBox.TabIndex = 16;
            this.FinishHarmonicNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.FinishHarmonicNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FinishHarmonicNumberTextBox_Validating);
            // 
            // StartHarmonicNumberTextBox
            // 
            this.StartHarmonicNumberTextBox.Location = new System.Drawing.Point(134, 207);
            this.StartHarmonicNumberTextBox.Name = "StartHarmonicNumberTextBox";
            this.StartHarmonicNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.StartHarmonicNumberTextBox.TabIndex = 14;
            this.StartHarmonicNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartHarmonicNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.StartHarmonicNumberTextBox_Validating);
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(240, 210);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 15;
            this.SelectedToLabel.Text = "to";
            // 
            // TotalLabel
            // 
            this.TotalLabel.AutoSize = true;
            this.TotalLabel.Location = new System.Drawing.Point(94, 240);
            this.TotalLabel.Name = "TotalLabel";
            this.TotalLabel.Size = new System.Drawing.Size(34, 13);
            this.TotalLabel.TabIndex = 20;
            this.TotalLabel.Text = "Total:";
            // 
            // HarmonicNumberLabel
            // 
            this.HarmonicNumberLabel.AutoSize = true;
            this.HarmonicNumberLabel.Location = new System.Drawing.Point(63, 210);
            this.HarmonicNumberLabel.Name = "HarmonicNumberLabel";
            this.HarmonicNumberLabel.Size = new System.Drawing.Size(65, 13);
            this.HarmonicNumberLabel.TabIndex = 13;
            this.HarmonicNumberLabel.Text = "Harmonic #:";
            // 
            // StartRecordSampleNumberLabel
            // 
            this.StartRecordSampleNumberLabel.AutoSize = true;
            this.StartRecordSampleNumberLabel.Location = new System.Drawing.Point(190, 60);
            this.StartRecordSampleNumberLabel.Name = "StartRecordSampleNumberLabel";
            this.StartRecordSampleNumberLabel.Size = new System.Drawing.Size(118, 13);
            this.StartRecordSampleNumberLabel.TabIndex = 4;
            this.StartRecordSampleNumberLabel.Text = "Start Record Sample #:";
            // 
            // StartRecordNumberLabel
            // 
            this.StartRecordNumberLabel.AutoSize = true;
            this.StartRecordNumberLabel.Location = new System.Drawing.Point(48, 60);
            this.StartRecordNumberLabel.Name = "StartRecordNumberLabel";
            this.StartRecordNumberLabel.Size = new System.Drawing.Size(80, 13);
            this.StartRecordNumberLabel.TabIndex = 2;
            this.StartRecordNumberLabel.Text = "Start Record #:";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(241, 305);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(322, 305);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // InterharmonicsCheckBox
            // 
            this.InterharmonicsCheckBox.AutoSize = true;
            this.InterharmonicsCheckBox.Location = new System.Drawing.Point(134, 150);
            this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
            this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsCheckBox.TabIndex = 12;
            this.InterharmonicsCheckBox.Text = "Interharmonics";
            this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
            this.InterharmonicsCheckBox.CheckedChanged += new System.EventHandler(this.InterharmonicsCheckBox_CheckedChanged);
            // 
            // WaveformHarmonicXAxisForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(410, 340);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ConfigurationGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaveformHarmonicXAxisForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "X Axis Scaling";
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private GroupBox ConfigurationGroupBox;
        private Button OKButton;
        private Button QuitButton;
        private Label StartRecordSampleNumberLabel;
        private Label StartRecordNumberLabel;
        private Label HarmonicNumberLabel;
        private Label TotalLabel;
        private Label SelectedToLabel;
        private NumberTextBox FinishHarmonicNumberTextBox;
        private NumberTextBox StartHarmonicNumberTextBox;
        private Button MaximumHarmonicButton;
        private Button MinimumHarmonicButton;
        private Label TotalToLabel;
        private NumberTextBox StartRecordNumberTextBox;
        private NumberTextBox StartRecordSampleNumberTextBox;
        private Label CyclesLabel;
        private NumberTextBox CyclesNumberTextBox;
        private NumberTextBox FinishFrequencyNumberTextBox;
        private NumberTextBox StartFrequencyNumberTextBox;
        private Label FrequencyLabel;
        private Button MaximumFrequencyButton;
        private Button MinimumFrequencyButton;
        private NumberTextBox CyclesAvailableNumberTextBox;
        private Label CyclesAvailableLabel;
        private Label HarmonicResolutionLabel;
        private NumberTextBox HarmonicResolutionNumberTextBox;
        private NumberTextBox FrequencyResolutionNumberTextBox;
        private Label FrequencyResolutionLabel;
        private CheckBox InterharmonicsCheckBox;
        #endregion
    }
}
