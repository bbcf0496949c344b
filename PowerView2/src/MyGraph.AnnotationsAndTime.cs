/*
 * Builds the chart's reference-level annotations for the left and right Y axes, maps the left and
 * right channel groups onto chart subsets with their visibility, colours, line styles and legend
 * entries, applies manual axis ranges, and formats the timestamp label. setSubsL stores channel
 * and statistic counts and then calls changeLeftSubs, which hands those counts to gs.setGraphType
 * before it reads gs's subset flags, colours and line types back out, and ends with CheckOnly4 to
 * adjust the axis unit labels. Left subsets always come first, and right subsets start at channels
 * * minmax. SetTime stores numWave and samplesPerCycle, which changeLeftSubs later passes on to
 * gs.setGraphType. makeAnnotations places its value labels using whatever zoom or manual ranges
 * are current when it runs.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Styles;


namespace PowerView2
{
    public partial class MyGraph : Pesgo
    {
        /// <summary>
        /// Rebuilds the annotation block that starts at ReferenceAnnotationStart from gs.leftAnnote
        /// and gs.rightAnnote. Element 0 of each array is a mode (1 to 3) and elements 1 and 2 are
        /// the two reference values. Left slots are written first, and the right block starts right
        /// after them. It finishes by showing graph annotations and repainting.
        /// </summary>
        public void makeAnnotations()
        {
            // Resets 1000 slots to coordinates of -9999, white and type 0 so that slots left over
            // from an earlier build no longer plot at real values; Text is not reset here and is
            // cleared further down.
            int ind = ReferenceAnnotationStart;
            for (int i = 0; i < 1000; i++)
            {
                PeAnnotation.Graph.X[ind] = -9999;
                PeAnnotation.Graph.Y[ind] = -9999;
                PeAnnotation.Graph.Color[ind] = Color.White;
                PeAnnotation.Graph.Type[ind] = 0;
                ind++;
            }
            // ind goes back to the block start, because every left and right slot index below is
            // an offset from it.
            ind = ReferenceAnnotationStart;
            PeAnnotation.InFront = false;

            // A null array or a mode of 0 or less leaves the left side without annotations; the
            // reset slots stay in place.
            if (gs.leftAnnote != null && gs.leftAnnote[0] > 0)
            {
                // Graph annotations are built unless the mode is 1 and both values are equal. For
                // example, leftAnnote = {1, 5, 5} goes to the else branch as a single axis line,
                // while {1, 5, 8} or {2, 5, 5} builds graph slots.
                if (gs.leftAnnote[0] != 1 || gs.leftAnnote[1] != gs.leftAnnote[2])
                {
                    PeAnnotation.Graph.Color[ind] = gs.leftLine;
                    PeAnnotation.Graph.Color[ind + 1] = gs.leftLine;
                    PeAnnotation.Graph.Type[ind] = 46;
                    // The pair spans the x data from the first to the last entry of row 0 of
                    // PeData.Xii; it uses leftAnnote[2] at the start and leftAnnote[1] at the end.
                    PeAnnotation.Graph.X[ind] = PeData.Xii[0, 0];
                    PeAnnotation.Graph.Y[ind] = gs.leftAnnote[2];
                    PeAnnotation.Graph.Type[ind + 1] = 47;
                    PeAnnotation.Graph.X[ind + 1] = PeData.Xii[0, PeData.Xii.Length() - 1];
                    PeAnnotation.Graph.Y[ind + 1] = gs.leftAnnote[1];
                    // Six text slots are cleared before the value labels below are written. In
                    // modes 1 and 2 the labels reuse ind+3 and ind+4, so this clearing has to come
                    // first or it would erase them.
                    PeAnnotation.Graph.Text[ind] = "";
                    PeAnnotation.Graph.Text[ind + 1] = "";
                    PeAnnotation.Graph.Text[ind + 2] = "";
                    PeAnnotation.Graph.Text[ind + 3] = "";
                    PeAnnotation.Graph.Text[ind + 4] = "";
                    PeAnnotation.Graph.Text[ind + 5] = "";
                    // Mode 1 adds one more slot at leftAnnote[1]. Mode 2 adds one slot in the
                    // region colour. Mode 3 does what mode 2 does and then repeats the line pair
                    // and the extra slot at ind+3 to ind+5, so it uses six slots instead of three.
                    switch ((int)gs.leftAnnote[0])
                    {
                        case 1:
                            PeAnnotation.Graph.X[ind + 2] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[ind + 2] = gs.leftAnnote[1];
                            PeAnnotation.Graph.Type[ind + 2] = 48;
                            PeAnnotation.Graph.Color[ind + 2] = gs.leftLine;
                            break;
                        case 2:
                            PeAnnotation.Graph.X[ind + 2] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[ind + 2] = 12;
                            PeAnnotation.Graph.Type[ind + 2] = 55;
                            PeAnnotation.Graph.Color[ind + 2] = gs.leftRegion;
                            break;
                        case 3:
                            PeAnnotation.Graph.Color[ind + 2] = gs.leftRegion;
                            PeAnnotation.Graph.X[ind + 2] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[ind + 2] = 12;
                            PeAnnotation.Graph.Type[ind + 2] = 55;

                            PeAnnotation.Graph.Color[ind + 3] = gs.leftLine;
                            PeAnnotation.Graph.Color[ind + 4] = gs.leftLine;
                            PeAnnotation.Graph.Color[ind + 5] = gs.leftLine;

                            PeAnnotation.Graph.Type[ind + 3] = 46;
                            PeAnnotation.Graph.X[ind + 3] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[ind + 3] = gs.leftAnnote[2];
                            PeAnnotation.Graph.Type[ind + 4] = 47;
                            PeAnnotation.Graph.X[ind + 4] = PeData.Xii[0, PeData.Xii.Length() - 1];
                            PeAnnotation.Graph.Y[ind + 4] = gs.leftAnnote[1];

                            PeAnnotation.Graph.X[ind + 5] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[ind + 5] = 12;
                            PeAnnotation.Graph.Type[ind + 5] = 48;
                            break;
                    }
                }
                else
                {
                    // With mode 1 and equal values a single line annotation on Y-axis line slot 0
                    // replaces the graph slots, but the two text labels below are still written.
                    PeAnnotation.Line.YAxis[0] = gs.leftAnnote[1];
                    PeAnnotation.Line.YAxisColor[0] = gs.leftLine;
                    PeAnnotation.Line.YAxisShow = true;
                }

                // ymm becomes a small vertical nudge for the labels, and diff becomes an x
                // position 2% in from the left edge. Zoomed ranges are used when zoom is active,
                // otherwise the manual ranges. For Y 0 to 100 and X 0 to 50, ymm = 1.2 and diff =
                // 1.
                double ymm = 0;
                double diff;
                if (PeGrid.Zoom.Mode)
                {
                    ymm = PeGrid.Zoom.MaxY - PeGrid.Zoom.MinY;
                    diff = (PeGrid.Zoom.MaxX - PeGrid.Zoom.MinX) * .02 + PeGrid.Zoom.MinX;
                } else
                {
                    ymm = PeGrid.Configure.ManualMaxY - PeGrid.Configure.ManualMinY;
                    diff = (PeGrid.Configure.ManualMaxX - PeGrid.Configure.ManualMinX) * .02 + PeGrid.Configure.ManualMinX;
                }
                ymm *= .012;

                // The labels go right after the slots used above: ind+3 for modes 1 and 2, ind+6
                // for mode 3.
                int baseIndex = ind + 3;
                if (gs.leftAnnote[0] == 3)
                    baseIndex += 3;
                PeAnnotation.Graph.Text[baseIndex] = gs.leftAnnote[1].ToString();
                // The first value's label sits 1.44 × ymm-scale below its line, and the second
                // value's label sits ymm above its line, so with ymm = 1.2 a value of 40 is
                // labelled at 38.56 and 60 at 61.2.
                PeAnnotation.Graph.Y[baseIndex] = gs.leftAnnote[1] - ymm * 1.2;
                PeAnnotation.Graph.X[baseIndex] = diff;
                PeAnnotation.Graph.Type[baseIndex] = 0;
                PeAnnotation.Graph.Color[baseIndex] = gs.leftLine;

                PeAnnotation.Graph.Text[baseIndex + 1] = gs.leftAnnote[2].ToString();
                PeAnnotation.Graph.Y[baseIndex + 1] = gs.leftAnnote[2] + ymm;
                PeAnnotation.Graph.X[baseIndex + 1] = diff;
                PeAnnotation.Graph.Type[baseIndex + 1] = 0;
                PeAnnotation.Graph.Color[baseIndex + 1] = gs.leftLine;
            }
            // The right side mirrors the left, using gs.rightLine and gs.rightRegion and type
            // codes that are the left codes plus 1000.
            if (gs.rightAnnote != null && gs.rightAnnote[0] > 0)
            {
                // The right block starts after the left block's slots, including its two labels:
                // ind+5 when the left mode is 1 or 2, ind+8 when it is 3, and ind itself when the
                // left side is null or has another mode.
                int indexJump = ind;
                if (gs.leftAnnote != null && (gs.leftAnnote[0] == 1 || gs.leftAnnote[0] == 2))
                    indexJump = ind + 5;
                else if (gs.leftAnnote != null && gs.leftAnnote[0] == 3)
                    indexJump = ind + 5 + 3;

                if (gs.rightAnnote[0] != 1 || gs.rightAnnote[1] != gs.rightAnnote[2])
                {
                    PeAnnotation.Graph.Color[indexJump] = gs.rightLine;
                    PeAnnotation.Graph.Color[indexJump + 1] = gs.rightLine;
                    PeAnnotation.Graph.Type[indexJump] = 1046;
                    PeAnnotation.Graph.X[indexJump] = PeData.Xii[0, 0];
                    PeAnnotation.Graph.Y[indexJump] = gs.rightAnnote[2];
                    PeAnnotation.Graph.Type[indexJump + 1] = 1047;
                    PeAnnotation.Graph.X[indexJump + 1] = PeData.Xii[0, PeData.Xii.Length() - 1];
                    PeAnnotation.Graph.Y[indexJump + 1] = gs.rightAnnote[1];
                    // As on the left, the six text slots are cleared before this side's labels are
                    // written into some of them.
                    PeAnnotation.Graph.Text[indexJump] = "";
                    PeAnnotation.Graph.Text[indexJump + 1] = "";
                    PeAnnotation.Graph.Text[indexJump + 2] = "";
                    PeAnnotation.Graph.Text[indexJump + 3] = "";
                    PeAnnotation.Graph.Text[indexJump + 4] = "";
                    PeAnnotation.Graph.Text[indexJump + 5] = "";
                    switch ((int)gs.rightAnnote[0])
                    {
                        case 1:
                            PeAnnotation.Graph.X[indexJump + 2] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[indexJump + 2] = 12;
                            PeAnnotation.Graph.Type[indexJump + 2] = 1048;
                            PeAnnotation.Graph.Color[indexJump + 2] = gs.rightLine;
                            break;
                        case 2:
                            PeAnnotation.Graph.X[indexJump + 2] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[indexJump + 2] = 12;
                            PeAnnotation.Graph.Type[indexJump + 2] = 1055;
                            PeAnnotation.Graph.Color[indexJump + 2] = gs.rightRegion;
                            break;
                        case 3:
                            PeAnnotation.Graph.Color[indexJump + 2] = gs.rightRegion;
                            PeAnnotation.Graph.X[indexJump + 2] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[indexJump + 2] = 12;
                            PeAnnotation.Graph.Type[indexJump + 2] = 1055;

                            PeAnnotation.Graph.Color[indexJump + 3] = gs.rightLine;
                            PeAnnotation.Graph.Color[indexJump + 4] = gs.rightLine;
                            PeAnnotation.Graph.Color[indexJump + 5] = gs.rightLine;
                            PeAnnotation.Graph.Type[indexJump + 3] = 1046;
                            PeAnnotation.Graph.X[indexJump + 3] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[indexJump + 3] = gs.rightAnnote[2];
                            PeAnnotation.Graph.Type[indexJump + 4] = 1047;
                            PeAnnotation.Graph.X[indexJump + 4] = PeData.Xii[0, PeData.Xii.Length() - 1];
                            PeAnnotation.Graph.Y[indexJump + 4] = gs.rightAnnote[1];

                            PeAnnotation.Graph.X[indexJump + 5] = PeData.Xii[0, 0];
                            PeAnnotation.Graph.Y[indexJump + 5] = 12;
                            PeAnnotation.Graph.Type[indexJump + 5] = 1048;

                            break;
                    }
                }
                else
                {
                    // The equal-value case uses line slot 1, with its type set explicitly, so the
                    // left axis line in slot 0 is kept.
                    PeAnnotation.Line.YAxisType[1] = (LineAnnotationType)1000;
                    PeAnnotation.Line.YAxis[1] = gs.rightAnnote[1];
                    PeAnnotation.Line.YAxisColor[1] = gs.rightLine;
                    PeAnnotation.Line.YAxisShow = true;
                }

                // The right labels use the right Y range, and their x position is 2% in from the
                // right edge; for X 0 to 50 that gives diff = 49.
                double ymm = 0;
                double diff;
                if (PeGrid.Zoom.Mode)
                {
                    ymm = PeGrid.Zoom.MaxRY - PeGrid.Zoom.MinRY;
                    diff = PeGrid.Zoom.MaxX - (PeGrid.Zoom.MaxX - PeGrid.Zoom.MinX) * .02;
                }
                else
                {
                    ymm = PeGrid.Configure.ManualMaxRY - PeGrid.Configure.ManualMinRY;
                    diff = PeGrid.Configure.ManualMaxX - (PeGrid.Configure.ManualMaxX - PeGrid.Configure.ManualMinX) * .02;
                }
                ymm *= .012;
                // Labels follow the slots used: indexJump+3, or indexJump+6 in mode 3.
                indexJump += 3;
                if (gs.rightAnnote[0] == 3)
                    indexJump += 3;
                PeAnnotation.Graph.Text[indexJump] = gs.rightAnnote[1].ToString();
                PeAnnotation.Graph.Y[indexJump] = gs.rightAnnote[1] - ymm * 1.2;
                PeAnnotation.Graph.X[indexJump] = diff;
                PeAnnotation.Graph.Type[indexJump] = 1000;
                PeAnnotation.Graph.Color[indexJump] = gs.rightLine;

                PeAnnotation.Graph.Text[indexJump + 1] = gs.rightAnnote[2].ToString();
                PeAnnotation.Graph.Y[indexJump + 1] = gs.rightAnnote[2] + ymm;
                PeAnnotation.Graph.X[indexJump + 1] = diff;
                PeAnnotation.Graph.Type[indexJump + 1] = 1000;
                PeAnnotation.Graph.Color[indexJump + 1] = gs.rightLine;
            }

            // Graph annotations are turned on every time, even when both sides were skipped;
            // Invalidate then schedules a repaint.
            PeAnnotation.Graph.Show = true;
            Invalidate();
        }

        /// <summary>
        /// Records the channel count, statistics-per-channel count and short name for one side,
        /// then recomputes the total subset count from both sides before it rebuilds the subset
        /// styling.
        /// </summary>
        public void setSubsL(bool right, int numChannel, int numMinMaxAvg, string shorty)
        {
            if (!right)
            {
                shortL = shorty;
                channels = numChannel;
                minmax = numMinMaxAvg;

                // With 3 left channels × 3 statistics and 2 right channels × 1, Subsets = 2 + 9 =
                // 11.
                PeData.Subsets = channelsR * minmaxR + channels * minmax;
                changeLeftSubs();
            }
            else
            {
                shortR = shorty;
                channelsR = numChannel;
                minmaxR = numMinMaxAvg;
                PeData.Subsets = channelsR * minmaxR + channels * minmax;
                // Only the right-side call updates the count of right-axis subsets, which is the
                // right block at the end of the subset list.
                PePlot.RYAxisComparisonSubsets = channelsR * minmaxR;
                changeLeftSubs();
            }
        }

        /// <summary>
        /// Refreshes gs for the current sides and counts, then rewrites the legend, visible
        /// subsets, colours and line types. Left channel i owns subsets i*minmax to
        /// i*minmax+minmax-1, and right channel i owns channels*minmax + i*minmaxR onward. Any
        /// exception silently stops the remaining steps.
        /// </summary>
        public void changeLeftSubs()
        {
            try
            {
                // Passes the file's type, frequency, continuity, wave-data and IEC flag settings
                // together with numWave and samplesPerCycle from SetTime; the gs arrays read below
                // depend on this call.
                gs.setGraphType(leftSide, rightSide, channels, minmax, channelsR, minmaxR,
                                leftSide.ToString(), rightSide.ToString(), Framework.AppContext.File.GetFileType(),
                                (int)numWave, samplesPerCycle, Framework.AppContext.File.GetNominalFrequency(),
                                Framework.AppContext.File.IsContinuous(), Framework.AppContext.File.HasWaveData(), Framework.AppContext.File.IECStorage.Get_IEC_FlagSettings());

                PeLegend.SubsetsToLegend.Clear();
                //Left legend
                int min;
                // Each channel gets one legend entry, pointing at statistic 1 or 2 of its group
                // when that statistic is enabled and there is more than one, otherwise at
                // statistic 0.
                if (gs.minMaxAvg[1] && minmax > 1)
                    min = 1;
                else if (gs.minMaxAvg[2] && minmax > 1)
                    min = 2;
                else
                    min = 0;

                for (int i = 0; i < channels; i++)
                {
                    // With channels = 3, minmax = 3 and statistic 1 chosen, legend entries 0 to 2
                    // point at subsets 1, 4 and 7.
                    PeLegend.SubsetsToLegend[i] = i * minmax + min;
                }
                //Right legend
                if (gs.minMaxAvg[4] && minmaxR > 1)
                    min = 1;
                else if (gs.minMaxAvg[5] && minmaxR > 1)
                    min = 2;
                else
                    min = 0;

                for (int i = 0; i < channelsR; i++)
                {
                    // Right legend entries follow the left ones; with 3 left channels × 3 and
                    // minmaxR = 1, right channel 0 is legend entry 3 and points at subset 9.
                    PeLegend.SubsetsToLegend[channels + i] = channels * minmax + i * minmaxR + min;
                }

                //Apply "everything"
                PeData.SubsetsToShow.Clear();
                // On a waveform harmonics tab where min/max aggregation is available, each channel
                // writes exactly three subsets: the middle one is shown whenever the channel is
                // on, and the outer two are shown only if gs.minMax is also set.
                if (leftSide.TabType == TabType.WAVEFORM && leftSide.Qualifier == QUALIFIER.HARMONICS && //Only size on waveforms page
                    PowerView2.Constants.AggregationMinMax.IsAvailable(gs.interharmonics, gs.period, true))
                {
                    for (int i = 0; i < channels; i++)
                    {
                        PeData.SubsetsToShow[i * minmax] = Convert.ToInt16(gs.subsets[i] && gs.minMax);
                        PeData.SubsetsToShow[i * minmax + 1] = Convert.ToInt16(gs.subsets[i]);
                        PeData.SubsetsToShow[i * minmax + 2] = Convert.ToInt16(gs.subsets[i] && gs.minMax);

                        for (int j = 0; j < minmax; j++)
                        {
                            PeColor.SubsetColors[i * minmax + j] = gs.colours[i];
                        }
                        // Outer subsets are dashed; the middle one takes the channel's own line
                        // type.
                        PePlot.SubsetLineTypes[i * minmax] = (PlotLineStyle.Dash).Value;
                        PePlot.SubsetLineTypes[i * minmax + 1] = gs.lineTypes[i];
                        PePlot.SubsetLineTypes[i * minmax + 2] = (PlotLineStyle.Dash).Value;
                    }
                    // From here on, min is reused as an offset into gs.lineTypes for the right
                    // side, so right line types start after the ones the left side consumed.
                    min = channels;
                }
                else if (leftSide.Quantity == QUANTITY.IEC_HARMONICS || leftSide.Quantity == QUANTITY.IEC_CURRENT_HARMONICS
                         || leftSide.Quantity == QUANTITY.IEC_INTERHARMONICS || leftSide.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    // For IEC harmonic quantities all three subsets of a channel follow only the
                    // channel's flag, with the same dashed outer and channel-styled middle lines.
                    for (int i = 0; i < channels; i++)
                    {
                        PeData.SubsetsToShow[i * minmax] = Convert.ToInt16(gs.subsets[i]);
                        PeData.SubsetsToShow[i * minmax + 1] = Convert.ToInt16(gs.subsets[i]);
                        PeData.SubsetsToShow[i * minmax + 2] = Convert.ToInt16(gs.subsets[i]);

                        for (int j = 0; j < minmax; j++)
                        {
                            PeColor.SubsetColors[i * minmax + j] = gs.colours[i];
                        }
                        PePlot.SubsetLineTypes[i * minmax] = (PlotLineStyle.Dash).Value;
                        PePlot.SubsetLineTypes[i * minmax + 1] = gs.lineTypes[i];
                        PePlot.SubsetLineTypes[i * minmax + 2] = (PlotLineStyle.Dash).Value;
                    }
                    min = channels;
                }
                else
                {
                    for (int i = 0; i < channels; i++)
                    {
                        for (int j = 0; j < minmax; j++)
                        {
                            // Otherwise, subset j of a channel is shown only if the channel and
                            // statistic j (gs.minMaxAvg[0] to [2]) are both on; every subset of a
                            // channel shares the channel colour.
                            PeData.SubsetsToShow[i * minmax + j] = Convert.ToInt16(gs.subsets[i] && gs.minMaxAvg[j]);

                            PeColor.SubsetColors[i * minmax + j] = gs.colours[i];
                            // With several statistics the line type marks the statistic, so index
                            // j is used; with one statistic it marks the channel, so index i is
                            // used.
                            if (minmax > 1)
                                PePlot.SubsetLineTypes[i * minmax + j] = gs.lineTypes[j];
                            else
                                PePlot.SubsetLineTypes[i * minmax + j] = gs.lineTypes[i];
                        }
                    }
                    // A single statistic consumes one line type per channel; several statistics
                    // consume one per statistic. For example, 4 left channels × 1 puts right line
                    // types from gs.lineTypes[4], while 4 × 3 starts them at gs.lineTypes[3].
                    if (minmax == 1) // Will only allow one of three
                        min = channels;
                    else
                        min = minmax;
                }
                // The right-side branches mirror the left ones, with gs.minMaxR, the right flags
                // at gs.subsets[channels + i] and the offset min into gs.lineTypes.
                if (rightSide.TabType == TabType.WAVEFORM && rightSide.Qualifier == QUALIFIER.HARMONICS && PowerView2.Constants.AggregationMinMax.IsAvailable(gs.interharmonicsR, gs.periodR, true)) //Only size on waveforms page
                {
                    for (int i = 0; i < channelsR; i++)
                    {
                        PeData.SubsetsToShow[channels * minmax + i * minmaxR] = Convert.ToInt16(gs.subsets[channels + i] && gs.minMaxR);
                        PeData.SubsetsToShow[channels * minmax + i * minmaxR + 1] = Convert.ToInt16(gs.subsets[channels + i]);
                        PeData.SubsetsToShow[channels * minmax + i * minmaxR + 2] = Convert.ToInt16(gs.subsets[channels + i] && gs.minMaxR);

                        for (int j = 0; j < minmaxR; j++)
                        {
                            PeColor.SubsetColors[channels * minmax + i * minmaxR + j] = gs.colours[channels + i];
                        }
                        PePlot.SubsetLineTypes[channels * minmax + i * minmaxR] = (PlotLineStyle.Dash).Value;
                        PePlot.SubsetLineTypes[channels * minmax + i * minmaxR + 1] = gs.lineTypes[min + i];
                        PePlot.SubsetLineTypes[channels * minmax + i * minmaxR + 2] = (PlotLineStyle.Dash).Value;
                    }
                }
                else if (rightSide.Quantity == QUANTITY.IEC_HARMONICS || rightSide.Quantity == QUANTITY.IEC_CURRENT_HARMONICS
                         || rightSide.Quantity == QUANTITY.IEC_INTERHARMONICS || rightSide.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
                {
                    for (int i = 0; i < channelsR; i++)
                    {
                        PeData.SubsetsToShow[channels * minmax + i * minmaxR] = Convert.ToInt16(gs.subsets[channels + i]);
                        PeData.SubsetsToShow[channels * minmax + i * minmaxR + 1] = Convert.ToInt16(gs.subsets[channels + i]);
                        PeData.SubsetsToShow[channels * minmax + i * minmaxR + 2] = Convert.ToInt16(gs.subsets[channels + i]);

                        for (int j = 0; j < minmaxR; j++)
                        {
                            PeColor.SubsetColors[channels * minmax + i * minmaxR + j] = gs.colours[channels + i];
                        }
                        PePlot.SubsetLineTypes[channels * minmax + i * minmaxR] = (PlotLineStyle.Dash).Value;
                        PePlot.SubsetLineTypes[channels * minmax + i * minmaxR + 1] = gs.lineTypes[min + i];
                        PePlot.SubsetLineTypes[channels * minmax + i * minmaxR + 2] = (PlotLineStyle.Dash).Value;
                    }
                }
                else
                {
                    for (int i = 0; i < channelsR; i++)
                    {
                        for (int j = 0; j < minmaxR; j++)
                        {
                            // Right statistics use gs.minMaxAvg[3] to [5], and the same
                            // one-versus-many rule picks j or i past the offset min.
                            PeData.SubsetsToShow[channels * minmax + i * minmaxR + j] = Convert.ToInt16(gs.subsets[channels + i] && gs.minMaxAvg[3 + j]);
                            PeColor.SubsetColors[channels * minmax + i * minmaxR + j] = gs.colours[channels + i];
                            if (minmaxR > 1)
                                PePlot.SubsetLineTypes[channels * minmax + i * minmaxR + j] = gs.lineTypes[min + j];
                            else
                                PePlot.SubsetLineTypes[channels * minmax + i * minmaxR + j] = gs.lineTypes[min + i];
                        }
                    }
                }
                // In harmonic mode with a non-harmonic left side, the tooltip layout gets a new
                // array holding only the right channels' flags; every other case passes the full
                // gs.subsets array.
                if (!harmMode)
                    tipper1.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);
                else if (leftSide.Qualifier != QUALIFIER.HARMONICS)
                {
                    bool[] dummy = new bool[channelsR];
                    for (int i = 0; i < channelsR; i++)
                        dummy[i] = gs.subsets[channels + i];
                    tipper1.SetLayout(leftSide, rightSide, dummy, channels, channelsR);
                }
                else
                    tipper1.SetLayout(leftSide, rightSide, gs.subsets, channels, channelsR);

                // Runs last, because it reads the subset flags and statistic counts that were just
                // applied.
                CheckOnly4();
            }
            catch { }
        }

        /// <summary>
        /// Left Axis Settings (Minimum and Maximum)
        /// </summary>
        public void SetLeftAxisMinMax(double min, double max)
        {
            // The range goes to lAxis first; the chart is changed only if lAxis then reports
            // automatic scaling, and in that case zoom is undone and the axis is locked to a
            // manual min/max.
            lAxis.setAutoMinMax(min, max);
            if (lAxis.Auto())
            {
                UndoZoom();
                lAxis.autoLocked = true;
                PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                // The test compares the chart with the raw arguments, but the values written come
                // from lAxis.AxisMin and AxisMax.
                if (PeGrid.Configure.ManualMinY != min || PeGrid.Configure.ManualMaxY != max)
                {
                    PeGrid.Configure.ManualMinY = lAxis.AxisMin();
                    PeGrid.Configure.ManualMaxY = lAxis.AxisMax();
                }
            }
        }
        /// <summary>
        /// Right Axis Settings (Minimum and Maximum)
        /// </summary>
        public void SetRightAxisMinMax(double min, double max)
        {
            // Same steps as the left axis, applied to rAxis and the right-Y manual range.
            rAxis.setAutoMinMax(min, max);
            if (rAxis.Auto())
            {
                UndoZoom();
                rAxis.autoLocked = true;
                PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinMax;
                if (PeGrid.Configure.ManualMinRY != min || PeGrid.Configure.ManualMaxRY != max)
                {
                    PeGrid.Configure.ManualMinRY = rAxis.AxisMin();
                    PeGrid.Configure.ManualMaxRY = rAxis.AxisMax();
                }
            }
        }

        /// <summary>
        /// For each side whose unit differs from its alternate "4" unit, it works out whether only
        /// the last channel, whose first subset label contains "4", can be on screen. It switches
        /// the axis title unit to match and refreshes only when that result changes from the stored
        /// indy4L or indy4R flag.
        /// </summary>
        private void CheckOnly4()
        {
            if (leftUnit != leftUnit4)
            {
                // The label read is the first subset of the last left channel; with channels = 4
                // and minmax = 3 that is label 9. Channels 0 to 2 must then all be off.
                bool raiseOnly4 = PeString.SubsetLabels[(channels - 1) * minmax].Contains("4");
                for (int i = 0; raiseOnly4 && i < channels - 1; i++)
                    raiseOnly4 = !gs.subsets[i];
                // With several statistics, at least one of the left statistics 0 to 2 must also be
                // enabled.
                raiseOnly4 = raiseOnly4 && (minmax == 1 || (gs.minMaxAvg[0] || gs.minMaxAvg[1] || gs.minMaxAvg[2]));
                if (raiseOnly4 != indy4L)
                {
                    indy4L = raiseOnly4;
                    if (indy4L)
                        PeString.YAxisLabel = leftSide + " (" + leftUnit4 + ")";
                    else
                        PeString.YAxisLabel = leftSide + " (" + leftUnit + ")";
                    Refresh();
                }
            }
            if (rightUnit != rightUnit4)
            {
                // Same test on the right block; with 4 left channels × 3 and channelsR = 2,
                // minmaxR = 1, it reads label 13 and requires right channel 0 (flag index 4) to be
                // off.
                bool raiseOnly4R = PeString.SubsetLabels[channels * minmax + (channelsR - 1) * minmaxR].Contains("4");
                for (int i = channels; raiseOnly4R && i < channels + channelsR - 1; i++)
                    raiseOnly4R = !gs.subsets[i];
                raiseOnly4R = raiseOnly4R && (minmaxR == 1 || (gs.minMaxAvg[3] || gs.minMaxAvg[4] || gs.minMaxAvg[5]));
                if (raiseOnly4R != indy4R)
                {
                    indy4R = raiseOnly4R;
                    if (indy4R)
                        PeString.RYAxisLabel = rightSide + " (" + rightUnit4 + ")";
                    else
                        PeString.RYAxisLabel = rightSide + " (" + rightUnit + ")";
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Formats the time with six fractional-second digits when the file has GPS timestamps and
        /// three otherwise, then pins the label near the bottom of the control, 13 pixels above its
        /// current height.
        /// </summary>
        private void SetTimeStamp(DateTime Time, bool ShowTimeStamp)
        {
            string format = "MMM dd, yyyy HH:mm:ss";
            if (Framework.AppContext.File.HasGPSTimeStamps)
            {
                format += ".ffffff";
                timeStamp.Text = Time.ToString(format);
            }
            else
            {
                format += ".fff";
                timeStamp.Text = Time.ToString(format);
            }

            // The location is recalculated on each call, so the label follows the control's height
            // at that moment.
            timeStamp.Location = new Point(80, Height - 13);
            timeStamp.Visible = ShowTimeStamp;
        }

        /// <summary>
        /// Stamps the start time offset by the left edge of the manual X range in seconds and
        /// always shows the label.
        /// </summary>
        public void SetTime(DateTime time)
        {
            SetTimeStamp(startTime.AddSeconds(PeGrid.Configure.ManualMinX), true);
        }


        /// <summary>
        /// Stores the time span and wave count used by the graph setup, then stamps the time shown.
        /// Event tabs show the start time itself; other tabs show the start plus the manual X
        /// minimum in seconds, for example a start plus 2.5 s when ManualMinX is 2.5.
        /// </summary>
        public void SetTime(DateTime time, DateTime end, double waves, int samples, bool eventTab, bool showTime)
        {
            startTime = time;
            endTime = end;
            numWave = waves;

            DateTime blah = eventTab ? startTime : startTime.AddSeconds(PeGrid.Configure.ManualMinX);
            SetTimeStamp(blah, showTime);

            // maxHarm is set only while it is still zero, to half the sample count: 256 samples
            // give 128.
            if (maxHarm == 0)
                maxHarm = samples / 2;

            // samplesPerCycle is updated only in waveform mode and is later passed to
            // gs.setGraphType by changeLeftSubs.
            if (mode == TabType.WAVEFORM)
            {
                samplesPerCycle = samples;
            }
        }


        public void SetTimeStampVisible(bool show)
        {
            timeStamp.Visible = show;
        }

        /// <summary>
        /// Returns the text last formatted by SetTimeStamp.
        /// </summary>
        public string GetTimestampText()
        {
            return timeStamp.Text;
        }

        /// <summary>
        /// Only stores the flag; this code does not redraw anything.
        /// </summary>
        public void SetContinous(bool cont)
        {
            continuous = cont;
        }
    }
}
