/*
 * A ProEssentials scientific graph control that plots six waveforms, three voltages and three
 * currents, against sample number. The axis labels and range forms pair voltage with the left Y
 * axis and current with the right. The constructor runs Initialize, which fixes styling and then
 * calls Clear to empty the data and hide the axes. SetWaveforms loads the six arrays as subsets
 * and shows the axes. SetWaveformsLabels and SetWaveformsVisibles only reach subsets that already
 * exist, so they must follow it. Right-clicks outside the plot rectangle open per-axis range
 * forms, whose tracked values set the axis limits on each later SetWaveforms.
 */
#region Using Directive

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Gigasoft.ProEssentials;

using CommonControl = Gigasoft.ProEssentials.Enums;

using PowerView2.Calculators;
using PowerView2.Forms.Bluetooth;
using PowerView2.Forms;

#endregion

namespace PowerView2.Controls.EP.Helper
{
    /* ======================================================== */

    public class EPWaveformGraph : Pesgo
    {
        /* ==================================================== */

        public const Int32 VoltageAmount = 3;
        public const Int32 CurrentAmount = 3;

        /// <summary>
        /// Initialize registers this value with the chart as the null-data value for both X and Y.
        /// </summary>
        public const Double NullDataValue = -999.0;

        /// <summary>
        /// Created in Initialize. OnMouseDown reads the plot rectangle from it.
        /// </summary>
        private PesgoCalculator Calculator = null;

