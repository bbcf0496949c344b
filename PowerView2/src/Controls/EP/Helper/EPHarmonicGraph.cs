using PowerView2.Calculators;
using PowerView2.Forms.Bluetooth;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Controls.EP.Helper {
    public class EPHarmonicGraph : Pesgo {

        #region Constants

        // The amount of voltage and current channels
        public const int VoltageAmount = 3;
        public const int CurrentAmount = 3;

        /// <summary>
        /// Marks X and Y points the library should skip; SetHarmonics passes its own zero marker
        /// for the values it writes.
        /// </summary>
        public const double NullDataValue = -999;

        #endregion
        #region Fields

        // The calculator for the harmonic graph
        private PesgoCalculator Calculator;

        #endregion

        #region BackColor

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor {

            get {
                return base.BackColor;
            }
            set {
                // The colour is fixed; TakeSnapshot changes it only through base.BackColor and
                // puts it back afterward.
                throw new NotSupportedException("The BackColor can not be changed.");
            }
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Form used to modify the x axis
        /// </summary>
        private readonly BTHarmonicForm MainBTXAxisForm = new BTHarmonicForm();

        /// <summary>
        /// Form used to modify the left y axis
        /// </summary>
        private readonly BTYAxisForm MainBTLYAxisForm = new BTYAxisForm();

        /// <summary>
        /// Form used to modify the right y axis
        /// </summary>
        private readonly BTYAxisForm MainBTRYAxisForm = new BTYAxisForm();

        /// <summary>
        /// Determines if this is the first plot being made.
        /// </summary>
        private bool First = true;
        #endregion
        
        /// <summary>
        /// Public constructor
        /// </summary>
        public EPHarmonicGraph()
        {
            InitializeComponent();
            Initialize();
        }
        #region Initialize

        /// <summary>
        /// Initializes the graph.
        /// </summary>
        private void Initialize() {

            PeData.NullDataValueX = NullDataValue;
            PeData.NullDataValue = NullDataValue;
            PeData.UsingXDataii = false;
            PeData.UsingYDataii = false;
            PeData.SequentialDataX = SequentialData.SequentialX;
            // Y data is laid out subset by subset, point by point, which is what the Amount *
            // Points offsets in SetHarmonics rely on.
            PeData.SequentialDataY = SequentialData.SequentialYBySubsetAndPoint;
            // Scaling is manual; Clear and SetHarmonics set every axis range explicitly.
            PeData.AutoScaleData = false;
            PeData.SpeedBoost = 10;

            PeColor.GraphBackground = Color.Black;
            PePlot.Method = SGraphPlottingMethod.BarCluster;
            PePlot.DataShadows = DataShadows.None;
            
            PeConfigure.RenderEngine = RenderEngine.Dibsection;
            PeConfigure.BorderTypes = TABorder.SingleLine;

            PeConfigure.AntiAliasGraphics = false;
            PeConfigure.AntiAliasText = false;
            PeConfigure.PrepareImages = true;
            PeConfigure.CacheBmp = true;

            // Disable user interfaces
            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Subsets = false;
            PeUserInterface.Dialog.Axis = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Color = false;
            PeUserInterface.Dialog.Style = false;

            PeUserInterface.Menu.Show = false;

            PeUserInterface.Allow.ZoomStyle = ZoomStyle.XAxis;
            PeUserInterface.Allow.UserInterface = AllowUserInterface.DialogAndScrolling;

            PeString.MainTitle = " ";
            PeString.SubTitle = String.Empty;
            PeString.XAxisLabel = "Harmonic #";
            PeString.YAxisLabel = String.Empty;
            PeString.RYAxisLabel = String.Empty;

            PeString.TextShadows = TextShadows.None;

            PeString.TruncateTitles = true;
            PeString.TruncateXAxisLabels = true;
            PeString.TruncateYAxisLabels = true;

            // Give the limits to the y axes
            MainBTLYAxisForm.LowerLimit = 0;
            // Each y dialog accepts any value from zero upward, so negative ranges cannot be
            // entered.
            MainBTLYAxisForm.UpperLimit = double.MaxValue;
            MainBTRYAxisForm.LowerLimit = 0;
            MainBTRYAxisForm.UpperLimit = double.MaxValue;

            // The calculator calculates the location of the regions of the graph
            Calculator = new PesgoCalculator(this);

            // Clear the graph
            Clear();
        }

        #endregion

        #region ModifyXAxis

        /// <summary>
        /// Allows the modification of the x axis.
        /// </summary>
        private void ModifyXAxis() {

            // Allow the user to modify the Bluetooth axes
            MainBTXAxisForm.Text = PeString.XAxisLabel;
            MainBTXAxisForm.ShowDialog();
        }

        #endregion
        #region ModifyLYAxis

        /// <summary>
        /// Allows the modification of the left y axis
        /// </summary>
        private void ModifyLYAxis() {

            // Allow the user to modify the Bluetooth axes
            MainBTLYAxisForm.Text = PeString.YAxisLabel;
            MainBTLYAxisForm.ShowDialog();
        }

        #endregion
        #region ModifyRYAxis

        /// <summary>
        /// Allows the modification of the right y axis
        /// </summary>
        private void ModifyRYAxis() {

            // Allow the user to modify the Bluetooth axes
            MainBTRYAxisForm.Text = PeString.RYAxisLabel;
            MainBTRYAxisForm.ShowDialog();
        }

        #endregion

        #region OnMouseDown

        /// <summary>
        /// Processes a click of the mouse buttons.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {

            //  Get the client region
            Rectangle ClientRegion = Calculator.GetClientRegion();

            // Right-clicks are sorted by which side of the plot region they fall on: below it for
            // the x axis, left of it for the voltage axis, right of it for the current axis.
            // Clicks above the region or in a corner open nothing.
            if (e.Button == MouseButtons.Right) {

                if (ClientRegion.Left <= e.X && e.X <= ClientRegion.Right) {

                    if (e.Y > ClientRegion.Bottom) {

                        ModifyXAxis();
                    }

                }

                if (ClientRegion.Top <= e.Y && e.Y <= ClientRegion.Bottom) {

                    if (e.X < ClientRegion.Left) {

                        ModifyLYAxis();
                    }

                    if (e.X > ClientRegion.Right) {

                        ModifyRYAxis();
                    }
                }
            }

            // Handle original message.
            base.OnMouseDown(e);
        }

        #endregion

        #region Clear

        /// <summary>
        /// Clears the graph.
        /// </summary>
        public void Clear() {

            // No data points should be defined
            PeData.Subsets = 0;
            PeData.Points = 0;

            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlRY = ManualScaleControl.MinMax;

            // Default ranges shown before any data arrives; axes show labels only until
            // SetHarmonics switches them to All.
            PeGrid.Configure.ManualMinX = 0;
            PeGrid.Configure.ManualMaxX = 250;

            PeGrid.Configure.ManualMinY = 0;
            PeGrid.Configure.ManualMaxY = 200;
            PeGrid.Configure.ManualMinRY = 0;
            PeGrid.Configure.ManualMaxRY = 10;

            PeGrid.Configure.ManualYAxisTicknLine = false;
            PeGrid.Configure.ManualYAxisTick = 0;
            PeGrid.Configure.ManualYAxisLine = 0;

            PeGrid.Configure.ManualRYAxisTicknLine = false;
            PeGrid.Configure.ManualRYAxisTick = 0;
            PeGrid.Configure.ManualRYAxisLine = 0;

            PeGrid.Option.ShowXAxis = ShowAxis.AxisLabels;
            PeGrid.Option.ShowYAxis = ShowAxis.AxisLabels;
            PeGrid.Option.ShowRYAxis = ShowAxis.AxisLabels;

            Invalidate();
        }

        #endregion

        #region PresetVIPrecision

        /// <summary>
        /// Presets the precision used for voltage and current harmonic labels.
        /// </summary>
        /// <param name="TheVPrecision">The format for voltage.</param>
        /// <param name="TheIPrecision">The format for current.</param>
        public void PresetVIPrecisions(string TheVPrecision, string TheIPrecision) {

            MainBTLYAxisForm.Precision = TheVPrecision;
            MainBTRYAxisForm.Precision = TheIPrecision;
        }

        #endregion
        #region PresetAutomaticMinMax
        
        /// <summary>
        /// Presets the automatic y-axis minimums and maximums.
        /// </summary>
        /// <param name="TheVHMax">The maximum among all voltage harmonics.</param>
        /// <param name="TheIHMax">The maximum among all current harmonics.</param>
        public void PresetAutomaticMinMax(float TheVHMax, float TheIHMax) {

            // Automatic y ranges always start at zero.
            MainBTLYAxisForm.SetTrackedAutomaticMinimumMaximum(0, TheVHMax);
            MainBTRYAxisForm.SetTrackedAutomaticMinimumMaximum(0, TheIHMax);
        }

        #endregion

        #region SetHarmonics

        /// <summary>
        /// Sets the harmonics to and renders them.
        /// </summary>
        /// <param name="TheV1H">New voltage channel 1 harmonics.</param>
        /// <param name="TheV2H">New voltage channel 2 harmonics.</param>
        /// <param name="TheV3H">New voltage channel 3 harmonics.</param>
        /// <param name="TheI1H">New current channel 1 harmonics.</param>
        /// <param name="TheI2H">New current channel 2 harmonics.</param>
        /// <param name="TheI3H">New current channel 3 harmonics.</param>
        public void SetHarmonics(float[] TheV1H, float[] TheV2H, float[] TheV3H, float[] TheI1H, float[] TheI2H, float[] TheI3H) {

            // Put the arrays into a collection of outer arrays.
            float[][] AllHarmonics = new float[][] { TheV1H, TheV2H, TheV3H, TheI1H, TheI2H, TheI3H};

            // NullDataValue should not be rendered.
            float NullDataValue = 0;

            // Small fudge factor for plot margins and empty space around plot
            float Difference = 0.5f;

            // Determine if the specified arrays are all the same length.
            for (int i = 0; i < AllHarmonics.Length - 1; i++) {
                if (AllHarmonics[i].Length != AllHarmonics[i + 1].Length) {
                    throw new System.ArgumentException("The specified arrays must all have the same length.");
                }
            }

            // Generate the x axis.
            float[] TheXAxis = Array.ConvertAll(Enumerable.Range(0, TheV1H.Length).ToArray(), Convert.ToSingle);

            // Min and Max come from the generated indices, so they are always 0 and length-1; an
            // empty input makes Min throw before the graph is cleared.
            var Min = TheXAxis.Min();
            var Max = TheXAxis.Max();

            // Clear the data.
            Clear();

            // The first time through the axis forms are initialized with defaults.
            if (First) {
                MainBTXAxisForm.Initialize((int)Min, (int)Max);
                MainBTLYAxisForm.Initialize(true, MainBTLYAxisForm.TrackedAutomaticMinimum, MainBTLYAxisForm.TrackedAutomaticMaximum);
                MainBTRYAxisForm.Initialize(true, MainBTRYAxisForm.TrackedAutomaticMinimum, MainBTRYAxisForm.TrackedAutomaticMaximum);
                First = false;
            }

            // Set the amount of subsets and points of data we're using.
            PeData.Subsets = VoltageAmount + CurrentAmount;
            PeData.Points = TheXAxis.Length;

            // Set the minimums and maximums for the x and y axes.
            PeGrid.Configure.ManualMinX  = MainBTXAxisForm.TrackedStartHarmonicNumber  - Difference;
            PeGrid.Configure.ManualMaxX  = MainBTXAxisForm.TrackedFinishHarmonicNumber + Difference;
            PeGrid.Configure.ManualMinY  = MainBTLYAxisForm.TrackedMinimum;
            PeGrid.Configure.ManualMaxY  = MainBTLYAxisForm.TrackedMaximum;
            PeGrid.Configure.ManualMinRY = MainBTRYAxisForm.TrackedMinimum;
            PeGrid.Configure.ManualMaxRY = MainBTRYAxisForm.TrackedMaximum;

            // Show the axes after they have been calculated.
            PeGrid.Option.ShowXAxis  = ShowAxis.All;
            PeGrid.Option.ShowYAxis  = ShowAxis.All;
            PeGrid.Option.ShowRYAxis = ShowAxis.All;

            // Create the harmonic channels.
            for (int Amount = 0; Amount < PeData.Subsets; ++Amount) {

                // Change the type of graph depending on the channel.
                // If this channel is a voltage channel.

                bool IsVoltage  = Amount < VoltageAmount;
                bool IsNotVoltage = !IsVoltage;

                // Set the graph type for voltage harmonics
                SGraphPlottingMethods Harmonics = (SGraphPlottingMethods)0;

                // Set the line type for voltage harmonics
                LineType Type = (LineType)0;

                // Set the color of the voltage harmonics
                Color Color = Color.Empty;

                if (IsVoltage) {

                    Harmonics =SGraphPlottingMethods.StepXY;

                    Type = LineType.ExtraThickSolid;

                    // Indexing Colours assumes it has at least VoltageAmount entries.
                    Color = Colours[Amount];
                }

                if (IsNotVoltage) {

                    Harmonics = SGraphPlottingMethods.BarXY;

                    Type = LineType.MediumDashDotDot;

                    // Current channel n reuses voltage channel n's colour, so each phase has one
                    // colour on both axes.
                    Color = Colours[Amount - VoltageAmount];
                }

                // Apply the graph type to this channel
                PePlot.Methods[Amount] = Harmonics;
                PePlot.SubsetLineTypes[Amount] = Type;
                PeColor.SubsetColors[Amount] = Color;

                // Writes the X values for this subset at offset Amount * Points; Points must
                // already be set, since the offset and count depend on it. Subset 2 with 51 points
                // starts at 102.
                Api.PEvsetEx(PeSpecial.HObject, 2135, Amount * PeData.Points, PeData.Points, TheXAxis, ref NullDataValue);

                // Writes this channel's Y values into the same slot range as its X values, so each
                // subset's points line up with harmonic numbers 0..Points-1.
                Api.PEvsetEx(PeSpecial.HObject, 2140, Amount * PeData.Points, PeData.Points, AllHarmonics[Amount], ref NullDataValue);
            }

            // Redraw the graph.
            Invalidate();
        }

        #endregion

        #region SetHarmonicsLabels

        /// <summary>
        /// Sets the harmonics labels.
        /// </summary>
        /// <param name="TheV1HLabel">New voltage channel 1 label.</param>
        /// <param name="TheV2HLabel">New voltage channel 2 label.</param>
        /// <param name="TheV3HLabel">New voltage channel 3 label.</param>
        /// <param name="TheI1HLabel">New current channel 1 label.</param>
        /// <param name="TheI2HLabel">New current channel 2 label.</param>
        /// <param name="TheI3HLabel">New current channel 3 label.</param>
        public void SetHarmonicsLabels(string TheV1HLabel, string TheV2HLabel, string TheV3HLabel, string TheI1HLabel, string TheI2HLabel, string TheI3HLabel) {

            // Put the labels in a collection of outer arrays.
            string[] TheHarmonicsLabels = new string[] { TheV1HLabel, TheV2HLabel, TheV3HLabel, TheI1HLabel, TheI2HLabel, TheI3HLabel };

            // Render the harmonic labels.
            for (int Amount = 0; Amount < PeData.Subsets; ++Amount) {
                // The loop runs over PeData.Subsets, so labels set before SetHarmonics, while
                // Subsets is 0, are not applied; after it, Subsets is 6 and matches the array
                // length.
                PeString.SubsetLabels[Amount] = TheHarmonicsLabels[Amount];
            }

            // Redraw the labels on the graph.
            Invalidate();
        }

        #endregion

        #region SetHarmonicsVisibles

        /// <summary>
        /// Determines which harmonics should show.
        /// </summary>
        /// <param name="ShowV1H">Show voltage channel 1.</param>
        /// <param name="ShowV2H">Show voltage channel 2.</param>
        /// <param name="ShowV3H">Show voltage channel 3.</param>
        /// <param name="ShowI1H">Show current channel 1.</param>
        /// <param name="ShowI2H">Show current channel 2.</param>
        /// <param name="ShowI3H">Show current channel 3.</param>
        public void SetHarmonicsVisibles(bool ShowV1H, bool ShowV2H, bool ShowV3H, bool ShowI1H, bool ShowI2H, bool ShowI3H) {

            // Put the labels in a collection of outer arrays.
            bool[] AreHarmonicsVisible = new bool[] { ShowV1H, ShowV2H, ShowV3H, ShowI1H, ShowI2H, ShowI3H };

            // Determine if the harmonics are to be shown or not.
            for (int Amount = 0; Amount < PeData.Subsets; ++Amount) {
                // Same dependency on PeData.Subsets: calling this before any data is set changes
                // nothing. True maps to 1 and false to 0.
                PeData.SubsetsToShow[Amount] = Convert.ToInt32(AreHarmonicsVisible[Amount]);
            }

            // Redraw the graph.
            Invalidate();
        }

        #endregion

        #region SetAxesLabels

        /// <summary>
        /// Sets labels for each axis.
        /// </summary>
        /// <param name="TheVHUnit">Voltage label.</param>
        /// <param name="TheIHUnit">Current label.</param>
        public void SetAxesLabels(string TheVHUnit, string TheIHUnit) {

            // Render the axes labels.
            PeString.YAxisLabel =  $"Voltage ({TheVHUnit})";
            PeString.RYAxisLabel = $"Current ({TheIHUnit})";

            // Redraw the axes labels.
            Invalidate();
        }

        #endregion

        #region PesgoBitmap

        /// <summary>
        /// Generates a bitmap of just the harmonic controll and not the background color.
        /// </summary>
        public Bitmap TakeSnapshot() {

            // Store the back color from the instance of the harmonic graph so that you can use it later.
            Color BackColorFromHarmonic = base.BackColor;

            // Store the back color from the Pesgo control so that you can use it later.
            Color BackColorFromPesgo = PeColor.GraphBackground;

            // Create a PesgoBitmap with the same dimentsions as the this control.
            Bitmap PesgoBitmap = new Bitmap(this.Width, this.Height);

            // Render the front color on the PesgoBitmap.
            // When rendering the front color to snapshot the most opacity is shown if the back color is white.
            // This code just renders the Bitmap to white w/o taking away the back color of the actual graph.
            base.BackColor = Color.White;
            PeColor.GraphBackground = Color.White;
            // The bitmap belongs to the caller, who must dispose it.
            this.DrawToBitmap(PesgoBitmap, this.ClientRectangle);

            // Replace the back color on the Pesgo control.
            base.BackColor = BackColorFromHarmonic;
            PeColor.GraphBackground = BackColorFromPesgo;

            // Return the PesgoBitmap.
            return PesgoBitmap;
        }

        #endregion

        /// <summary>
        /// Shares the waveform graph's palette so channels are coloured the same in both views.
        /// </summary>
        public static readonly Color[] Colours = EPWaveformGraph.Colours;

        private void InitializeComponent() {
        }

    }
}
