/*
 * Modal dialog that lets the user choose which harmonic orders to analyse for a file, together
 * with options for interharmonic resolution, aggregation period and I4 mode. SetFile seeds the
 * public properties with defaults and fills the option lists from the file. On Load, RestoreForm
 * copies the properties into the controls. Closing with OK runs BackupForm, which copies the
 * controls back into the properties; Cancel leaves them unchanged. Callers then read the choices
 * through the properties, GetHarmonics, GetHarmonicResolution and GetHarmonicMode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PowerView2.Constants;

namespace PowerView2.Forms.PQD
{
    public class PQDHarmonicsForm : Form
    {
        #region [ Fields ]

        private IContainer components;
        private GroupBox InformationGroupBox;
        private ComboBox I4ComboBox;
        private Label I4Label;
        private ComboBox AggregationComboBox;
        private Label AggregationLabel;
        private ComboBox ResolutionComboBox;
        private Label ResolutionLabel;
        private CheckBox InterharmonicsCheckBox;
        private Label TotalToLabel;
        private Label SelectedToLabel;
        /// <summary>
        /// The texts of the two Total buttons hold the full allowed range set by SetFile;
        /// GetHarmonics and both Validating handlers parse them back as integers.
        /// </summary>
        private Button TotalMaximumButton;
        private Button TotalMinimumButton;
        private NumberTextBox SelectedMaximumNumberTextBox;
        private NumberTextBox SelectedMinimumNumberTextBox;
        private CheckBox OddCheckBox;
        private CheckBox EvenCheckBox;
        private Button OKButton;
        private Button QuitButton;

        #endregion

        #region [ Properties ]

        // Selected odd harmonics
        public bool Odd { get; private set; }

        // Selected even harmonics
        public bool Even { get; private set; }

        // Selected minimum frequency
        public int Minimum { get; private set; }

        // Selected maximum Frequency
        public int Maximum { get; private set; }

        // Are Interharmonics Selected
        public bool Interharmonics { get; private set; }


        /// <summary>
        /// Only used by GetHarmonics when Interharmonics is true, where its Cycles value sets how
        /// finely each whole order is subdivided.
        /// </summary>
        public HarmonicResolution Resolution { get; private set; }

        public AggregationPeriod Period { get; private set; }

        public I4Mode I4 { get; private set; }

        #endregion

        /// <summary>
        /// Creates a new Harmonics Form.
        /// </summary>
        public PQDHarmonicsForm()
        {
            InitializeComponent();
            Initialize();
        }

        #region [ Methods ]

        // Initializes Visual Studio form elements.
        private void Initialize()
        {
            SelectedMinimumNumberTextBox.SetSettings(false, false, 4);
            SelectedMaximumNumberTextBox.SetSettings(false, false, 4);

            I4ComboBox.Items.Clear();
            // The I4 list is built once, from the modes for the TREND tab; SetFile later only
            // shows or hides it and does not refill it.
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.TREND));
            I4Mode.SetComboBoxMode(I4ComboBox, I4Mode.Default);
        }

        private void SetI4ComboBoxEnabled(bool Enabled)
        {
            // The label and combo box are hidden together, so the I4 row disappears entirely when
            // the file does not support it.
            I4Label.Enabled = Enabled;
            I4Label.Visible = Enabled;

            I4ComboBox.Enabled = Enabled;
            I4ComboBox.Visible = Enabled;
        }

        private I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        private void SetI4Mode(I4Mode TheI4Mode)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }

        // Saves the state of the Visual Studio form elements.
        private void BackupForm()
        {
            // Called only from FormClosing with an OK result, so a cancelled dialog keeps the
            // previous property values.
            Odd = OddCheckBox.Checked;
            Even = EvenCheckBox.Checked;

            Minimum = SelectedMinimumNumberTextBox.getInt();
            Maximum = SelectedMaximumNumberTextBox.getInt();

            Interharmonics = InterharmonicsCheckBox.Checked;
            // The casts take whatever item is selected in the lists that SetFile filled.
            Resolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;

            Period = (AggregationPeriod)AggregationComboBox.SelectedItem;
            I4 = GetI4Mode();
        }

        // Restores the Visual Studio form elements.
        private void RestoreForm()
        {
            // Runs on Load. ResolutionComboBox and AggregationComboBox can only select items that
            // SetFile added, so SetFile is called before the form is shown.
            OddCheckBox.Checked = Odd;
            EvenCheckBox.Checked = Even;

            SelectedMinimumNumberTextBox.Text = Minimum.ToString();
            SelectedMaximumNumberTextBox.Text = Maximum.ToString();

            InterharmonicsCheckBox.Checked = Interharmonics;
            ResolutionComboBox.SelectedItem = Resolution;

            AggregationComboBox.SelectedItem = Period;
            SetI4Mode(I4);
        }

        /// <summary>
        /// Sets the harmonic range and options from a specified file.
        /// </summary>
        /// <param name="TheFile"></param>
        public void SetFile(FileBase TheFile)
        {
            int NumWaves = TheFile.NumWavesPerRecord();
            int NumSamples = TheFile.GetNumSamplesPerCycle();
            double Interval = TheFile.GetInterval();

            int Min = 0;
            // Integer division: 128 samples per cycle gives a total range of 0 to 64.
            int Max = NumSamples / 2;

            // Defaults are odd orders only, over the full range, with no interharmonics, 1-cycle
            // resolution, no aggregation and the default I4 mode.
            Odd = true;
            Even = false;

            Minimum = Min;
            Maximum = Max;

            Interharmonics = false;
            Resolution = PowerView2.Constants.HarmonicResolution._1Cycle;

            Period = AggregationPeriod.None;
            I4 = I4Mode.Default;

            TotalMinimumButton.Text = Min.ToString();
            TotalMaximumButton.Text = Max.ToString();

            // Interharmonics is offered only when a record holds more than one wave.
            InterharmonicsCheckBox.Enabled = (NumWaves > 1);
            InterharmonicsCheckBox.Visible = InterharmonicsCheckBox.Enabled;

            ResolutionComboBox.Items.Clear();
            ResolutionComboBox.Items.AddRange(HarmonicResolution.Resolutions);
            // Index 0 is selected in each list, but the Resolution and Period properties keep the
            // defaults assigned above until BackupForm runs.
            ResolutionComboBox.SelectedIndex = 0;

            AggregationComboBox.Items.Clear();
            AggregationComboBox.Items.AddRange(AggregationPeriod.GetPeriods(Interval));
            AggregationComboBox.SelectedIndex = 0;

            SetI4ComboBoxEnabled(I4Mode.IsComboBoxEnabled(TheFile, null));
        }

        public double[] GetHarmonics()
        {
            // Get total harmonic range
            int Min = Convert.ToInt32(TotalMinimumButton.Text);
            int Max = Convert.ToInt32(TotalMaximumButton.Text);

            // With Multiple = 1, only whole orders are generated. With interharmonics on, each
            // order is split into Cycles steps.
            int Multiple = 1;

            if (Interharmonics)
            {
                Multiple = Resolution.Cycles;
            }

            // Create range of values
            double[] Range = Enumerable.Range(Min, Max * Multiple + 1)
                .Select(Value => (double)Value / Multiple)
                .ToArray();

            bool IsOdd;
            bool IsEven;

            List<double> Harmonics = new List<double>();

            // Only select values within the users range
            foreach (double Harmonic in Range)
            {
                // Parity comes from the truncated integer part, so 3.5 counts as odd. Outside
                // interharmonic mode, every value is a whole number.
                IsOdd = ((int)Math.Truncate(Harmonic) % 2 != 0);
                IsEven = ((int)Math.Truncate(Harmonic) % 2 == 0);

                // Both bounds are inclusive. Example: Minimum 2, Maximum 9, odd only, no
                // interharmonics gives 3, 5, 7, 9.
                if (Minimum <= Harmonic && Harmonic <= Maximum)
                {
                    // With interharmonics on, the Odd and Even filters are ignored and every value
                    // in the range is kept.
                    if (Interharmonics || (Odd && IsOdd) || (Even && IsEven))
                    {
                        Harmonics.Add(Harmonic);
                    }
                }
            }

            return Harmonics.ToArray();
        }

        public HarmonicResolution GetHarmonicResolution()
        {
            return Resolution;
        }

        public HarmonicMode GetHarmonicMode()
        {
            HarmonicMode Mode = HarmonicMode.Normal;

            // Interharmonics maps to Normal mode. Otherwise, whole-order selection maps to
            // Aggregation.
            if (!Interharmonics)
            {
                Mode = HarmonicMode.Aggregation;
            }

            return Mode;
        }

        #endregion

        #region [ Events ]

        // Event that occurs when loading Harmonics Setup.
        private void PQDIFHarmonicsForm_Load(object sender, EventArgs e)
        {
            RestoreForm();
            // Puts the focus on the group box rather than on a text box when the dialog opens.
            InformationGroupBox.Select();
        }

        // Event that occurs when closing Harmonics Setup.
        private void PQDIFHarmonicsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving the focus makes a number box that is still being edited run its Validating
            // handler, so BackupForm reads the clamped value.
            OKButton.Select();

            if (DialogResult == DialogResult.OK)
            {
                BackupForm();
            }
        }

        // User defined minimum harmnoics cannot be less than Total minimum
        private void SelectedMinimumNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int SelectedMinimum = SelectedMinimumNumberTextBox.getInt();
            int SelectedMaximum = SelectedMaximumNumberTextBox.getInt();
            // Example with a total range of 0 to 64: a minimum of -2 becomes 0, and a minimum of
            // 50 with a maximum of 40 becomes 40.
            int TotalMinimum = Convert.ToInt32(TotalMinimumButton.Text);
            int TotalMaximum = Convert.ToInt32(TotalMaximumButton.Text);

            if (SelectedMinimum < TotalMinimum)
            {
                SelectedMinimum = TotalMinimum;
            }
            // This check runs after the total clamp, so the minimum never ends up above the
            // current selected maximum.
            if (SelectedMinimum > SelectedMaximum)
            {
                SelectedMinimum = SelectedMaximum;
            }

            SelectedMinimumNumberTextBox.Text = SelectedMinimum.ToString();
        }

        // User defined maximum harmnoics cannot be more than Total maximum
        private void SelectedMaximumNumberTextBox_Validating(object sender, CancelEventArgs e)
        {
            int SelectedMinimum = SelectedMinimumNumberTextBox.getInt();
            int SelectedMaximum = SelectedMaximumNumberTextBox.getInt();
            // Example with a total range of 0 to 64: a maximum of 70 becomes 64, and a maximum of
            // 5 with a minimum of 10 becomes 10.
            int TotalMinimum = Convert.ToInt32(TotalMinimumButton.Text);
            int TotalMaximum = Convert.ToInt32(TotalMaximumButton.Text);

            if (SelectedMaximum > TotalMaximum)
            {
                SelectedMaximum = TotalMaximum;
            }
            if (SelectedMaximum < SelectedMinimum)
            {
                SelectedMaximum = SelectedMinimum;
            }

            SelectedMaximumNumberTextBox.Text = SelectedMaximum.ToString();
        }

        // Selects Total Minimum For Selected Minimum.
        private void TotalMinimumButton_Click(object sender, EventArgs e)
        {
            // Copies the total bound into the selected box. The Validating handler still clamps it
            // when that box loses focus.
            SelectedMinimumNumberTextBox.Text = TotalMinimumButton.Text;
        }

        // Selects Total Maximum For Selected Maximum.
        private void TotalMaximumButton_Click(object sender, EventArgs e)
        {
            SelectedMaximumNumberTextBox.Text = TotalMaximumButton.Text;
        }

        // Changes form when Interharmonics is checked.
        private void InterharmonicsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The Resolution and Aggregation controls share the same position in the designer, so
            // this toggle shows exactly one of the two rows. Odd and Even are hidden while
            // interharmonics is on, because GetHarmonics ignores them then.
            OddCheckBox.Enabled = !InterharmonicsCheckBox.Checked;
            OddCheckBox.Visible = OddCheckBox.Enabled;
            EvenCheckBox.Enabled = !InterharmonicsCheckBox.Checked;
            EvenCheckBox.Visible = EvenCheckBox.Enabled;

            ResolutionLabel.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionLabel.Visible = ResolutionLabel.Enabled;
            ResolutionComboBox.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionComboBox.Visible = ResolutionComboBox.Enabled;

            AggregationLabel.Enabled = !InterharmonicsCheckBox.Checked;
            AggregationLabel.Visible = AggregationLabel.Enabled;
            AggregationComboBox.Enabled = !InterharmonicsCheckBox.Checked;
            AggregationComboBox.Visible = AggregationComboBox.Enabled;
        }

        #endregion

        #region [ Buttons ]

        // Ok Button.
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog, and FormClosing then sees OK and backs
            // up the controls. The Cancel button closes with the Cancel result instead.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region [ Visual Studio Generated Code ]

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            InformationGroupBox = new GroupBox();
            I4Label = new Label();
            AggregationComboBox = new ComboBox();
            AggregationLabel = new Label();
            ResolutionComboBox = new ComboBox();
            ResolutionLabel = new Label();
            InterharmonicsCheckBox = new CheckBox();
            TotalToLabel = new Label();
            SelectedToLabel = new Label();
            TotalMaximumButton = new Button();
            TotalMinimumButton = new Button();
            SelectedMaximumNumberTextBox = new NumberTextBox();
            SelectedMinimumNumberTextBox = new NumberTextBox();
            OddCheckBox = new CheckBox();
            EvenCheckBox = new CheckBox();
            OKButton = new Button();
            QuitButton = new Button();
            this.I4ComboBox = new System.Windows.Forms.ComboBox();
            InformationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // InformationGroupBox
            // 
            InformationGroupBox.Controls.Add(this.I4ComboBox);
            InformationGroupBox.Controls.Add(this.I4Label);
            InformationGroupBox.Controls.Add(this.AggregationComboBox);
            InformationGroupBox.Controls.Add(this.AggregationLabel);
            InformationGroupBox.Controls.Add(this.ResolutionComboBox);
            InformationGroupBox.Controls.Add(this.ResolutionLabel);
            InformationGroupBox.Controls.Add(this.InterharmonicsCheckBox);
            InformationGroupBox.Controls.Add(TotalToLabel);
            InformationGroupBox.Controls.Add(SelectedToLabel);
            InformationGroupBox.Controls.Add(TotalMaximumButton);
            InformationGroupBox.Controls.Add(TotalMinimumButton);
            InformationGroupBox.Controls.Add(SelectedMaximumNumberTextBox);
            InformationGroupBox.Controls.Add(SelectedMinimumNumberTextBox);
            InformationGroupBox.Controls.Add(OddCheckBox);
            InformationGroupBox.Controls.Add(EvenCheckBox);
            InformationGroupBox.Location = new Point(12, 12);
            InformationGroupBox.Name = "InformationGroupBox";
            InformationGroupBox.Size = new Size(270, 260);
            InformationGroupBox.TabIndex = 0;
            InformationGroupBox.TabStop = false;
            InformationGroupBox.Text = "Information";
            // 
            // I4Label
            // 
            this.I4Label.AutoSize = true;
            this.I4Label.Location = new System.Drawing.Point(68, 220);
            this.I4Label.Name = "I4Label";
            this.I4Label.Size = new System.Drawing.Size(19, 13);
            this.I4Label.TabIndex = 13;
            this.I4Label.Text = "I4:";
            // 
            // AggregationComboBox
            // 
            this.AggregationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AggregationComboBox.FormattingEnabled = true;
            this.AggregationComboBox.Location = new System.Drawing.Point(93, 187);
            this.AggregationComboBox.Name = "AggregationComboBox";
            this.AggregationComboBox.Size = new System.Drawing.Size(121, 21);
            this.AggregationComboBox.TabIndex = 12;
            // 
            // AggregationLabel
            // 
            this.AggregationLabel.AutoSize = true;
            this.AggregationLabel.Location = new System.Drawing.Point(20, 190);
            this.AggregationLabel.Name = "AggregationLabel";
            this.AggregationLabel.Size = new System.Drawing.Size(67, 13);
            this.AggregationLabel.TabIndex = 11;
            this.AggregationLabel.Text = "Aggregation:";
            // 
            // ResolutionComboBox
            // 
            this.ResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResolutionComboBox.FormattingEnabled = true;
            this.ResolutionComboBox.Location = new System.Drawing.Point(93, 187);
            this.ResolutionComboBox.Name = "ResolutionComboBox";
            this.ResolutionComboBox.Size = new System.Drawing.Size(121, 21);
            this.ResolutionComboBox.TabIndex = 10;
            // 
            // ResolutionLabel
            // 
            this.ResolutionLabel.AutoSize = true;
            this.ResolutionLabel.Location = new System.Drawing.Point(20, 190);
            this.ResolutionLabel.Name = "ResolutionLabel";
            this.ResolutionLabel.Size = new System.Drawing.Size(60, 13);
            this.ResolutionLabel.TabIndex = 9;
            this.ResolutionLabel.Text = "Resolution:";
            // 
            // InterharmonicsCheckBox
            // 
            this.InterharmonicsCheckBox.AutoSize = true;
            this.InterharmonicsCheckBox.Location = new System.Drawing.Point(23, 155);
            this.InterharmonicsCheckBox.Name = "InterharmonicsCheckBox";
            this.InterharmonicsCheckBox.Size = new System.Drawing.Size(95, 17);
            this.InterharmonicsCheckBox.TabIndex = 8;
            this.InterharmonicsCheckBox.Text = "Interharmonics";
            this.InterharmonicsCheckBox.UseVisualStyleBackColor = true;
            this.InterharmonicsCheckBox.CheckedChanged += new System.EventHandler(this.InterharmonicsCheckBox_CheckedChanged);
            // 
            // TotalToLabel
            // 
            this.TotalToLabel.AutoSize = true;
            this.TotalToLabel.Location = new System.Drawing.Point(79, 118);
            this.TotalToLabel.Name = "TotalToLabel";
            this.TotalToLabel.Size = new System.Drawing.Size(16, 13);
            this.TotalToLabel.TabIndex = 6;
            this.TotalToLabel.Text = "to";
            // 
            // SelectedToLabel
            // 
            this.SelectedToLabel.AutoSize = true;
            this.SelectedToLabel.Location = new System.Drawing.Point(79, 90);
            this.SelectedToLabel.Name = "SelectedToLabel";
            this.SelectedToLabel.Size = new System.Drawing.Size(16, 13);
            this.SelectedToLabel.TabIndex = 3;
            this.SelectedToLabel.Text = "to";
            // 
            // TotalMaximumButton
            // 
            this.TotalMaximumButton.Location = new System.Drawing.Point(101, 113);
            this.TotalMaximumButton.Name = "TotalMaximumButton";
            this.TotalMaximumButton.Size = new System.Drawing.Size(50, 23);
            this.TotalMaximumButton.TabIndex = 7;
            this.TotalMaximumButton.UseVisualStyleBackColor = true;
            this.TotalMaximumButton.Click += new System.EventHandler(this.TotalMaximumButton_Click);
            // 
            // TotalMinimumButton
            // 
            this.TotalMinimumButton.Location = new System.Drawing.Point(23, 113);
            this.TotalMinimumButton.Name = "TotalMinimumButton";
            this.TotalMinimumButton.Size = new System.Drawing.Size(50, 23);
            this.TotalMinimumButton.TabIndex = 5;
            this.TotalMinimumButton.UseVisualStyleBackColor = true;
            this.TotalMinimumButton.Click += new System.EventHandler(this.TotalMinimumButton_Click);
            // 
            // SelectedMaximumNumberTextBox
            // 
            this.SelectedMaximumNumberTextBox.Location = new System.Drawing.Point(101, 87);
            this.SelectedMaximumNumberTextBox.Name = "SelectedMaximumNumberTextBox";
            this.SelectedMaximumNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.SelectedMaximumNumberTextBox.TabIndex = 4;
            this.SelectedMaximumNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedMaximumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedMaximumNumberTextBox_Validating);
            // 
            // SelectedMinimumNumberTextBox
            // 
            this.SelectedMinimumNumberTextBox.Location = new System.Drawing.Point(23, 87);
            this.SelectedMinimumNumberTextBox.Name = "SelectedMinimumNumberTextBox";
            this.SelectedMinimumNumberTextBox.Size = new System.Drawing.Size(50, 20);
            this.SelectedMinimumNumberTextBox.TabIndex = 2;
            this.SelectedMinimumNumberTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectedMinimumNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.SelectedMinimumNumberTextBox_Validating);
            // 
            // OddCheckBox
            // 
            this.OddCheckBox.AutoSize = true;
            this.OddCheckBox.Location = new System.Drawing.Point(23, 29);
            this.OddCheckBox.Name = "OddCheckBox";
            this.OddCheckBox.Size = new System.Drawing.Size(46, 17);
            this.OddCheckBox.TabIndex = 0;
            this.OddCheckBox.Text = "Odd";
            this.OddCheckBox.UseVisualStyleBackColor = true;
            // 
            // EvenCheckBox
            // 
            this.EvenCheckBox.AutoSize = true;
            this.EvenCheckBox.Location = new System.Drawing.Point(23, 52);
            this.EvenCheckBox.Name = "EvenCheckBox";
            this.EvenCheckBox.Size = new System.Drawing.Size(51, 17);
            this.EvenCheckBox.TabIndex = 1;
            this.EvenCheckBox.Text = "Even";
            this.EvenCheckBox.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(126, 285);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(207, 285);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // I4ComboBox
            // 
            this.I4ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.I4ComboBox.FormattingEnabled = true;
            this.I4ComboBox.Location = new System.Drawing.Point(93, 217);
            this.I4ComboBox.Name = "I4ComboBox";
            this.I4ComboBox.Size = new System.Drawing.Size(121, 21);
            this.I4ComboBox.TabIndex = 14;
            // 
            // PQDHarmonicsForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(295, 320);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(InformationGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PQDHarmonicsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harmonics Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PQDIFHarmonicsForm_FormClosing);
            this.Load += new System.EventHandler(this.PQDIFHarmonicsForm_Load);
            InformationGroupBox.ResumeLayout(false);
            InformationGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
