/*
 * Draws a fixed voltage-tolerance chart on a ProEssentials scientific graph and lets callers plot
 * event marks on it. The constructor runs Initialize, which sets axes, fonts and dialogs. It then
 * draws two fixed nine-point boundary curves, vertical and horizontal line annotations and four
 * region labels; each helper advances an index passed to it by ref. Events use graph annotation
 * slots from index 1000 upward and are counted by EventAmount, so SetEvent appends after the
 * labels and ClearEvents resets only the slots used since the last clear. GetBitmap renders the
 * current chart to a new image.
 */
using System;
using Gigasoft.ProEssentials;

namespace PowerView2.Controls.PQS
{
    public class PQSITICCurve : Pesgo
    {
        #region [ Members ]

        // Constants

        public const double NullDataValue = double.MinValue;
        /// <summary>
        /// Used as a Y value in the upper curve and as a Y marker line, so changing it moves both.
        /// </summary>
        public const double NominalVoltage = 120.0;
        /// <summary>
        /// Cycle-based X positions are divided by this, so 0.01 cycles becomes 0.01 / 60 ≈ 0.000167
        /// seconds on the time axis.
        /// </summary>
        public const double NominalFrequency = 60.0;

        /// <summary>
        /// Both curves must have exactly this many points, because DrawCurve rejects arrays of any
        /// other length and uses this count to space subsets in the data buffer.
        /// </summary>
        private const int PointAmount = 9;
        /// <summary>
        /// Event annotations start at this slot so they stay clear of the four region labels in
        /// graph slots 0 to 3.
        /// </summary>
        private const int EventStartIndex = 1000;

        // Fields
        private int EventAmount;

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// InitializeComponent is empty, so all configuration and drawing happens in Initialize.
        /// </summary>
        public PQSITICCurve()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Sets every chart option first and draws the fixed content last.
        /// </summary>
        private void Initialize()
        {
            // Pesgo Control Configuration

            BackColor = System.Drawing.Color.White;

            PeColor.GraphBackground = BackColor;

            PeData.NullDataValueX = NullDataValue;
            PeData.NullDataValue = NullDataValue;
            PeData.UsingXDataii = true;
            PeData.UsingYDataii = true;
            PeData.SequentialDataX = Gigasoft.ProEssentials.Enums.SequentialData.UseXData;
            PeData.SequentialDataY = Gigasoft.ProEssentials.Enums.SequentialData.UseAllYData;
            // Axis ranges come from the manual minimum and maximum settings below.
            PeData.AutoScaleData = false;

            PeFont.GraphAnnotationTextSize = 100;
            PeFont.LineAnnotationTextSize = 100;

            // The log X axis runs from 1e-6 s to 400 s, which covers the 1 µs to 10 s markers; its
            // minimum must stay above zero for a log scale.
            PeGrid.Configure.XAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
            PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Linear;
            PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinX = 0.000001;
            PeGrid.Configure.ManualMaxX = 400.0;
            // Y runs from 0 to 500 percent, which matches the highest curve point and the top Y
            // marker.
            PeGrid.Configure.ManualMinY = 0.0;
            PeGrid.Configure.ManualMaxY = 500.0;
            PeGrid.Option.ShowXAxis = Gigasoft.ProEssentials.Enums.ShowAxis.NumberTicksOnOutside;
            PeGrid.Option.ShowYAxis = Gigasoft.ProEssentials.Enums.ShowAxis.NumberTicksOnOutside;
            PeGrid.Style = Gigasoft.ProEssentials.Enums.GridStyle.Dot;
            PeGrid.GridBands = false;

            PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Line;
            PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.None;

            PeConfigure.RenderEngine = Gigasoft.ProEssentials.Enums.RenderEngine.GdiPlus;
            PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.SingleLine;
            PeConfigure.AntiAliasGraphics = true;
            PeConfigure.AntiAliasText = true;
            PeConfigure.PrepareImages = true;
            PeConfigure.CacheBmp = true;

            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Subsets = false;
            PeUserInterface.Dialog.Axis = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Color = false;
            PeUserInterface.Dialog.Style = false;
            PeUserInterface.Menu.Show = false;

            PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.FilledRect;
            PeUserInterface.Allow.UserInterface = Gigasoft.ProEssentials.Enums.AllowUserInterface.RightMouseOnly;

            PeAnnotation.InFront = false;
            PeAnnotation.Show = true;
            PeAnnotation.Graph.SizeCntl = 0.35;
            PeAnnotation.Line.LeftMargin = "00000";
            PeAnnotation.Line.RightMargin = "0";
            PeAnnotation.Line.BottomMargin = "00";

            PeString.SubTitle = " ";
            PeString.XAxisLabel = "Duration in Cycles (c) and Seconds (s)";
            PeString.YAxisLabel = "% of Nominal Voltage (RMS or Peak Equivalent)";
            PeString.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.None;

            PeLegend.Show = false;

            // Each Draw method starts its own index at 0, since curves, X lines, Y lines and graph
            // labels use separate arrays.
            DrawCurves();
            DrawXMarkers();
            DrawYMarkers();
            DrawGraphMarkers();
        }

