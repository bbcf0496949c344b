/*
 * Draws voltage and current phasors on a Pepso chart using pairs of graph annotations: one at the
 * origin, and one at each vector's angle and magnitude. An annotation table lists each channel's
 * name, magnitude and angle. A VectorChannelForm holds the channel selection, subset names, colors
 * and grid settings. A VectorScaling dialog holds the left (voltage) and right (current) axis
 * maxima. Init creates both helpers, so it must run before any other member; the VectorTab
 * constructor does not call it. Each setVectors call rebuilds every annotation from the form's
 * current subsets and colors, and outside table-values mode it steps the axis maxima up or down
 * through fixed scale tables.
 */
using System;
using System.Collections.Generic;
using Gigasoft.ProEssentials;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Settings;
using PQD_Library;
using PQProFramework.Data.Info;
using PowerView2.Styles;
using PowerView2.Framework;

namespace PowerView2
{
    class VectorGraph : Pepso
    {
        private Color[] clrs;                 //hold colors for subsets

        private string[] subs;                //set subsets, LATs, and GATs
        /// <summary>
        /// When true, the table gets magnitude and angle rows and the form's background colors are
        /// applied. When false, the axis maxima start at 1 and setVectors steps them automatically.
        /// </summary>
        private bool tableValues;

        private VectorChannelForm vcf;        //hold channel info
        private VectorScaling vecScale;       //apply scaling button
        /// <summary>
        /// Ascending candidate axis maxima for currents (right axis) and voltages (left axis);
        /// setVectors picks the first entry above the largest magnitude.
        /// </summary>
        private int[] scalesV, scalesI;

        /// <summary>
        /// Set by SetToBlack. While true, ChangeSettings does nothing, the form's background colors
        /// are not applied, and table and unit text is drawn white.
        /// </summary>
        public bool allBlack;

        /// <summary>
        /// Only the VectorTab constructor sets this; otherwise it stays null, which ChangeSettings
        /// checks before asking the tab to redraw.
        /// </summary>
        private VectorTab ParentTab;

        /// <summary>
        /// Does not call Init, so the caller must call Init before using any member that touches
        /// the channel form or the scaling dialog.
        /// </summary>
        public VectorGraph(VectorTab parent)
        {
            ParentTab = parent;
        }

        /// <summary>
        /// Creates a graph with no parent tab, so a settings change only invalidates the containing
        /// control.
        /// </summary>
        public VectorGraph(Boolean valueInTable, ConnectionType connection)
        {
            Init(valueInTable, connection);
        }

        /// <summary>
        /// No member of this class resets allBlack, so after this call the channel form's color
        /// choices stop reaching the chart.
        /// </summary>
        public void SetToBlack()
        {
            PeColor.GraphBackground = Color.Black;
            PeColor.Desk = Color.Black;
            PeColor.GraphForeground = Color.White;
            PeColor.GridLineColor = Color.White;

            allBlack = true;

            PeAnnotation.Table.BackColor = Color.Black;
            PeAnnotation.Table.ForeColor = Color.White;
        }

