/*
 * Builds a harmonics trend selection from four channel rows, A to D, each with a check box, a
 * harmonic value list, a colour and a line style, plus channel mode, single channel number,
 * interharmonics, min/max, type, resolution and aggregation. Supply must run first: it reads the
 * file, fills the resolution and aggregation lists and, by toggling the interharmonics box, makes
 * Populate fill the four value lists with strings written in Format. The State getter parses those
 * strings back to doubles, and the setter, used by SetTemplate, reselects them by formatting each
 * entry's value the same way. Event handlers keep the rows consistent: in All Channels mode
 * SetOtherSelected makes the four value lists share one choice, and SetSelectionsEnabled hides
 * rows for absent or unused channels.
 */
using PowerView2.Configurations;
using PowerView2.Constants;
using PowerView2.Controls.Selectors;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Styles;
using PowerView2.Files.FileHelpers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS
{
    public partial class PQSTrendHarmonicsSelector : UserControl
    {
        //
        // Constants
        //
        private const string Format = "0.000";

        /// <summary>
        /// Populate selects these as formatted strings, so 3.0 is looked up as "3.000"; rows B to D
        /// get their defaults only in One Channel mode.
        /// </summary>
        private const double ADefault = 3.0;
        private const double BDefault = 5.0;
        private const double CDefault = 7.0;
        private const double DDefault = 9.0;

        //
        // Members
        //
        private FileBase File;

        /// <summary>
        /// Description is the text named in Verify's error message. ChannelAmount and
        /// ChannelUsedDescriptor are set by Supply, hold one used flag per channel, and decide
        /// which rows and channel numbers are offered.
        /// </summary>
        private string Description;
        private int ChannelAmount;
        private bool[] ChannelUsedDescriptor;

        /// <summary>
        /// Set while SetOtherSelected copies one value list's selection to the others, so the
        /// SelectedIndexChanged events raised by those copies do not start another round of
        /// copying.
        /// </summary>
        private bool Inhibit;

        //
        // Properties:
        //
        public string Title
        {
            get { return HarmonicsGroupBox.Text; }
            set { HarmonicsGroupBox.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSTrendHarmonicSelection.State State
        {
            get
            {
                PQSTrendHarmonicSelection.ChannelMode Mode = PQSTrendHarmonicSelection.ChannelMode.None;
                if (OneRadioButton.Checked)
                    Mode = PQSTrendHarmonicSelection.ChannelMode.One;
                if (AllRadioButton.Checked)
                    Mode = PQSTrendHarmonicSelection.ChannelMode.All;

                int Number = 0;
                if (_1RadioButton.Checked)
                    Number = 1;
                if (_2RadioButton.Checked)
                    Number = 2;
                if (_3RadioButton.Checked)
                    Number = 3;
                if (_4RadioButton.Checked)
                    Number = 4;

                PQSTrendHarmonicSelection.Entry[] Entries = new[]
                {
                    new PQSTrendHarmonicSelection.Entry
                    (
                        ACheckBox.Checked,
                        Convert.ToDouble(AComboBox.SelectedItem),
                        AColourSelector.Value,
                        ((PlotLineStyle)(AStyleComboBox.SelectedItem)).Value
                    ),
                    new PQSTrendHarmonicSelection.Entry
                    (
                        BCheckBox.Checked,
                        Convert.ToDouble(BComboBox.SelectedItem),
                        BColourSelector.Value,
                        ((PlotLineStyle)(BStyleComboBox.SelectedItem)).Value
                    ),
                    new PQSTrendHarmonicSelection.Entry
                    (
                        CCheckBox.Checked,
                        Convert.ToDouble(CComboBox.SelectedItem),
                        CColourSelector.Value,
                        ((PlotLineStyle)(CStyleComboBox.SelectedItem)).Value
                    ),
                    new PQSTrendHarmonicSelection.Entry
                    (
                        DCheckBox.Checked,
                        Convert.ToDouble(DComboBox.SelectedItem),
                        DColourSelector.Value,
                        ((PlotLineStyle)(DStyleComboBox.SelectedItem)).Value
                    ),
                };

                bool InterharmonicsSelection = InterharmonicsCheckBox.Checked;
                bool MinMaxSelection = MinMaxCheckBox.Checked;
                HarmonicType TypeSelection = (HarmonicType)TypeComboBox.SelectedItem;
                // With no resolution offered (a file without harmonics) the state holds 1 cycle, as
                // the sequence selector's does.
                HarmonicResolution ResolutionSelection = (HarmonicResolution)ResolutionComboBox.SelectedItem ?? HarmonicResolution._1Cycle;
                AggregationPeriod AggregationSelection = (AggregationPeriod)AggregationComboBox.SelectedItem;

                return new PQSTrendHarmonicSelection.State
                (
                    Entries,
                    Mode,
                    Number,
                    InterharmonicsSelection,
                    MinMaxSelection,
                    TypeSelection,
                    ResolutionSelection,
                    AggregationSelection
                );
            }

            // Order matters here. Interharmonics and Resolution are set before the rows because
            // each can rebuild the four value lists through Populate; the rows' values are matched
            // only afterwards, against the rebuilt lists.
            set
            {
                var A = value.Entries[0];
                var B = value.Entries[1];
                var C = value.Entries[2];
                var D = value.Entries[3];

                InterharmonicsCheckBox.Checked = value.Interharmonics;
                MinMaxCheckBox.Checked = value.MinMax;
                TypeComboBox.SelectedItem = value.Type;
                ResolutionComboBox.SelectedItem = value.Resolution;
                AggregationComboBox.SelectedItem = value.Period;

                // A Mode of None, or a Number outside 1 to 4, leaves the current radio choice
                // untouched.
                switch (value.Mode)
                {
                    case PQSTrendHarmonicSelection.ChannelMode.One:
                        OneRadioButton.Checked = true;
                        break;

                    case PQSTrendHarmonicSelection.ChannelMode.All:
                        AllRadioButton.Checked = true;
                        break;
                }

                switch (value.Number)
                {
                    case 1:
                        _1RadioButton.Checked = true;
                        break;

                    case 2:
                        _2RadioButton.Checked = true;
                        break;

                    case 3:
                        _3RadioButton.Checked = true;
                        break;

                    case 4:
                        _4RadioButton.Checked = true;
                        break;
                }

                // Values are reselected as strings in the same Format that Populate uses, so 5.0
                // becomes "5.000". In All Channels mode each change here is copied to the other
                // three lists by SetOtherSelected, so the lists end up sharing the last value
                // whose assignment changed the selection.
                ACheckBox.Checked = A.Selected;
                AComboBox.SelectedItem = A.Value.ToString(Format);
                AColourSelector.Value = A.Colour;
                AStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(A.LineStyle);

                BCheckBox.Checked = B.Selected;
                BComboBox.SelectedItem = B.Value.ToString(Format);
                BColourSelector.Value = B.Colour;
                BStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(B.LineStyle);

                CCheckBox.Checked = C.Selected;
                CComboBox.SelectedItem = C.Value.ToString(Format);
                CColourSelector.Value = C.Colour;
                CStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(C.LineStyle);

                DCheckBox.Checked = D.Selected;
                DComboBox.SelectedItem = D.Value.ToString(Format);
                DColourSelector.Value = D.Colour;
                DStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(D.LineStyle);

                // Runs last so that, in All Channels mode, rows for absent or unused channels are
                // unchecked and hidden even if the template selected them.
                SetSelectionsEnabled();
            }
        }

        public PQSTrendHarmonicsSelector()
        {
            InitializeComponent();

            // Only the file-independent lists are filled here; the value, resolution and
            // aggregation lists wait for Supply.
            Initialize();
        }

        /// <summary>
        /// Every style box gets the same PlotLineStyle.Styles set, and the type list gets
        /// HarmonicType.Types.
        /// </summary>
        private void Initialize()
        {
            AStyleComboBox.Items.Clear();
            AStyleComboBox.Items.AddRange(PlotLineStyle.Styles);

            BStyleComboBox.Items.Clear();
            BStyleComboBox.Items.AddRange(PlotLineStyle.Styles);

            CStyleComboBox.Items.Clear();
            CStyleComboBox.Items.AddRange(PlotLineStyle.Styles);

            DStyleComboBox.Items.Clear();
            DStyleComboBox.Items.AddRange(PlotLineStyle.Styles);

            TypeComboBox.Items.Clear();
            TypeComboBox.Items.AddRange(HarmonicType.Types);
        }

        /// <summary>
        /// Accepts the template only if its resolution's cycle count matches one in the resolution
        /// list built by Supply; otherwise it shows an error box and returns false. An empty list,
        /// as for a file with no harmonic resolution, makes every template fail.
        /// </summary>
        private bool Verify(PQSTrendHarmonicSelection.State TheTemplate)
        {
            string Error = String.Format("{0} cycles is not available for trend {1} harmonic graphs.", TheTemplate.Resolution.Cycles, Description);
            var Entries = ResolutionComboBox.Items.Cast<HarmonicResolution>().ToArray();
            bool Found = false;

            foreach (var TheResolution in Entries)
            {
                if (TheResolution.Cycles == TheTemplate.Resolution.Cycles)
                    Found = true;
            }

            if (!Found)
                MessageBox.Show(Error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return Found;
        }

        /// <summary>
        /// Rebuilds the four value lists from the harmonic values ResolutionHelper offers for
        /// TheCycles at the file's samples per cycle, each written with Format. It reads File, so
        /// it can only run after Supply. In All Channels mode, setting A's default raises its
        /// SelectedIndexChanged and copies "3.000" to the other rows. In One Channel mode B to D
        /// get 5, 7 and 9 instead.
        /// </summary>
        private void Populate(int TheCycles)
        {
            int SamplesPerCycle = File.GetNumSamplesPerCycle();

            string[] Items =
                    ResolutionHelper
                        .GetEntries(TheCycles, SamplesPerCycle)
                        .Select(Entry => Entry.ToString(Format))
                        .ToArray();

            //
            // Items
            //
            AComboBox.Items.Clear();
            BComboBox.Items.Clear();
            CComboBox.Items.Clear();
            DComboBox.Items.Clear();

            AComboBox.Items.AddRange(Items);
            BComboBox.Items.AddRange(Items);
            CComboBox.Items.AddRange(Items);
            DComboBox.Items.AddRange(Items);

            //
            // Defaults
            //
            AComboBox.SelectedItem = ADefault.ToString(Format);

            if (OneRadioButton.Checked)
            {
                BComboBox.SelectedItem = BDefault.ToString(Format);
                CComboBox.SelectedItem = CDefault.ToString(Format);
                DComboBox.SelectedItem = DDefault.ToString(Format);
            }
        }

        /// <summary>
        /// Rows A to D take the default colour and line style of channels 1 to 4, in that order,
        /// from the regular configuration.
        /// </summary>
        private void SetConfiguration(TotalConfiguration TheConfiguration)
        {
            //
            // Set the default colours and Line styles:
            //
            var Configuration = TheConfiguration.Regular;

            //
            // Channel 1:
            //
            AColourSelector.Value = Configuration.CH1Colour;
            AStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Configuration.CH1LineStyle);

            //
            // Channel 2:
            //
            BColourSelector.Value = Configuration.CH2Colour;
            BStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Configuration.CH2LineStyle);

            //
            // Channel 3:
            //
            CColourSelector.Value = Configuration.CH3Colour;
            CStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Configuration.CH3LineStyle);

            //
            // Channel 4:
            //
            DColourSelector.Value = Configuration.CH4Colour;
            DStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Configuration.CH4LineStyle);
        }

        /// <summary>
        /// In All Channels mode each row whose channel is beyond ChannelAmount or is marked unused
        /// is unchecked and disabled. The count test comes first in each condition, so with
        /// ChannelAmount 2 the checks for channels 3 and 4 stop there and the flag array is not
        /// read past its end. Rows that pass are left as they are. In any other mode every row is
        /// enabled.
        /// </summary>
        private void SetSelectionsEnabled()
        {
            if (AllRadioButton.Checked)
            {
                //
                // Channel 1:
                //
                if (ChannelAmount < 1 || !ChannelUsedDescriptor[0])
                {
                    ACheckBox.Checked = false;
                    ACheckBox.Enabled = false;
                    AComboBox.Enabled = false;
                    AColourSelector.Enabled = false;
                    AStyleComboBox.Enabled = false;
                }

                //
                // Channel 2:
                //
                if (ChannelAmount < 2 || !ChannelUsedDescriptor[1])
                {
                    BCheckBox.Checked = false;
                    BCheckBox.Enabled = false;
                    BComboBox.Enabled = false;
                    BColourSelector.Enabled = false;
                    BStyleComboBox.Enabled = false;
                }

                //
                // Channel 3:
                //
                if (ChannelAmount < 3 || !ChannelUsedDescriptor[2])
                {
                    CCheckBox.Checked = false;
                    CCheckBox.Enabled = false;
                    CComboBox.Enabled = false;
                    CColourSelector.Enabled = false;
                    CStyleComboBox.Enabled = false;
                }

                //
                // Channel 4:
                //
                if (ChannelAmount < 4 || !ChannelUsedDescriptor[3])
                {
                    DCheckBox.Checked = false;
                    DCheckBox.Enabled = false;
                    DComboBox.Enabled = false;
                    DColourSelector.Enabled = false;
                    DStyleComboBox.Enabled = false;
                }
            }
            else
            {
                ACheckBox.Enabled = true;
                AComboBox.Enabled = true;
                AColourSelector.Enabled = true;
                AStyleComboBox.Enabled = true;

                BCheckBox.Enabled = true;
                BComboBox.Enabled = true;
                BColourSelector.Enabled = true;
                BStyleComboBox.Enabled = true;

                CCheckBox.Enabled = true;
                CComboBox.Enabled = true;
                CColourSelector.Enabled = true;
                CStyleComboBox.Enabled = true;

                DCheckBox.Enabled = true;
                DComboBox.Enabled = true;
                DColourSelector.Enabled = true;
                DStyleComboBox.Enabled = true;
            }

            // Visibility copies Enabled, so a disabled row is hidden rather than greyed out.
            ACheckBox.Visible = ACheckBox.Enabled;
            AComboBox.Visible = AComboBox.Enabled;
            AColourSelector.Visible = AColourSelector.Enabled;
            AStyleComboBox.Visible = AStyleComboBox.Enabled;

            BCheckBox.Visible = BCheckBox.Enabled;
            BComboBox.Visible = BComboBox.Enabled;
            BColourSelector.Visible = BColourSelector.Enabled;
            BStyleComboBox.Visible = BStyleComboBox.Enabled;

            CCheckBox.Visible = CCheckBox.Enabled;
            CComboBox.Visible = CComboBox.Enabled;
            CColourSelector.Visible = CColourSelector.Enabled;
            CStyleComboBox.Visible = CStyleComboBox.Enabled;

            DCheckBox.Visible = DCheckBox.Enabled;
            DComboBox.Visible = DComboBox.Enabled;
            DColourSelector.Visible = DColourSelector.Enabled;
            DStyleComboBox.Visible = DStyleComboBox.Enabled;
        }

        /// <summary>
        /// Acts only in All Channels mode, copying TheComboBox's selection to the other three
        /// lists. Each copy raises that list's SelectedIndexChanged, which calls back here; Inhibit
        /// makes those nested calls do nothing. It is cleared afterwards so the next user change is
        /// copied as well.
        /// </summary>
        private void SetOtherSelected(ComboBox TheComboBox)
        {
            ComboBox[] ComboBoxes =
            {
                AComboBox, BComboBox, CComboBox, DComboBox
            };

            if (!Inhibit && AllRadioButton.Checked)
            {
                Inhibit = true;

                foreach (ComboBox Box in ComboBoxes)
                {
                    if (Box != TheComboBox)
                        Box.SelectedItem = TheComboBox.SelectedItem;
                }

                Inhibit = false;
            }
        }

        //
        // Supplier
        //
        public void Supply(FileBase TheFile, string TheDescription, int TheChannelAmount, bool[] TheChannelUsedDescriptor)
        {
            //
            // Parameters
            //
            int NominalFrequency = TheFile.GetNominalFrequency();
            // Supply must be called before SetTemplate, the State setter or any event that reaches
            // Populate, because those read File and the channel fields set below.
            int NumberOfWaves = TheFile.NumWavesPerRecord();
            int Samples = TheFile.GetNumSamplesPerCycle();
            double TrendInterval = TheFile.GetInterval();
            bool Continuous = TheFile.IsContinuous();

            HarmonicResolution[] Resolutions = ResolutionHelper.GetResolutions(NominalFrequency, NumberOfWaves, Continuous);

            //
            // Colours
            //
            SetConfiguration(Preferences.Standard.Configuration);

            //
            // Configuration:
            //
            File = TheFile;
            Description = TheDescription;

            ChannelAmount = TheChannelAmount;
            ChannelUsedDescriptor = TheChannelUsedDescriptor;

            // Every later index into ChannelUsedDescriptor relies on its length equalling
            // ChannelAmount.
            Trace.Assert( ChannelAmount == ChannelUsedDescriptor.Length);

            // All rows start checked; SetSelectionsEnabled unchecks them only in All Channels
            // mode.
            ACheckBox.Checked = true;
            BCheckBox.Checked = true;
            CCheckBox.Checked = true;
            DCheckBox.Checked = true;

            // Clearing and then setting makes the button change state even if it was already
            // checked, so OneRadioButton_CheckedChanged runs and enables the number panel.
            // Checking One also unchecks All if it was checked, and All's handler then re-enables
            // every row.
            OneRadioButton.Checked = false;
            OneRadioButton.Checked = true;
            // The same toggle leaves channel 1 chosen.
            _1RadioButton.Checked = false;
            _1RadioButton.Checked = true;

            //
            // Channel Amount
            //
            _1RadioButton.Enabled = ChannelAmount >= 1 && ChannelUsedDescriptor[0];
            _1RadioButton.Visible = _1RadioButton.Enabled;

            // A channel number is offered only if the channel exists and is used. With
            // ChannelAmount 2 the 3 and 4 buttons are hidden, and the count test keeps the flag
            // array from being read past its end.
            _2RadioButton.Enabled = ChannelAmount >= 2 && ChannelUsedDescriptor[1];
            _2RadioButton.Visible = _2RadioButton.Enabled;

            _3RadioButton.Enabled = ChannelAmount >= 3 && ChannelUsedDescriptor[2];
            _3RadioButton.Visible = _3RadioButton.Enabled;

            _4RadioButton.Enabled = ChannelAmount >= 4 && ChannelUsedDescriptor[3];
            _4RadioButton.Visible = _4RadioButton.Enabled;

            //
            // Harmonic Type:
            //
            InterharmonicsCheckBox.Enabled = NumberOfWaves > 1;
            // Interharmonics are offered only when a record holds more than one wave, and the box
            // is shown or hidden with its enabled state.
            InterharmonicsCheckBox.Visible = InterharmonicsCheckBox.Enabled;

            TypeComboBox.SelectedItem = HarmonicType.Magnitude;

            //
            // Resolution:
            //
            ResolutionComboBox.Items.Clear();
            ResolutionComboBox.Items.AddRange(Resolutions);
            // A file with no harmonic resolution leaves the list empty and unselected.
            ResolutionComboBox.SelectedIndex = Resolutions.Length > 0 ? 0 : -1;

            //
            // Aggregation:
            //
            AggregationComboBox.Items.Clear();
            AggregationComboBox.Items.AddRange(AggregationPeriod.GetPeriods(TrendInterval));
            // The first period from GetPeriods, which works from the file's trend interval,
            // becomes the default.
            AggregationComboBox.SelectedIndex = 0;

            //
            // Populate entry boxes:
            //
            InterharmonicsCheckBox.Checked = true;
            // Together with the line above, this makes sure the handler runs at least once with
            // the box cleared, so the value lists are filled for one cycle by Populate(1) and the
            // Min/Max and aggregation controls are shown. It must follow the File assignment and
            // the list setup above, since the handler reads them.
            InterharmonicsCheckBox.Checked = false;

            //
            // Min/Max
            //
            MinMaxCheckBox.Checked = true;
        }

        /// <summary>
        /// Applies a saved selection even when Verify rejects its resolution; the result only
        /// reports whether that resolution was found. The channel falls back when the requested one
        /// is missing: Number 4 with ChannelAmount 3 gives 3, and if channel 3 is marked unused, 1.
        /// Number and ChannelAmount must both be at least 1 for Channel - 1 to be a valid flag
        /// index.
        /// </summary>
        public bool SetTemplate(PQSTrendHarmonicSelection.State TheTemplate)
        {
            bool Result = Verify(TheTemplate);

            //
            // Fall back to the first channel, if the requested one is not available:
            //
            int Channel = Math.Min(TheTemplate.Number, ChannelAmount);

            if (!ChannelUsedDescriptor[Channel -1])
                Channel = 1;

            State =
                new PQSTrendHarmonicSelection.State
                (
                    TheTemplate.Entries,
                    TheTemplate.Mode,
                    Channel,
                    TheTemplate.Interharmonics,
                    TheTemplate.MinMax,
                    TheTemplate.Type,
                    TheTemplate.Resolution,
                    TheTemplate.Period
                );

            return Result;
        }

        //
        // Delegates:
        //
        private void AComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every value list change goes through SetOtherSelected, which acts only in All
            // Channels mode.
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
            // The channel number choice applies only in One Channel mode.
            NumberPanel.Enabled = OneRadioButton.Checked;
        }

        private void AllRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck, so leaving All Channels re-enables every row; on
            // entering it, A's value is spread to the other rows.
            SetSelectionsEnabled();

            if (AllRadioButton.Checked)
                SetOtherSelected(AComboBox);
        }

        private void InterharmonicsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The interharmonic controls and the Min/Max and aggregation controls exclude each
            // other. A checked box shows the resolution list and hides Min/Max and aggregation;
            // clearing it does the reverse.
            MinMaxCheckBox.Enabled = !InterharmonicsCheckBox.Checked;
            MinMaxCheckBox.Visible = MinMaxCheckBox.Enabled;

            ResolutionLabel.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionLabel.Visible = ResolutionLabel.Enabled;

            ResolutionComboBox.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionComboBox.Visible = ResolutionComboBox.Enabled;

            AggregationLabel.Enabled = !InterharmonicsCheckBox.Checked;
            AggregationLabel.Visible = AggregationLabel.Enabled;

            AggregationComboBox.Enabled = !InterharmonicsCheckBox.Checked;
            AggregationComboBox.Visible = AggregationComboBox.Enabled;

            // Called directly so the value lists are rebuilt for the selected resolution as soon
            // as interharmonics are switched on; when they are off, the lists are rebuilt for one
            // cycle. Both paths skip Populate while their list has no selection, which is the case
            // before Supply fills the lists.
            ResolutionComboBox_SelectedIndexChanged( ResolutionComboBox, EventArgs.Empty );

            if (!InterharmonicsCheckBox.Checked && AggregationComboBox.SelectedItem != null)
                Populate(1);
        }

        private void ResolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only matters with interharmonics on. Changing the resolution rebuilds the value
            // lists for its cycle count and, through Populate, resets the default values.
            if (InterharmonicsCheckBox.Checked && ResolutionComboBox.SelectedItem != null)
            {
                var Selected = (HarmonicResolution)ResolutionComboBox.SelectedItem;
                Populate(Selected.Cycles);
            }
        }
    }
}