        /// <summary>
        /// Writes one subset. Both arrays must hold PointAmount values, the subset at TheIndex gets
        /// black thin-line styling, and its points go into the data at offset PointAmount *
        /// TheIndex, so index 1 writes points 9 to 17. TheIndex is then advanced so the caller can
        /// draw the next curve.
        /// </summary>
        private void DrawCurve(double[] TheXData, double[] TheYData, ref int TheIndex)
        {
            // Dummy only fills the final ref parameter of PEvsetEx.
            double Dummy = 0.0;

            if (TheXData.Length != PointAmount)
                throw new ArgumentException("The XData length is incorrect.");

            if (TheYData.Length != PointAmount)
                throw new ArgumentException("The YData length is incorrect.");

            PeColor.SubsetColors[TheIndex] = System.Drawing.Color.Black;
            PePlot.SubsetLineTypes[TheIndex] = Gigasoft.ProEssentials.Enums.LineType.ThinSolid;
            PePlot.SubsetPointTypes[TheIndex] = Gigasoft.ProEssentials.Enums.PointType.DotSolid;

            // PeData.Subsets and PeData.Points must already be set, as DrawCurves does, before
            // values are written at these offsets.
            Gigasoft.ProEssentials.Api.PEvsetEx(PeSpecial.HObject, 3013, (PointAmount * TheIndex), PointAmount, TheXData, ref Dummy);
            Gigasoft.ProEssentials.Api.PEvsetEx(PeSpecial.HObject, 3014, (PointAmount * TheIndex), PointAmount, TheYData, ref Dummy);

            TheIndex = TheIndex + 1;
        }

        /// <summary>
        /// Adds a gray vertical line at TheXValue, in seconds, with the label prefixed by "|h", in
        /// X-axis annotation slot TheIndex, then advances the index.
        /// </summary>
        private void DrawXMarker(double TheXValue, string TheText, ref int TheIndex)
        {
            PeAnnotation.Line.XAxis[TheIndex] = TheXValue;
            PeAnnotation.Line.XAxisColor[TheIndex] = System.Drawing.Color.Gray;
            PeAnnotation.Line.XAxisText[TheIndex] = "|h" + TheText;
            PeAnnotation.Line.XAxisType[TheIndex] = Gigasoft.ProEssentials.Enums.LineAnnotationType.DashedSolid;

            TheIndex = TheIndex + 1;
        }

        /// <summary>
        /// Adds a horizontal line at TheYValue whose text is TheFormat followed by the value, so
        /// "|L" and 120.0 give "|L120". Lines with HasGridLine become gray DashedSolid; the others
        /// stay black Dashed.
        /// </summary>
        private void DrawYMarker(double TheYValue, string TheFormat, bool HasGridLine, ref int TheIndex)
        {
            PeAnnotation.Line.YAxis[TheIndex] = TheYValue;
            PeAnnotation.Line.YAxisColor[TheIndex] = System.Drawing.Color.Black;
            PeAnnotation.Line.YAxisText[TheIndex] = TheFormat + TheYValue;
            PeAnnotation.Line.YAxisType[TheIndex] = Gigasoft.ProEssentials.Enums.LineAnnotationType.Dashed;

            // The black Dashed settings above are overwritten only when a grid line is wanted.
            if (HasGridLine)
            {
                PeAnnotation.Line.YAxisColor[TheIndex] = System.Drawing.Color.Gray;
                PeAnnotation.Line.YAxisType[TheIndex] = Gigasoft.ProEssentials.Enums.LineAnnotationType.DashedSolid;
            }

            TheIndex = TheIndex + 1;
        }

