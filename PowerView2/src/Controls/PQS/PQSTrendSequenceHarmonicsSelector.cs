/*
 * Edits four rows, A to D, each with a check box, a value drop-down, a colour and a line style,
 * plus one harmonic type shared by all rows. Supply must run first: it loads colours and styles
 * from the standard preferences, stores the file, ticks every row, picks Magnitude and fills the
 * value lists from the file's samples per cycle. The State property then reads the controls into a
 * State or writes a State back into them, and SetTemplate is the public route for writing. Values
 * move as strings formatted with Format, so reading and writing use the same text for each number.
 */
using PowerView2.Configurations;
using PowerView2.Constants;
using PowerView2.Controls.Selectors;
using PowerView2.Elements.PQS.Selection;
using PowerView2.Files.FileHelpers;
using PowerView2.Styles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static PowerView2.Elements.PQS.Selection.PQSTrendHarmonicSelection;

namespace PowerView2.Controls.PQS
{
    public class PQSTrendSequenceHarmonicsSelector : UserControl
    {
        public string Title { get => HarmonicsGroupBox.Text; set => HarmonicsGroupBox.Text = value; }

        /// <summary>
        /// Hidden from the designer and not serialised, because reading it depends on lists that
        /// are filled at run time by Initialize and Populate.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public State State
        {
            get
            {
                Entry TheA = new Entry(ACheckBox.Checked, Convert.ToDouble((string)AComboBox.SelectedItem), AColourSelector.Value, ((PlotLineStyle)AStyleComboBox.SelectedItem).Value);
                Entry TheB = new Entry(BCheckBox.Checked, Convert.ToDouble((string)BComboBox.SelectedItem), BColourSelector.Value, ((PlotLineStyle)BStyleComboBox.SelectedItem).Value);
                Entry TheC = new Entry(CCheckBox.Checked, Convert.ToDouble((string)CComboBox.SelectedItem), CColourSelector.Value, ((PlotLineStyle)CStyleComboBox.SelectedItem).Value);
                Entry TheD = new Entry(DCheckBox.Checked, Convert.ToDouble((string)DComboBox.SelectedItem), DColourSelector.Value, ((PlotLineStyle)DStyleComboBox.SelectedItem).Value);
                // The order A, B, C, D fixes each row's index, which the setter reads back as
                // Entries[0] to Entries[3].
                Entry[] TheEntries = new Entry[] { TheA, TheB, TheC, TheD };

                HarmonicType TheType = (HarmonicType)TypeComboBox.SelectedItem;

                // Only the entries and the type come from the controls; mode One, number 1,
                // interharmonics on, min/max off and no aggregation period are fixed, and the
                // resolution is the Resolution field.
                return new State(TheEntries, ChannelMode.One, 1, true, false, TheType, Resolution, AggregationPeriod.None);
            }
            set
            {
                // Takes the first four entries by position, so at least four are needed; the
                // State's mode, number, min/max, resolution and period are not applied.
                Entry TheA = value.Entries[0];
                Entry TheB = value.Entries[1];
                Entry TheC = value.Entries[2];
                Entry TheD = value.Entries[3];

                TypeComboBox.SelectedItem = value.Type;

                ACheckBox.Checked = TheA.Selected;
                // Formatting with Format produces the same text that Populate put in the list, so
                // selecting by string equality finds the item, e.g. 7 becomes "7.000".
                AComboBox.SelectedItem = TheA.Value.ToString(Format);
                AColourSelector.Value = TheA.Colour;
                // FindStyle maps the stored style value back to a PlotLineStyle object of the kind
                // Initialize put in the list.
                AStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(TheA.LineStyle);

                BCheckBox.Checked = TheB.Selected;
                BComboBox.SelectedItem = TheB.Value.ToString(Format);
                BColourSelector.Value = TheB.Colour;
                BStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(TheB.LineStyle);

                CCheckBox.Checked = TheC.Selected;
                CComboBox.SelectedItem = TheC.Value.ToString(Format);
                CColourSelector.Value = TheC.Colour;
                CStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(TheC.LineStyle);

                DCheckBox.Checked = TheD.Selected;
                DComboBox.SelectedItem = TheD.Value.ToString(Format);
                DColourSelector.Value = TheD.Colour;
                DStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(TheD.LineStyle);
            }
        }

