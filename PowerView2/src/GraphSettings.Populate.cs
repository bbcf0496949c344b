/*
 * Moves the graph-settings dialog's values between its controls and its stored fields, separately
 * for a left and a right graph. Populate fills one side's four harmonic combo boxes, either
 * through PopulateForTrend for trend tabs or from IEC harmonic or interharmonic lists, and
 * reselects stored trend values through SetValue. GetValue and SetValue convert between a combo's
 * selected item and a double, choosing the item type from the side's tab type and quantity (Code
 * for left, CodeR for right). The OK handler and its auxiliary twin first validate the annotation
 * ranges. They then copy the control states into fields and set DialogResult.OK, and the
 * HarmNValue fields they store are what a later Populate reapplies.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Files.IEC;
using PowerView2.Files.FileHelpers;
using PowerView2.Properties;
using PowerView2.Constants;
using PowerView2.Styles;

namespace PowerView2
{
    /// <summary>
    /// Form Allowing the user to customize the graphs
    /// </summary>
    public partial class GraphSettings : PopupForm
    {
        #region Internal Methods

        /// <summary>
        /// Fills one side's four harmonic combo boxes with the IEC value list for the given
        /// quantity. Harmonic quantities (voltage or current) use GetHarmonicValues, interharmonic
        /// ones use GetInterharmonicValues, and any other quantity throws NotSupportedException.
        /// The list is built from iecSettings and compared with the last list shown on that side.
        /// The combos are only rebuilt when the new list differs, so unchanged settings keep the
        /// user's current selections.
        /// </summary>
        private void PopulateForIEC(QUANTITY quantity, float[] iecSettings, bool right)
        {
            object[] entries;

            switch (quantity)
            {
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_CURRENT_HARMONICS:
                    entries = IECHarmonicsHelper.GetHarmonicValues(iecSettings).ToArray();
                    break;
                case QUANTITY.IEC_INTERHARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    entries = IECHarmonicsHelper.GetInterharmonicValues(iecSettings).ToArray();
                    break;
                default:
                    throw new NotSupportedException(String.Format("Quantity '{0}' is not supported.", quantity));
            }

            // right selects which side's combos, radio and cache are used; false uses the
            // L-suffixed controls and LPreviousIECEntries.
            if (!right)
            {
                // SequenceEqual compares element by element using each entry's Equals, so the
                // rebuild is skipped only when both lists have the same length and equal entries
                // in the same order; a null cache on the first call always rebuilds.
                if (LPreviousIECEntries == null || !LPreviousIECEntries.SequenceEqual(entries))
                {
                    harm1L.Items.Clear();
                    harm1L.Items.AddRange(entries);
                    // After a rebuild every combo points at its first entry, discarding earlier
                    // selections.
                    harm1L.SelectedIndex = 0;

                    harm2L.Items.Clear();
                    harm2L.Items.AddRange(entries);
                    harm2L.SelectedIndex = 0;

                    harm3L.Items.Clear();
                    harm3L.Items.AddRange(entries);
                    harm3L.SelectedIndex = 0;

                    harm4L.Items.Clear();
                    harm4L.Items.AddRange(entries);
                    harm4L.SelectedIndex = 0;

                    // A rebuild also resets the channel choice to all channels, which the OK
                    // handler stores as leftHarmChannel 5.
                    allChRadio.Checked = true;

                    // Caching the array after the rebuild makes the next call with an equal list
                    // change nothing.
                    LPreviousIECEntries = entries;
                }
            }
            else
            {
                // Same check and rebuild for the right side, with its own cache so left and right
                // lists are tracked independently.
                if (RPreviousIECEntries == null || !RPreviousIECEntries.SequenceEqual(entries))
                {
                    harm1R.Items.Clear();
                    harm1R.Items.AddRange(entries);
                    harm1R.SelectedIndex = 0;

                    harm2R.Items.Clear();
                    harm2R.Items.AddRange(entries);
                    harm2R.SelectedIndex = 0;

                    harm3R.Items.Clear();
                    harm3R.Items.AddRange(entries);
                    harm3R.SelectedIndex = 0;

                    harm4R.Items.Clear();
                    harm4R.Items.AddRange(entries);
                    harm4R.SelectedIndex = 0;

                    allChRadioR.Checked = true;

                    RPreviousIECEntries = entries;
                }
            }
        }

        /// <summary>
        /// Refreshes one side's harmonic combos according to the tab type of Code (left) or CodeR
        /// (right). Trend tabs rebuild through PopulateForTrend only when the item count is stale,
        /// then reselect the stored HarmNValue fields. IEC tabs hand iecSettings to PopulateForIEC.
        /// Any other tab type leaves the combos untouched, and the trend parameters are ignored for
        /// IEC tabs.
        /// </summary>
        private void Populate(int trendNumWave, int trendSamplesPerCycle, float[] iecSettings, bool right)
        { if (!right) {
                switch (Code.TabType)
                {
                    case TabType.TREND:

                        // The expected count is half the samples in the trend window, using
                        // integer division. For example, 10 waves at 256 samples per cycle expects
                        // 1280 items, while 3 waves at 5 samples expects 7 (15 / 2). Only harm1L's
                        // count is compared.
                        if (harm1L.Items.Count != trendNumWave * trendSamplesPerCycle / 2) {
                            PopulateForTrend(Code, trendNumWave, false);
                        }

                        // Reapplies the values stored by the last OK, so a trend dialog reopens on
                        // the previously chosen harmonics.
                        SetValue(Code, harm1L, Harm1ValueL);
                        SetValue(Code, harm2L, Harm2ValueL);
                        SetValue(Code, harm3L, Harm3ValueL);
                        SetValue(Code, harm4L, Harm4ValueL);
                        break;
                    case TabType.IEC_61000:

                        // IEC tabs get no SetValue call here; they keep whatever selection
                        // PopulateForIEC left, which is either the previous one or the first entry
                        // after a rebuild.
                        PopulateForIEC(Code.Quantity, iecSettings, false);
                        break;
                }
            } else
            {
                switch (CodeR.TabType)
                {
                    case TabType.TREND:

                        // Mirror of the left trend branch, checked against harm1R and rebuilt for
                        // CodeR.
                        if (harm1R.Items.Count != trendNumWave * trendSamplesPerCycle / 2)
                        {
                            PopulateForTrend(CodeR, trendNumWave, true);
                        }

                        SetValue(CodeR, harm1R, Harm1ValueR);
                        SetValue(CodeR, harm2R, Harm2ValueR);
                        SetValue(CodeR, harm3R, Harm3ValueR);
                        SetValue(CodeR, harm4R, Harm4ValueR);
                        break;
                    case TabType.IEC_61000:

                        PopulateForIEC(CodeR.Quantity, iecSettings, true);
                        break;
                }
                }
            }

        private double GetValue(QuantityUUID TheCode, ComboBox TheComboBox)
        {
            double value = 0;

            if (TheComboBox.SelectedItem != null)
            {
                switch (TheCode.TabType)
                {
                    case TabType.TREND:
                        // The cast requires trend items to be strings, matching the text SetValue
                        // selects using Format.
                        value = Convert.ToDouble((string)TheComboBox.SelectedItem);
                        break;
                    case TabType.IEC_61000:
                        switch (TheCode.Quantity)
                        {
                            case QUANTITY.IEC_HARMONICS:
                            case QUANTITY.IEC_CURRENT_HARMONICS:
                                // The cast must match the list PopulateForIEC built for this
                                // quantity; reading a harmonic list as interharmonics would throw
                                // InvalidCastException.
                                value = Convert.ToDouble(((IECHarmonicValue)TheComboBox.SelectedItem).Value);
                                break;
                            case QUANTITY.IEC_INTERHARMONICS:
                            case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                                value = Convert.ToDouble(((IECInterharmonicValue)TheComboBox.SelectedItem).Value);
                                break;
                        }
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Selects the item matching a stored double, the inverse of GetValue. Trend values are
        /// formatted with the Format field so they can equal the combo's string items. IEC values
        /// are truncated to int and wrapped in a new value object, so the selection only lands on
        /// an entry that compares equal to that new object. Tab types and quantities not listed
        /// leave the combo unchanged.
        /// </summary>
        private void SetValue(QuantityUUID TheCode, ComboBox TheComboBox, double TheValue)
        {
            switch (TheCode.TabType)
            {
                case TabType.TREND:
                    TheComboBox.SelectedItem = TheValue.ToString(Format);
                    break;
                case TabType.IEC_61000:
                    switch (TheCode.Quantity)
                    {
                        case QUANTITY.IEC_HARMONICS:
                        case QUANTITY.IEC_CURRENT_HARMONICS:
                            // The cast to int drops any fraction: a stored 2.9 looks for the entry
                            // built from 2.
                            TheComboBox.SelectedItem = new IECHarmonicValue((int)TheValue);
                            break;
                        case QUANTITY.IEC_INTERHARMONICS:
                        case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                            TheComboBox.SelectedItem = new IECInterharmonicValue((int)TheValue);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// True for a trend code with the HARMONICS qualifier, or for an IEC 61000 code whose
        /// quantity is one of the four voltage or current harmonic and interharmonic quantities;
        /// every other combination is false.
        /// </summary>
        private bool IsHarmonics(QuantityUUID TheCode)
        {
            return (TheCode.TabType == TabType.TREND && TheCode.Qualifier == QUALIFIER.HARMONICS) ||
                (TheCode.TabType == TabType.IEC_61000 &&
                (TheCode.Quantity == QUANTITY.IEC_HARMONICS || TheCode.Quantity == QUANTITY.IEC_INTERHARMONICS ||
                TheCode.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || TheCode.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS));
        }

        /// <summary>
        /// Number of channels the left graph offers for harmonics, based on Code.Quantity. Voltage
        /// and IEC voltage quantities use VAmount, and plain current uses IAmount. IEC current
        /// quantities use IAmount capped at 3, so IAmount 4 gives 3 and IAmount 2 gives 2. Any
        /// other quantity returns 0.
        /// </summary>
        private int GetLAmountForHarmonics()
        {
            int amount = 0;
            switch (Code.Quantity)
            {
                case QUANTITY.VOLTAGE:
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_INTERHARMONICS:
                    amount = VAmount;
                    break;
                case QUANTITY.CURRENT:
                    amount = IAmount;
                    break;
                case QUANTITY.IEC_CURRENT_HARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    amount = Math.Min(IAmount, 3);
                    break;
            }
            return amount;
        }

        /// <summary>
        /// Same mapping as GetLAmountForHarmonics, applied to CodeR for the right graph.
        /// </summary>
        private int GetRAmountForHarmonics()
        {
            int amount = 0;
            switch (CodeR.Quantity)
            {
                case QUANTITY.VOLTAGE:
                case QUANTITY.IEC_HARMONICS:
                case QUANTITY.IEC_INTERHARMONICS:
                    amount = VAmount;
                    break;
                case QUANTITY.CURRENT:
                    amount = IAmount;
                    break;
                case QUANTITY.IEC_CURRENT_HARMONICS:
                case QUANTITY.IEC_CURRENT_INTERHARMONICS:
                    amount = Math.Min(IAmount, 3);
                    break;
            }
            return amount;
        }

        #endregion

        #region Events

        /// <summary>
        /// Validates the annotation ranges and, if they pass, copies the control states into the
        /// fields the caller reads, then closes with DialogResult.OK. When validation fails a
        /// message is shown and nothing is stored, so the dialog stays open with the user's input.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            double leftMin = leftAnnotMin.getDouble(), leftMax = leftAnnotMax.getDouble();
            double rightMin = rightAnnotMin.getDouble(), rightMax = rightAnnotMax.getDouble();

            // An annotation index above 0 means one is chosen. Equal min and max is rejected for
            // every chosen index except 1. For example, index 2 with min 5 and max 5 shows
            // RegionHeightOver0, while index 1 with 5 and 5 passes this check.
            if (((leftAnnotation.SelectedIndex > 0 && leftMin == leftMax) && (leftAnnotation.SelectedIndex != 1))
                || ((rightAnnotation.SelectedIndex > 0 && rightMin == rightMax) && (rightAnnotation.SelectedIndex != 1)))
            {
                MessageBox.Show(Resources.RegionHeightOver0);
            }
            else if ((leftAnnotation.SelectedIndex > 0 && leftMin > leftMax) || (rightAnnotation.SelectedIndex > 0 && rightMin > rightMax))
            {
                // Reached only when no equal-bounds error applies; min greater than max, such as
                // 10 and 5, is rejected for any chosen index, including 1.
                MessageBox.Show(Resources.MinUnderMax);
            }
            else
            {
                // A side counts as having channels when at least one of its min, avg or max boxes
                // is checked.
                bool leftChannels = minL.Checked || avgL.Checked || maxL.Checked;
                bool rightChannels = minR.Checked || avgR.Checked || maxR.Checked;
                dataBoxColor = dataBoxColourBox.BackColor;

                subsets = new bool[boxes.Length];
                int i = 0;
                foreach (CheckBox b in boxes)
                {
                    // A subset is enabled only if its box is checked and the side named by its
                    // last letter has channels; a box whose name ends in neither R nor L is always
                    // false. subsets follows the order of boxes, as colours below follows pbs.
                    subsets[i] = b.Checked && ((b.Name.EndsWith("R") & rightChannels) || (b.Name.EndsWith("L") & leftChannels));
                    i++;
                }

                i = 0;
                colours = new Color[pbs.Length];
                foreach (PictureBox p in pbs)
                {
                    colours[i] = p.BackColor;
                    i++;
                }

                // Channel encoding: 5 means all channels, 1 to 3 the matching radio, and 4
                // whenever none of the others is checked.
                if (allChRadio.Checked)
                {
                    leftHarmChannel = 5;
                }
                else if (ch1Harm.Checked)
                {
                    leftHarmChannel = 1;
                }
                else if (ch2Harm.Checked)
                {
                    leftHarmChannel = 2;
                }
                else if (ch3Harm.Checked)
                {
                    leftHarmChannel = 3;
                }
                else
                {
                    leftHarmChannel = 4;
                }

                if (allChRadioR.Checked)
                {
                    rightHarmChannel = 5;
                }
                else if (ch1HarmR.Checked)
                {
                    rightHarmChannel = 1;
                }
                else if (ch2HarmR.Checked)
                {
                    rightHarmChannel = 2;
                }
                else if (ch3HarmR.Checked)
                {
                    rightHarmChannel = 3;
                }
                else
                {
                    rightHarmChannel = 4;
                }

                // Fixed order: left min, avg, max, then right min, avg, max.
                minMaxAvg = new bool[] { minL.Checked, avgL.Checked, maxL.Checked, minR.Checked, avgR.Checked, maxR.Checked };
                gridStyle = (GraphGridStyle)gridCombo.SelectedItem;
                gridColor = gridColorBox.BackColor;
                backColor = backColorBox.BackColor;
                // Each annotation is stored as [selected index, min, max].
                leftAnnote = new double[] { leftAnnotation.SelectedIndex, Convert.ToDouble(leftAnnotMin.Text), Convert.ToDouble(leftAnnotMax.Text) };
                rightAnnote = new double[] { rightAnnotation.SelectedIndex, Convert.ToDouble(rightAnnotMin.Text), Convert.ToDouble(rightAnnotMax.Text) };
                annoteColor = annotationColorBox.BackColor;
                leftLine = leftLineColor.BackColor;
                rightLine = rightLineColor.BackColor;
                leftRegion = leftRegionColor.BackColor;
                rightRegion = rightRegionColor.BackColor;

                // harmsL is only replaced when the left combos have items; otherwise the previous
                // array is kept, and harmsR below follows the same rule.
                if (harm1L.Items.Count > 0)
                {
                    harmsL = new double[] { GetValue(Code, harm1L), GetValue(Code, harm2L), GetValue(Code, harm3L), GetValue(Code, harm4L) };
                }

                if (harm1R.Items.Count > 0)
                {
                    harmsR = new double[] { GetValue(CodeR, harm1R), GetValue(CodeR, harm2R), GetValue(CodeR, harm3R), GetValue(CodeR, harm4R) };
                }

                // linesChannelL and linesChannelR give each side's line count: -3 means
                // min/avg/max styles, and a positive n means n channel styles (up to four are
                // read). Left styles fill the start of lineTypes and right styles follow. Example:
                // L = -3 and R = 2 gives five entries, with min/avg/max at 0 to 2 and channels 1
                // and 2 at 3 and 4.
                lineTypes = new LineType[Math.Abs(linesChannelL) + Math.Abs(linesChannelR)];

                if (linesChannelL == -3)
                {
                    lineTypes[0] = ((PlotLineStyle)minComboL.SelectedItem).Value;
                    lineTypes[1] = ((PlotLineStyle)avgComboL.SelectedItem).Value;
                    lineTypes[2] = ((PlotLineStyle)maxComboL.SelectedItem).Value;
                }
                else if (linesChannelL != 0)
                {
                    lineTypes[0] = ((PlotLineStyle)ch1LineL.SelectedItem).Value;
                    if (linesChannelL > 1)
                    {
                        lineTypes[1] = ((PlotLineStyle)ch2LineL.SelectedItem).Value;

                        if (linesChannelL > 2)
                        {
                            lineTypes[2] = ((PlotLineStyle)ch3LineL.SelectedItem).Value;

                            if (linesChannelL > 3)
                            {
                                lineTypes[3] = ((PlotLineStyle)ch4LineL.SelectedItem).Value;
                            }
                        }
                    }
                }

                // The absolute left count becomes the offset for the right side's styles; the
                // field keeps this non-negative value after the handler returns.
                linesChannelL = Math.Abs(linesChannelL);

                if (linesChannelR == -3)
                {
                    lineTypes[linesChannelL] = ((PlotLineStyle)minComboR.SelectedItem).Value;
                    lineTypes[linesChannelL + 1] = ((PlotLineStyle)avgComboR.SelectedItem).Value;
                    lineTypes[linesChannelL + 2] = ((PlotLineStyle)maxComboR.SelectedItem).Value;
                }
                else if (linesChannelR != 0)
                {
                    lineTypes[linesChannelL] = ((PlotLineStyle)ch1LineR.SelectedItem).Value;
                    if (linesChannelR > 1)
                    {
                        lineTypes[linesChannelL + 1] = ((PlotLineStyle)ch2LineR.SelectedItem).Value;

                        if (linesChannelR > 2)
                        {
                            lineTypes[linesChannelL + 2] = ((PlotLineStyle)ch3LineR.SelectedItem).Value;

                            if (linesChannelR > 3)
                            {
                                lineTypes[linesChannelL + 3] = ((PlotLineStyle)ch4LineR.SelectedItem).Value;
                            }
                        }
                    }
                }

              

                // Resolution indices are updated only when a selection exists; otherwise the
                // earlier values stay.
                if (ResolutionComboBox.SelectedItem != null)
                {
                    ResolutionIndexL = ResolutionComboBox.SelectedIndex;
                }

                if (ResolutionRComboBox.SelectedItem != null)
                {
                    ResolutionIndexR = ResolutionRComboBox.SelectedIndex;
                }
                // These are the values Populate reapplies through SetValue next time; a side with
                // no selection stores 0.
                Harm1ValueL = GetValue(Code, harm1L);
                Harm2ValueL = GetValue(Code, harm2L);
                Harm3ValueL = GetValue(Code, harm3L);
                Harm4ValueL = GetValue(Code, harm4L);

                Harm1ValueR = GetValue(CodeR, harm1R);
                Harm2ValueR = GetValue(CodeR, harm2R);
                Harm3ValueR = GetValue(CodeR, harm3R);
                Harm4ValueR = GetValue(CodeR, harm4R);

                I4Mode = GetLI4Mode();
                I4ModeR = GetRI4Mode();
                interharmonics = InterharmonicsCheckBox.Checked;
                interharmonicsR = InterharmonicsRCheckBox.Checked;
                // The casts take each combo's items to be HarmonicResolution and AggregationPeriod
                // values.
                resolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;
                resolutionR = (HarmonicResolution)ResolutionRComboBox.SelectedItem;
                period = (AggregationPeriod)PeriodComboBox.SelectedItem;
                periodR = (AggregationPeriod)PeriodRComboBox.SelectedItem;
                minMax = MinMaxCheckBox.Checked;
                minMaxR = MinMaxRCheckBox.Checked;
                // Setting DialogResult on a modal form closes it and returns this result to the
                // ShowDialog caller.
                DialogResult = DialogResult.OK;
            }
        }

        #endregion

        #region Auxiliaries

        /// <summary>
        /// Runs the same validation and capture as okButton_Click without event arguments, so it
        /// can be called directly. The only change is that subsets and colours are rebuilt only
        /// when both boxes and pbs are non-null.
        /// </summary>
        private void okButton_Click_auxiliary()
        {
            double leftMin = leftAnnotMin.getDouble(), leftMax = leftAnnotMax.getDouble();
            double rightMin = rightAnnotMin.getDouble(), rightMax = rightAnnotMax.getDouble();

            if (((leftAnnotation.SelectedIndex > 0 && leftMin == leftMax) && (leftAnnotation.SelectedIndex != 1))
                || ((rightAnnotation.SelectedIndex > 0 && rightMin == rightMax) && (rightAnnotation.SelectedIndex != 1)))
            {
                MessageBox.Show(Resources.RegionHeightOver0);
            }
            else if ((leftAnnotation.SelectedIndex > 0 && leftMin > leftMax) || (rightAnnotation.SelectedIndex > 0 && rightMin > rightMax))
            {
                MessageBox.Show(Resources.MinUnderMax);
            }
            else
            {
                bool leftChannels = minL.Checked || avgL.Checked || maxL.Checked;
                bool rightChannels = minR.Checked || avgR.Checked || maxR.Checked;
                dataBoxColor = dataBoxColourBox.BackColor;

                // When either array is null, subsets and colours keep whatever they held before.
                if (boxes != null && pbs != null)
                {
                    subsets = new bool[boxes.Length];
                    int i = 0;
                    foreach (CheckBox b in boxes)
                    {
                        subsets[i] = b.Checked && ((b.Name.EndsWith("R") & rightChannels) || (b.Name.EndsWith("L") & leftChannels));
                        i++;
                    }

                    i = 0;
                    colours = new Color[pbs.Length];
                    foreach (PictureBox p in pbs)
                    {
                        colours[i] = p.BackColor;
                        i++;
                    }
                }

                // Same channel encoding as the OK handler: 5 for all channels, 4 as the fallback.
                if (allChRadio.Checked)
                {
                    leftHarmChannel = 5;
                }
                else if (ch1Harm.Checked)
                {
                    leftHarmChannel = 1;
                }
                else if (ch2Harm.Checked)
                {
                    leftHarmChannel = 2;
                }
                else if (ch3Harm.Checked)
                {
                    leftHarmChannel = 3;
                }
                else
                {
                    leftHarmChannel = 4;
                }

                if (allChRadioR.Checked)
                {
                    rightHarmChannel = 5;
                }
                else if (ch1HarmR.Checked)
                {
                    rightHarmChannel = 1;
                }
                else if (ch2HarmR.Checked)
                {
                    rightHarmChannel = 2;
                }
                else if (ch3HarmR.Checked)
                {
                    rightHarmChannel = 3;
                }
                else
                {
                    rightHarmChannel = 4;
                }

                minMaxAvg = new bool[] { minL.Checked, avgL.Checked, maxL.Checked, minR.Checked, avgR.Checked, maxR.Checked };
                gridStyle = (GraphGridStyle)gridCombo.SelectedItem;
                gridColor = gridColorBox.BackColor;
                backColor = backColorBox.BackColor;
                leftAnnote = new double[] { leftAnnotation.SelectedIndex, Convert.ToDouble(leftAnnotMin.Text), Convert.ToDouble(leftAnnotMax.Text) };
                rightAnnote = new double[] { rightAnnotation.SelectedIndex, Convert.ToDouble(rightAnnotMin.Text), Convert.ToDouble(rightAnnotMax.Text) };
                annoteColor = annotationColorBox.BackColor;
                leftLine = leftLineColor.BackColor;
                rightLine = rightLineColor.BackColor;
                leftRegion = leftRegionColor.BackColor;
                rightRegion = rightRegionColor.BackColor;

                if (harm1L.Items.Count > 0)
                {
                    harmsL = new double[] { GetValue(Code, harm1L), GetValue(Code, harm2L), GetValue(Code, harm3L), GetValue(Code, harm4L) };
                }

                if (harm1R.Items.Count > 0)
                {
                    harmsR = new double[] { GetValue(CodeR, harm1R), GetValue(CodeR, harm2R), GetValue(CodeR, harm3R), GetValue(CodeR, harm4R) };
                }

                // Same layout as in okButton_Click: left styles first, right styles starting at
                // the absolute left count.
                lineTypes = new LineType[Math.Abs(linesChannelL) + Math.Abs(linesChannelR)];

                if (linesChannelL == -3)
                {
                    lineTypes[0] = ((PlotLineStyle)minComboL.SelectedItem).Value;
                    lineTypes[1] = ((PlotLineStyle)avgComboL.SelectedItem).Value;
                    lineTypes[2] = ((PlotLineStyle)maxComboL.SelectedItem).Value;
                }
                else if (linesChannelL != 0)
                {
                    lineTypes[0] = ((PlotLineStyle)ch1LineL.SelectedItem).Value;
                    if (linesChannelL > 1)
                    {
                        lineTypes[1] = ((PlotLineStyle)ch2LineL.SelectedItem).Value;

                        if (linesChannelL > 2)
                        {
                            lineTypes[2] = ((PlotLineStyle)ch3LineL.SelectedItem).Value;

                            if (linesChannelL > 3)
                            {
                                lineTypes[3] = ((PlotLineStyle)ch4LineL.SelectedItem).Value;
                            }
                        }
                    }
                }

                // Normalised here as well, so the right offset and the stored field match the OK
                // handler's behaviour.
                linesChannelL = Math.Abs(linesChannelL);

                if (linesChannelR == -3)
                {
                    lineTypes[linesChannelL] = ((PlotLineStyle)minComboR.SelectedItem).Value;
                    lineTypes[linesChannelL + 1] = ((PlotLineStyle)avgComboR.SelectedItem).Value;
                    lineTypes[linesChannelL + 2] = ((PlotLineStyle)maxComboR.SelectedItem).Value;
                }
                else if (linesChannelR != 0)
                {
                    lineTypes[linesChannelL] = ((PlotLineStyle)ch1LineR.SelectedItem).Value;
                    if (linesChannelR > 1)
                    {
                        lineTypes[linesChannelL + 1] = ((PlotLineStyle)ch2LineR.SelectedItem).Value;

                        if (linesChannelR > 2)
                        {
                            lineTypes[linesChannelL + 2] = ((PlotLineStyle)ch3LineR.SelectedItem).Value;

                            if (linesChannelR > 3)
                            {
                                lineTypes[linesChannelL + 3] = ((PlotLineStyle)ch4LineR.SelectedItem).Value;
                            }
                        }
                    }
                }

                if (ResolutionComboBox.SelectedItem != null)
                {
                    ResolutionIndexL = ResolutionComboBox.SelectedIndex;
                }

                if (ResolutionRComboBox.SelectedItem != null)
                {
                    ResolutionIndexR = ResolutionRComboBox.SelectedIndex;
                }

                // Stored for a later Populate to reselect; empty selections store 0.
                Harm1ValueL = GetValue(Code, harm1L);
                Harm2ValueL = GetValue(Code, harm2L);
                Harm3ValueL = GetValue(Code, harm3L);
                Harm4ValueL = GetValue(Code, harm4L);

                Harm1ValueR = GetValue(CodeR, harm1R);
                Harm2ValueR = GetValue(CodeR, harm2R);
                Harm3ValueR = GetValue(CodeR, harm3R);
                Harm4ValueR = GetValue(CodeR, harm4R);

                I4Mode = GetLI4Mode();
                I4ModeR = GetRI4Mode();
                interharmonics = InterharmonicsCheckBox.Checked;
                interharmonicsR = InterharmonicsRCheckBox.Checked;
                resolution = (HarmonicResolution)ResolutionComboBox.SelectedItem;
                resolutionR = (HarmonicResolution)ResolutionRComboBox.SelectedItem;
                period = (AggregationPeriod)PeriodComboBox.SelectedItem;
                periodR = (AggregationPeriod)PeriodRComboBox.SelectedItem;
                minMax = MinMaxCheckBox.Checked;
                minMaxR = MinMaxRCheckBox.Checked;
                // DialogResult is set only after every field is captured; on a modal form this
                // closes it.
                DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