        /// <summary>
        /// Places a black text label at the data coordinates (TheX, TheY) in graph annotation slot
        /// TheIndex with type 0, then advances the index.
        /// </summary>
        private void DrawGraphMarker(string TheText, double TheX, double TheY, ref int TheIndex)
        {
            PeAnnotation.Graph.Color[TheIndex] = System.Drawing.Color.Black;
            PeAnnotation.Graph.Text[TheIndex] = TheText;
            PeAnnotation.Graph.Type[TheIndex] = 0;
            PeAnnotation.Graph.X[TheIndex] = TheX;
            PeAnnotation.Graph.Y[TheIndex] = TheY;

            TheIndex = TheIndex + 1;
        }

        private void DrawCurves()
        {
            int CurveIndex = 0;

            // Two subsets of nine points each give an 18-value buffer that DrawCurve fills by
            // offset.
            PeData.Subsets = 2;
            PeData.Points = PointAmount;

            // X values are in seconds, and the first point is 0.01 cycles = 0.01 / 60 ≈ 0.000167
            // s. Repeated X values with different Y values form vertical steps, e.g. 140 then 120
            // at 3 ms, and 120 then 110 at 0.5 s.
            double[] X1Data = new double[] { 0.01 / NominalFrequency, 1000.0E-6, 3000.0E-6, 3000.0E-6, 20000.0E-6, 500000.0E-6, 500000.0E-6, 10000000.0E-6, 1000000000.0E-6 };
            double[] Y1Data = new double[] { 500.0, 200.0, 140.0, NominalVoltage, NominalVoltage, NominalVoltage, 110.0, 110.0, 110.0 };

            DrawCurve(X1Data, Y1Data, ref CurveIndex);

            // The lower curve starts with three points at 20 ms (0, 40, 70) that form a vertical
            // rise, then steps at 0.5 s and 10 s; its last X value, 2000 s, lies past the 400 s
            // axis maximum.
            double[] X2Data = new double[] { 20000.0E-6, 20000.0E-6, 20000.0E-6, 500000.0E-6, 500000.0E-6, 10000000.0E-6, 10000000.0E-6, 1000000000.0E-6, 2000000000.0E-6 };
            double[] Y2Data = new double[] { 0.0, 40.0, 70.0, 70.0, 80.0, 80.0, 90.0, 90.0, 90.0 };

            DrawCurve(X2Data, Y2Data, ref CurveIndex);
        }

        /// <summary>
        /// Ten vertical lines mixing positions given in seconds and in cycles; 10 / 60 ≈ 0.167 s
        /// and 100 / 60 ≈ 1.67 s place the cycle marks between the second marks.
        /// </summary>
        private void DrawXMarkers()
        {
            int MarkerIndex = 0;

            // Grid

            DrawXMarker(1.0E-6, "1 µs", ref MarkerIndex);
            DrawXMarker(0.001 / NominalFrequency, "0.001 c", ref MarkerIndex);
            DrawXMarker(0.01 / NominalFrequency, "0.01 c", ref MarkerIndex);
            DrawXMarker(1000.0E-6, "1 ms", ref MarkerIndex);
            DrawXMarker(3000.0E-6, "3 ms", ref MarkerIndex);
            DrawXMarker(20000.0E-6, "20 ms", ref MarkerIndex);
            DrawXMarker(10.0 / NominalFrequency, "10 c", ref MarkerIndex);
            DrawXMarker(500000.0E-6, "0.5 s", ref MarkerIndex);
            DrawXMarker(100.0 / NominalFrequency, "100 c", ref MarkerIndex);
            DrawXMarker(10000000.0E-6, "10 s", ref MarkerIndex);
        }

