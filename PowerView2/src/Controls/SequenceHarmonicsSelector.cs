/*
 * Lets the user tick up to four harmonic selections, each chosen from a list of values built for
 * the supplied file, and pick a harmonic type. Supply must run first: it stores the file, ticks
 * all four boxes, shows or hides the type picker and fills the lists through Populate. Reading
 * Selected packs the controls into a state object. Setting it copies the first four selections and
 * the type of a state back into the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Files;
using PowerView2.Files.FileHelpers;


namespace PowerView2.Controls
{
    public partial class SequenceHarmonicsSelector : UserControl
    {
        /// <summary>
        /// Every list item and every value looked up in the lists uses this pattern, so 3.0 becomes
        /// "3.000" in both places and the strings match.
        /// </summary>
        private const string Format = "0.000";
        private const double ADefault = 1.0;
        private const double BDefault = 3.0;
        private const double CDefault = 5.0;
        private const double DDefault = 7.0;


        private FileBase File;
        private HarmonicResolution Resolution = HarmonicResolution._1Cycle;


        public string Title { get { return HarmonicsGroupBox.Text; } set { HarmonicsGroupBox.Text = value; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HarmonicsSelector.State Selected
        {
            get
            {
                var Selections = new[] {
                    new HarmonicsSelector.Selection(ACheckBox.Checked, Convert.ToDouble(AComboBox.SelectedItem)),
                    new HarmonicsSelector.Selection(BCheckBox.Checked, Convert.ToDouble(BComboBox.SelectedItem)),
                    new HarmonicsSelector.Selection(CCheckBox.Checked, Convert.ToDouble(CComboBox.SelectedItem)),
                    new HarmonicsSelector.Selection(DCheckBox.Checked, Convert.ToDouble(DComboBox.SelectedItem)),
                };


                var Type = (HarmonicType)TypeComboBox.SelectedItem;


                return new HarmonicsSelector.State(Selections, HarmonicsSelector.ChannelMode.One, 1, true, Type, Resolution, AggregationPeriod.None);
            }

            set
            {
                // The state must carry at least four selections; only the first four are read.
                var Selection_A = value.Selections[0];
                var Selection_B = value.Selections[1];
                var Selection_C = value.Selections[2];
                var Selection_D = value.Selections[3];


                // In report mode the type picker is disabled and hidden, and its selection is left
                // unchanged.
                if (TypeComboBox.Enabled)
                {
                    TypeComboBox.SelectedItem = value.Type;
                }


                ACheckBox.Checked = Selection_A.Enabled;
                BCheckBox.Checked = Selection_B.Enabled;
                CCheckBox.Checked = Selection_C.Enabled;
                DCheckBox.Checked = Selection_D.Enabled;


                // Uses the same pattern as the list items, so SelectedItem can find the matching
                // string.
                AComboBox.SelectedItem = Selection_A.Harmonic.ToString(Format);
                BComboBox.SelectedItem = Selection_B.Harmonic.ToString(Format);
                CComboBox.SelectedItem = Selection_C.Harmonic.ToString(Format);
                DComboBox.SelectedItem = Selection_D.Harmonic.ToString(Format);
            }
        }


        public SequenceHarmonicsSelector()
        {
            this.InitializeComponent();
            this.Initialize();
        }


        private void Initialize()
        {
            TypeComboBox.Items.Clear();
            TypeComboBox.Items.AddRange(HarmonicType.Types);
        }


        private void Populate(Int32 TheCycles)
        {
            // Needs the File that Supply stores beforehand.
            var CyclesPerSample = this.File.GetNumSamplesPerCycle();


            var Values = ResolutionHelper.GetEntries(TheCycles, CyclesPerSample)
                .Select(delegate(double Entry)
                {
                    return Entry.ToString(Format);
                })
                .ToArray();


            AComboBox.Items.Clear();
            BComboBox.Items.Clear();
            CComboBox.Items.Clear();
            DComboBox.Items.Clear();


            AComboBox.Items.AddRange(Values);
            BComboBox.Items.AddRange(Values);
            CComboBox.Items.AddRange(Values);
            DComboBox.Items.AddRange(Values);


            // Picks the defaults 1, 3, 5 and 7 by their formatted strings, such as "7.000".
            AComboBox.SelectedItem = ADefault.ToString(Format);
            BComboBox.SelectedItem = BDefault.ToString(Format);
            CComboBox.SelectedItem = CDefault.ToString(Format);
            DComboBox.SelectedItem = DDefault.ToString(Format);
        }


        public void Supply(FileBase TheFile, Boolean IsReport)
        {
            this.File = TheFile;


            this.ACheckBox.Checked = true;
            this.BCheckBox.Checked = true;
            this.CCheckBox.Checked = true;
            this.DCheckBox.Checked = true;


            this.TypeLabel.Enabled = !IsReport;
            this.TypeLabel.Visible = this.TypeLabel.Enabled;


            this.TypeComboBox.Enabled = this.TypeLabel.Enabled;
            this.TypeComboBox.Visible = this.TypeComboBox.Enabled;
            // Magnitude is selected even when the picker is hidden, so Selected still reports a
            // type in report mode.
            this.TypeComboBox.SelectedItem = HarmonicType.Magnitude;


            // Runs last because Populate reads the File stored above.
            this.Populate(this.Resolution.Cycles);
        }
    }
}