        /// <summary>
        /// Set by Supply and read by Populate for the samples per cycle.
        /// </summary>
        private FileBase File;
        /// <summary>
        /// Gives the cycle count that Supply passes to Populate, and is copied into every State
        /// read from the control.
        /// </summary>
        private HarmonicResolution Resolution = HarmonicResolution._1Cycle;

        private const string Format = "0.000";
        /// <summary>
        /// Populate selects these values in rows A to D: 1, 3, 5 and 7.
        /// </summary>
        private const double ADefault = 1.0;
        private const double BDefault = 3.0;
        private const double CDefault = 5.0;
        private const double DDefault = 7.0;

        private IContainer components;
        private GroupBox HarmonicsGroupBox;
        private ComboBox TypeComboBox;
        private Label TypeLabel;
        private ComboBox DStyleComboBox;
        private ComboBox CStyleComboBox;
        private ComboBox BStyleComboBox;
        private ComboBox AStyleComboBox;
        private ColourSelector DColourSelector;
        private ColourSelector CColourSelector;
        private ColourSelector BColourSelector;
        private ColourSelector AColourSelector;
        private CheckBox DCheckBox;
        private CheckBox CCheckBox;
        private CheckBox BCheckBox;
        private CheckBox ACheckBox;
        private ComboBox AComboBox;
        private ComboBox CComboBox;
        private ComboBox BComboBox;
        private ComboBox DComboBox;

        public PQSTrendSequenceHarmonicsSelector()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Fills the style and type lists. The value lists stay empty until Populate runs.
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
        /// Rebuilds all four value lists from the same formatted entries and reselects the
        /// defaults, so any earlier value choice is lost. File must already be set.
        /// </summary>
        private void Populate(int TheCycles)
        {
            int MaximumSamplesPerCycle = File.GetNumSamplesPerCycle();
            string[] Times = ResolutionHelper.GetEntries(TheCycles, MaximumSamplesPerCycle).Select(Entry => Entry.ToString(Format)).ToArray();

            AComboBox.Items.Clear();
            AComboBox.Items.AddRange(Times);

            BComboBox.Items.Clear();
            BComboBox.Items.AddRange(Times);

            CComboBox.Items.Clear();
            CComboBox.Items.AddRange(Times);

            DComboBox.Items.Clear();
            DComboBox.Items.AddRange(Times);

            AComboBox.SelectedItem = ADefault.ToString(Format);
            BComboBox.SelectedItem = BDefault.ToString(Format);
            CComboBox.SelectedItem = CDefault.ToString(Format);
            DComboBox.SelectedItem = DDefault.ToString(Format);
        }

        /// <summary>
        /// Channels 1 to 4 of the Regular trend configuration map to rows A to D in that order.
        /// </summary>
        private void SetConfiguration(TotalConfiguration TheConfiguration)
        {
            TrendConfiguration Regular = TheConfiguration.Regular;

            AColourSelector.Value = Regular.CH1Colour;
            AStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Regular.CH1LineStyle);

            BColourSelector.Value = Regular.CH2Colour;
            BStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Regular.CH2LineStyle);