        /// <summary>
        /// Hidden from the designer, and any set throws. TakeSnapshot writes base.BackColor
        /// directly to get past this property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                throw new NotSupportedException("The BackColor can not be changed.");
            }
        }

        /* ==================================================== */

        private readonly BTSampleForm MainBTXAxisForm = new BTSampleForm();

        /// <summary>
        /// Both Y-axis forms get the full Double range as limits in Initialize, then receive
        /// precision and automatic range from PresetVIPrecisions and PresetAutomaticMinMax.
        /// </summary>
        private readonly BTYAxisForm MainBTLYAxisForm = new BTYAxisForm();

        private readonly BTYAxisForm MainBTRYAxisForm = new BTYAxisForm();

        /// <summary>
        /// Stays true until the first SetWaveforms, which is the only call that initializes the
        /// three axis forms. Later calls keep whatever ranges those forms track.
        /// </summary>
        private Boolean First = true;

        public EPWaveformGraph()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Initialize ends with Clear, so a new control starts with no subsets and hidden axes.
            Initialize();
        }

        private void Initialize()
        {
            /* ================================================ */

            //ValueTag settings to support null data
            PeData.NullDataValueX = NullDataValue;
            PeData.NullDataValue = NullDataValue;

            PeData.UsingXDataii = false;
            PeData.UsingYDataii = false;

            PeData.SequentialDataX = CommonControl.SequentialData.X_SEQUENTIAL_DATA;
            PeData.SequentialDataY = CommonControl.SequentialData.Y_RANDOM_PAIRS;

            // Auto-scaling is off, so axis ranges come only from the manual min/max values written
            // in Clear and SetWaveforms.
            PeData.AutoScaleData = false;

            PeData.SpeedBoost = 10;

            PeColor.GraphBackground = Color.Black;

            PePlot.Method = CommonControl.SGraphPlottingMethod.Line;
            PePlot.DataShadows = CommonControl.DataShadows.None;

            PeConfigure.RenderEngine = CommonControl.RenderEngine.Hybrid;
            PeConfigure.BorderTypes = CommonControl.TABorder.SingleLine;

            PeConfigure.AntiAliasGraphics = false;
            PeConfigure.AntiAliasText = false;

            PeConfigure.PrepareImages = true;
            PeConfigure.CacheBmp = true;

            // The built-in dialogs and menu are turned off. Right-clicks in the margins open this
            // control's own axis forms instead, through OnMouseDown.
            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Subsets = false;
            PeUserInterface.Dialog.Axis = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Color = false;
            PeUserInterface.Dialog.Style = false;
            PeUserInterface.Menu.Show = false;
            PeUserInterface.Allow.ZoomStyle = CommonControl.ZoomStyle.FramedRect;
            PeUserInterface.Allow.UserInterface = CommonControl.AllowUserInterface.RightClickInPlotArea_MakeViewable;

            PeString.MainTitle = " ";
            PeString.SubTitle = String.Empty;

            PeString.XAxisLabel = "Sample #";
            PeString.YAxisLabel = String.Empty;
            PeString.RYAxisLabel = String.Empty;

            PeString.TextShadows = CommonControl.TextShadows.None;
            PeString.TruncateTitles = true;
            PeString.TruncateXAxisLabels = true;
            PeString.TruncateYAxisLabels = true;

            MainBTLYAxisForm.LowerLimit = Double.MinValue;
            MainBTLYAxisForm.UpperLimit = Double.MaxValue;

            MainBTRYAxisForm.LowerLimit = Double.MinValue;
            MainBTRYAxisForm.UpperLimit = Double.MaxValue;

            // This must exist before any mouse-down, because OnMouseDown uses it without a null
            // check.
            Calculator = new PesgoCalculator(this);

            /* ================================================ */

            //Clear data and establish proper initial formatting.
            //This also won't use any file data.
            Clear();

            /* ================================================ */
        }

        private void ModifyXAxis()
        {
            // The form caption is the axis label at the moment the dialog opens. ShowDialog blocks
            // until the form closes, and the chosen range only reaches the axis on the next
            // SetWaveforms.
            MainBTXAxisForm.Text = PeString.XAxisLabel;
            MainBTXAxisForm.ShowDialog();
        }

        private void ModifyLYAxis()
        {
            MainBTLYAxisForm.Text = PeString.YAxisLabel;
            MainBTLYAxisForm.ShowDialog();
        }

        private void ModifyRYAxis()
        {
            MainBTRYAxisForm.Text = PeString.RYAxisLabel;
            MainBTRYAxisForm.ShowDialog();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            /* ================================================ */

            Rectangle ClientRegion = this.Calculator.GetClientRegion();

            // Only right-clicks in the margins around the plot rectangle open a form: below it
            // within its width for X, and left or right of it within its height for the two Y
            // axes. Corner clicks fall in neither span and open nothing.
            if (e.Button == MouseButtons.Right)
            {
                if (ClientRegion.Left <= e.X && e.X <= ClientRegion.Right)
                {
                    if (e.Y > ClientRegion.Bottom)
                    {
                        this.ModifyXAxis();
                    }
                }

                if (ClientRegion.Top <= e.Y && e.Y <= ClientRegion.Bottom)
                {
                    if (e.X < ClientRegion.Left)
                    {
                        this.ModifyLYAxis();
                    }

                    if (e.X > ClientRegion.Right)
                    {
                        this.ModifyRYAxis();
                    }
                }
            }

            // Base handling runs for every click, after any dialog has closed, so the chart's own
            // right-click and zoom handling still applies.
            base.OnMouseDown(e);

            /* ================================================ */
        }

        public void Clear()
        {
            /* ================================================ */

            //Clear data.
            PeData.Subsets = 0;
            // With Subsets at 0, SetWaveformsLabels and SetWaveformsVisibles loop zero times until
            // SetWaveforms sets six subsets again.
            PeData.Points = 0;

            // These are placeholder ranges for the empty graph: X 0 to 250, left Y ±200, right Y
            // ±10. SetWaveforms overwrites them with the forms' tracked values.
            PeGrid.Configure.ManualScaleControlX = CommonControl.ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlY = CommonControl.ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlRY = CommonControl.ManualScaleControl.MinMax;

            PeGrid.Configure.ManualMinX = 0.0;
            PeGrid.Configure.ManualMaxX = 250.0;

            PeGrid.Configure.ManualMinY = -200.0;
            PeGrid.Configure.ManualMaxY = +200.0;

            PeGrid.Configure.ManualMinRY = -10.0;
            PeGrid.Configure.ManualMaxRY = +10.0;

            // Manual tick and grid-line spacing is turned off for both Y axes.
            PeGrid.Configure.ManualYAxisTicknLine = false;
            PeGrid.Configure.ManualYAxisTick = 0.0;
            PeGrid.Configure.ManualYAxisLine = 0.0;

            PeGrid.Configure.ManualRYAxisTicknLine = false;
            PeGrid.Configure.ManualRYAxisTick = 0.0;
            PeGrid.Configure.ManualRYAxisLine = 0.0;

            //Hide axes and put data into handling format.
            PeGrid.Option.ShowXAxis = CommonControl.ShowAxis.Hide;
            PeGrid.Option.ShowYAxis = CommonControl.ShowAxis.Hide;
            PeGrid.Option.ShowRYAxis = CommonControl.ShowAxis.Hide;

            Invalidate();

            /* ================================================ */
        }

        /// <summary>
        /// Voltage precision goes to the left Y-axis form and current precision to the right one.
        /// </summary>
        public void PresetVIPrecisions(String TheVPrecision, String TheIPrecision)
        {
            /* ================================================ */

            MainBTLYAxisForm.Precision = TheVPrecision;
            MainBTRYAxisForm.Precision = TheIPrecision;

            /* ================================================ */
        }

        /// <summary>
        /// Gives each Y-axis form a range symmetric about zero; for example, a TheVMax of 400 gives
        /// -400 to +400. The first SetWaveforms passes each form's TrackedAutomaticMinimum and
        /// TrackedAutomaticMaximum into its Initialize, so call this before that point if these
        /// values should seed the first ranges.
        /// </summary>
        public void PresetAutomaticMinMax(Single TheVMax, Single TheIMax)
        {
            /* ================================================ */

            #region Forms - Automatic Maximums

            MainBTLYAxisForm.SetTrackedAutomaticMinimumMaximum(-TheVMax, +TheVMax);
            MainBTRYAxisForm.SetTrackedAutomaticMinimumMaximum(-TheIMax, +TheIMax);

            #endregion

            /* ================================================ */
        }

        /// <summary>
        /// The arrays map in order V1, V2, V3, I1, I2, I3 to subsets 0 to 5. All arrays must share
        /// one non-empty length N, because Min and Max throw on an empty sequence.
        /// </summary>
        public void SetWaveforms(Single[] TheV1,
                                 Single[] TheV2,
                                 Single[] TheV3,
                                 Single[] TheI1,
                                 Single[] TheI2,
                                 Single[] TheI3)
        {
            /* ============================================ */

            Single[][] Arrays = { TheV1, TheV2, TheV3, TheI1, TheI2, TheI3 };

            /* ============================================ */

            Single Yield = 0;

            Int32 Subset;
            Single Begin, End;

            // Each array is compared with the next one, so a single mismatch anywhere throws
            // ArgumentException before the graph is touched.
            for (Int32 A = 0; A < (Arrays.Length - 1); A++)
            {
                if (Arrays[A].Length != Arrays[A + 1].Length)
                {
                    throw new ArgumentException("The specified arrays must all have the same length.");
                }
            }

            // The X values are sample numbers 1 to N as floats, shared by all six subsets. For N =
            // 512, Begin is 1 and End is 512.
            var XAxisData = Array.ConvertAll(Enumerable.Range(1, TheV1.Length).ToArray(), Convert.ToSingle);
            Begin = XAxisData.Min();
            End = XAxisData.Max();

            // Clear resets the point and subset counts and hides the axes. The settings below then
            // replace its placeholder ranges.
            Clear();

            if (First)
            {
                // The X form gets zero-based bounds, so for N = 512 it is initialized with 0 and
                // 511 while the plotted X values run from 1 to 512.
                MainBTXAxisForm.Initialize((Int32)Begin - 1, (Int32)End - 1);
                MainBTLYAxisForm.Initialize(true, MainBTLYAxisForm.TrackedAutomaticMinimum, MainBTLYAxisForm.TrackedAutomaticMaximum);
                MainBTRYAxisForm.Initialize(true, MainBTRYAxisForm.TrackedAutomaticMinimum, MainBTRYAxisForm.TrackedAutomaticMaximum);
                First = false;
            }

            PeData.Subsets = 6;
            PeData.Points = XAxisData.Length;

            // The ranges are re-read from the forms on every call, so a range chosen in a dialog
            // carries over to new waveforms.
            PeGrid.Configure.ManualMinX = MainBTXAxisForm.TrackedStartSampleNumber;
            PeGrid.Configure.ManualMaxX = MainBTXAxisForm.TrackedFinishSampleNumber;

            PeGrid.Configure.ManualMinY = MainBTLYAxisForm.TrackedMinimum;
            PeGrid.Configure.ManualMaxY = MainBTLYAxisForm.TrackedMaximum;

            PeGrid.Configure.ManualMinRY = MainBTRYAxisForm.TrackedMinimum;
            PeGrid.Configure.ManualMaxRY = MainBTRYAxisForm.TrackedMaximum;

            //Show axes and put data into handling format.
            PeGrid.Option.ShowXAxis = CommonControl.ShowAxis.Show;
            PeGrid.Option.ShowYAxis = CommonControl.ShowAxis.Show;
            PeGrid.Option.ShowRYAxis = CommonControl.ShowAxis.Show;

            for (Subset = 0; Subset < PeData.Subsets; Subset++)
            {
                //Setup special PE formatting options.
                Boolean Voltage = Subset < 3;
                Boolean Current = !Voltage;

                CommonControl.SGraphPlottingMethods TheMethod = new CommonControl.SGraphPlottingMethods();
                CommonControl.LineType TheLineType = new CommonControl.LineType();
                Color TheColor = Color.Empty;

                if (Voltage) { TheMethod = CommonControl.SGraphPlottingMethods.Line; TheLineType = CommonControl.LineType.ExtraThickSolid; TheColor = Colours[(Int32)Subset]; }
                if (Current) { TheMethod = CommonControl.SGraphPlottingMethods.Line; TheLineType = CommonControl.LineType.ExtraThickDash; TheColor = Colours[(Int32)(Subset - 3)]; }

                PePlot.Methods[Subset] = TheMethod;
                PePlot.SubsetLineTypes[Subset] = TheLineType;

                PeColor.SubsetColors[Subset] = TheColor;

                //Plot specified data points.
                Api.PEvsetEx(PeSpecial.HObject, 2135, Subset * PeData.Points, PeData.Points, XAxisData, ref Yield);
                // Both writes start at offset Subset * Points in the chart's flat data, so each
                // subset fills its own block of N values. The call above writes the shared sample
                // numbers and this call writes the subset's own array, which is why Points is set
                // before the loop.
                Api.PEvsetEx(PeSpecial.HObject, 2140, Subset * PeData.Points, PeData.Points, Arrays[(Int32)Subset], ref Yield);
            }

            Invalidate();

            /* ============================================ */
        }

        /// <summary>
        /// The labels follow the same V1 to I3 order. The loop stops at PeData.Subsets, so calling
        /// this before SetWaveforms, or after Clear, sets nothing.
        /// </summary>
        public void SetWaveformsLabels(String TheV1Label,
                                       String TheV2Label,
                                       String TheV3Label,
                                       String TheI1Label,
                                       String TheI2Label,
                                       String TheI3Label)
        {
            /* ============================================ */

            String[] Labels = { TheV1Label, TheV2Label, TheV3Label, TheI1Label, TheI2Label, TheI3Label };

            /* ============================================ */

            //Subset label setup
            for (Int32 Subset = 0; Subset < PeData.Subsets; Subset++)
            {
                PeString.SubsetLabels[Subset] = Labels[Subset];
            }

            Invalidate();

            /* ============================================ */
        }

        public void SetWaveformsVisibles(Boolean ShowV1,
                                         Boolean ShowV2,
                                         Boolean ShowV3,
                                         Boolean ShowI1,
                                         Boolean ShowI2,
                                         Boolean ShowI3)
        {
            /* ============================================ */

            Boolean[] Visibles = { ShowV1, ShowV2, ShowV3, ShowI1, ShowI2, ShowI3 };

            /* ============================================ */

            for (Int32 Subset = 0; Subset < PeData.Subsets; Subset++)
            {
                // Each flag becomes 1 (shown) or 0 (hidden) for its subset.
                PeData.SubsetsToShow[Subset] = Convert.ToInt32(Visibles[Subset]);
            }

            Invalidate();

            /* ============================================ */
        }

        /// <summary>
        /// Units "V" and "A" give the labels "Voltage (V)" and "Current (A)". These labels also
        /// become the Y-axis form captions the next time those forms open.
        /// </summary>
        public void SetAxesLabels(String TheVUnit, String TheIUnit)
        {
            /* ============================================ */

            PeString.YAxisLabel = String.Format("Voltage ({0})", TheVUnit);
            PeString.RYAxisLabel = String.Format("Current ({0})", TheIUnit);

            Invalidate();

            /* ============================================ */
        }

        /// <summary>
        /// SetWaveforms reads only indices 0 to 2, once for the voltages and once for the currents.
        /// </summary>
        public static readonly Color[] Colours = { Color.Red, Color.Goldenrod, Color.DodgerBlue, Color.ForestGreen };

        public Bitmap TakeSnapshot()
        {
            Color BackupBack = base.BackColor;
            Color BackupGraphBack = this.PeColor.GraphBackground;

            // The returned Bitmap is a new object owned by the caller, who is responsible for
            // disposing it.
            Bitmap Image = new Bitmap(this.Width, this.Height);

            // Both backgrounds turn white only for the capture and are restored afterwards, so the
            // on-screen chart keeps its black plot background.
            base.BackColor = Color.White;
            this.PeColor.GraphBackground = Color.White;

            this.DrawToBitmap(Image, this.ClientRectangle);

            base.BackColor = BackupBack;
            this.PeColor.GraphBackground = BackupGraphBack;

            return Image;
        }

        private void InitializeComponent()
        {
        }
    }

    /* ======================================================== */
}
