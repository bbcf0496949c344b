using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PowerView2.Files;
using PowerView2.Files.FileHelpers;
using PowerView2.Files.IEC;

namespace PowerView2.Controls
{
    /// <summary>
    /// Displays controls used to select the IEC 61000-4-7 interharmonics that are to be plotted.
    /// </summary>
    public partial class IECInterharmonicsSelector : UserControl
    {

        /// <summary>
        /// Retained only as assigned by SetFile; no other shown member reads it.
        /// </summary>
        private FileBase File;

        /// <summary>
        /// Channel count from SetFile; in all-channel mode it decides how many of the A, B and C
        /// rows stay enabled, and it also gates the 1, 2 and 3 number buttons.
        /// </summary>
        private int Channels;

        /// <summary>
        /// Re-entrancy guard for SetOtherSelected. Setting one combo box raises
        /// SelectedIndexChanged on the others, which would call back into SetOtherSelected without
        /// this flag.
        /// </summary>
        private bool Inhibit;


        /// <summary>
        /// Gets or sets the text that appears in the group box title.
        /// </summary>
        public string Title
        {
            get
            {
                return InterharmonicsGroupBox.Text;
            }

            set
            {
                InterharmonicsGroupBox.Text = value;
            }
        }


        /// <summary>
        /// Gets or sets the positions and values of the check boxes and combo boxes in this control.
        /// </summary>
        public State Selected
        {
            // Reads the live control state. Mode stays None and Number stays 0 when none of the
            // matching radio buttons is checked.
            get
            {
                ChannelMode tMode;
                int tNumber;
                Selection[] tSelections;

                tMode = ChannelMode.None;
                tNumber = 0;

                // Always four entries in A, B, C, D order; the setter reads them back by index 0
                // to 3.
                tSelections = new Selection[4]
                {
                    new Selection(ACheckBox.Checked, (IECInterharmonicValue)AComboBox.SelectedItem),
                    new Selection(BCheckBox.Checked, (IECInterharmonicValue)BComboBox.SelectedItem),
                    new Selection(CCheckBox.Checked, (IECInterharmonicValue)CComboBox.SelectedItem),
                    new Selection(DCheckBox.Checked, (IECInterharmonicValue)DComboBox.SelectedItem)
                };

                if (OneRadioButton.Checked)
                {
                    tMode = ChannelMode.One;
                }

                if (AllRadioButton.Checked)
                {
                    tMode = ChannelMode.All;
                }

                if (_1RadioButton.Checked)
                {
                    tNumber = 1;
                }

                if (_2RadioButton.Checked)
                {
                    tNumber = 2;
                }

                if (_3RadioButton.Checked)
                {
                    tNumber = 3;
                }

                return new State(tSelections, tMode, tNumber);
            }

            // Expects value.Selections to hold at least four entries. A Mode of None or a Number
            // outside 1 to 3 leaves the current radio buttons unchanged.
            set
            {
                Selection ASelection;
                Selection BSelection;
                Selection CSelection;
                Selection DSelection;

                ASelection = value.Selections[0];
                BSelection = value.Selections[1];
                CSelection = value.Selections[2];
                DSelection = value.Selections[3];

                // Mode is applied before the combo boxes. In all-channel mode each SelectedItem
                // assignment below is copied to every other box, so after the setter all four show
                // the D value.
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
                {
                    _1RadioButton.Checked = true;
                }

                if (value.Number == 2)
                {
                    _2RadioButton.Checked = true;
                }

                if (value.Number == 3)
                {
                    _3RadioButton.Checked = true;
                }

                // Check boxes are set after the mode. In all-channel mode SetSelectionsEnabled has
                // already cleared some of them, and these assignments can check them again.
                ACheckBox.Checked = ASelection.Enabled;
                BCheckBox.Checked = BSelection.Enabled;
                CCheckBox.Checked = CSelection.Enabled;
                DCheckBox.Checked = DSelection.Enabled;

                AComboBox.SelectedItem = ASelection.Value;
                BComboBox.SelectedItem = BSelection.Value;
                CComboBox.SelectedItem = CSelection.Value;
                DComboBox.SelectedItem = DSelection.Value;
            }
        }


