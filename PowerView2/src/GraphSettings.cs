/*
 * Backs a popup dialog that configures a two-axis graph. For each of the left and right sides it
 * offers four channel rows (check box, colour swatch, line-style combo, harmonic combo),
 * min/avg/max series styles, annotation limits, an I4 mode, interharmonics, resolution and
 * aggregation period. The constructor runs the designer setup and then Initialize, which reads the
 * interval and channel counts from AppContext.File, seeds every combo and builds the snapshot
 * arrays subsets, colours, lineTypes and minMaxAvg. The SetHarmonicSelection helpers show or hide
 * one channel row at a time, and GetPictureBoxes and GetCheckBoxes collect only the enabled rows,
 * left before right. When interharmonics is on, changing a resolution combo calls
 * PopulateForTrend, which refills that side's four harmonic combos from the selected cycle count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PowerView2.Constants;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Styles;

namespace PowerView2
{
    public partial class GraphSettings : PopupForm
    {
        /// <summary>
        /// Fixed three-decimal format shared by the harmonic combo entries and their default
        /// selections. A default such as 3 becomes "3.000", so it can match an entry string
        /// exactly.
        /// </summary>
        private const string Format = "0.000";

        /// <summary>
        /// Ordinary harmonic orders preselected in the four harmonic combos of each side.
        /// </summary>
        public const double _1Default = 3;
        public const double _2Default = 5;
        public const double _3Default = 7;
        public const double _4Default = 9;

        /// <summary>
        /// Alternative orders 1, 3, 5, 7, preselected instead of the ordinary ones when
        /// UnbalanceHelper.IsUnbalanceSequence accepts the side's quantity code.
        /// </summary>
        public const double _1SequenceDefault = 1;
        public const double _2SequenceDefault = 3;
        public const double _3SequenceDefault = 5;
        public const double _4SequenceDefault = 7;
        /// <summary>
        /// Channel counts from file.GetNumVChan and file.GetNumIChan; they stay 0 when
        /// AppContext.File is null.
        /// </summary>
        private int VAmount;
        private int IAmount;
        /// <summary>
        /// Cycle count last passed to PopulateForTrend for each side; it starts at 1 until a refill
        /// happens.
        /// </summary>
        public int numHarmWaveL = 1;
        public int numHarmWaveR = 1;
        /// <summary>
        /// Per-side harmonic orders, initialised to the ordinary defaults 3, 5, 7 and 9.
        /// </summary>
        public double Harm1ValueL = _1Default;
        public double Harm2ValueL = _2Default;
        public double Harm3ValueL = _3Default;
        public double Harm4ValueL = _4Default;
        public double Harm1ValueR = _1Default;
        public double Harm2ValueR = _2Default;
        public double Harm3ValueR = _3Default;
        public double Harm4ValueR = _4Default;
        /// <summary>
        /// Sample count handed to ResolutionHelper.GetEntries; while it is zero or negative,
        /// PopulateForTrend leaves the harmonic combos untouched.
        /// </summary>
        private int numSamples;

        /// <summary>
        /// InitializeComponent must run first because Initialize writes to the controls it creates.
        /// </summary>
        public GraphSettings(TabType tabType, Color[] colors, Color backColor2, Color gridColor2)
        {
            InitializeComponent();
            Initialize(tabType, colors, backColor2, gridColor2);
        }

        /// <summary>
        /// Expects colors to hold at least eight entries: indexes 0-3 go to left channels 1-4 and
        /// 4-7 to right channels 1-4, and a shorter array throws IndexOutOfRangeException.
        /// </summary>
        private void Initialize(TabType tabType, Color[] colors, Color backColor2, Color gridColor2)
        {
            FileBase file = AppContext.File;
            // With no open file the interval stays 0, and both period lists below are built from
            // 0.
            double interval = 0;
            if (file != null)
            {
                interval = file.GetInterval();
                VAmount = file.GetNumVChan();
                IAmount = file.GetNumIChan();
            }
            ch1LCol.BackColor = colors[0];
            ch2LCol.BackColor = colors[1];
            ch3LCol.BackColor = colors[2];
            ch4LCol.BackColor = colors[3];
            ch1RCol.BackColor = colors[4];
            ch2RCol.BackColor = colors[5];
            ch3RCol.BackColor = colors[6];
            ch4RCol.BackColor = colors[7];
            gridColorBox.BackColor = gridColor2;
            backColorBox.BackColor = backColor2;
            
            // Each combo is cleared before it is filled, so it holds exactly the shared Styles
            // entries. The SelectedIndex values below are positions in GraphGridStyle.Styles or
            // PlotLineStyle.Styles and shift if those arrays change order.
            gridCombo.Items.Clear();
            gridCombo.Items.AddRange(GraphGridStyle.Styles);
            gridCombo.SelectedIndex = 0;

            leftAnnotation.SelectedIndex = 0;
            rightAnnotation.SelectedIndex = 0;
            // Annotation limits start at "0" on both sides.
            leftAnnotMax.Text = "0";
            rightAnnotMax.Text = "0";
            leftAnnotMin.Text = "0";
            rightAnnotMin.Text = "0";

            minComboL.Items.Clear();
            minComboL.Items.AddRange(PlotLineStyle.Styles);
            minComboL.SelectedIndex = 2;

            maxComboL.Items.Clear();
            maxComboL.Items.AddRange(PlotLineStyle.Styles);
            maxComboL.SelectedIndex = 2;

            avgComboL.Items.Clear();
            avgComboL.Items.AddRange(PlotLineStyle.Styles);
            avgComboL.SelectedIndex = 1;

            minComboR.Items.Clear();
            minComboR.Items.AddRange(PlotLineStyle.Styles);
            minComboR.SelectedIndex = 2;

            maxComboR.Items.Clear();
            maxComboR.Items.AddRange(PlotLineStyle.Styles);
            maxComboR.SelectedIndex = 2;

            avgComboR.Items.Clear();
            avgComboR.Items.AddRange(PlotLineStyle.Styles);
            avgComboR.SelectedIndex = 3;

            ch1LineL.Items.Clear();
            ch1LineL.Items.AddRange(PlotLineStyle.Styles);
            ch1LineL.SelectedIndex = 0;

            ch2LineL.Items.Clear();
            ch2LineL.Items.AddRange(PlotLineStyle.Styles);
            ch2LineL.SelectedIndex = 0;

            ch3LineL.Items.Clear();
            ch3LineL.Items.AddRange(PlotLineStyle.Styles);
            ch3LineL.SelectedIndex = 0;

            ch4LineL.Items.Clear();
            ch4LineL.Items.AddRange(PlotLineStyle.Styles);
            ch4LineL.SelectedIndex = 0;

            ch1LineR.Items.Clear();
            ch1LineR.Items.AddRange(PlotLineStyle.Styles);
            ch1LineR.SelectedIndex = 2;

            ch2LineR.Items.Clear();
            ch2LineR.Items.AddRange(PlotLineStyle.Styles);
            ch2LineR.SelectedIndex = 2;

            ch3LineR.Items.Clear();
            ch3LineR.Items.AddRange(PlotLineStyle.Styles);
            ch3LineR.SelectedIndex = 2;

            ch4LineR.Items.Clear();
            ch4LineR.Items.AddRange(PlotLineStyle.Styles);
            ch4LineR.SelectedIndex = 2;

            // Snapshots taken after the controls are set, with positions 0-3 for left channels 1-4
            // and 4-7 for right channels 1-4, the same indexing as the colors argument. Booleans
            // and Color values are copied, so these arrays keep the current states and do not
            // follow later edits to the controls.
            subsets = new bool[] { 
                ch1L.Checked, ch2L.Checked, ch3L.Checked, ch4L.Checked,
                ch1R.Checked, ch2R.Checked, ch3R.Checked, ch4R.Checked
            };

            colours = new Color[] { 
                ch1LCol.BackColor, ch2LCol.BackColor, ch3LCol.BackColor, ch4LCol.BackColor,
                ch1RCol.BackColor, ch2RCol.BackColor, ch3RCol.BackColor, ch4RCol.BackColor
            };

            // Six entries whose positions line up with minMaxAvg: min, avg, max for the left side,
            // then the same three for the right.
            lineTypes = new Gigasoft.ProEssentials.Enums.LineType[] {
                PlotLineStyle.Dash.Value, PlotLineStyle.SolidThick.Value, PlotLineStyle.Dash.Value, PlotLineStyle.Dash.Value,
                PlotLineStyle.SolidThick.Value, PlotLineStyle.Dash.Value
            };

            // Order is min, avg, max for the left side, then min, avg, max for the right, read
            // from the check boxes as the designer left them.
            minMaxAvg = new bool[] { minL.Checked, avgL.Checked, maxL.Checked, minR.Checked, avgR.Checked, maxR.Checked };
            // Annotations default to red.
            annoteColor = Color.Red;
            leftAnnotMax.SetSettings(true, true);
            leftAnnotMin.SetSettings(true, true);
            rightAnnotMax.SetSettings(true, true);
            rightAnnotMin.SetSettings(true, true);

            I4ComboBox.Items.Clear();
            // The list of I4 modes depends on tabType, and both sides start on I4Mode.Default.
            I4ComboBox.Items.AddRange(I4Mode.GetModes(tabType));
            I4Mode.SetComboBoxMode(I4ComboBox, I4Mode.Default);

            I4RComboBox.Items.Clear();
            I4RComboBox.Items.AddRange(I4Mode.GetModes(tabType));
            I4Mode.SetComboBoxMode(I4RComboBox, I4Mode.Default);

            InterharmonicsCheckBox.Checked = false;
            InterharmonicsRCheckBox.Checked = false;
            MinMaxCheckBox.Checked = true;
            MinMaxRCheckBox.Checked = true;

            PeriodComboBox.Items.Clear();
            // GetPeriods receives the file interval. Setting SelectedIndex to 0 needs at least one
            // returned period, because index 0 on an empty ComboBox throws
            // ArgumentOutOfRangeException.
            PeriodComboBox.Items.AddRange(AggregationPeriod.GetPeriods(interval));
            PeriodComboBox.SelectedIndex = 0;

            PeriodRComboBox.Items.Clear();
            PeriodRComboBox.Items.AddRange(AggregationPeriod.GetPeriods(interval));
            PeriodRComboBox.SelectedIndex = 0;

            // For IEC_61000 the interharmonics, min/max, resolution and period controls are hidden
            // on both sides. They keep the values set above: interharmonics unchecked, MinMax
            // checked, period index 0.
            if (tabType == TabType.IEC_61000)
            {
                InterharmonicsCheckBox.Visible = false;
                InterharmonicsRCheckBox.Visible = false;
                MinMaxCheckBox.Visible = false;
                MinMaxRCheckBox.Visible = false;

                ResolutionLabel.Visible = false;
                ResolutionRLabel.Visible = false;
                ResolutionComboBox.Visible = false;
                ResolutionRComboBox.Visible = false;

                PeriodLabel.Visible = false;
                PeriodRLabel.Visible = false;
                PeriodComboBox.Visible = false;
                PeriodRComboBox.Visible = false;
            }
        }

        /// <summary>
        /// Enables and shows, or disables and hides, the whole left channel 1 row together.
        /// Disabling also unchecks the box, so a hidden channel cannot stay selected; enabling
        /// keeps the previous check state. The other seven helpers do the same for their own row.
        /// </summary>
        private void SetHarmonicSelection1L(bool Enabled)
        {
            ch1L.Enabled = Enabled;
            ch1L.Visible = Enabled;
            if (!Enabled)
                ch1L.Checked = false;
            harm1L.Enabled = Enabled;
            harm1L.Visible = Enabled;
            ch1LCol.Enabled = Enabled;
            ch1LCol.Visible = Enabled;
            ch1LineL.Enabled = Enabled;
            ch1LineL.Visible = Enabled;
        }

        private void SetHarmonicSelection2L(bool Enabled)
        {
            ch2L.Enabled = Enabled;
            ch2L.Visible = Enabled;
            if (!Enabled)
                ch2L.Checked = false;
            harm2L.Enabled = Enabled;
            harm2L.Visible = Enabled;
            ch2LCol.Enabled = Enabled;
            ch2LCol.Visible = Enabled;
            ch2LineL.Enabled = Enabled;
            ch2LineL.Visible = Enabled;
        }

        private void SetHarmonicSelection3L(bool Enabled)
        {
            ch3L.Enabled = Enabled;
            ch3L.Visible = Enabled;
            if (!Enabled)
                ch3L.Checked = false;
            harm3L.Enabled = Enabled;
            harm3L.Visible = Enabled;
            ch3LCol.Enabled = Enabled;
            ch3LCol.Visible = Enabled;
            ch3LineL.Enabled = Enabled;
            ch3LineL.Visible = Enabled;
        }

        private void SetHarmonicSelection4L(bool Enabled)
        {
            ch4L.Enabled = Enabled;
            ch4L.Visible = Enabled;
            if (!Enabled)
                ch4L.Checked = false;
            harm4L.Enabled = Enabled;
            harm4L.Visible = Enabled;
            ch4LCol.Enabled = Enabled;
            ch4LCol.Visible = Enabled;
            ch4LineL.Enabled = Enabled;
            ch4LineL.Visible = Enabled;
        }
        /// <summary>
        /// Right-side counterpart; the row's line-style combo is named ch1LineR, not ch1RLine.
        /// </summary>
        private void SetHarmonicSelection1R(bool Enabled)
        {
            ch1R.Enabled = Enabled;
            ch1R.Visible = Enabled;
            if (!Enabled)
                ch1R.Checked = false;
            harm1R.Enabled = Enabled;
            harm1R.Visible = Enabled;
            ch1RCol.Enabled = Enabled;
            ch1RCol.Visible = Enabled;
            ch1LineR.Enabled = Enabled;
            ch1LineR.Visible = Enabled;
        }

        private void SetHarmonicSelection2R(bool Enabled)
        {
            ch2R.Enabled = Enabled;
            ch2R.Visible = Enabled;
            if (!Enabled)
                ch2R.Checked = false;
            harm2R.Enabled = Enabled;
            harm2R.Visible = Enabled;
            ch2RCol.Enabled = Enabled;
            ch2RCol.Visible = Enabled;
            ch2LineR.Enabled = Enabled;
            ch2LineR.Visible = Enabled;
        }

        private void SetHarmonicSelection3R(bool Enabled)
        {
            ch3R.Enabled = Enabled;
            ch3R.Visible = Enabled;
            if (!Enabled)
                ch3R.Checked = false;
            harm3R.Enabled = Enabled;
            harm3R.Visible = Enabled;
            ch3RCol.Enabled = Enabled;
            ch3RCol.Visible = Enabled;
            ch3LineR.Enabled = Enabled;
            ch3LineR.Visible = Enabled;
        }

        private void SetHarmonicSelection4R(bool Enabled)
        {
            ch4R.Enabled = Enabled;
            ch4R.Visible = Enabled;
            if (!Enabled)
                ch4R.Checked = false;
            harm4R.Enabled = Enabled;
            harm4R.Visible = Enabled;
            ch4RCol.Enabled = Enabled;
            ch4RCol.Visible = Enabled;
            ch4LineR.Enabled = Enabled;
            ch4LineR.Visible = Enabled;
        }
        /// <summary>
        /// Filters on the Enabled state of each row's check box, not on the picture box itself, and
        /// puts left rows before right rows, so each index matches the same index in GetCheckBoxes.
        /// Example: with left channels 1 and 3 and right channel 2 enabled, it returns [ch1LCol,
        /// ch3LCol, ch2RCol]. These positions then differ from the fixed eight-slot colours array.
        /// </summary>
        private PictureBox[] GetPictureBoxes()
        {
            List<PictureBox> leftPictures = new List<PictureBox>();
            List<PictureBox> rightPictures = new List<PictureBox>();
            if (ch1L.Enabled)
                leftPictures.Add(ch1LCol);
            if (ch2L.Enabled)
                leftPictures.Add(ch2LCol);
            if (ch3L.Enabled)
                leftPictures.Add(ch3LCol);
            if (ch4L.Enabled)
                leftPictures.Add(ch4LCol);
            if (ch1R.Enabled)
                rightPictures.Add(ch1RCol);
            if (ch2R.Enabled)
                rightPictures.Add(ch2RCol);
            if (ch3R.Enabled)
                rightPictures.Add(ch3RCol);
            if (ch4R.Enabled)
                rightPictures.Add(ch4RCol);
            return leftPictures.Concat(rightPictures).ToArray();
        }

        /// <summary>
        /// Uses the same filter and order as GetPictureBoxes, so the two arrays stay aligned
        /// element by element.
        /// </summary>
        private CheckBox[] GetCheckBoxes()
        {
            List<CheckBox> leftPictures = new List<CheckBox>();
            List<CheckBox> rightPictures = new List<CheckBox>();
            if (ch1L.Enabled)
                leftPictures.Add(ch1L);
            if (ch2L.Enabled)
                leftPictures.Add(ch2L);
            if (ch3L.Enabled)
                leftPictures.Add(ch3L);
            if (ch4L.Enabled)
                leftPictures.Add(ch4L);
            if (ch1R.Enabled)
                rightPictures.Add(ch1R);
            if (ch2R.Enabled)
                rightPictures.Add(ch2R);
            if (ch3R.Enabled)
                rightPictures.Add(ch3R);
            if (ch4R.Enabled)
                rightPictures.Add(ch4R);
            return leftPictures.Concat(rightPictures).ToArray();
        }

        /// <summary>
        /// Refills the left harmonic combos only while interharmonics is checked and a resolution
        /// is selected. A cleared selection is ignored rather than passing 0 cycles.
        /// </summary>
        private void ResolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InterharmonicsCheckBox.Checked)
            {
                if (ResolutionComboBox.SelectedItem != null)
                {
                    PopulateForTrend(Code, GetLCycles(), false);
                }
            }
        }

        /// <summary>
        /// Right-side mirror, using CodeR and the right resolution combo.
        /// </summary>
        private void ResolutionRComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InterharmonicsRCheckBox.Checked)
            {
                if (ResolutionRComboBox.SelectedItem != null)
                {
                    PopulateForTrend(CodeR, GetRCycles(), true);
                }
            }
        }

        /// <summary>
        /// Returns the cycle count of the selected resolution, or 0 when nothing is selected.
        /// </summary>
        private int GetLCycles()
        {
            HarmonicResolution resolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;
            int cycles = 0;
            if (resolution != null)
            {
                cycles = resolution.Cycles;
            }
            return cycles;
        }

        private int GetRCycles()
        {
            HarmonicResolution resolution = (HarmonicResolution)ResolutionRComboBox.SelectedItem;
            int cycles = 0;
            if (resolution != null)
            {
                cycles = resolution.Cycles;
            }
            return cycles;
        }

        /// <summary>
        /// Shows the left min/max check box only while AggregationMinMax.IsAvailable accepts the
        /// interharmonics state and the chosen period; Checked is left as it is. Nothing changes
        /// when no period is selected.
        /// </summary>
        private void SetMinMaxState()
        {
            AggregationPeriod period = (AggregationPeriod)PeriodComboBox.SelectedItem;
            if (period != null)
            {
                MinMaxCheckBox.Enabled = AggregationMinMax.IsAvailable(InterharmonicsCheckBox.Checked, period, true);
                MinMaxCheckBox.Visible = MinMaxCheckBox.Enabled;
            }
        }

        private void SetMinMaxRState()
        {
            AggregationPeriod period = (AggregationPeriod)PeriodRComboBox.SelectedItem;
            if (period != null)
            {
                MinMaxRCheckBox.Enabled = AggregationMinMax.IsAvailable(InterharmonicsRCheckBox.Checked, period, true);
                MinMaxRCheckBox.Visible = MinMaxRCheckBox.Enabled;
            }
        }

        /// <summary>
        /// The I4 getters and setters go through the I4Mode combo helpers rather than reading the
        /// combo index directly.
        /// </summary>
        private I4Mode GetLI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        private I4Mode GetRI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4RComboBox);
        }

        private void SetLI4Mode(I4Mode TheLI4Mode)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, TheLI4Mode);
        }

        private void SetRI4Mode(I4Mode TheRI4Mode)
        {
            I4Mode.SetComboBoxMode(I4RComboBox, TheRI4Mode);
        }

        /// <summary>
        /// Formats each value from ResolutionHelper.GetEntries(numWave, numSamples) with Format and
        /// loads that one string list into all four harmonic combos of the side chosen by right. It
        /// records numWave in numHarmWaveL or numHarmWaveR and does nothing when numSamples is not
        /// positive.
        /// </summary>
        private void PopulateForTrend(QuantityUUID code, int numWave, bool right)
        {
            if (numSamples > 0)
            {
                // An entry of 2.5 becomes "2.500", and the same array is shared by the four
                // AddRange calls.
                string[] vs = ResolutionHelper.GetEntries(numWave, numSamples).Select(Entry => Entry.ToString(Format)).ToArray();
                if(!right)
                {
                    numHarmWaveL = numWave;
                    harm1L.Items.Clear();
                    harm2L.Items.Clear();
                    harm3L.Items.Clear();
                    harm4L.Items.Clear();
                    if (numSamples > 0)
                    {
                        harm1L.Items.AddRange(vs);
                        harm2L.Items.AddRange(vs);
                        harm3L.Items.AddRange(vs);
                        harm4L.Items.AddRange(vs);
                    }
                    else
                    {
                        harm1L.Items.Add(_1SequenceDefault);
                        harm2L.Items.Add(_1SequenceDefault);
                        harm3L.Items.Add(_1SequenceDefault);
                        harm4L.Items.Add(_1SequenceDefault);
                    }

                    // Selection matches by string equality against the formatted entries:
                    // _1Default 3 becomes "3.000". If that string is not among the entries, the
                    // combo keeps the index it had after the clear, so nothing is selected.
                    harm1L.SelectedItem = _1Default.ToString(Format);
                    harm2L.SelectedItem = _2Default.ToString(Format);
                    harm3L.SelectedItem = _3Default.ToString(Format);
                    harm4L.SelectedItem = _4Default.ToString(Format);
                    // For unbalance-sequence codes these assignments replace the ordinary ones
                    // with 1, 3, 5 and 7. The ordinary 3, 5, 7, 9 therefore stay selected only for
                    // other codes.
                    if (UnbalanceHelper.IsUnbalanceSequence(code))
                    {
                        harm1L.SelectedItem = _1SequenceDefault.ToString(Format);
                        harm2L.SelectedItem = _2SequenceDefault.ToString(Format);
                        harm3L.SelectedItem = _3SequenceDefault.ToString(Format);
                        harm4L.SelectedItem = _4SequenceDefault.ToString(Format);
                    }
                }
                else
                {
                    // Right-side branch; code here is whatever the caller passed, which is CodeR
                    // from the right resolution handler.
                    numHarmWaveR = numWave;
                    harm1R.Items.Clear();
                    harm2R.Items.Clear();
                    harm3R.Items.Clear();
                    harm4R.Items.Clear();
                    if (numSamples > 0)
                    {
                        harm1R.Items.AddRange(vs);
                        harm2R.Items.AddRange(vs);
                        harm3R.Items.AddRange(vs);
                        harm4R.Items.AddRange(vs);
                    }
                    else
                    {
                        harm1R.Items.Add(_1SequenceDefault);
                        harm2R.Items.Add(_1SequenceDefault);
                        harm3R.Items.Add(_1SequenceDefault);
                        harm4R.Items.Add(_1SequenceDefault);
                    }

                    harm1R.SelectedItem = _1Default.ToString(Format);
                    harm2R.SelectedItem = _2Default.ToString(Format);
                    harm3R.SelectedItem = _3Default.ToString(Format);
                    harm4R.SelectedItem = _4Default.ToString(Format);
                    if (UnbalanceHelper.IsUnbalanceSequence(code))
                    {
                        harm1R.SelectedItem = _1SequenceDefault.ToString(Format);
                        harm2R.SelectedItem = _2SequenceDefault.ToString(Format);
                        harm3R.SelectedItem = _3SequenceDefault.ToString(Format);
                        harm4R.SelectedItem = _4SequenceDefault.ToString(Format);
                    }
                }
            }
        }

        /// <summary>
        /// Quantity codes per side; the resolution handlers pass them to PopulateForTrend to choose
        /// between ordinary and sequence defaults.
        /// </summary>
        public QuantityUUID Code;
        public QuantityUUID CodeR;
        public bool[] LUsedDescriptor;
        public bool[] RUsedDescriptor;
        /// <summary>
        /// Eight channel flags, 0-3 left and 4-7 right, first filled in Initialize.
        /// </summary>
        public bool[] subsets;
        public int linesChannelL;
        public int linesChannelR;
        /// <summary>
        /// Six line types indexed like minMaxAvg.
        /// </summary>
        public Gigasoft.ProEssentials.Enums.LineType[] lineTypes;
        /// <summary>
        /// Eight channel colours indexed like subsets.
        /// </summary>
        public Color[] colours;
        public bool[] minMaxAvg;
        public GraphGridStyle gridStyle;
        public double[] harmsR;
        public double[] harmsL;
        public int leftHarmChannel;
        public int rightHarmChannel;
        private CheckBox[] boxes;
        private PictureBox[] pbs;

        public Font graphFont;
        public Font databoxFont;

        public Color backColor;
        public Color gridColor;
        public Color leftLine;
        public Color leftRegion;
        public Color rightLine;
        public Color rightRegion;
        public Color annoteColor;
        public Color dataBoxColor;

        /// <summary>
        /// Annotation values for each side.
        /// </summary>
        public double[] leftAnnote;
        public double[] rightAnnote;

        /// <summary>
        /// The field shares its name with its type; under C# name lookup, expressions such as
        /// I4Mode.GetModes in this class can still reach the type's static members.
        /// </summary>
        public I4Mode I4Mode;
        public I4Mode I4ModeR;
        public bool interharmonics;
        public bool interharmonicsR;
        public HarmonicResolution resolution;
        public HarmonicResolution resolutionR;

        public AggregationPeriod period;
        public AggregationPeriod periodR;
        public bool minMax;
        public bool minMaxR;
        private int ResolutionIndexL;
        private int ResolutionIndexR;
        private object[] LPreviousIECEntries;
        private object[] RPreviousIECEntries;

    }
}
