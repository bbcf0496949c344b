/*
 * A WinForms control for choosing up to four harmonic values (rows A–D, each with an enable
 * checkbox), a one-channel or all-channels mode with a channel number, and options for
 * interharmonics, harmonic type, resolution and aggregation period. Supply must run before
 * anything else. It stores the file and channel count, resets defaults and fills the resolution
 * and aggregation lists. It then toggles the interharmonics checkbox so its handler calls
 * Populate, which fills the four harmonic lists. Selected copies the controls into an immutable
 * State and writes a State back. In all-channels mode, a change to any harmonic list is copied to
 * the other three, with the Inhibit flag guarding against re-entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using PowerView2.Constants;
using PowerView2.Files.FileHelpers;

namespace PowerView2.Controls
{
    public partial class HarmonicsSelector : UserControl
    {
        /// <summary>
        /// Immutable pair of a row's checkbox state and its chosen harmonic value.
        /// </summary>
        public class Selection
        {
            public bool Enabled { get; private set; }
            public double Harmonic { get; private set; }

            public Selection(bool TheEnabled, double TheHarmonic)
            {
                Enabled = TheEnabled;
                Harmonic = TheHarmonic;
            }
        }
        
        /// <summary>
        /// None is what the Selected getter reports when neither mode radio is checked; the setter
        /// ignores None and leaves the radios as they are.
        /// </summary>
        public enum ChannelMode
        {
            None = 0,
            One = 1,
            All = 2
        }

        /// <summary>
        /// Snapshot of every input. The Selected setter reads Selections[0] to [3] as rows A to D,
        /// so it must hold at least four entries in that order.
        /// </summary>
        public class State
        {
            public Selection[] Selections { get; private set; }
            public ChannelMode Mode { get; private set; }
            public int Number { get; private set; }
            public bool Interharmonics { get; private set; }
            public HarmonicType Type { get; private set; }
            public HarmonicResolution Resolution { get; private set; }
            public AggregationPeriod Period { get; private set; }

            public State(Selection[] TheSelections, ChannelMode TheMode, int TheNumber, bool TheInterharmonics,
                HarmonicType TheType, HarmonicResolution TheResolution, AggregationPeriod ThePeriod)
            {
                Selections = TheSelections;
                Mode = TheMode;
                Number = TheNumber;
                Interharmonics = TheInterharmonics;
                Type  = TheType;
                Resolution = TheResolution;
                Period = ThePeriod;
            }
        }

        /// <summary>
        /// List items are strings in this format, so values must be formatted the same way to match
        /// an item: 3.0 becomes "3.000".
        /// </summary>
        private const String Format = "0.000";
        /// <summary>
        /// A's default is applied on every Populate; the B–D defaults only in one-channel mode.
        /// </summary>
        private const Double ADefault = 3.0;
        private const Double BDefault = 5.0;
        private const Double CDefault = 7.0;
        private const Double DDefault = 9.0;

        /// <summary>
        /// Null until Supply runs; Populate dereferences it.
        /// </summary>
        private FileBase File;
        /// <summary>
        /// Enables the number radios, and in all-channels mode disables rows beyond this count.
        /// </summary>
        private Int32 Channels;
        /// <summary>
        /// Set while SetOtherSelected copies a selection, so the change events it raises do not
        /// copy again.
        /// </summary>
        private Boolean Inhibit;

        #region Public Attributes

        public String Title
        {
            get { return HarmonicsGroupBox.Text; }
            set { HarmonicsGroupBox.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public State Selected
        {
            get
            {
                var Mode    = ChannelMode.None;
                var Number  = 0;
                var Selections = new[]
                {
                    new Selection(ACheckBox.Checked, Convert.ToDouble(AComboBox.SelectedItem)),
                    new Selection(BCheckBox.Checked, Convert.ToDouble(BComboBox.SelectedItem)),
                    new Selection(CCheckBox.Checked, Convert.ToDouble(CComboBox.SelectedItem)),
                    new Selection(DCheckBox.Checked, Convert.ToDouble(DComboBox.SelectedItem))
                };

                if (OneRadioButton.Checked) { Mode   = ChannelMode.One; }
                if (AllRadioButton.Checked) { Mode   = ChannelMode.All; }
                if (_1RadioButton.Checked)  { Number = 1;               }
                if (_2RadioButton.Checked)  { Number = 2;               }
                if (_3RadioButton.Checked)  { Number = 3;               }
                if (_4RadioButton.Checked)  { Number = 4;               }

                var Inter = InterharmonicsCheckBox.Checked;
                var Type  = (HarmonicType)        TypeComboBox.SelectedItem;
                var Resol = (HarmonicResolution)  ResolutionComboBox.SelectedItem;
                var Agg   = (AggregationPeriod)   AggregationComboBox.SelectedItem;

                return new State(Selections, Mode, Number, Inter, Type, Resol, Agg);
            }
            // Order matters. Interharmonics and resolution go first because their handlers call
            // Populate, which clears and refills rows A–D. The harmonics are written last so they
            // are not overwritten. In all-channels mode each harmonic assignment fires
            // SetOtherSelected, so D, assigned last, ends up copied across all four rows.
            set
            {
                var SelectionA = value.Selections[0];
                var SelectionB = value.Selections[1];
                var SelectionC = value.Selections[2];
                var SelectionD = value.Selections[3];

                InterharmonicsCheckBox.Checked = value.Interharmonics;
                
                /* The Type ComboBox Is Not Always Enabled ... */
                if (TypeComboBox.Enabled) { TypeComboBox.SelectedItem = value.Type; }

                ResolutionComboBox.SelectedItem = value.Resolution;
                AggregationComboBox.SelectedItem = value.Period;

                switch (value.Mode)
                {
                    case ChannelMode.One: OneRadioButton.Checked = true; break;
                    case ChannelMode.All: AllRadioButton.Checked = true; break;
                }

                switch (value.Number)
                {
                    case 1: _1RadioButton.Checked = true; break;
                    case 2: _2RadioButton.Checked = true; break;
                    case 3: _3RadioButton.Checked = true; break;
                    case 4: _4RadioButton.Checked = true; break;
                }

                ACheckBox.Checked = SelectionA.Enabled;
                BCheckBox.Checked = SelectionB.Enabled;
                CCheckBox.Checked = SelectionC.Enabled;
                DCheckBox.Checked = SelectionD.Enabled;

                AComboBox.SelectedItem = SelectionA.Harmonic.ToString(Format);
                BComboBox.SelectedItem = SelectionB.Harmonic.ToString(Format);
                CComboBox.SelectedItem = SelectionC.Harmonic.ToString(Format);
                DComboBox.SelectedItem = SelectionD.Harmonic.ToString(Format);
            }
        }

        #endregion

        #region Initialization and Population

        /// <summary>
        /// Only the type list can be filled here; the harmonic, resolution and aggregation lists
        /// stay empty until Supply provides a file.
        /// </summary>
        public HarmonicsSelector()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            TypeComboBox.Items.Clear();
            TypeComboBox.Items.AddRange(HarmonicType.Types);
        }

        /// <summary>
        /// Gets the candidate harmonic values for the given cycle count and samples per cycle,
        /// formats each as "0.000", and gives the same list to all four rows. Clearing a list also
        /// drops its selection, so the defaults are reapplied. In all-channels mode, setting A
        /// fires its change handler, which copies A's value to B–D in place of their own defaults.
        /// </summary>
        private void Populate(Int32 TheCycles)
        {
            var PerCycle     = File.GetNumSamplesPerCycle();
            var ResolutionS  = ResolutionHelper.GetEntries(TheCycles, PerCycle).Select(Entry => Entry.ToString(Format));
            var Resolution   = ResolutionS.ToArray();

            /* Amounts ... */
            AComboBox.Items.Clear();
            BComboBox.Items.Clear();
            CComboBox.Items.Clear();
            DComboBox.Items.Clear();

            /* Populate The Entries ... */
            AComboBox.Items.AddRange(Resolution);
            BComboBox.Items.AddRange(Resolution);
            CComboBox.Items.AddRange(Resolution);
            DComboBox.Items.AddRange(Resolution);

            /* Defaults ... */
            AComboBox.SelectedItem = ADefault.ToString(Format);

            /* Fundamentals / Harmonics ... */
            if (OneRadioButton.Checked)
            {
                BComboBox.SelectedItem = BDefault.ToString(Format);
                CComboBox.SelectedItem = CDefault.ToString(Format);
                DComboBox.SelectedItem = DDefault.ToString(Format);
            }
        }

        #endregion

        #region Control Management

        /// <summary>
        /// In all-channels mode, a row whose position is above Channels is unchecked and disabled.
        /// For example, Channels = 2 disables C and D. Leaving that mode re-enables every row but
        /// does not re-check any.
        /// </summary>
        private void SetSelectionsEnabled()
        {
            if (AllRadioButton.Checked)
            {
                if (Channels < 1)
                {
                    ACheckBox.Checked = false; ACheckBox.Enabled = false; AComboBox.Enabled = false;
                }

                if (Channels < 2)
                {
                    BCheckBox.Checked = false; BCheckBox.Enabled = false; BComboBox.Enabled = false;
                }

                if (Channels < 3)
                {
                    CCheckBox.Checked = false; CCheckBox.Enabled = false; CComboBox.Enabled = false;
                }

                if (Channels < 4)
                {
                    DCheckBox.Checked = false; DCheckBox.Enabled = false; DComboBox.Enabled = false;
                }
            }
            else
            {
                ACheckBox.Enabled = true; AComboBox.Enabled = true;
                BCheckBox.Enabled = true; BComboBox.Enabled = true;
                CCheckBox.Enabled = true; CComboBox.Enabled = true;
                DCheckBox.Enabled = true; DComboBox.Enabled = true;
            }
        }

        /// <summary>
        /// Assigning Other.SelectedItem raises that list's SelectedIndexChanged, which calls back
        /// into this method. Inhibit makes those nested calls do nothing, so the copy runs once
        /// from the source list. The source list itself is skipped by reference.
        /// </summary>
        private void SetOtherSelected(ComboBox TheComboBox)
        {
            var Others = new[] { AComboBox, BComboBox, CComboBox, DComboBox };

            if ((!Inhibit) && (AllRadioButton.Checked))
            {
                Inhibit = true;
                foreach (var Other in Others) { if (!Object.ReferenceEquals(Other, TheComboBox)) { Other.SelectedItem = TheComboBox.SelectedItem; } }
                Inhibit = false;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// File and Channels are stored before any handler that reaches Populate can run. The
        /// paired false/true assignments make sure CheckedChanged fires even when the value is
        /// unchanged, because the event is raised only on a change. Checking OneRadioButton also
        /// clears AllRadioButton in the same panel, and its handler then re-enables all rows.
        /// </summary>
        public void Supply(FileBase TheFile, Int32 TheChannels, Boolean IsReport)
        {
            var Nominal            = TheFile.GetNominalFrequency();
            var Cycles             = TheFile.NumWavesPerRecord();
            var PerCycle           = TheFile.GetNumSamplesPerCycle();
            var Interval           = TheFile.GetInterval();
            var IsContinuous       = TheFile.IsContinuous();
            var PossibleResolution = ResolutionHelper.GetResolutions(Nominal, Cycles, IsContinuous);

            /* Source ... */
            File = TheFile;

            /* Channel Count ... */
            Channels = TheChannels;

            /* Factory Defaults ... */
            ACheckBox.Checked = true;
            BCheckBox.Checked = true;
            CCheckBox.Checked = true;
            DCheckBox.Checked = true;

            OneRadioButton.Checked = false; OneRadioButton.Checked = true;
            _1RadioButton.Checked  = false; _1RadioButton.Checked  = true;

            // Number radios beyond the channel count are disabled; with 3 channels, only _4 is
            // off.
            _1RadioButton.Enabled = (Channels >= 1);
            _2RadioButton.Enabled = (Channels >= 2);
            _3RadioButton.Enabled = (Channels >= 3);
            _4RadioButton.Enabled = (Channels >= 4);

            /* Interharmonics ... */
            InterharmonicsCheckBox.Enabled = (Cycles > 1);
            InterharmonicsCheckBox.Visible = InterharmonicsCheckBox.Enabled;

            /* Type ... */
            TypeLabel.Enabled = (!IsReport);
            TypeLabel.Visible = TypeLabel.Enabled;

            TypeComboBox.Enabled = TypeLabel.Enabled;
            TypeComboBox.Visible = TypeComboBox.Enabled;
            TypeComboBox.SelectedItem = HarmonicType.Magnitude;

            /* Resolution ... */
            ResolutionComboBox.Items.Clear();
            ResolutionComboBox.Items.AddRange(PossibleResolution);
            // A file with no harmonic resolution leaves the list empty and unselected.
            ResolutionComboBox.SelectedIndex = PossibleResolution.Length > 0 ? 0 : -1;

            /* Aggregation ... Intervals ... */
            AggregationComboBox.Items.Clear();
            AggregationComboBox.Items.AddRange(AggregationPeriod.GetPeriods(Interval));
            // SelectedIndex = 0 throws if GetPeriods returns an empty list.
            AggregationComboBox.SelectedIndex = 0;

            /* Event Behaviour ... */
            InterharmonicsCheckBox.Checked = true; InterharmonicsCheckBox.Checked = false;
        }

        /// <summary>
        /// Each list passes itself as the source, so its value is copied to the other three.
        /// </summary>
        private void AComboBox_SelectedIndexChanged(Object TheSender, EventArgs TheArgs) { SetOtherSelected(AComboBox); }
        private void BComboBox_SelectedIndexChanged(Object TheSender, EventArgs TheArgs) { SetOtherSelected(BComboBox); }
        private void CComboBox_SelectedIndexChanged(Object TheSender, EventArgs TheArgs) { SetOtherSelected(CComboBox); }
        private void DComboBox_SelectedIndexChanged(Object TheSender, EventArgs TheArgs) { SetOtherSelected(DComboBox); }

        /// <summary>
        /// The channel number applies only in one-channel mode.
        /// </summary>
        private void OneRadioButton_CheckedChanged(Object TheSender, EventArgs TheArgs)
        {
            NumberPanel.Enabled = OneRadioButton.Checked;
        }

        /// <summary>
        /// Runs on both checking and unchecking, so leaving all-channels mode re-enables the rows.
        /// Entering it makes B–D match A.
        /// </summary>
        private void AllRadioButton_CheckedChanged(Object TheSender, EventArgs TheArgs)
        {
            SetSelectionsEnabled();

            /* If Applicable, Match All Harmonics ... */
            if (AllRadioButton.Checked) { SetOtherSelected(AComboBox); }
        }

        /// <summary>
        /// The resolution and aggregation controls sit at the same position, so exactly one pair is
        /// shown at a time. Afterwards the harmonic lists are rebuilt: with interharmonics on,
        /// through the resolution handler using its cycle count; with it off, for one cycle. The
        /// one-cycle rebuild happens only once aggregation has a selection, which Supply sets up.
        /// </summary>
        private void InterharmonicsCheckBox_CheckedChanged(Object TheSender, EventArgs TheArgs)
        {
            ResolutionLabel.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionLabel.Visible = ResolutionLabel.Enabled;

            ResolutionComboBox.Enabled = InterharmonicsCheckBox.Checked;
            ResolutionComboBox.Visible = ResolutionComboBox.Enabled;

            AggregationLabel.Enabled = (!InterharmonicsCheckBox.Checked);
            AggregationLabel.Visible = AggregationLabel.Enabled;

            AggregationComboBox.Enabled = (!InterharmonicsCheckBox.Checked);
            AggregationComboBox.Visible = AggregationComboBox.Enabled;

            /* Standard Harmonics (1 Cycle Only) ... */
            ResolutionComboBox_SelectedIndexChanged(ResolutionComboBox, EventArgs.Empty);
            if ((!InterharmonicsCheckBox.Checked) && (AggregationComboBox.SelectedItem != null)) { Populate(1); }
        }

        /// <summary>
        /// Does nothing while interharmonics is off or no resolution is chosen. Otherwise the
        /// chosen resolution's cycle count sets which values Populate offers.
        /// </summary>
        private void ResolutionComboBox_SelectedIndexChanged(Object TheSender, EventArgs TheArgs)
        {
            if ((InterharmonicsCheckBox.Checked) && (ResolutionComboBox.SelectedItem != null))
            {
                var Resolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;
                Populate(Resolution.Cycles);
            }
        }

        #endregion
    }
}