        /// <summary>
        /// Constructs a new instance of the PowerView2.Controls.IECInterharmonicsSelector class.
        /// </summary>
        public IECInterharmonicsSelector()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Replaces every combo box list with the same values. Index 0 must exist, so an empty
        /// TheValues array makes the SelectedIndex assignment throw.
        /// </summary>
        private void Populate(IECInterharmonicValue[] TheValues)
        {
            AComboBox.Items.Clear();
            BComboBox.Items.Clear();
            CComboBox.Items.Clear();
            DComboBox.Items.Clear();

            AComboBox.Items.AddRange(TheValues);
            BComboBox.Items.AddRange(TheValues);
            CComboBox.Items.AddRange(TheValues);
            DComboBox.Items.AddRange(TheValues);

            // In all-channel mode, selecting A alone is enough, because SetOtherSelected copies
            // the selection to B, C and D.
            AComboBox.SelectedIndex = 0;

            if (OneRadioButton.Checked)
            {
                BComboBox.SelectedIndex = 0;
                CComboBox.SelectedIndex = 0;
                DComboBox.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// All-channel mode keeps one row per available channel among A to C and always turns off
        /// D. With Channels = 2, only the C and D rows are cleared and disabled. One-channel mode
        /// enables all four rows.
        /// </summary>
        private void SetSelectionsEnabled()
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

                // D is never available in all-channel mode, whatever the channel count.
                DCheckBox.Checked = false;
                DCheckBox.Enabled = false;
                DComboBox.Enabled = false;
            }
            else
            {
                // Switching back to one-channel mode enables the rows again but leaves their check
                // boxes as they were.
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
        /// In all-channel mode, copies TheComboBox's selection to the other three boxes so every
        /// row shows the same interharmonic.
        /// </summary>
        private void SetOtherSelected(ComboBox TheComboBox)
        {
            ComboBox[] tComboBoxArray;

            tComboBoxArray = new ComboBox[]
            {
                AComboBox,
                BComboBox,
                CComboBox,
                DComboBox
            };

            if (!Inhibit && AllRadioButton.Checked)
            {
                // Set before the loop, because each assignment below raises SelectedIndexChanged,
                // and those handlers call back into this method.
                Inhibit = true;

                foreach (ComboBox tComboBox in tComboBoxArray)
                {
                    if (tComboBox != TheComboBox)
                    {
                        tComboBox.SelectedItem = TheComboBox.SelectedItem;
                    }
                }

                Inhibit = false;
            }
        }


        /// <summary>
        /// Fills the combo boxes and sets the check boxes to the specified file.
        /// </summary>
        public void SetFile(FileBase TheFile, int TheChannels)
        {
            // Resets the control for a newly loaded file: all rows checked, all-channel mode,
            // first value selected, channel 1 chosen. Only the number buttons the file has
            // channels for are enabled.
            IECInterharmonicValue[] tInterharmonicValues;

            tInterharmonicValues = IECHarmonicsHelper.GetInterharmonicValues(TheFile.IECStorage.Get_IEC_FlagSettings());

            // Channels must be stored before the radio changes below, because
            // AllRadioButton_CheckedChanged reads it through SetSelectionsEnabled.
            File = TheFile;
            Channels = TheChannels;

            // Checking all rows first lets SetSelectionsEnabled, triggered by the radio change
            // below, uncheck only the rows with no channel.
            ACheckBox.Checked = true;
            BCheckBox.Checked = true;
            CCheckBox.Checked = true;
            DCheckBox.Checked = true;

            // Checking One and then All makes AllRadioButton raise CheckedChanged even when it was
            // already checked, so the enable rules and the combo syncing run again for the new
            // channel count.
            OneRadioButton.Checked = true;
            AllRadioButton.Checked = true;

            // Runs after all-channel mode is set, so only A is selected directly and the sync
            // copies it to the others.
            Populate(tInterharmonicValues);

            _1RadioButton.Checked = false;
            _1RadioButton.Checked = true; // Ensures OnCheckedChanged event is raised.

            // With Channels = 0 all three are disabled, though _1RadioButton is still left
            // checked.
            _1RadioButton.Enabled = (Channels >= 1);
            _2RadioButton.Enabled = (Channels >= 2);
            _3RadioButton.Enabled = (Channels >= 3);
        }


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


        /// <summary>
        /// The channel-number buttons apply only in one-channel mode.
        /// </summary>
        private void OneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            NumberPanel.Enabled = OneRadioButton.Checked;
        }


        private void AllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetSelectionsEnabled();

            // Entering all-channel mode adopts A's current value on every row.
            if (AllRadioButton.Checked)
            {
                SetOtherSelected(AComboBox);
            }
        }


        /// <summary>
        /// Encapsulates the positions and values of the check boxes and combo boxes of a PowerView2.Controls.IECInterharmonicsSelector.
        /// </summary>
        public class State
        {
            /// <summary>
            /// Gets the positions and values of the check boxes and combo boxes.
            /// </summary>
            public Selection[] Selections
            {
                get;
                private set;
            }


            /// <summary>
            /// Gets the channel mode.
            /// </summary>
            public ChannelMode Mode
            {
                get;
                private set;
            }


            /// <summary>
            /// Gets the selected channel number.
            /// </summary>
            public int Number
            {
                get;
                private set;
            }


            /// <summary>
            /// Constructs a new instance of the PowerView2.Controls.IECInterharmonicsSelector.State class.
            /// </summary>
            /// <param name="TheSelections">Encapsulates the position, selected state, and checked state for each item in this control.</param>
            /// <param name="TheMode">Specifies whether one or all channels are to be displayed by this control.</param>
            /// <param name="TheNumber">Specifies whether one, two, or three channels are to be displayed by this control.</param>
            public State(Selection[] TheSelections, ChannelMode TheMode, int TheNumber)
            {
                Selections = TheSelections;
                Mode = TheMode;
                Number = TheNumber;
            }
        }


        /// <summary>
        /// Stores the enabled and value properties of a check box and combo box.
        /// </summary>
        public class Selection
        {
            /// <summary>
            /// Gets whether the item should be plotted.
            /// </summary>
            public bool Enabled
            {
                get;
                private set;
            }


            /// <summary>
            /// Gets the value of the combo box item.
            /// </summary>
            public IECInterharmonicValue Value
            {
                get;
                private set;
            }


            /// <summary>
            /// Constructs a new instance of the PowerView2.Controls.IECInterharmonicsSelector.Selection class.
            /// </summary>
            /// <param name="TheEnabled">True, if the item should be plotted, or false, otherwise.</param>
            /// <param name="TheValue">The value of the combo box item.</param>
            public Selection(bool TheEnabled, IECInterharmonicValue TheValue)
            {
                Enabled = TheEnabled;
                Value = TheValue;
            }
        }


        /// <summary>
        /// Specifies whether one or all channels are displayed.
        /// </summary>
        public enum ChannelMode
        {
            /// <summary>
            /// None is what Selected reports when neither mode button is checked.
            /// </summary>
            None = 0,
            One = 1,
            All = 2
        }
    }
}
