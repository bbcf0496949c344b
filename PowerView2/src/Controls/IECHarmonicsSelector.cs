/*
 * A WinForms user control for picking four harmonic values and a channel mode. Rows A to D each
 * pair a check box with a drop-down. The mode is either one channel with a number from 1 to 3, or
 * all channels. SetFile must be called first: it fills the four drop-downs from the file's IEC
 * flag settings and resets the radio buttons. In all-channels mode a change in any drop-down is
 * copied to the other three, and rows past the channel count are unchecked and disabled. Selected
 * reads or restores the whole state as one State snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Files.IEC;
using PowerView2.Files.FileHelpers;

namespace PowerView2.Controls
{
    public class IECHarmonicsSelector : UserControl
    {
        FileBase File;
        /// <summary>
        /// Channel count from the last SetFile call; it decides which rows stay usable in all mode
        /// and which number buttons are enabled.
        /// </summary>
        int Channels;
        /// <summary>
        /// True while SetOtherSelected is copying, so the SelectedIndexChanged events raised by
        /// those copies return at once instead of recursing.
        /// </summary>
        bool Inhibit;

        #region results
        public class Selection
        {
            public bool Enabled { get; private set; }
            public IECHarmonicValue Value { get; private set; }
            
            public Selection(bool TheEnabled, IECHarmonicValue TheValue)
            {
                Enabled = TheEnabled;
                Value = TheValue;
            }
        }

        /// <summary>
        /// Snapshot used by Selected: Selections holds rows A to D in that order, and Number is 1
        /// to 3, or 0 when no number button is checked.
        /// </summary>
        public class State
        {
            public Selection[] Selections { get; private set; }
            public ChannelMode Mode { get; private set; }
            public int Number { get; private set; }

            public State(Selection[] TheSelections, ChannelMode TheMode, int TheNumber)
            {
                Selections = TheSelections;
                Mode = TheMode;
                Number = TheNumber;
            }
        }

        public enum ChannelMode
        {
            None,
            One,
            All
        }
        #endregion

        public string Title
        {
            get
            {
                return HarmonicsGroupBox.Text;
            }
            set
            {
                HarmonicsGroupBox.Text = value;
            }
        }

        #region Get set
        public State Selected
        {
            get
            {
                // These defaults remain when no radio in a group is checked, as before SetFile
                // runs.
                ChannelMode theChannelMode = ChannelMode.None;
                int theNumber = 0;

                Selection[] theSelections = new Selection[]
                {
                    new Selection(ACheckBox.Checked, (IECHarmonicValue)AComboBox.SelectedItem),
                    new Selection(BCheckBox.Checked, (IECHarmonicValue)BComboBox.SelectedItem),
                    new Selection(CCheckBox.Checked, (IECHarmonicValue)CComboBox.SelectedItem),
                    new Selection(DCheckBox.Checked, (IECHarmonicValue)DComboBox.SelectedItem)
                };

                if (OneRadioButton.Checked)
                    theChannelMode = ChannelMode.One;
                if (AllRadioButton.Checked)
                    theChannelMode = ChannelMode.All;

                if (_1RadioButton.Checked)
                    theNumber = 1;
                if (_2RadioButton.Checked)
                    theNumber = 2;
                if (_3RadioButton.Checked)
                    theNumber = 3;

                return new State(theSelections, theChannelMode, theNumber);
            }

            set
            {
                // Needs at least four selections; a shorter array throws IndexOutOfRangeException.
                Selection selectionA = value.Selections[0];
                Selection selectionB = value.Selections[1];
                Selection selectionC = value.Selections[2];
                Selection selectionD = value.Selections[3];

                // Mode None, or a Number outside 1 to 3, leaves the matching radio buttons as they
                // are.
                switch (value.Mode)
                {
                    case ChannelMode.One:
                        OneRadioButton.Checked = true;
                        break;

                    case ChannelMode.All:
                        AllRadioButton.Checked = true;
                        break;
                }

                if (value.Number == 1)
                    _1RadioButton.Checked = true;

                if (value.Number == 2)
                    _2RadioButton.Checked = true;

                if (value.Number == 3)
                    _3RadioButton.Checked = true;

                ACheckBox.Checked = selectionA.Enabled;
                BCheckBox.Checked = selectionB.Enabled;
                CCheckBox.Checked = selectionC.Enabled;
                DCheckBox.Checked = selectionD.Enabled;

                // In all mode each assignment that changes a drop-down is copied to the other
                // three, so after these four lines every row holds the same value.
                AComboBox.SelectedItem = selectionA.Value;
                BComboBox.SelectedItem = selectionB.Value;
                CComboBox.SelectedItem = selectionC.Value;
                DComboBox.SelectedItem = selectionD.Value;
            }
        }
        #endregion

        public IECHarmonicsSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every drop-down gets the same array. An empty array makes the SelectedIndex assignment
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        void Populate(IECHarmonicValue[] TheValues)
        {
            AComboBox.Items.Clear();
            BComboBox.Items.Clear();
            CComboBox.Items.Clear();
            DComboBox.Items.Clear();

            AComboBox.Items.AddRange(TheValues);
            BComboBox.Items.AddRange(TheValues);
            CComboBox.Items.AddRange(TheValues);
            DComboBox.Items.AddRange(TheValues);

            AComboBox.SelectedIndex = 0;

            // In all mode, selecting A already copies its item to B, C and D through
            // SetOtherSelected, so only one-channel mode sets them directly.
            if (OneRadioButton.Checked)
            {
                BComboBox.SelectedIndex = 0;
                CComboBox.SelectedIndex = 0;
                DComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In all mode, rows at or past the channel count are unchecked and disabled, and D is
        /// always disabled. With Channels = 2, C and D are disabled while A and B keep their state.
        /// Other modes re-enable every row but do not re-check it.
        /// </summary>
        void SetSelectionsEnabled()
        {
            if (AllRadioButton.Checked)
            {
                if (Channels < 1)
                {
                    ACheckBox.Checked = false;
                    ACheckBox.Enabled = false;
                    AComboBox.Enabled = false;
                }

                if (Channels < 2)
                {
                    BCheckBox.Checked = false;
                    BCheckBox.Enabled = false;
                    BComboBox.Enabled = false;
                }

                if (Channels < 3)
                {
                    CCheckBox.Checked = false;
                    CCheckBox.Enabled = false;
                    CComboBox.Enabled = false;
                }

                DCheckBox.Checked = false;
                DCheckBox.Enabled = false;
                DComboBox.Enabled = false;
            }
            else
            {
                ACheckBox.Enabled = true;
                AComboBox.Enabled = true;

                BCheckBox.Enabled = true;
                BComboBox.Enabled = true;

                CCheckBox.Enabled = true;
                CComboBox.Enabled = true;

                DCheckBox.Enabled = true;
                DComboBox.Enabled = true;
            }
        }

        /// <summary>
        /// Runs only in all mode, and ends by clearing Inhibit so later user changes are copied
        /// again.
        /// </summary>
        void SetOtherSelected(ComboBox TheComboBox)
        {
            ComboBox[] theControls = new ComboBox[]
            {   
                AComboBox,
                BComboBox,
                CComboBox,
                DComboBox
            };

            if (!Inhibit && AllRadioButton.Checked)
            {
                Inhibit = true;

                foreach (ComboBox item in theControls)
                {
                    if (item != TheComboBox)
                        item.SelectedItem = TheComboBox.SelectedItem;
                }

                Inhibit = false;
            }
        }
        #region Set file
        public void SetFile(FileBase TheFile, int TheChannels)
        {
            // The values are read before File and Channels are stored, so if this call throws, the
            // earlier file and channel count stay in place.
            IECHarmonicValue[] theHarmonics = IECHarmonicsHelper.GetHarmonicValues(TheFile.IECStorage.Get_IEC_FlagSettings());

            File = TheFile;
            Channels = TheChannels;

            ACheckBox.Checked = true;
            BCheckBox.Checked = true;
            CCheckBox.Checked = true;
            DCheckBox.Checked = true;

            // The two radios share OneAllPanel, so checking One unchecks All and re-enables every
            // row. Checking All next re-runs the all-mode handler with the new channel count, even
            // if All was already checked. It also means Populate runs in all mode.
            OneRadioButton.Checked = true;
            AllRadioButton.Checked = true;

            Populate(theHarmonics);

            // Ends with channel number 1 checked, which clears 2 and 3 in NumberPanel.
            _1RadioButton.Checked = false;
            _1RadioButton.Checked = true;

            // With Channels = 2 only the "3" button is disabled; "1" stays checked even when
            // Channels is 0.
            _1RadioButton.Enabled = Channels >= 1;
            _2RadioButton.Enabled = Channels >= 2;
            _3RadioButton.Enabled = Channels >= 3;
        }
        #endregion

        #region event handlers
        private void AComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOtherSelected(AComboBox);
        }

        private void BComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOtherSelected(BComboBox);
        }

        private void CComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOtherSelected(CComboBox);
        }

        private void DComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOtherSelected(DComboBox);
        }

        private void OneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The number buttons are greyed out outside one-channel mode, but Selected still
            // reports whichever one is checked.
            NumberPanel.Enabled = OneRadioButton.Checked;
        }

        private void AllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling is settled first, then A's item is copied to the other rows, so entering
            // all mode starts with every row equal.
            SetSelectionsEnabled();

            if (AllRadioButton.Checked)
                SetOtherSelected(AComboBox);
        }
        #endregion

        #region Designer
        private IContainer components = null;

        private GroupBox HarmonicsGroupBox;
        private Panel NumberPanel;
        private RadioButton _1RadioButton;
        private RadioButton _2RadioButton;
        private RadioButton _3RadioButton;
        private Panel OneAllPanel;
        private RadioButton OneRadioButton;
        private RadioButton AllRadioButton;
        private ComboBox AComboBox;
        private ComboBox CComboBox;
        private ComboBox BComboBox;
        private ComboBox DComboBox;
        private CheckBox DCheckBox;
        private CheckBox CCheckBox;
        private CheckBox BCheckBox;
        private CheckBox ACheckBox;

        /// <summary>
        /// Disposes the component container only on an explicit dispose; the base call disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the radio and drop-down handlers. The check boxes have no
        /// handlers, so toggling one only changes what Selected reports.
        /// </summary>
        private void InitializeComponent()
        {
            this.HarmonicsGroupBox = new GroupBox();
            this.NumberPanel = new Panel();
            this._1RadioButton = new RadioButton();
            this._2RadioButton = new RadioButton();
            this._3RadioButton = new RadioButton();
            this.OneAllPanel = new Panel();
            this.OneRadioButton = new RadioButton();
            this.AllRadioButton = new RadioButton();
            this.AComboBox = new ComboBox();
            this.CComboBox = new ComboBox();
            this.BComboBox = new ComboBox();
            this.DComboBox = new ComboBox();
            this.DCheckBox = new CheckBox();
            this.CCheckBox = new CheckBox();
            this.BCheckBox = new CheckBox();
            this.ACheckBox = new CheckBox();
            this.HarmonicsGroupBox.SuspendLayout();
            this.NumberPanel.SuspendLayout();
            this.OneAllPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.NumberPanel);
            this.HarmonicsGroupBox.Controls.Add(this.OneAllPanel);
            this.HarmonicsGroupBox.Controls.Add(this.AComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.CComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.BComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.CCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.BCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.ACheckBox);
            this.HarmonicsGroupBox.Location = new Point(0, 0);
            this.HarmonicsGroupBox.Margin = new Padding(0);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new Size(240, 215);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Harmonics";
            // 
            // NumberPanel
            // 
            this.NumberPanel.AutoSize = true;
            this.NumberPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.NumberPanel.Controls.Add(this._1RadioButton);
            this.NumberPanel.Controls.Add(this._2RadioButton);
            this.NumberPanel.Controls.Add(this._3RadioButton);
            this.NumberPanel.Location = new Point(127, 132);
            this.NumberPanel.Name = "NumberPanel";
            this.NumberPanel.Size = new Size(69, 36);
            this.NumberPanel.TabIndex = 9;
            // 
            // _1RadioButton
            // 
            this._1RadioButton.AutoSize = true;
            this._1RadioButton.CheckAlign = ContentAlignment.BottomCenter;
            this._1RadioButton.Location = new Point(3, 3);
            this._1RadioButton.Name = "_1RadioButton";
            this._1RadioButton.Size = new Size(17, 30);
            this._1RadioButton.TabIndex = 0;
            this._1RadioButton.TabStop = true;
            this._1RadioButton.Tag = "";
            this._1RadioButton.Text = "1";
            this._1RadioButton.UseVisualStyleBackColor = true;
            // 
            // _2RadioButton
            // 
            this._2RadioButton.AutoSize = true;
            this._2RadioButton.CheckAlign = ContentAlignment.BottomCenter;
            this._2RadioButton.Location = new Point(26, 3);
            this._2RadioButton.Name = "_2RadioButton";
            this._2RadioButton.Size = new Size(17, 30);
            this._2RadioButton.TabIndex = 1;
            this._2RadioButton.TabStop = true;
            this._2RadioButton.Tag = "";
            this._2RadioButton.Text = "2";
            this._2RadioButton.UseVisualStyleBackColor = true;
            // 
            // _3RadioButton
            // 
            this._3RadioButton.AutoSize = true;
            this._3RadioButton.CheckAlign = ContentAlignment.BottomCenter;
            this._3RadioButton.Location = new Point(49, 3);
            this._3RadioButton.Name = "_3RadioButton";
            this._3RadioButton.Size = new Size(17, 30);
            this._3RadioButton.TabIndex = 2;
            this._3RadioButton.TabStop = true;
            this._3RadioButton.Tag = "";
            this._3RadioButton.Text = "3";
            this._3RadioButton.UseVisualStyleBackColor = true;
            // 
            // OneAllPanel
            // 
            this.OneAllPanel.AutoSize = true;
            this.OneAllPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.OneAllPanel.Controls.Add(this.OneRadioButton);
            this.OneAllPanel.Controls.Add(this.AllRadioButton);
            this.OneAllPanel.Location = new Point(20, 147);
            this.OneAllPanel.Name = "OneAllPanel";
            this.OneAllPanel.Size = new Size(93, 46);
            this.OneAllPanel.TabIndex = 8;
            // 
            // OneRadioButton
            // 
            this.OneRadioButton.AutoSize = true;
            this.OneRadioButton.Location = new Point(3, 3);
            this.OneRadioButton.Name = "OneRadioButton";
            this.OneRadioButton.Size = new Size(87, 17);
            this.OneRadioButton.TabIndex = 0;
            this.OneRadioButton.TabStop = true;
            this.OneRadioButton.Text = "One Channel";
            this.OneRadioButton.UseVisualStyleBackColor = true;
            this.OneRadioButton.CheckedChanged += new EventHandler(this.OneRadioButton_CheckedChanged);
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.AutoSize = true;
            this.AllRadioButton.Location = new Point(3, 26);
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.Size = new Size(83, 17);
            this.AllRadioButton.TabIndex = 1;
            this.AllRadioButton.TabStop = true;
            this.AllRadioButton.Text = "All Channels";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            this.AllRadioButton.CheckedChanged += new EventHandler(this.AllRadioButton_CheckedChanged);
            // 
            // AComboBox
            // 
            this.AComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AComboBox.FormattingEnabled = true;
            this.AComboBox.Location = new Point(44, 27);
            this.AComboBox.Name = "AComboBox";
            this.AComboBox.Size = new Size(75, 21);
            this.AComboBox.TabIndex = 1;
            this.AComboBox.SelectedIndexChanged += new EventHandler(this.AComboBox_SelectedIndexChanged);
            // 
            // CComboBox
            // 
            this.CComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CComboBox.FormattingEnabled = true;
            this.CComboBox.Location = new Point(44, 81);
            this.CComboBox.Name = "CComboBox";
            this.CComboBox.Size = new Size(75, 21);
            this.CComboBox.TabIndex = 5;
            this.CComboBox.SelectedIndexChanged += new EventHandler(this.CComboBox_SelectedIndexChanged);
            // 
            // BComboBox
            // 
            this.BComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BComboBox.FormattingEnabled = true;
            this.BComboBox.Location = new Point(44, 54);
            this.BComboBox.Name = "BComboBox";
            this.BComboBox.Size = new Size(75, 21);
            this.BComboBox.TabIndex = 3;
            this.BComboBox.SelectedIndexChanged += new EventHandler(this.BComboBox_SelectedIndexChanged);
            // 
            // DComboBox
            // 
            this.DComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DComboBox.FormattingEnabled = true;
            this.DComboBox.Location = new Point(44, 108);
            this.DComboBox.Name = "DComboBox";
            this.DComboBox.Size = new Size(75, 21);
            this.DComboBox.TabIndex = 7;
            this.DComboBox.SelectedIndexChanged += new EventHandler(this.DComboBox_SelectedIndexChanged);
            // 
            // DCheckBox
            // 
            this.DCheckBox.AutoSize = true;
            this.DCheckBox.Location = new Point(23, 111);
            this.DCheckBox.Name = "DCheckBox";
            this.DCheckBox.Size = new Size(15, 14);
            this.DCheckBox.TabIndex = 6;
            this.DCheckBox.UseVisualStyleBackColor = true;
            // 
            // CCheckBox
            // 
            this.CCheckBox.AutoSize = true;
            this.CCheckBox.Location = new Point(23, 84);
            this.CCheckBox.Name = "CCheckBox";
            this.CCheckBox.Size = new Size(15, 14);
            this.CCheckBox.TabIndex = 4;
            this.CCheckBox.UseVisualStyleBackColor = true;
            // 
            // BCheckBox
            // 
            this.BCheckBox.AutoSize = true;
            this.BCheckBox.Location = new Point(23, 57);
            this.BCheckBox.Name = "BCheckBox";
            this.BCheckBox.Size = new Size(15, 14);
            this.BCheckBox.TabIndex = 2;
            this.BCheckBox.UseVisualStyleBackColor = true;
            // 
            // ACheckBox
            // 
            this.ACheckBox.AutoSize = true;
            this.ACheckBox.Location = new Point(23, 30);
            this.ACheckBox.Name = "ACheckBox";
            this.ACheckBox.Size = new Size(15, 14);
            this.ACheckBox.TabIndex = 0;
            this.ACheckBox.UseVisualStyleBackColor = true;
            // 
            // IECHarmonicsSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.HarmonicsGroupBox);
            this.Name = "IECHarmonicsSelector";
            this.Size = new Size(240, 215);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.NumberPanel.ResumeLayout(false);
            this.NumberPanel.PerformLayout();
            this.OneAllPanel.ResumeLayout(false);
            this.OneAllPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