        /// <summary>
        /// Thirteen horizontal lines: 110 and 90 use "|R" and no grid line, and every other value
        /// uses "|L" with a gray grid line.
        /// </summary>
        private void DrawYMarkers()
        {
            int MarkerIndex = 0;

            // Grid

            DrawYMarker(500.0, "|L", true, ref MarkerIndex);
            DrawYMarker(400.0, "|L", true, ref MarkerIndex);
            DrawYMarker(300.0, "|L", true, ref MarkerIndex);
            DrawYMarker(200.0, "|L", true, ref MarkerIndex);
            DrawYMarker(140.0, "|L", true, ref MarkerIndex);
            DrawYMarker(NominalVoltage, "|L", true, ref MarkerIndex);
            DrawYMarker(110.0, "|R", false, ref MarkerIndex);
            DrawYMarker(100.0, "|L", true, ref MarkerIndex);
            DrawYMarker(90.0, "|R", false, ref MarkerIndex);
            DrawYMarker(80.0, "|L", true, ref MarkerIndex);
            DrawYMarker(70.0, "|L", true, ref MarkerIndex);
            DrawYMarker(40.0, "|L", true, ref MarkerIndex);
            DrawYMarker(0.0, "|L", true, ref MarkerIndex);
        }

        /// <summary>
        /// The four region labels fill graph annotation slots 0 to 3, all below EventStartIndex.
        /// </summary>
        private void DrawGraphMarkers()
        {
            int MarkerIndex = 0;

            DrawGraphMarker("Prohibited Region", 500000.0E-6, 335.0, ref MarkerIndex);
            // The \n splits this label over two lines, and its X of 0.001 cycles ≈ 0.0000167 s
            // sits near the left end of the log axis.
            DrawGraphMarker("Voltage Tolerance Envelope\n(applicable to single-phase 120 V equipment)", 0.001 / NominalFrequency, 265.0, ref MarkerIndex);
            DrawGraphMarker("No Interruption in Function Region", 0.01 / NominalFrequency, 90.0, ref MarkerIndex);
            DrawGraphMarker("No Damage Region", 500000.0E-6, 30.0, ref MarkerIndex);
        }

        /// <summary>
        /// Sets the annotation type of each slot from 1000 to 1000 + EventAmount - 1 back to 0 and
        /// resets the count, so the next SetEvent reuses slot 1000; the labels in slots 0 to 3 are
        /// untouched.
        /// </summary>
        public void ClearEvents()
        {
            int EventIndex;
         
            for (int Index = 0; Index < EventAmount; Index++)
            {
                EventIndex = EventStartIndex + Index;
                PeAnnotation.Graph.Type[EventIndex] = 0;
            }

            EventAmount = 0;
        }

        /// <summary>
        /// Appends a red annotation of type 4 with no text at (TheX, TheY), with X in seconds and Y
        /// in percent; after two events, the third goes to slot 1002.
        /// </summary>
        public void SetEvent(double TheX, double TheY)
        {
            int EventIndex = EventStartIndex + EventAmount;

            PeAnnotation.Graph.Color[EventIndex] = System.Drawing.Color.Red;
            PeAnnotation.Graph.Text[EventIndex] = string.Empty;
            PeAnnotation.Graph.Type[EventIndex] = 4;
            PeAnnotation.Graph.X[EventIndex] = TheX;
            PeAnnotation.Graph.Y[EventIndex] = TheY;
            EventAmount++;
        }

        /// <summary>
        /// Returns a new bitmap the size of the control with the chart drawn onto it; the caller
        /// owns it and must dispose it.
        /// </summary>
        public System.Drawing.Bitmap GetBitmap()
        {
            System.Drawing.Bitmap Bitmap = new System.Drawing.Bitmap(Width, Height);
            DrawToBitmap(Bitmap, ClientRectangle);
            return Bitmap;
        }

        private void InitializeComponent()
        {
        }

        #endregion
    }
}