        /// <summary>
        /// Creates the channel form and scaling dialog and fixes the auto-scale step tables. It
        /// also sets up a one-point-per-subset chart whose vectors are drawn through graph
        /// annotations, with its table inside the top center.
        /// </summary>
        public void Init(Boolean valueInTable, ConnectionType connection)
        {
            vcf = new VectorChannelForm();
            vecScale = new VectorScaling();
            scalesI = new int[] { 5, 15, 40, 100, 250, 600, 1500, 2500 };
            scalesV = new int[] { 140, 250, 450, 750 };

            tableValues = valueInTable;

            //1 point per subset
            PeData.Points = 1;

            PePlot.Method = PSGraphPlottingMethod.Line;
            PeConfigure.PrepareImages = true;
            PeConfigure.CacheBmp = true;
            PeConfigure.BorderTypes = TABorder.DropShadow;
            PeString.SubTitle = "";

            //-999 marks a value that is not plotted
            PeData.NullDataValueX = -999;
            PeData.NullDataValue = -999;

            //table output
            PeAnnotation.Show = true;

            PeUserInterface.Allow.UserInterface = AllowUserInterface.All;

            //acceptable potential subsets
            //Used to set LAT/GAT annotations.
            subs = new string[] { "V1", "V2", "V3", "I1", "I2", "I3", "V12", "V23", "V31" };
            //Used to set the color of each subset
            clrs = new Color[] { Color.Red, Color.Yellow, Color.Blue, Color.Red, Color.Yellow, Color.Blue };

            // Both axes use manual min/max with a floor of 0, so magnitudes run outward from the
            // origin and later code only adjusts the maxima.
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinY = 0;
            PeGrid.Configure.ManualMinRY = 0;

            PeLegend.Show = false;

            PeAnnotation.InFront = true;

            // Convert.ToInt16 turns the flag into 1 or 0, giving 4 rows with table values and 3
            // without; setVectors later resets this to 4 or 2.
            if (tableValues) PeAnnotation.Table.Rows = 3 + Convert.ToInt16(true);
            else PeAnnotation.Table.Rows = 3 + Convert.ToInt16(false);
            PeAnnotation.Table.Working = 0;
            PeAnnotation.Table.Show = true;
            PeAnnotation.Table.Location = TALocation.InsideTopCenter;
            PeAnnotation.Table.Font = "Courier New";
            PeAnnotation.Table.Border = TABorder.DropShadow;

            // VectorGraph_MouseDown routes right clicks to either the settings dialog or the
            // scaling dialog.
            this.MouseDown += new MouseEventHandler(VectorGraph_MouseDown);

            vcf.SetSettings(new int[] { 0, Color.LightGray.ToArgb(), Color.Black.ToArgb(), 0, 0 });

            // A maximum of 1 on both axes is only a start. The first setVectors call replaces it
            // with the first scale-table entry above the largest magnitude, when one exists.
            if (!tableValues)
            {
                PeGrid.Configure.ManualMaxRY = 1;
                PeGrid.Configure.ManualMaxY = 1;
            }
        }

        public ChannelInfo[] GetChannels()
        {
            return vcf.GetChannels();
        }

        public Int32 GetNumV()
        {
            return vcf.GetNumV();
        }

        public Int32 GetNumVLL()
        {
            return vcf.GetNumVLL();
        }

        public Int32 GetNumI()
        {
            return vcf.GetNumI();
        }

        public void UserWantsToChangeScaling()
        {
            ChangeScaling();
        }

        public void UserWantsToChangeSettings()
        {
            ChangeSettings();
        }

