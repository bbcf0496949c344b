/*
 * Copies graph settings between this popup's controls and the configuration objects the rest of
 * the program stores, for a left and a right axis side. Each side has four channel check boxes,
 * each with a colour box and a line-style combo, plus min, max and average check boxes with their
 * own style combos. The Get methods read the current controls into a TrendConfiguration, a flat
 * int array or harmonics state objects, and the Set methods push saved values back into the
 * controls. SetTrendConfiguration and GetHarmonicsState read the Code, CodeR and I4 mode fields,
 * so those must be set before they run. SetI4ModeSettings and SetHarmSettings end by running the
 * OK button's click handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Constants;
using static PowerView2.Controls.HarmonicsSelector;
using PowerView2.Files.FileHelpers;
using PowerView2.Settings;
using PowerView2.Styles;
using PowerView2.Configurations;

namespace PowerView2
{
    public partial class GraphSettings : PopupForm
    {
        /// <summary>
        /// Reads only the left controls (Right false) or only the right ones. A disabled control
        /// leaves its defaults in place: unselected, black and solid. A slot whose label ends in
        /// "4" or "Total" also writes the CH4 values. For example, if ch2L is enabled, checked and
        /// labelled "...Total" while ch4L is disabled, the result has CH4Selected true and
        /// CH4Colour taken from ch2LCol.
        /// </summary>
        public TrendConfiguration GetTrendConfiguration(bool Right)
        {
            // These defaults go into the result for any channel whose check box is disabled.
            bool CH1Selected = false;
            Color CH1Colour = Color.Black;
            LineType CH1LineStyle = PlotLineStyle.Solid.Value;

            bool CH2Selected = false;
            Color CH2Colour = Color.Black;
            LineType CH2LineStyle = PlotLineStyle.Solid.Value;

            bool CH3Selected = false;
            Color CH3Colour = Color.Black;
            LineType CH3LineStyle = PlotLineStyle.Solid.Value;

            bool CH4Selected = false;
            Color CH4Colour = Color.Black;
            LineType CH4LineStyle = PlotLineStyle.Solid.Value;

            // Min, max and average carry only a selection flag and a line style, with no colour.
            bool MINSelected = false;
            LineType MINLineStyle = PlotLineStyle.Solid.Value;

            bool MAXSelected = false;
            LineType MAXLineStyle = PlotLineStyle.Solid.Value;

            bool AVGSelected = false;
            LineType AVGLineStyle = PlotLineStyle.Solid.Value;

            if (!Right)
            {
                // For an enabled slot, its style combo needs a selected item: the cast and the
                // Value read both depend on it.
                if (ch1L.Enabled)
                {
                    CH1Selected = ch1L.Checked;
                    CH1Colour = ch1LCol.BackColor;
                    CH1LineStyle = ((PlotLineStyle)ch1LineL.SelectedItem).Value;
                    // This test uses EndsWith on the displayed text. SetTrendConfiguration instead
                    // uses Contains on the unformatted label.
                    if (ch1L.Text.EndsWith("4") || ch1L.Text.EndsWith("Total"))
                    {
                        CH4Selected = ch1L.Checked;
                        CH4Colour = ch1LCol.BackColor;
                        CH4LineStyle = ((PlotLineStyle)ch1LineL.SelectedItem).Value;
                    }
                }
                if (ch2L.Enabled)
                {
                    CH2Selected = ch2L.Checked;
                    CH2Colour = ch2LCol.BackColor;
                    CH2LineStyle = ((PlotLineStyle)ch2LineL.SelectedItem).Value;
                    if (ch2L.Text.EndsWith("4") || ch2L.Text.EndsWith("Total"))
                    {
                        CH4Selected = ch2L.Checked;
                        CH4Colour = ch2LCol.BackColor;
                        CH4LineStyle = ((PlotLineStyle)ch2LineL.SelectedItem).Value;
                    }
                }
                if (ch3L.Enabled)
                {
                    CH3Selected = ch3L.Checked;
                    CH3Colour = ch3LCol.BackColor;
                    
                    CH3LineStyle = ((PlotLineStyle)ch3LineL.SelectedItem).Value;
                    if (ch3L.Text.EndsWith("4") || ch3L.Text.EndsWith("Total"))
                    {
                        CH4Selected = ch3L.Checked;
                        CH4Colour = ch3LCol.BackColor;
                        CH4LineStyle = ((PlotLineStyle)ch3LineL.SelectedItem).Value;
                    }
                }
                // Slot 4 runs after slots 1 to 3. When ch4L is enabled, its values replace any CH4
                // values copied from a matching earlier slot.
                if (ch4L.Enabled)
                {
                    CH4Selected = ch4L.Checked;
                    CH4Colour = ch4LCol.BackColor;
                    CH4LineStyle = ((PlotLineStyle)ch4LineL.SelectedItem).Value;
                }
                if (minL.Enabled)
                {
                    MINSelected = minL.Checked;
                    MINLineStyle = ((PlotLineStyle)minComboL.SelectedItem).Value;
                }
                if (maxL.Enabled)
                {
                    MAXSelected = maxL.Checked;
                    MAXLineStyle = ((PlotLineStyle)maxComboL.SelectedItem).Value;
                }
                if (avgL.Enabled)
                {
                    AVGSelected = avgL.Checked;
                    AVGLineStyle = ((PlotLineStyle)avgComboL.SelectedItem).Value;
                }
            }
            else
            {
                // Same rules as the left branch, applied to the right-side controls.
                if (ch1R.Enabled)
                {
                    CH1Selected = ch1R.Checked;
                    CH1Colour = ch1RCol.BackColor;
                    CH1LineStyle = ((PlotLineStyle)ch1LineR.SelectedItem).Value;
                    if (ch1R.Text.EndsWith("4") || ch1R.Text.EndsWith("Total"))
                    {
                        CH4Selected = ch1R.Checked;
                        CH4Colour = ch1RCol.BackColor;
                        CH4LineStyle = ((PlotLineStyle)ch1LineR.SelectedItem).Value;
                    }
                }
                if (ch2R.Enabled)
                {
                    CH2Selected = ch2R.Checked;
                    CH2Colour = ch2RCol.BackColor;
                    CH2LineStyle = ((PlotLineStyle)ch2LineR.SelectedItem).Value;
                    if (ch2R.Text.EndsWith("4") || ch2R.Text.EndsWith("Total"))
                    {
                        CH4Selected = ch2R.Checked;
                        CH4Colour = ch2RCol.BackColor;
                        CH4LineStyle = ((PlotLineStyle)ch2LineR.SelectedItem).Value;
                    }
                }
                if (ch3R.Enabled)
                {
                    CH3Selected = ch3R.Checked;
                    CH3Colour = ch3RCol.BackColor;
                    CH3LineStyle = ((PlotLineStyle)ch3LineR.SelectedItem).Value;
                    if (ch3R.Text.EndsWith("4") || ch3R.Text.EndsWith("Total"))
                    {
                        CH4Selected = ch3R.Checked;
                        CH4Colour = ch3RCol.BackColor;
                        CH4LineStyle = ((PlotLineStyle)ch3LineR.SelectedItem).Value;
                    }
                }
                if (ch4R.Enabled)
                {
                    CH4Selected = ch4R.Checked;
                    CH4Colour = ch4RCol.BackColor;
                    CH4LineStyle = ((PlotLineStyle)ch4LineR.SelectedItem).Value;
                }
                if (minR.Enabled)
                {
                    MINSelected = minR.Checked;
                    MINLineStyle = ((PlotLineStyle)minComboR.SelectedItem).Value;
                }
                if (maxR.Enabled)
                {
                    MAXSelected = maxR.Checked;
                    MAXLineStyle = ((PlotLineStyle)maxComboR.SelectedItem).Value;
                }
                if (avgR.Enabled)
                {
                    AVGSelected = avgR.Checked;
                    AVGLineStyle = ((PlotLineStyle)avgComboR.SelectedItem).Value;
                }
            }

            // The constructor takes each channel's selection, colour and style in order, then the
            // selection and style for min, max and average.
            TrendConfiguration TheSettings = new TrendConfiguration(CH1Selected, CH1Colour, CH1LineStyle,
                                                                    CH2Selected, CH2Colour, CH2LineStyle,
                                                                    CH3Selected, CH3Colour, CH3LineStyle,
                                                                    CH4Selected, CH4Colour, CH4LineStyle,
                                                                    MINSelected, MINLineStyle, MAXSelected, MAXLineStyle, AVGSelected, AVGLineStyle);
            return TheSettings;
        }

        /// <summary>
        /// Picks the saved configuration for each side. A side whose quantity code is power or
        /// energy uses Power; every other side uses Regular, so the two kinds keep separate
        /// styling. It then writes selections, colours and styles into the enabled controls,
        /// unchecks the disabled ones, and rebuilds the subsets and minMaxAvg arrays from the
        /// resulting check states.
        /// </summary>
        public void SetTrendConfiguration(TrendConfiguration Regular, TrendConfiguration Power, bool UseChannelSelections)
        {
            // Both sides start from Regular, and the labels are captured as shown before any
            // unformatting.
            TrendConfiguration LSet = Regular;
            string Slot1 = ch1L.Text;
            string Slot2 = ch2L.Text;
            string Slot3 = ch3L.Text;
            string Slot4 = ch4L.Text;

            TrendConfiguration RSet = Regular;
            string Slot1R = ch1R.Text;
            string Slot2R = ch2R.Text;
            string Slot3R = ch3R.Text;
            string Slot4R = ch4R.Text;

            // A null code keeps Regular for that side.
            if (Code != null && IsPowerOrEnergy(Code)) LSet = Power;
            if (CodeR != null && IsPowerOrEnergy(CodeR)) RSet = Power;

            // When a side's I4 combo is enabled, its labels are passed through UnformatLabel
            // before the "4"/"Total" test below.
            if (I4Mode != null && I4ComboBox.Enabled)
            {
                Slot1 = I4Mode.UnformatLabel(ch1L.Text);
                Slot2 = I4Mode.UnformatLabel(ch2L.Text);
                Slot3 = I4Mode.UnformatLabel(ch3L.Text);
                Slot4 = I4Mode.UnformatLabel(ch4L.Text);
            }

            if (I4ModeR != null && I4RComboBox.Enabled)
            {
                Slot1R = I4ModeR.UnformatLabel(ch1R.Text);
                Slot2R = I4ModeR.UnformatLabel(ch2R.Text);
                Slot3R = I4ModeR.UnformatLabel(ch3R.Text);
                Slot4R = I4ModeR.UnformatLabel(ch4R.Text);
            }

            //left
            if (ch1L.Enabled)
            {
                // With UseChannelSelections false, only colours and line styles are applied, and
                // enabled check boxes keep their current state. Disabled slots are unchecked in
                // both cases.
                if (UseChannelSelections) ch1L.Checked = LSet.CH1Selected;
                ch1LCol.BackColor = LSet.CH1Colour;
                ch1LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH1LineStyle);
                // Contains matches a "4" or "Total" anywhere in the label. A match overwrites the
                // CH1 values just applied with the saved CH4 values.
                if (Slot1.Contains("4") || Slot1.Contains("Total"))
                {
                    if (UseChannelSelections) ch1L.Checked = LSet.CH4Selected;
                    ch1LCol.BackColor = LSet.CH4Colour;
                    ch1LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH4LineStyle);
                }
            }
            else
                ch1L.Checked = false;
            if (ch2L.Enabled)
            {
                if (UseChannelSelections) ch2L.Checked = LSet.CH2Selected;
                ch2LCol.BackColor = LSet.CH2Colour;
                ch2LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH2LineStyle);
                if (Slot2.Contains("4") || Slot2.Contains("Total"))
                {
                    if (UseChannelSelections) ch2L.Checked = LSet.CH4Selected;
                    ch2LCol.BackColor = LSet.CH4Colour;
                    ch2LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH4LineStyle);
                }
            }
            else
                ch2L.Checked = false;
            if (ch3L.Enabled)
            {
                if (UseChannelSelections) ch3L.Checked = LSet.CH3Selected;
                ch3LCol.BackColor = LSet.CH3Colour;
                ch3LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH3LineStyle);
                if (Slot3.Contains("4") || Slot3.Contains("Total"))
                {
                    if (UseChannelSelections) ch3L.Checked = LSet.CH4Selected;
                    ch3LCol.BackColor = LSet.CH4Colour;
                    ch3LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH4LineStyle);
                }
            }
            else
                ch3L.Checked = false;
            // The fourth slot always takes the CH4 values directly.
            if (ch4L.Enabled)
            {
                if (UseChannelSelections) ch4L.Checked = LSet.CH4Selected;
                ch4LCol.BackColor = LSet.CH4Colour;
                ch4LineL.SelectedItem = PlotLineStyle.FindStyle(LSet.CH4LineStyle);
            }
            else
                ch4L.Checked = false;

            //right
            if (ch1R.Enabled)
            {
                if (UseChannelSelections) ch1R.Checked = RSet.CH1Selected;
                ch1RCol.BackColor = RSet.CH1Colour;
                ch1LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH1LineStyle);
                if (Slot1R.Contains("4") || Slot1R.Contains("Total"))
                {
                    if (UseChannelSelections) ch1R.Checked = RSet.CH4Selected;
                    ch1RCol.BackColor = RSet.CH4Colour;
                    ch1LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH4LineStyle);
                }
            }
            else
                ch1R.Checked = false;
            if (ch2R.Enabled)
            {
                if (UseChannelSelections) ch2R.Checked = RSet.CH2Selected;
                ch2RCol.BackColor = RSet.CH2Colour;
                ch2LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH2LineStyle);
                if (Slot2R.Contains("4") || Slot2R.Contains("Total"))
                {
                    if (UseChannelSelections) ch2R.Checked = RSet.CH4Selected;
                    ch2RCol.BackColor = RSet.CH4Colour;
                    ch2LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH4LineStyle);
                }
            }
            else
                ch2R.Checked = false;
            if (ch3R.Enabled)
            {
                if (UseChannelSelections) ch3R.Checked = RSet.CH3Selected;
                ch3RCol.BackColor = RSet.CH3Colour;
                ch3LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH3LineStyle);
                if (Slot3R.Contains("4") || Slot3R.Contains("Total"))
                {
                    if (UseChannelSelections) ch3R.Checked = RSet.CH4Selected;
                    ch3RCol.BackColor = RSet.CH4Colour;
                    ch3LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH4LineStyle);
                }
            }
            else
                ch3R.Checked = false;
            if (ch4R.Enabled)
            {
                if (UseChannelSelections) ch4R.Checked = RSet.CH4Selected;
                ch4RCol.BackColor = RSet.CH4Colour;
                ch4LineR.SelectedItem = PlotLineStyle.FindStyle(RSet.CH4LineStyle);
            }
            else
                ch4R.Checked = false;

            // Min, max and average states are applied whatever their Enabled state and whatever
            // UseChannelSelections says.
            minL.Checked = LSet.MINSelected;
            maxL.Checked = LSet.MAXSelected;
            avgL.Checked = LSet.AVGSelected;

            minComboL.SelectedItem = PlotLineStyle.FindStyle(LSet.MINLineStyle);
            maxComboL.SelectedItem = PlotLineStyle.FindStyle(LSet.MAXLineStyle);
            avgComboL.SelectedItem = PlotLineStyle.FindStyle(LSet.AVGLineStyle);

            minR.Checked = RSet.MINSelected;
            maxR.Checked = RSet.MAXSelected;
            avgR.Checked = RSet.AVGSelected;

            minComboR.SelectedItem = PlotLineStyle.FindStyle(RSet.MINLineStyle);
            maxComboR.SelectedItem = PlotLineStyle.FindStyle(RSet.MAXLineStyle);
            avgComboR.SelectedItem = PlotLineStyle.FindStyle(RSet.AVGLineStyle);

            // Order is left channels 1 to 4, then right channels 1 to 4, so index 5 is ch2R.
            subsets = new bool[] { ch1L.Checked, ch2L.Checked, 
                ch3L.Checked, ch4L.Checked, 
                ch1R.Checked, ch2R.Checked, 
                ch3R.Checked, ch4R.Checked };

            // Each side lists min, then average, then max, so index 1 is avgL and index 5 is maxR.
            minMaxAvg = new bool[] { minL.Checked, avgL.Checked, 
                maxL.Checked, minR.Checked, 
                avgR.Checked, maxR.Checked };
        }

        /// <summary>
        /// Relabels a side's channel check boxes only while that side's harmonic group is disabled,
        /// and only the enabled boxes. Index 0 to 3 maps to channels 1 to 4. An array is read only
        /// if its side qualifies, and then it needs an entry for each enabled slot up to the
        /// highest one.
        /// </summary>
        public void SetSubsetLabels(string[] subsetsL, string[] subsetsR)
        {
            if (!harmLGroup.Enabled)
            {
                if (ch1L.Enabled) ch1L.Text = subsetsL[0];
                if (ch2L.Enabled) ch2L.Text = subsetsL[1];
                if (ch3L.Enabled) ch3L.Text = subsetsL[2];
                if (ch4L.Enabled) ch4L.Text = subsetsL[3];
            }
            if (!harmRGroup.Enabled)
            {
                if (ch1R.Enabled) ch1R.Text = subsetsR[0];
                if (ch2R.Enabled) ch2R.Text = subsetsR[1];
                if (ch3R.Enabled) ch3R.Text = subsetsR[2];
                if (ch4R.Enabled) ch4R.Text = subsetsR[3];
            }
        }

        /// <summary>
        /// Bundles the left and right I4 modes into one settings object.
        /// </summary>
        public I4ModeSettings GetI4ModeSettings()
        {
            return new I4ModeSettings()
            {
                LI4Mode = this.GetLI4Mode(),
                RI4Mode = this.GetRI4Mode()
            };
        }

        /// <summary>
        /// Applies both I4 modes first, then runs the OK handler with the OK button as sender.
        /// </summary>
        public void SetI4ModeSettings(I4ModeSettings TheSettings)
        {
            this.SetLI4Mode(TheSettings.LI4Mode);
            this.SetRI4Mode(TheSettings.RI4Mode);

            okButton_Click(okButton, EventArgs.Empty);
        }

        /// <summary>
        /// Packs 15 values in a fixed order. Index 0 is the grid style index; 1 to 4 are the
        /// background, grid, data box and annotation colours as ARGB. Indices 5 to 9 are the left
        /// annotation index, max and min, line colour and region colour; 10 to 14 are the same for
        /// the right side. The annotation limits are multiplied by 100 and truncated, so 12.345 is
        /// stored as 1234.
        /// </summary>
        public int[] GetGridSettings()
        {
            return new int[]
            {
                gridCombo.SelectedIndex, 
                backColorBox.BackColor.ToArgb(), gridColorBox.BackColor.ToArgb(),
                dataBoxColourBox.BackColor.ToArgb(),annotationColorBox.BackColor.ToArgb(),

                leftAnnotation.SelectedIndex, (int)(leftAnnotMax.getDouble()*100), (int)(leftAnnotMin.getDouble()*100),
                leftLineColor.BackColor.ToArgb(), leftRegionColor.BackColor.ToArgb(),
                
                rightAnnotation.SelectedIndex, (int)(rightAnnotMax.getDouble()*100), (int)(rightAnnotMin.getDouble()*100),
                rightLineColor.BackColor.ToArgb(), rightRegionColor.BackColor.ToArgb()
            };
        }

        /// <summary>
        /// Reverses GetGridSettings. An array of exactly 5 entries sets only the grid style and the
        /// four colours and leaves the annotation controls unchanged. A longer array must reach
        /// index 14, because all of 5 to 14 are read once the length is over 5.
        /// </summary>
        public void SetGridSettings(int[] settings)
        {
            gridCombo.SelectedIndex = settings[0];
            backColorBox.BackColor = Color.FromArgb(settings[1]);
            gridColorBox.BackColor = Color.FromArgb(settings[2]);

            dataBoxColourBox.BackColor = Color.FromArgb(settings[3]);
            annotationColorBox.BackColor = Color.FromArgb(settings[4]);

            if (settings.Length > 5)
            {
                leftAnnotation.SelectedIndex = settings[5];
                // Divides by 100 to undo the stored scaling, so 1234 becomes 12.34, written to the
                // text box in the current culture's number format.
                leftAnnotMax.Text = ((float)(settings[6]) / 100f).ToString();
                leftAnnotMin.Text = ((float)(settings[7]) / 100f).ToString();
                leftLineColor.BackColor = Color.FromArgb(settings[8]);
                leftRegionColor.BackColor = Color.FromArgb(settings[9]);

                rightAnnotation.SelectedIndex = settings[10];
                rightAnnotMax.Text = ((float)(settings[11]) / 100f).ToString();
                rightAnnotMin.Text = ((float)(settings[12]) / 100f).ToString();
                rightLineColor.BackColor = Color.FromArgb(settings[13]);
                rightRegionColor.BackColor = Color.FromArgb(settings[14]);
            }

            // These fields are refreshed from the boxes just set, so the cached values match the
            // controls. gridStyle needs the grid combo to have a selected item.
            gridColor = gridColorBox.BackColor;
            backColor = backColorBox.BackColor;
            dataBoxColor = dataBoxColourBox.BackColor;
            annoteColor = annotationColorBox.BackColor;
            gridStyle = (GraphGridStyle)gridCombo.SelectedItem;
        }

        /// <summary>
        /// Stores both fonts and shows each as "Name, size pts". SizeInPoints is a float, so a
        /// 9-point font shows "9" and an 8.25-point font shows "8.25".
        /// </summary>
        public void SetFonts(Font TheGraphFont, Font TheDataboxFont)
        {
            graphFont = TheGraphFont;
            graphFontButton.Text = String.Format("{0}, {1} pts", TheGraphFont.Name, TheGraphFont.SizeInPoints);

            databoxFont = TheDataboxFont;
            databoxFontButton.Text = String.Format("{0}, {1} pts", TheDataboxFont.Name, TheDataboxFont.SizeInPoints);
        }

        /// <summary>
        /// Builds a harmonics State for each side from the controls. Each of the four channels
        /// becomes a Selection that is on only when its box is enabled and checked, together with
        /// the value GetValue reads from that channel's harmonic combo. An unbalance-sequence
        /// quantity ignores the side's harmonic controls and uses fixed values: one channel, number
        /// 1, interharmonics on, 1-cycle resolution and no aggregation.
        /// </summary>
        public Harmonics GetHarmonicsState()
        {
            int count = 4;

            CheckBox[] boxes = { ch1L, ch2L, ch3L, ch4L };
            ComboBox[] combos = { harm1L, harm2L, harm3L, harm4L };

            Selection[] TheLChannels = new Selection[count];

            for (int i = 0; i < count; i++)
            {
                TheLChannels[i] = new Selection(boxes[i].Enabled && boxes[i].Checked, GetValue(Code, combos[i]));
            }

            // The mode defaults to One and becomes All only when the all-channels radio is
            // checked.
            ChannelMode LMode = ChannelMode.One;

            int TheLNumber = 0;
            bool TheLInterharmonics;
            HarmonicResolution TheLResolution;
            AggregationPeriod TheLPeriod;

            if (UnbalanceHelper.IsUnbalanceSequence(Code))
            {
                LMode = ChannelMode.One;
                TheLNumber = 1;
                TheLInterharmonics = true;
                TheLResolution = HarmonicResolution._1Cycle;
                TheLPeriod = AggregationPeriod.None;
            }
            else
            {
                LMode = ChannelMode.One;
                if (allChRadio.Checked) LMode = ChannelMode.All;

                // If more than one of these were checked the last one would win. If none is
                // checked, the number stays 0.
                if (ch1Harm.Checked) TheLNumber = 1;
                if (ch2Harm.Checked) TheLNumber = 2;
                if (ch3Harm.Checked) TheLNumber = 3;
                if (ch4Harm.Checked) TheLNumber = 4;

                TheLInterharmonics = InterharmonicsCheckBox.Checked;

                // Both casts need the combos to have a selected item.
                TheLResolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;
                TheLPeriod = (AggregationPeriod)PeriodComboBox.SelectedItem;
            }

            // The right side follows the same steps using CodeR and the right-side controls.
            CheckBox[] boxesR = { ch1R, ch2R, ch3R, ch4R };
            ComboBox[] combosR = { harm1R, harm2R, harm3R, harm4R };

            Selection[] TheRChannels = new Selection[count];

            for (int i = 0; i < count; i++)
            {
                TheRChannels[i] = new Selection(boxesR[i].Enabled && boxesR[i].Checked, GetValue(CodeR, combosR[i]));
            }

            ChannelMode RMode = ChannelMode.One;

            int TheRNumber = 0;
            bool TheRInterharmonics;
            HarmonicResolution TheRResolution;
            AggregationPeriod TheRPeriod;

            if (UnbalanceHelper.IsUnbalanceSequence(CodeR))
            {
                RMode = ChannelMode.One;
                TheRNumber = 1;
                TheRInterharmonics = true;
                TheRResolution = HarmonicResolution._1Cycle;
                TheRPeriod = AggregationPeriod.None;
            }
            else
            {
                RMode = ChannelMode.One;
                if (allChRadioR.Checked) RMode = ChannelMode.All;

                if (ch1HarmR.Checked) TheRNumber = 1;
                if (ch2HarmR.Checked) TheRNumber = 2;
                if (ch3HarmR.Checked) TheRNumber = 3;
                if (ch4HarmR.Checked) TheRNumber = 4;

                TheRInterharmonics = InterharmonicsRCheckBox.Checked;

                TheRResolution = (HarmonicResolution)ResolutionRComboBox.SelectedItem;
                TheRPeriod = (AggregationPeriod)PeriodRComboBox.SelectedItem;
            }

            // The fifth argument is passed as null for both sides.
            State left = new State(TheLChannels, LMode, TheLNumber, TheLInterharmonics, null, TheLResolution, TheLPeriod);
            State right = new State(TheRChannels, RMode, TheRNumber, TheRInterharmonics, null, TheRResolution, TheRPeriod);

            GraphSettings.Harmonics Response = new Harmonics(left, right);
            return Response;
        }

        /// <summary>
        /// Fills only the sides whose quantity code is a harmonics quantity. Any other side keeps
        /// whatever the CompleteHarmonicSettings constructor gave it. It stores combo indices
        /// rather than values, and keeps the resolution only when one is selected. Period is cast
        /// without a null check.
        /// </summary>
        public CompleteHarmonicSettings GetHarmSettings()
        {
            bool LeftHarmonics = IsHarmonics(Code);
            bool RightHarmonics = IsHarmonics(CodeR);

            CompleteHarmonicSettings Settings = new CompleteHarmonicSettings();

            if (LeftHarmonics)
            {
                Settings.LSettings._1Index = harm1L.SelectedIndex;
                Settings.LSettings._2Index = harm2L.SelectedIndex;
                Settings.LSettings._3Index = harm3L.SelectedIndex;
                Settings.LSettings._4Index = harm4L.SelectedIndex;

                Settings.LSettings.One = oneChRadio.Checked;

                // Number is assigned only when one of these radios is checked; otherwise it keeps
                // its earlier value.
                if (ch1Harm.Checked) Settings.LSettings.Number = 1;
                if (ch2Harm.Checked) Settings.LSettings.Number = 2;
                if (ch3Harm.Checked) Settings.LSettings.Number = 3;
                if (ch4Harm.Checked) Settings.LSettings.Number = 4;

                Settings.LSettings.Interharmonics = InterharmonicsCheckBox.Checked;
                Settings.LSettings.MinMax = MinMaxCheckBox.Checked;

                if (ResolutionComboBox.SelectedItem != null)
                    Settings.LSettings.Resolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;

                Settings.LSettings.Period = (AggregationPeriod)PeriodComboBox.SelectedItem;
            }

            // The right side mirrors the left, reading the R controls.
            if (RightHarmonics)
            {
                Settings.RSettings._1Index = harm1R.SelectedIndex;
                Settings.RSettings._2Index = harm2R.SelectedIndex;
                Settings.RSettings._3Index = harm3R.SelectedIndex;
                Settings.RSettings._4Index = harm4R.SelectedIndex;

                Settings.RSettings.One = oneChRadioR.Checked;

                if (ch1HarmR.Checked) Settings.RSettings.Number = 1;
                if (ch2HarmR.Checked) Settings.RSettings.Number = 2;
                if (ch3HarmR.Checked) Settings.RSettings.Number = 3;
                if (ch4HarmR.Checked) Settings.RSettings.Number = 4;

                Settings.RSettings.Interharmonics = InterharmonicsRCheckBox.Checked;
                Settings.RSettings.MinMax = MinMaxRCheckBox.Checked;

                if (ResolutionRComboBox.SelectedItem != null)
                    Settings.RSettings.Resolution = (HarmonicResolution)ResolutionRComboBox.SelectedItem;

                Settings.RSettings.Period = (AggregationPeriod)PeriodRComboBox.SelectedItem;
            }

            return Settings;
        }

        /// <summary>
        /// Code, CodeR and numSamples are assigned first because the IsHarmonics checks that follow
        /// depend on them. For each harmonics side it selects the stored resolution and period,
        /// then calls Populate. After that it restores the check boxes, radios and the four
        /// harmonic combo indices, and finally runs the OK handler.
        /// </summary>
        public void SetHarmSettings(CompleteHarmonicSettings Settings, int TheSamplesPerCycle, float[] TheIECSettings, QuantityUUID TheLCode, QuantityUUID TheRCode)
        {
            Code = TheLCode;
            CodeR = TheRCode;
            numSamples = TheSamplesPerCycle;

            if (IsHarmonics(TheLCode))
            {
                // A null stored resolution leaves the combo's current selection in place.
                if (Settings.LSettings.Resolution != null)
                    ResolutionComboBox.SelectedItem = Settings.LSettings.Resolution;
                    
                PeriodComboBox.SelectedItem = Settings.LSettings.Period;

                // Populate receives the cycle count of the stored resolution, or of the combo's
                // current selection when none is stored. The last argument is false for the left
                // side and true for the right.
                Populate((Settings.LSettings.Resolution ?? (HarmonicResolution)ResolutionComboBox.SelectedItem).Cycles, TheSamplesPerCycle, TheIECSettings, false);

                InterharmonicsCheckBox.Checked = Settings.LSettings.Interharmonics;
                MinMaxCheckBox.Checked = Settings.LSettings.MinMax;

                // Both radios are set explicitly from the single One flag.
                oneChRadio.Checked = Settings.LSettings.One;
                allChRadio.Checked = !Settings.LSettings.One;

                // A stored number outside 1 to 4 checks none of the radios and leaves the current
                // one as it is.
                if (Settings.LSettings.Number == 1) ch1Harm.Checked = true;
                if (Settings.LSettings.Number == 2) ch2Harm.Checked = true;
                if (Settings.LSettings.Number == 3) ch3Harm.Checked = true;
                if (Settings.LSettings.Number == 4) ch4Harm.Checked = true;

                // The harmonic combo indices are set after Populate runs.
                harm1L.SelectedIndex = Settings.LSettings._1Index;
                harm2L.SelectedIndex = Settings.LSettings._2Index;
                harm3L.SelectedIndex = Settings.LSettings._3Index;
                harm4L.SelectedIndex = Settings.LSettings._4Index;
            }

            // The right side repeats the same steps with the R controls and true for Populate.
            if (IsHarmonics(TheRCode))
            {
                if (Settings.RSettings.Resolution != null)
                    ResolutionRComboBox.SelectedItem = Settings.RSettings.Resolution;
                    
                PeriodRComboBox.SelectedItem = Settings.RSettings.Period;

                Populate((Settings.RSettings.Resolution ?? (HarmonicResolution)ResolutionRComboBox.SelectedItem).Cycles, TheSamplesPerCycle, TheIECSettings, true);

                InterharmonicsRCheckBox.Checked = Settings.RSettings.Interharmonics;
                MinMaxRCheckBox.Checked = Settings.RSettings.MinMax;

                oneChRadioR.Checked = Settings.RSettings.One;
                allChRadioR.Checked = !Settings.RSettings.One;

                if (Settings.RSettings.Number == 1) ch1HarmR.Checked = true;
                if (Settings.RSettings.Number == 2) ch2HarmR.Checked = true;
                if (Settings.RSettings.Number == 3) ch3HarmR.Checked = true;
                if (Settings.RSettings.Number == 4) ch4HarmR.Checked = true;

                harm1R.SelectedIndex = Settings.RSettings._1Index;
                harm2R.SelectedIndex = Settings.RSettings._2Index;
                harm3R.SelectedIndex = Settings.RSettings._3Index;
                harm4R.SelectedIndex = Settings.RSettings._4Index;
            }

            // Runs the OK handler once both sides are loaded.
            okButton_Click(okButton, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true for a trend-tab quantity that is power or energy, or a waveform-tab
        /// instantaneous power or energy quantity. Power means watts with any qualifier except DC,
        /// VA, VAR or power factor. For example, trend watts with the DC qualifier returns false,
        /// so SetTrendConfiguration uses the Regular set for it. Any other tab type returns false.
        /// The argument must not be null; both callers check that first.
        /// </summary>
        private static bool IsPowerOrEnergy(QuantityUUID Code)
        {
            bool Trending = Code.TabType == TabType.TREND;
            bool Waveforming = Code.TabType == TabType.WAVEFORM;

            bool Power = ((Code.Quantity == QUANTITY.WATTS && Code.Qualifier != QUALIFIER.DC) ||
                           Code.Quantity == QUANTITY.VA || Code.Quantity == QUANTITY.VAR ||
                           Code.Quantity == QUANTITY.POWER_FACTOR);

            bool Energy = (Code.Quantity == QUANTITY.WATTHOUR || Code.Quantity == QUANTITY.VAHOUR || Code.Quantity == QUANTITY.VARHOUR);

            bool InstPower = (Code.Quantity == QUANTITY.INSTPOWER);
            bool InstEnergy = Code.Quantity == QUANTITY.INSTENERGY;

            // && binds tighter than ||, so this reads as (Trending && (Power || Energy)) ||
            // (Waveforming && (InstPower || InstEnergy)).
            return Trending && (Power || Energy) || Waveforming && (InstPower || InstEnergy);
        }

        /// <summary>
        /// Switches the left harmonic combos between one-channel mode and all-channel mode. The
        /// shared index-change handler is detached from all four combos first. Because it is
        /// removed on every call before it is added, each combo holds at most one subscription.
        /// One-channel mode enables all four selectors and leaves the handler detached. All-channel
        /// mode copies the first combo's index to the others and only then reattaches the handler,
        /// so the copying itself does not trigger it.
        /// </summary>
        private void oneChRadio_CheckedChanged(object sender, EventArgs e)
        {
            harm1L.SelectedIndexChanged -= new EventHandler(this.harm1L_SelectedIndexChanged);
            harm2L.SelectedIndexChanged -= new EventHandler(this.harm1L_SelectedIndexChanged);
            harm3L.SelectedIndexChanged -= new EventHandler(this.harm1L_SelectedIndexChanged);
            harm4L.SelectedIndexChanged -= new EventHandler(this.harm1L_SelectedIndexChanged);

            // The number panel is usable only in one-channel mode.
            NumberPanel.Enabled = oneChRadio.Checked;
            if (oneChRadio.Checked)
            {
                SetHarmonicSelection1L(true);
                SetHarmonicSelection2L(true);
                SetHarmonicSelection3L(true);
                SetHarmonicSelection4L(true);
            }
            else
            {
                // An empty descriptor array leaves the selectors' enabled state unchanged. A
                // non-empty one must have at least four entries. A selector is enabled only when
                // the channel count is at least its position and its descriptor entry is true; for
                // example, with a count of 2, selectors 3 and 4 are disabled.
                if (LUsedDescriptor.Length != 0)
                {
                    SetHarmonicSelection1L(GetLAmountForHarmonics() >= 1 && LUsedDescriptor[0]);
                    SetHarmonicSelection2L(GetLAmountForHarmonics() >= 2 && LUsedDescriptor[1]);
                    SetHarmonicSelection3L(GetLAmountForHarmonics() >= 3 && LUsedDescriptor[2]);
                    SetHarmonicSelection4L(GetLAmountForHarmonics() >= 4 && LUsedDescriptor[3]);
                }
                harm2L.SelectedIndex = harm1L.SelectedIndex;
                harm3L.SelectedIndex = harm1L.SelectedIndex;
                harm4L.SelectedIndex = harm1L.SelectedIndex;

                harm1L.SelectedIndexChanged += new EventHandler(this.harm1L_SelectedIndexChanged);
                harm2L.SelectedIndexChanged += new EventHandler(this.harm1L_SelectedIndexChanged);
                harm3L.SelectedIndexChanged += new EventHandler(this.harm1L_SelectedIndexChanged);
                harm4L.SelectedIndexChanged += new EventHandler(this.harm1L_SelectedIndexChanged);

            }

            // The picture box and check box collections are rebuilt after the enabled states
            // change.
            pbs = GetPictureBoxes();
            boxes = GetCheckBoxes();
        }
    }
}
