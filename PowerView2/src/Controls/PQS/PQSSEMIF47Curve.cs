/*
 * A chart control built on the ProEssentials scatter graph. It plots one fixed step-shaped
 * tolerance curve on a logarithmic time axis against percent of nominal voltage, and callers can
 * mark event points on top of it. The constructor configures appearance, axes and dialogs, then
 * draws the curve and the X and Y line annotations. SetEvent and ClearEvents share EventAmount to
 * track which graph-annotation slots, starting at EventStartIndex, hold events. GetBitmap renders
 * whatever is currently shown into a new image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Controls.PQS
{
    public class PQSSEMIF47Curve : Pesgo
    {
        #region [ Members ]

        // Constants
        public const double NullDataValue = -1.7976931348623157e+308;
        /// <summary>
        /// Every curve has exactly this many points; DrawCurve rejects other lengths and uses it as
        /// the stride between subsets in the data arrays.
        /// </summary>
        private const int PointAmount = 10;
        /// <summary>
        /// First graph-annotation slot used for events; the n-th event since the last clear
        /// (counting from zero) goes to slot 1000 + n.
        /// </summary>
        private const int EventStartIndex = 1000;

        // Fields
        private int EventAmount;
        private System.ComponentModel.IContainer components;

        #endregion

        #region [ Properties ]

        /// <summary>
        /// The acceptable frequencies for sag curves.
        /// </summary>
        public static readonly double[] NominalFrequencies = { 50D, 60D };

        #endregion

        #region [ Constructors ]

        public PQSSEMIF47Curve()
        {
            // InitializeComponent runs first so the component container exists before the chart is
            // configured.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region [ Methods ]

        private void Initialize()
        {
            // Set up chart colors

            this.BackColor = Color.White;
            PeColor.GraphBackground = this.BackColor;

            // Customize chart layout

            PeData.NullDataValueX = NullDataValue;
            PeData.NullDataValue = NullDataValue;
            PeData.UsingXDataii = true;
            PeData.UsingYDataii = true;
            PeData.SequentialDataX = SequentialData.FirstXAllSubsets;
            PeData.SequentialDataY = SequentialData.FirstPointYAllSubsets;
            // With auto-scaling off and MinMax manual scaling, the axes stay fixed at 0.01–1000 s
            // and 0–100 % whatever the data holds. The curve's last X value of 2000 therefore lies
            // beyond the right edge.
            PeData.AutoScaleData = false;
            PeFont.GraphAnnotationTextSize = 100;
            PeFont.LineAnnotationTextSize = 100;
            // A log X axis makes the range 0.01 to 1000 span five equal-width decades, matching
            // the decade markers in DrawXMarkers.
            PeGrid.Configure.XAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log;
            PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Linear;
            PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            PeGrid.Configure.ManualMinX = 1e-2D;
            PeGrid.Configure.ManualMaxX = 1000D;
            PeGrid.Configure.ManualMinY = 0D;
            PeGrid.Configure.ManualMaxY = 100D;
            PeGrid.Option.ShowXAxis = ShowAxis.WithMajorDivisions;
            PeGrid.Option.ShowYAxis = ShowAxis.WithMajorDivisions;
            PeGrid.Style = GridStyle.LightDots;
            PeGrid.GridBands = false;
            PePlot.Method = SGraphPlottingMethod.Line;
            PePlot.DataShadows = DataShadows.None;
            PeConfigure.RenderEngine = RenderEngine.GDIPlus;
            PeConfigure.BorderTypes = TABorder.Thin;
            PeConfigure.AntiAliasGraphics = true;
            PeConfigure.AntiAliasText = true;
            PeConfigure.PrepareImages = true;
            PeConfigure.CacheBmp = true;

            // Handle dialogs
            PeUserInterface.Dialog.Page1 = false;
            PeUserInterface.Dialog.Page2 = false;
            PeUserInterface.Dialog.PlotCustomization = false;
            PeUserInterface.Dialog.Subsets = false;
            PeUserInterface.Dialog.Axis = false;
            PeUserInterface.Dialog.Font = false;
            PeUserInterface.Dialog.Color = false;
            PeUserInterface.Dialog.Style = false;
            PeUserInterface.Menu.Show = false;
            PeUserInterface.Allow.ZoomStyle = ZoomStyle.VerticalAndHorizontal;
            // Dialogs and the menu are disabled above, so resizing and zooming are the only
            // interactions left.
            PeUserInterface.Allow.UserInterface = AllowUserInterface.ResizeZoom;

            // Handle annotation
            PeAnnotation.InFront = false;
            PeAnnotation.Show = true;
            PeAnnotation.Graph.SizeCntl = 0.35D;
            PeAnnotation.Line.LeftMargin = "00000";
            PeAnnotation.Line.RightMargin = "0";
            PeAnnotation.Line.BottomMargin = "00";
            PeString.SubTitle = " ";
            PeString.XAxisLabel = "Duration of Voltage Sag in Seconds (s)";
            PeString.YAxisLabel = "% of Equipment Nominal Voltage";
            PeString.TextShadows = TextShadows.None;
            PeLegend.Show = false;

            // Set up chart curves
            DrawCurves();
            DrawXMarkers();
            DrawYMarkers();
        }

        /// <summary>
        /// Writes one ten-point subset. Both arrays must have length 10, otherwise an
        /// ArgumentException is thrown before any chart state changes. The X and Y values land at
        /// offset PointAmount * TheIndex; for example, index 0 writes slots 0–9 and index 1 writes
        /// slots 10–19. TheIndex is then advanced, so consecutive calls fill consecutive subsets.
        /// The caller must have set Subsets high enough.
        /// </summary>
        private void DrawCurve(double[] TheXData, double[] TheYData, ref int TheIndex)
        {
            double NullData = 0.0D;

            // Validate data length
            if (TheXData.Length != PointAmount)
                throw new ArgumentException("The XData length is incorrect.");

            if (TheYData.Length != PointAmount)
                throw new ArgumentException("The YData length is incorrect.");

            // Customize chart layout
            PeColor.SubsetColors[TheIndex] = Color.Black;
            PePlot.SubsetLineTypes[TheIndex] = LineType.ThinSolid;
            PePlot.SubsetPointTypes[TheIndex] = PointType.DotSolid;

            // Specify curve
            Api.PEvsetEx(PeSpecial.HObject, 3013, PointAmount * TheIndex, PointAmount, TheXData, ref NullData);
            Api.PEvsetEx(PeSpecial.HObject, 3014, PointAmount * TheIndex, PointAmount, TheYData, ref NullData);

            // Move to next curve
            TheIndex++;
        }

        private void DrawXMarker(double TheXValue, bool HasGridLine, ref int TheIndex)
        {
            PeAnnotation.Line.XAxis[TheIndex] = TheXValue;
            PeAnnotation.Line.XAxisColor[TheIndex] = Color.Black;
            // The label is built from the value using default double formatting, so 0.1 yields
            // "|h0.1 s".
            PeAnnotation.Line.XAxisText[TheIndex] = "|h" + TheXValue + " s";
            PeAnnotation.Line.XAxisType[TheIndex] = (LineAnnotationType)(-1);

            // Without a grid line, the marker keeps the black color and the type cast from -1.
            // With a grid line, it becomes a gray vertical line.
            if (HasGridLine)
            {
                PeAnnotation.Line.XAxisColor[TheIndex] = Color.Gray;
                PeAnnotation.Line.XAxisType[TheIndex] = LineAnnotationType.VerticalLineWithStyle;
            }

            TheIndex++;
        }

        /// <summary>
        /// Adds a gray horizontal line at the given percentage in slot TheIndex, labelled "|L" plus
        /// the value (50 gives "|L50"), then advances the index.
        /// </summary>
        private void DrawYMarker(double TheYValue, ref int TheIndex)
        {
            PeAnnotation.Line.YAxis[TheIndex] = TheYValue;
            PeAnnotation.Line.YAxisColor[TheIndex] = Color.Gray;
            PeAnnotation.Line.YAxisText[TheIndex] = "|L" + TheYValue;
            PeAnnotation.Line.YAxisType[TheIndex] = LineAnnotationType.HorizontalLineWithStyle;

            TheIndex++;
        }

        /// <summary>
        /// Draws the single curve as a staircase. At 0.02 s it rises 0→40→50 %. It holds 50 % until
        /// 0.2 s, 70 % until 0.5 s and 80 % until 10 s, then stays at 90 % out to 2000 s.
        /// </summary>
        private void DrawCurves()
        {
            // Create Violating box
            double[] LocalXData;
            double[] LocalYData;
            int LocalCurveIndex = 0;

            // Set up data array
            PeData.Subsets = 1;
            PeData.Points = PointAmount;

            // Assign data array
            LocalXData = new double[] { 0.02D, 0.02D, 0.02D, 0.2D, 0.2D, 0.5D, 0.5D, 10D, 10D, 2000D };
            LocalYData = new double[] { 0.0D, 40.0D, 50.0D, 50.0D, 70.0D, 70.0D, 80.0D, 80.0D, 90.0D, 90.0D };

            // Add Curve
            DrawCurve(LocalXData, LocalYData, ref LocalCurveIndex);
        }

        /// <summary>
        /// Fills X line slots 0–6. Each decade from 0.01 to 1000 gets a gray grid line, while 0.02
        /// s gets only its label.
        /// </summary>
        private void DrawXMarkers()
        {
            int LocalMarkerIndex = 0;

            DrawXMarker(0.01D, true, ref LocalMarkerIndex);
            DrawXMarker(0.02D, false, ref LocalMarkerIndex);
            DrawXMarker(0.1D, true, ref LocalMarkerIndex);
            DrawXMarker(1.0D, true, ref LocalMarkerIndex);
            DrawXMarker(10.0D, true, ref LocalMarkerIndex);
            DrawXMarker(100.0D, true, ref LocalMarkerIndex);
            DrawXMarker(1000.0D, true, ref LocalMarkerIndex);
        }

        /// <summary>
        /// Fills Y line slots 0–10 with a gray line every 10 % from 100 down to 0.
        /// </summary>
        private void DrawYMarkers()
        {
            int LocalMarkerIndex = 0;

            DrawYMarker(100.0D, ref LocalMarkerIndex);
            DrawYMarker(90.0D, ref LocalMarkerIndex);
            DrawYMarker(80.0D, ref LocalMarkerIndex);
            DrawYMarker(70.0D, ref LocalMarkerIndex);
            DrawYMarker(60.0D, ref LocalMarkerIndex);
            DrawYMarker(50.0D, ref LocalMarkerIndex);
            DrawYMarker(40.0D, ref LocalMarkerIndex);
            DrawYMarker(30.0D, ref LocalMarkerIndex);
            DrawYMarker(20.0D, ref LocalMarkerIndex);
            DrawYMarker(10.0D, ref LocalMarkerIndex);
            DrawYMarker(0.0D, ref LocalMarkerIndex);
        }

        /// <summary>
        /// Removes any events that have been plotted using SetEvent().
        /// </summary>
        public void ClearEvents()
        {
            int index;

            // Hides slots 1000 through 1000 + EventAmount − 1 by setting their symbol to none;
            // their stored position and color are left in place. When no events have been plotted,
            // the loop does nothing.
            for (int i = 0; i < EventAmount; i++)
            {
                index = EventStartIndex + i;
                PeAnnotation.Graph.Type[index] = (int)GraphAnnotationType.NoSymbol;
            }

            // Resetting the count makes the next SetEvent reuse slot 1000.
            EventAmount = 0;
        }

        /// <summary>
        /// Plots an event at the given values.
        /// </summary>
        public void SetEvent(double TheX, double TheY)
        {
            // Create graph line annotation to represent the event
            int index = EventStartIndex + EventAmount;
            // Each event is a red solid dot with no text in the next free slot; for example, after
            // two events the third goes to slot 1002. The slot number is not bounded.
            PeAnnotation.Graph.Color[index] = Color.Red;
            PeAnnotation.Graph.Text[index] = string.Empty;
            PeAnnotation.Graph.Type[index] = (int)GraphAnnotationType.DotSolid;
            PeAnnotation.Graph.X[index] = TheX;
            PeAnnotation.Graph.Y[index] = TheY;
            // The increment comes after the slot is filled, so ClearEvents' loop includes this
            // event.
            EventAmount++;
        }

        /// <summary>
        /// Gets a copy of the control's image.
        /// </summary>
        public Bitmap GetBitmap()
        {
            // The bitmap matches the control's size and receives a drawing of its client area; the
            // caller owns the returned Bitmap and is responsible for disposing it.
            Bitmap CurveBitmap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(CurveBitmap, this.ClientRectangle);
            return CurveBitmap;
        }

        #endregion

        #region [ Component Code ]

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