            CColourSelector.Value = Regular.CH3Colour;
            CStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Regular.CH3LineStyle);

            DColourSelector.Value = Regular.CH4Colour;
            DStyleComboBox.SelectedItem = PlotLineStyle.FindStyle(Regular.CH4LineStyle);
        }

        /// <summary>
        /// Enables every row control, then makes each one visible exactly when it is enabled, so
        /// after this call all sixteen row controls are enabled and shown. The type controls are
        /// left as they are.
        /// </summary>
        private void SetSelectionsEnabled()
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
        /// Configuration comes first. File is assigned before Populate because Populate reads it.
        /// The rows are ticked and Magnitude chosen before the value lists are built with their
        /// defaults.
        /// </summary>
        public void Supply(FileBase TheFile)
        {
            SetConfiguration(Preferences.Standard.Configuration);

            File = TheFile;

            ACheckBox.Checked = true;
            BCheckBox.Checked = true;
            CCheckBox.Checked = true;
            DCheckBox.Checked = true;

            TypeComboBox.SelectedItem = HarmonicType.Magnitude;

            Populate(Resolution.Cycles);
        }

        public void SetTemplate(State TheTemplate)
        {
            // Copies every field of the template into a new State and assigns it through the
            // setter, which applies only the entries and the type.
            State = new State(TheTemplate.Entries, TheTemplate.Mode, TheTemplate.Number, TheTemplate.Interharmonics, TheTemplate.MinMax, TheTemplate.Type, TheTemplate.Resolution, TheTemplate.Period);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: rows A to D sit 27 pixels apart, from y 27 to y 108, with the type
        /// label and list below them. Tab order runs check box, value, colour, style for each row
        /// in turn.
        /// </summary>
        private void InitializeComponent()
        {
            this.HarmonicsGroupBox = new GroupBox();
            this.TypeComboBox = new ComboBox();
            this.TypeLabel = new Label();
            this.DStyleComboBox = new ComboBox();
            this.CStyleComboBox = new ComboBox();
            this.BStyleComboBox = new ComboBox();
            this.AStyleComboBox = new ComboBox();
            this.DColourSelector = new ColourSelector();
            this.CColourSelector = new ColourSelector();
            this.BColourSelector = new ColourSelector();
            this.AColourSelector = new ColourSelector();
            this.DCheckBox = new CheckBox();
            this.CCheckBox = new CheckBox();
            this.BCheckBox = new CheckBox();
            this.ACheckBox = new CheckBox();
            this.AComboBox = new ComboBox();
            this.CComboBox = new ComboBox();
            this.BComboBox = new ComboBox();
            this.DComboBox = new ComboBox();
            this.HarmonicsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // HarmonicsGroupBox
            // 
            this.HarmonicsGroupBox.Controls.Add(this.TypeComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.TypeLabel);
            this.HarmonicsGroupBox.Controls.Add(this.DStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.CStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.BStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.AStyleComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.CColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.BColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.AColourSelector);
            this.HarmonicsGroupBox.Controls.Add(this.DCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.CCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.BCheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.ACheckBox);
            this.HarmonicsGroupBox.Controls.Add(this.AComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.CComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.BComboBox);
            this.HarmonicsGroupBox.Controls.Add(this.DComboBox);
            this.HarmonicsGroupBox.Location = new Point(0, 0);
            this.HarmonicsGroupBox.Margin = new Padding(0);
            this.HarmonicsGroupBox.Name = "HarmonicsGroupBox";
            this.HarmonicsGroupBox.Size = new Size(260, 190);
            this.HarmonicsGroupBox.TabIndex = 0;
            this.HarmonicsGroupBox.TabStop = false;
            this.HarmonicsGroupBox.Text = "Harmonics";
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.Location = new Point(60, 147);
            this.TypeComboBox.Name = "TypeComboBox";
            this.TypeComboBox.Size = new Size(121, 21);
            this.TypeComboBox.TabIndex = 17;
            // 
            // TypeLabel
            // 
            this.TypeLabel.AutoSize = true;
            this.TypeLabel.Location = new Point(20, 150);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new Size(34, 13);
            this.TypeLabel.TabIndex = 16;
            this.TypeLabel.Text = "Type:";
            // 
            // DStyleComboBox
            // 
            this.DStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DStyleComboBox.FormattingEnabled = true;
            this.DStyleComboBox.Location = new Point(151, 108);
            this.DStyleComboBox.Name = "DStyleComboBox";
            this.DStyleComboBox.Size = new Size(85, 21);
            this.DStyleComboBox.TabIndex = 15;
            // 
            // CStyleComboBox
            // 
            this.CStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CStyleComboBox.FormattingEnabled = true;
            this.CStyleComboBox.Location = new Point(151, 81);
            this.CStyleComboBox.Name = "CStyleComboBox";
            this.CStyleComboBox.Size = new Size(85, 21);
            this.CStyleComboBox.TabIndex = 11;
            // 
            // BStyleComboBox
            // 
            this.BStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BStyleComboBox.FormattingEnabled = true;
            this.BStyleComboBox.Location = new Point(151, 54);
            this.BStyleComboBox.Name = "BStyleComboBox";
            this.BStyleComboBox.Size = new Size(85, 21);
            this.BStyleComboBox.TabIndex = 7;
            // 
            // AStyleComboBox
            // 
            this.AStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AStyleComboBox.FormattingEnabled = true;
            this.AStyleComboBox.Location = new Point(151, 27);
            this.AStyleComboBox.Name = "AStyleComboBox";
            this.AStyleComboBox.Size = new Size(85, 21);
            this.AStyleComboBox.TabIndex = 3;
            // 
            // DColourSelector
            // 
            this.DColourSelector.Location = new Point(125, 109);
            this.DColourSelector.Name = "DColourSelector";
            this.DColourSelector.Size = new Size(20, 20);
            this.DColourSelector.TabIndex = 14;
            this.DColourSelector.Value = Color.White;
            // 
            // CColourSelector
            // 
            this.CColourSelector.Location = new Point(125, 82);
            this.CColourSelector.Name = "CColourSelector";
            this.CColourSelector.Size = new Size(20, 20);
            this.CColourSelector.TabIndex = 10;
            this.CColourSelector.Value = Color.White;
            // 
            // BColourSelector
            // 
            this.BColourSelector.Location = new Point(125, 55);
            this.BColourSelector.Name = "BColourSelector";
            this.BColourSelector.Size = new Size(20, 20);
            this.BColourSelector.TabIndex = 6;
            this.BColourSelector.Value = Color.White;
            // 
            // AColourSelector
            // 
            this.AColourSelector.Location = new Point(125, 28);
            this.AColourSelector.Name = "AColourSelector";
            this.AColourSelector.Size = new Size(20, 20);
            this.AColourSelector.TabIndex = 2;
            this.AColourSelector.Value = Color.White;
            // 
            // DCheckBox
            // 
            this.DCheckBox.AutoSize = true;
            this.DCheckBox.Location = new Point(23, 111);
            this.DCheckBox.Name = "DCheckBox";
            this.DCheckBox.Size = new Size(15, 14);
            this.DCheckBox.TabIndex = 12;
            this.DCheckBox.UseVisualStyleBackColor = true;
            // 
            // CCheckBox
            // 
            this.CCheckBox.AutoSize = true;
            this.CCheckBox.Location = new Point(23, 84);
            this.CCheckBox.Name = "CCheckBox";
            this.CCheckBox.Size = new Size(15, 14);
            this.CCheckBox.TabIndex = 8;
            this.CCheckBox.UseVisualStyleBackColor = true;
            // 
            // BCheckBox
            // 
            this.BCheckBox.AutoSize = true;
            this.BCheckBox.Location = new Point(23, 57);
            this.BCheckBox.Name = "BCheckBox";
            this.BCheckBox.Size = new Size(15, 14);
            this.BCheckBox.TabIndex = 4;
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
            // AComboBox
            // 
            this.AComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AComboBox.FormattingEnabled = true;
            this.AComboBox.Location = new Point(44, 27);
            this.AComboBox.Name = "AComboBox";
            this.AComboBox.Size = new Size(75, 21);
            this.AComboBox.TabIndex = 1;
            // 
            // CComboBox
            // 
            this.CComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CComboBox.FormattingEnabled = true;
            this.CComboBox.Location = new Point(44, 81);
            this.CComboBox.Name = "CComboBox";
            this.CComboBox.Size = new Size(75, 21);
            this.CComboBox.TabIndex = 9;
            // 
            // BComboBox
            // 
            this.BComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BComboBox.FormattingEnabled = true;
            this.BComboBox.Location = new Point(44, 54);
            this.BComboBox.Name = "BComboBox";
            this.BComboBox.Size = new Size(75, 21);
            this.BComboBox.TabIndex = 5;
            // 
            // DComboBox
            // 
            this.DComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DComboBox.FormattingEnabled = true;
            this.DComboBox.Location = new Point(44, 108);
            this.DComboBox.Name = "DComboBox";
            this.DComboBox.Size = new Size(75, 21);
            this.DComboBox.TabIndex = 13;
            // 
            // PQSTrendSequenceHarmonicsSelector
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.HarmonicsGroupBox);
            this.Name = "PQSTrendSequenceHarmonicsSelector";
            this.Size = new Size(260, 190);
            this.HarmonicsGroupBox.ResumeLayout(false);
            this.HarmonicsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