        /// <summary>
        /// Right clicks above the bottom edge of the annotation table open the channel settings;
        /// clicks below it open the scaling dialog. For example, with the table at Y 10 and height
        /// 60, a click at Y 50 opens settings and one at Y 80 opens scaling.
        /// </summary>
        void VectorGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (PeAnnotation.Table.GetRectTA().Y + PeAnnotation.Table.GetRectTA().Height > e.Y) ChangeSettings();
                else ChangeScaling();
            }
        }

        /// <summary>
        /// Only on OK does it copy the dialog's left and right maxima to the Y and right Y axes,
        /// reset both minima to 0 and repaint.
        /// </summary>
        private void ChangeScaling()
        {
            if (vecScale.ShowPopUpForm() == DialogResult.OK)
            {
                PeGrid.Configure.ManualMaxY = vecScale.GetScales(true);
                PeGrid.Configure.ManualMaxRY = vecScale.GetScales(false);

                PeGrid.Configure.ManualMinRY = 0;
                PeGrid.Configure.ManualMinY = 0;
                Invalidate();
            }
        }

        /// <summary>
        /// Ignored entirely while allBlack is set. After OK, the grid style is applied if the form
        /// chose one. Colors and the parent tab redraw follow only in table-values mode. The
        /// containing control is invalidated on every OK, so a Parent must exist.
        /// </summary>
        private void ChangeSettings()
        {
            if (!allBlack)
            {
                if (vcf.ShowPopUpForm() == DialogResult.OK)
                {
                    if (vcf.gridStyle != null)
                    {
                        PeGrid.LineControl = GridLineControl.Both;
                        PeGrid.Style = vcf.gridStyle.Value;
                    }

                    if (tableValues)
                    {
                        if (!allBlack)
                        {
                            PeColor.GraphBackground = vcf.backColor;
                            PeColor.GraphForeground = vcf.gridColor;
                            PeAnnotation.Table.BackColor = vcf.backColor;
                            PeColor.Desk = vcf.backColor;
                        }

                        if (ParentTab != null) ParentTab.UpdateGraph();
                    }

                    this.Parent.Invalidate();
                }
            }
            
        }

        /// <summary>
        /// Unlike SetChannels, this also sets the subset count to the total of voltage and current
        /// channels; setVectors later replaces that count with the form's channel count.
        /// </summary>
        public void setConfig(Int32 TheVAmount, Int32 TheIAmount, Boolean[] TheVUsedDescriptor, Boolean[] TheIUsedDescriptor, int logger, ConnectionType connection)
        {
            PeData.Subsets = TheVAmount + TheIAmount;
            vcf.SetChannels(TheVAmount, TheIAmount, TheVUsedDescriptor, TheIUsedDescriptor, logger, connection);
        }

        public void SetChannels(Int32 TheVAmount, Int32 TheIAmount, Boolean[] TheVUsedDescriptor, Boolean[] TheIUsedDescriptor, int logger, ConnectionType connection)
        {
            vcf.SetChannels(TheVAmount, TheIAmount, TheVUsedDescriptor, TheIUsedDescriptor, logger, connection);
        }

        public void SetChannelsToShow(List<int> channels)
        {
            vcf.SetChannelsToShow(channels);
        }

        /// <summary>
        /// The settings go into the channel form first, because SetGraphTOVCFSettings reads the
        /// grid style and colors back from the form's fields.
        /// </summary>
        public void SetGraphSettings(Int32[] settings)
        {
            vcf.SetSettings(settings);
            SetGraphTOVCFSettings(settings);
        }

        /// <summary>
        /// Grid style and colors come from the channel form's fields. The form's background and
        /// grid colors reach the chart and table only in table-values mode and outside the black
        /// layout.
        /// </summary>
        public void SetGraphTOVCFSettings(Int32[] settings)
        {
            if (vcf.gridStyle != null)
            {
                PeGrid.LineControl = GridLineControl.Both;
                PeGrid.Style = vcf.gridStyle.Value;
            }

            if (tableValues && !allBlack)
            {
                PeColor.GraphBackground = vcf.backColor;
                PeColor.GraphForeground = vcf.gridColor;
                PeAnnotation.Table.BackColor = vcf.backColor;
                PeColor.Desk = vcf.backColor;
            }
        }

        /// <summary>
        /// Set the V/C/F settings to the vector graph as well.
        /// </summary>
        public void SetVectorConfiguration()
        {
            this.vcf.SetVectorConfiguration(Preferences.Standard.Configuration.Vector);
        }

        /// <summary>
        /// Rebuilds the whole chart for one measurement. For each subset i, annotation 2i is a GAT
        /// marker at the origin and 2i+1 is the vector tip; table column i shows the LAT marker,
        /// name, magnitude and angle. Subsets must come in the same order as bigAng (phase
        /// voltages, then currents, then line-to-line voltages), as in the default list from Init,
        /// since magnitudes and bigAng are indexed by subset.
        /// </summary>
        public void setVectors(float[] angV, float[] angI, float[] angVLL, float[] magnitudes, String unitV, String unitI)
        {
            PeData.Subsets = vcf.GetNumChannels();
            // Concatenating the angles in this order lines bigAng[i] up with subset i; the vector
            // tips and the line-to-line table entries read from it.
            float[] bigAng = new float[angV.Length + angI.Length + angVLL.Length];
            float maxV = 0;
            float maxI = 0;

            System.Array.Copy(angV, bigAng, angV.Length);
            System.Array.Copy(angI, 0, bigAng, angV.Length, angI.Length);
            System.Array.Copy(angVLL, 0, bigAng, angV.Length + angI.Length, angVLL.Length);

            PeData.Y.Clear();
            PeData.X.Clear();

            //Get new Settings
            subs = vcf.GetSubsets();
            // Colors are re-read together with subsets so clrs[i] matches subs[i], and the grid
            // and background settings are reapplied.
            clrs = vcf.GetColors();
            SetGraphTOVCFSettings(vcf.GetSettings());

            //Clear all graph annotations
            PeAnnotation.Graph.X.Clear();
            PeAnnotation.Graph.Y.Clear();
            PeAnnotation.Graph.Text.Clear();
            PeAnnotation.Graph.Font.Clear();
            PeAnnotation.Graph.Type.Clear();
            PeData.Y.Clear();
            PeData.X.Clear();

            // j indexes graph annotations, two per subset; v counts voltage subsets seen so far
            // and offsets into angI; c indexes bigAng and magnitudes for the tip and advances with
            // i.
            int j = 0, v = 0, c = 0;

            //Clear old graph values
            PeAnnotation.Table.Text.Clear();
            PeAnnotation.Table.Type.Clear();
            PeAnnotation.Table.Color.Clear();
            PeAnnotation.Table.Justification.Clear();

            //tableValues == tables are visible
            if (tableValues)
            {
                PeAnnotation.Table.TextSize = 100;

                //the black layout keeps its white table text
                if (!allBlack)
                {
                    PeAnnotation.Table.ForeColor = Color.Black;    
                }
            }

            PeAnnotation.Table.Columns = PeData.Subsets;
            // Two rows (marker and name) without table values, or four with them, adding
            // right-justified magnitude and angle rows.
            PeAnnotation.Table.Rows = 2 + Convert.ToInt16(tableValues) * 2;

            for (int i = 0; i < PeData.Subsets; i++)
            {
                PeAnnotation.Table.Bold[1, i] = true;
                PeAnnotation.Table.ColumnWidth[i] = 10;
                PeAnnotation.Table.Justification[0, i] = TAJustification.Center;
                PeAnnotation.Table.Justification[1, i] = TAJustification.Center;
                PeAnnotation.Table.Justification[2, i] = TAJustification.Right;
                PeAnnotation.Table.Justification[3, i] = TAJustification.Right;
                int magMod = 0;

                PeAnnotation.Graph.X[j] = 0;
                PeAnnotation.Graph.Y[j] = 0;

                // Two-character V names are phase voltages: they use angV and the voltage markers.
                // Longer V names take the line-to-line markers and read their angle from bigAng.
                // Both kinds count toward v and update maxV.
                if (subs[i].StartsWith("V"))
                {
                    if (subs[i].Length == 2)
                    {
                        PeAnnotation.Graph.Type[j] = (int)vcf.GetVoltagesGAT();
                        PeAnnotation.Table.Type[0, i] = vcf.GetVoltagesLAT();

                        v++;
                        // The format keeps one decimal, e.g. 230.46 becomes "230.5".
                        PeAnnotation.Table.Text[2, i] = String.Format("{0:###0.0}", magnitudes[i]) + unitV + "  ";
                        PeAnnotation.Table.Text[3, i] = String.Format("{0:###0.0}", angV[i]) + "º  ";
                    }
                    else
                    {
                        PeAnnotation.Graph.Type[j] = (int)vcf.GetLLVoltagesGAT();
                        PeAnnotation.Table.Type[0, i] = vcf.GetLLVoltagesLAT();
                        v++;
                        PeAnnotation.Table.Text[2, i] = String.Format("{0:###0.0}", magnitudes[i]) + unitV + "  ";
                        PeAnnotation.Table.Text[3, i] = String.Format("{0:###0.0}", bigAng[i]) + "º  ";
                    }

                    if (magnitudes[i] > maxV) maxV = magnitudes[i];
                }
                else
                {
                    // Currents add 1000 to both the GAT marker type and the tip type 205, keeping
                    // them distinct from voltage annotations. They read angI at i - v, e.g. subset
                    // 3 after three voltages uses angI[0].
                    magMod = 1000;
                    PeAnnotation.Graph.Type[j] = (int)(vcf.GetCurrentsGAT()) + 1000;
                    PeAnnotation.Table.Type[0, i] = vcf.GetCurrentsLAT();
                    PeAnnotation.Table.Text[2, i] = String.Format("{0:###0.0}", magnitudes[i]) + unitI + "  ";
                    PeAnnotation.Table.Text[3, i] = String.Format("{0:###0.0}", angI[i - v]) + "º  ";
                    if (magnitudes[i] > maxI) maxI = magnitudes[i];
                }
                //set colors
                PeAnnotation.Table.Color[0, i] = clrs[i];

                //clrs addition
                if (tableValues && allBlack)
                {
                    PeAnnotation.Table.Color[1, i] = Color.White;
                    PeAnnotation.Table.Color[2, i] = Color.White;
                    PeAnnotation.Table.Color[3, i] = Color.White;
                }

                // Angles below -190 degrees are wrapped by one turn (e.g. -200 becomes 160), but
                // only for the plotted tip; the table text was already written.
                if (bigAng[c] < -190) bigAng[c] += 360;

                //set the name
                PeAnnotation.Table.Text[1, i] = subs[i];

                //clrs addition
                if (!tableValues) PeAnnotation.Table.Color[1, i] = Color.White;

                //plot the point
                PeAnnotation.Graph.Color[j] = clrs[i];
                PeAnnotation.Graph.X[j + 1] = bigAng[c];
                PeAnnotation.Graph.Y[j + 1] = magnitudes[c];
                // 205, plus 1000 for currents, is the tip marker type paired with the origin's GAT
                // marker at index j.
                PeAnnotation.Graph.Type[j + 1] = 205 + magMod;

                //plot the same color as the circle
                PeAnnotation.Graph.Color[j + 1] = clrs[i];

                //add no text
                PeAnnotation.Graph.Text[j + 1] = "";

                //increment counters
                j += 2;
                c++;

            }

            //Unit Display - done manually
            PeAnnotation.Graph.Text[25] = unitV;
            // Fixed slots 25 and 26 hold the voltage and current unit labels, both placed at 96%
            // of the left axis maximum. Subset annotations use indices 0 to 2×Subsets−1, so they
            // stay clear of these slots for up to 12 subsets.
            PeAnnotation.Graph.X[25] = 3;
            PeAnnotation.Graph.FontSize[25] = 1.75f;
            PeAnnotation.Graph.Y[25] = PeGrid.Configure.ManualMaxY * 0.96;
            if (allBlack) PeAnnotation.Graph.Color[25] = Color.White;
            else PeAnnotation.Graph.Color[25] = Color.Black;

            PeAnnotation.Graph.Text[26] = unitI;
            PeAnnotation.Graph.X[26] = -89;
            PeAnnotation.Graph.FontSize[26] = 1.75f;
            PeAnnotation.Graph.Y[26] = PeGrid.Configure.ManualMaxY * 0.96;
            if (allBlack) PeAnnotation.Graph.Color[26] = Color.White;
            else PeAnnotation.Graph.Color[26] = Color.Black;

            // subs.Length minus the voltage count is the number of current subsets, which the
            // chart assigns to the right Y axis.
            PePlot.RYAxisComparisonSubsets = subs.Length - v;

            //Don't handle scaling in vector table only mode. Axes are hidden anyway.
            if (!tableValues)
            {
                // Starting from the current maxima means a scale that fits is kept unless it sits
                // well above the data.
                double maxL = PeGrid.Configure.ManualMaxY;
                double maxR = PeGrid.Configure.ManualMaxRY;

                //Check V Scale
                for (int j2 = 0; j2 < scalesV.Length; j2++)
                {
                    // Takes the first step above the largest voltage and raises the axis to it if
                    // it is larger, or lowers the axis to it when the voltage is more than 5%
                    // below the step. E.g. maxV 230 with the axis at 450 gives step 250, and 230 <
                    // 237.5, so the axis drops to 250; maxV 245 stays at 450. A voltage at or
                    // above 750 matches no step.
                    if (maxV < scalesV[j2])
                    {
                        //If it falls above the new auto, scale it
                        if (scalesV[j2] > maxL) maxL = scalesV[j2];
                        //If it stays more than 5% below it, scale it down.
                        else if (maxV < (scalesV[j2] - (scalesV[j2] * .05))) maxL = scalesV[j2];
                        break;
                    }
                }

                //Check I Scale
                for (int j2 = 0; j2 < scalesI.Length; j2++)
                {
                    // Same rule for currents with a 10% band. E.g. maxI 12 with the axis at 1
                    // rises to 15; maxI 14 with the axis at 40 stays at 40, since 14 is not below
                    // 13.5.
                    if (maxI < scalesI[j2])
                    {
                        //If it falls above the new auto, scale it
                        if (scalesI[j2] > maxR) maxR = scalesI[j2];
                        //If it stays more than 10% below it, scale it down.
                        else if (maxI < (scalesI[j2] - (scalesI[j2] * .1))) maxR = scalesI[j2];
                        break;
                    }
                }
                
                // Only the sides left on auto in the scaling dialog take these values.
                SetMaximum(maxL, maxR);
            }

            Refresh();
        }

        /// <summary>
        /// Overload for phase data only: the first numV angles are voltages and the next numI are
        /// currents. E.g. numV 3 and numI 3 split a 6-element array into [0..2] and [3..5]; no
        /// line-to-line angles are passed, and the units are "V" and "A".
        /// </summary>
        public void setVectors(float[] angles, float[] magnitudes, int numV, int numI)
        {
            float [] volts = new float[numV];
            float[] currents = new float[numI];
            Array.Copy(angles, volts, numV);
            Array.Copy(angles, numV, currents, 0, numI);

            setVectors(volts, currents, new float[0], magnitudes, "V", "A");
        }

        /// <summary>
        /// Always hands the computed maxima to the dialog so its auto boxes show them, but writes
        /// an axis only when that side is on auto, so manual maxima stay in place.
        /// </summary>
        public void SetMaximum(double maxL, double maxR)
        {
            vecScale.SetAutoMinMax(maxL, maxR);

            if (vecScale.isAuto(true)) PeGrid.Configure.ManualMaxY = maxL;
            if (vecScale.isAuto(false)) PeGrid.Configure.ManualMaxRY = maxR;

            PeGrid.Configure.ManualMinRY = 0;
            PeGrid.Configure.ManualMinY = 0;
        }

        /// <summary>
        /// Captures the form's subsets, colors and channel settings plus each side's auto flag and
        /// scale, for SetSettings to restore later.
        /// </summary>
        public VectorGraphSettings GetSettings()
        {
            return new VectorGraphSettings()
            {
                Subsets = vcf.GetSubsetInt(),
                LineColors = vcf.GetArgbColor(),
                Channels = vcf.GetSettings(),
                IsAutoLeft = vecScale.isAuto(true),
                IsAutoRight = vecScale.isAuto(false),
                ScaleLeft = vecScale.GetScales(true),
                ScaleRight = vecScale.GetScales(false)
            };
        }

        /// <summary>
        /// Auto flags are set before the maxima, because switching a side to auto rewrites its box
        /// from the auto value. SetMax then records both boxes, and the axes take those maxima.
        /// </summary>
        public void SetSettings(VectorGraphSettings settings)
        {
            this.vcf.SetSubsetsByInt(settings.Subsets);
            this.vcf.SetColorsArgb(settings.LineColors);
            this.vcf.SetSettings(settings.Channels);

            vecScale.SetAuto(settings.IsAutoLeft, true);
            vecScale.SetAuto(settings.IsAutoRight, false);
            vecScale.SetMax(settings.ScaleLeft, true);
            vecScale.SetMax(settings.ScaleRight, false);
            PeGrid.Configure.ManualMaxY = vecScale.GetScales(true);
            PeGrid.Configure.ManualMaxRY = vecScale.GetScales(false);

            PeGrid.Configure.ManualMinRY = 0;
            PeGrid.Configure.ManualMinY = 0;
        }
    }
}
