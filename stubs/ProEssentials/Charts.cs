// A plain stand-in for the Gigasoft ProEssentials chart controls (Pesgo, Pepso, Pe3do and the Api
// the program calls). It is not the vendor's renderer: a chart keeps what the program gives it,
// draws its data series as plain lines or bars and its graph and line annotations as plain marks in
// the control's area, and hands that drawing out as a bitmap. A reinitialise gives each Y axis left
// to automatic scaling its data's range as its manual range.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using Gigasoft.ProEssentials.Structs;

namespace Gigasoft.ProEssentials
{
    /// <summary>
    /// What the three charts share: their settings, the mapping between graph values and pixels, and
    /// the drawing of the data series and the graph annotations.
    /// </summary>
    public abstract class PeChart : Control
    {
        /// <summary>Pixels between the control's edge and the plot area.</summary>
        private const int PlotMargin = 30;

        protected PeChart()
        {
            PeColor = new ColorItems(() => PeData.Points);
            PeAnnotation = new AnnotationItems(this);
            PeFunction = new FunctionItems(this);
            PeSpecial = new SpecialItems(this);
            DoubleBuffered = true;
        }

        public DataItems PeData { get; } = new DataItems();
        public StringItems PeString { get; } = new StringItems();
        public GridItems PeGrid { get; } = new GridItems();
        public ColorItems PeColor { get; private set; }
        public FontItems PeFont { get; } = new FontItems();
        public LegendItems PeLegend { get; } = new LegendItems();
        public AnnotationItems PeAnnotation { get; private set; }
        public UserInterfaceItems PeUserInterface { get; } = new UserInterfaceItems();
        public ConfigureItems PeConfigure { get; } = new ConfigureItems();
        public FunctionItems PeFunction { get; private set; }
        public SpecialItems PeSpecial { get; private set; }

        /// <summary>The plotting settings, whatever the type of the chart's plotting method.</summary>
        internal abstract PlotItems Plot { get; }

        /// <summary>The area the data series are drawn in.</summary>
        internal Rectangle PlotArea
        {
            get
            {
                return new Rectangle(PlotMargin, PlotMargin, Math.Max(1, Width - 2 * PlotMargin), Math.Max(1, Height - 2 * PlotMargin));
            }
        }

        /// <summary>Returns the chart as it is drawn on screen.</summary>
        public Bitmap GetBitmap()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Draw(graphics);
            }
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PeUserInterface.Cursor.LastMouseMove = e.Location;
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Fills the desk and the plot area and draws each shown subset as a line through its points, or
        /// as a bar at each point where its plotting method asks for bars.
        /// </summary>
        private void Draw(Graphics graphics)
        {
            graphics.Clear(Or(PeColor.Desk, BackColor));
            Rectangle area = PlotArea;
            using (Brush background = new SolidBrush(Or(PeColor.GraphBackground, Color.White)))
            {
                graphics.FillRectangle(background, area);
            }
            graphics.DrawRectangle(Pens.Gray, area);
            if (this is Pepso)
            {
                graphics.DrawEllipse(Pens.Gray, PolarCircle);
            }
            graphics.SetClip(area);
            AxisScale[] scales = { GetScale(false), GetScale(true) };
            List<PointF> line = new List<PointF>();
            for (int subset = 0; subset < PeData.Subsets; subset++)
            {
                if (PeData.SubsetsToShow.Length() > subset && PeData.SubsetsToShow[subset] == 0)
                {
                    continue;
                }
                AxisScale scale = scales[IsOnRightAxis(subset) ? 1 : 0];
                bool bars = Plot.IsBar(subset);
                using (Pen pen = new Pen(Or(PeColor.SubsetColors[subset], Or(Plot.SubsetColors[subset], ForeColor))))
                using (Brush brush = new SolidBrush(pen.Color))
                {
                    for (int point = 0; point < PeData.Points; point++)
                    {
                        double x = ValueX(subset, point);
                        double y = ValueY(subset, point);
                        if (IsNull(x, PeData.NullDataValueX) || IsNull(y, PeData.NullDataValue))
                        {
                            DrawLine(graphics, pen, line);
                        }
                        else if (bars)
                        {
                            DrawBar(graphics, brush, scale, x, y);
                        }
                        else
                        {
                            line.Add(scale.ToPixel(x, y));
                        }
                    }
                    DrawLine(graphics, pen, line);
                }
            }
            if (PeAnnotation.Show)
            {
                DrawAnnotations(graphics, scales);
            }
            graphics.ResetClip();
        }

        /// <summary>
        /// Draws each graph annotation that has a value at its X/Y, on the right Y axis when its type is
        /// 1000 or more. By the type below 1000: 1 to 36 a dot; 45 and 100 to 999 a line from the
        /// annotation before; 47 a rectangle from the annotation before; others no mark. Any text is
        /// written at the point. While shown, each line annotation at a Y value that has a colour (a
        /// slot left unset has none) is drawn across the plot area, at that value of the right Y axis
        /// when its type is 1000 or more, with its text at its left end.
        /// </summary>
        private void DrawAnnotations(Graphics graphics, AxisScale[] scales)
        {
            LineAnnotationItems lines = PeAnnotation.Line;
            for (int i = 0; lines.YAxisShow && i < lines.YAxis.Length(); i++)
            {
                if (lines.YAxisColor[i].IsEmpty)
                {
                    continue;
                }
                AxisScale scale = scales[(int)lines.YAxisType[i] >= 1000 ? 1 : 0];
                PointF left = scale.ToPixel(scale.MinX, lines.YAxis[i]);
                using (Brush brush = new SolidBrush(lines.YAxisColor[i]))
                using (Pen pen = new Pen(brush))
                {
                    graphics.DrawLine(pen, scale.Area.Left, left.Y, scale.Area.Right, left.Y);
                    if (!string.IsNullOrEmpty(lines.YAxisText[i]))
                    {
                        graphics.DrawString(lines.YAxisText[i], Font, brush, scale.Area.Left, left.Y);
                    }
                }
            }
            GraphAnnotationItems annotations = PeAnnotation.Graph;
            PointF previous = PointF.Empty;
            for (int i = 0; i < annotations.X.Length(); i++)
            {
                if (double.IsNaN(annotations.X[i]) || double.IsNaN(annotations.Y[i]))
                {
                    continue;
                }
                int type = annotations.Type[i];
                PointF point = ToPixel(scales[type >= 1000 ? 1 : 0], annotations.X[i], annotations.Y[i]);
                type %= 1000;
                using (Brush brush = new SolidBrush(Or(annotations.Color[i], Or(PeColor.GraphForeground, ForeColor))))
                using (Pen pen = new Pen(brush))
                {
                    if (type >= 1 && type <= 36)
                    {
                        graphics.FillEllipse(brush, point.X - 3, point.Y - 3, 6, 6);
                    }
                    else if (type == 45 || type >= 100)
                    {
                        graphics.DrawLine(pen, previous, point);
                    }
                    else if (type == 47)
                    {
                        graphics.DrawRectangle(pen, Math.Min(previous.X, point.X), Math.Min(previous.Y, point.Y), Math.Abs(point.X - previous.X), Math.Abs(point.Y - previous.Y));
                    }
                    if (!string.IsNullOrEmpty(annotations.Text[i]))
                    {
                        graphics.DrawString(annotations.Text[i], Font, brush, point);
                    }
                }
                previous = point;
            }
        }

        /// <summary>
        /// The pixel of a graph value; on the polar graph X is the angle in degrees, counter-clockwise from
        /// the right, and Y the distance from the centre.
        /// </summary>
        private PointF ToPixel(AxisScale scale, double x, double y)
        {
            if (!(this is Pepso))
            {
                return scale.ToPixel(x, y);
            }
            RectangleF circle = PolarCircle;
            double radius = (y - scale.MinY) / (scale.MaxY - scale.MinY) * circle.Width / 2;
            return new PointF((float)(circle.X + circle.Width / 2 + radius * Math.Cos(x * Math.PI / 180)),
                              (float)(circle.Y + circle.Height / 2 - radius * Math.Sin(x * Math.PI / 180)));
        }

        /// <summary>The polar graph's circle, the largest centred in the plot area; its radius spans the Y range.</summary>
        private RectangleF PolarCircle
        {
            get
            {
                Rectangle area = PlotArea;
                int size = Math.Min(area.Width, area.Height);
                return new RectangleF(area.X + (area.Width - size) / 2f, area.Y + (area.Height - size) / 2f, size, size);
            }
        }

        private static void DrawLine(Graphics graphics, Pen pen, List<PointF> line)
        {
            if (line.Count > 1)
            {
                graphics.DrawLines(pen, line.ToArray());
            }
            line.Clear();
        }

        /// <summary>
        /// Draws a bar at x from 0 on the Y axis (or the end of the shown range nearest it) to y,
        /// BarWidth wide in X values, and a pixel wide at the least.
        /// </summary>
        private void DrawBar(Graphics graphics, Brush brush, AxisScale scale, double x, double y)
        {
            PointF top = scale.ToPixel(x, y);
            float bottom = scale.ToPixel(x, Math.Max(scale.MinY, Math.Min(scale.MaxY, 0))).Y;
            float half = Math.Abs(scale.ToPixel(x + Plot.Option.BarWidth / 2, y).X - top.X);
            half = half >= 0.5f ? half : 0.5f;
            graphics.FillRectangle(brush, top.X - half, Math.Min(top.Y, bottom), 2 * half, Math.Max(1, Math.Abs(bottom - top.Y)));
        }

        private static Color Or(Color color, Color otherwise)
        {
            return color.IsEmpty ? otherwise : color;
        }

        /// <summary>A value equal to a null data value that the program set, or no value at all.</summary>
        private static bool IsNull(double value, double nullValue)
        {
            return double.IsNaN(value) || (value == nullValue && nullValue != 0);
        }

        private bool IsOnRightAxis(int subset)
        {
            return Plot.RYAxisComparisonSubsets > 0 && subset >= PeData.Subsets - Plot.RYAxisComparisonSubsets;
        }

        /// <summary>The X value of a point, from Xii or else X (one row of X values may serve every subset); else the point's number.</summary>
        private double ValueX(int subset, int point)
        {
            return Value(PeData.Xii.Length() > 0 ? PeData.Xii : (IPeValues)PeData.X, subset, point, point);
        }

        private double ValueY(int subset, int point)
        {
            return Value(PeData.Yii.Length() > 0 ? PeData.Yii : (IPeValues)PeData.Y, subset, point, double.NaN);
        }

        private double Value(IPeValues values, int subset, int point, double none)
        {
            int index = subset * PeData.Points + point;
            if (values.Length() == 0)
            {
                return none;
            }
            return values.ValueAt(index < values.Length() ? index : point);
        }

        /// <summary>
        /// The shown range of each axis: the zoomed range while zoomed, else the manual range that is set,
        /// else the range of the data.
        /// </summary>
        private AxisScale GetScale(bool rightAxis)
        {
            double dataMinX = double.MaxValue, dataMaxX = double.MinValue, dataMinY = double.MaxValue, dataMaxY = double.MinValue;
            for (int subset = 0; subset < PeData.Subsets; subset++)
            {
                for (int point = 0; point < PeData.Points; point++)
                {
                    double x = ValueX(subset, point);
                    double y = ValueY(subset, point);
                    if (!IsNull(x, PeData.NullDataValueX))
                    {
                        dataMinX = Math.Min(dataMinX, x);
                        dataMaxX = Math.Max(dataMaxX, x);
                    }
                    if (IsOnRightAxis(subset) == rightAxis && !IsNull(y, PeData.NullDataValue))
                    {
                        dataMinY = Math.Min(dataMinY, y);
                        dataMaxY = Math.Max(dataMaxY, y);
                    }
                }
            }
            ConfigureGridItems configure = PeGrid.Configure;
            ZoomItems zoom = PeGrid.Zoom;
            AxisScale scale = new AxisScale { Area = PlotArea, LogX = configure.XAxisScaleControl == Enums.ScaleControl.Log };
            Range(zoom.Mode, zoom.MinX, zoom.MaxX, configure.ManualScaleControlX, configure.ManualMinX, configure.ManualMaxX, dataMinX, dataMaxX, out scale.MinX, out scale.MaxX);
            if (rightAxis)
            {
                Range(zoom.Mode, zoom.MinRY, zoom.MaxRY, configure.ManualScaleControlRY, configure.ManualMinRY, configure.ManualMaxRY, dataMinY, dataMaxY, out scale.MinY, out scale.MaxY);
            }
            else
            {
                Range(zoom.Mode, zoom.MinY, zoom.MaxY, configure.ManualScaleControlY, configure.ManualMinY, configure.ManualMaxY, dataMinY, dataMaxY, out scale.MinY, out scale.MaxY);
            }
            return scale;
        }

        private static void Range(bool zoomed, double zoomMin, double zoomMax, ManualScaleControl manual, double manualMin, double manualMax,
                                  double dataMin, double dataMax, out double min, out double max)
        {
            if (dataMin > dataMax)
            {
                dataMin = 0;
                dataMax = 1;
            }
            min = zoomed ? zoomMin : manual == ManualScaleControl.Min || manual == ManualScaleControl.MinMax ? manualMin : dataMin;
            max = zoomed ? zoomMax : manual == ManualScaleControl.Max || manual == ManualScaleControl.MinMax ? manualMax : dataMax;
            // A range of one value is widened by 1 around it, so a flat series is drawn across the middle.
            if (max <= min)
            {
                min -= 0.5;
                max = min + 1;
            }
        }

        /// <summary>
        /// Gives each Y axis whose manual scale control is None the range of its data as its manual range,
        /// where the program reads it after a reinitialise.
        /// </summary>
        internal void TakeDataRanges()
        {
            ConfigureGridItems configure = PeGrid.Configure;
            if (configure.ManualScaleControlY == ManualScaleControl.None)
            {
                AxisScale left = GetScale(false);
                configure.ManualMinY = left.MinY;
                configure.ManualMaxY = left.MaxY;
            }
            if (configure.ManualScaleControlRY == ManualScaleControl.None)
            {
                AxisScale right = GetScale(true);
                configure.ManualMinRY = right.MinY;
                configure.ManualMaxRY = right.MaxY;
            }
        }

        /// <summary>Converts between a pixel and a graph value, for Y on the left or the right axis.</summary>
        internal void ConvertPoint(bool rightAxis, bool graphToPixel, ref int pixelX, ref int pixelY, ref double x, ref double y)
        {
            AxisScale scale = GetScale(rightAxis);
            if (graphToPixel)
            {
                PointF pixel = scale.ToPixel(x, y);
                pixelX = (int)Math.Round(pixel.X);
                pixelY = (int)Math.Round(pixel.Y);
            }
            else
            {
                double fractionX = (pixelX - scale.Area.Left) / (double)scale.Area.Width;
                x = scale.LogX ? scale.MinX * Math.Pow(scale.MaxX / scale.MinX, fractionX) : scale.MinX + fractionX * (scale.MaxX - scale.MinX);
                y = scale.MinY + (scale.Area.Bottom - pixelY) / (double)scale.Area.Height * (scale.MaxY - scale.MinY);
            }
        }

        /// <summary>The ranges of the axes shown in the plot area; X on a log scale when LogX is set.</summary>
        private class AxisScale
        {
            public Rectangle Area;
            public double MinX, MaxX, MinY, MaxY;
            public bool LogX;

            public PointF ToPixel(double x, double y)
            {
                double fractionX = LogX ? Math.Log(x / MinX) / Math.Log(MaxX / MinX) : (x - MinX) / (MaxX - MinX);
                return new PointF((float)(Area.Left + fractionX * Area.Width),
                                  (float)(Area.Bottom - (y - MinY) / (MaxY - MinY) * Area.Height));
            }
        }
    }

    /// <summary>The scientific graph: X/Y line, bar and point charts.</summary>
    public class Pesgo : PeChart
    {
        public delegate void GraphAnnotHotSpotEventHandler(object sender, GraphAnnotHotSpotEventArgs e);
        public delegate void CustomGridNumberEventHandler(object sender, CustomGridNumberEventArgs e);
        public delegate void GridNumberEventHandler(object sender, GridNumberEventArgs e);
        public delegate void ZoomInEventHandler(object sender, EventArgs e);
        public delegate void ZoomOutEventHandler(object sender, EventArgs e);

        public event GraphAnnotHotSpotEventHandler PeGraphAnnotHotSpot;
        public event CustomGridNumberEventHandler PeCustomGridNumber;
        public event GridNumberEventHandler PeGridNumber;
        public event ZoomInEventHandler PeZoomIn;
        public event ZoomOutEventHandler PeZoomOut;

        public PlotItems<SGraphPlottingMethod> PePlot { get; } = new PlotItems<SGraphPlottingMethod>();

        internal override PlotItems Plot
        {
            get { return PePlot; }
        }
    }

    /// <summary>The polar graph (phasor diagrams).</summary>
    public class Pepso : PeChart
    {
        public PlotItems<PSGraphPlottingMethod> PePlot { get; } = new PlotItems<PSGraphPlottingMethod>();

        internal override PlotItems Plot
        {
            get { return PePlot; }
        }
    }

    /// <summary>The 3D graph (harmonics over time).</summary>
    public class Pe3do : PeChart
    {
        public PlotItems<ThreeDGraphPlottingMethod> PePlot { get; } = new PlotItems<ThreeDGraphPlottingMethod>();

        internal override PlotItems Plot
        {
            get { return PePlot; }
        }
    }

    public class FunctionItems
    {
        private readonly PeChart m_Chart;

        internal FunctionItems(PeChart chart)
        {
            m_Chart = chart;
        }

        /// <summary>
        /// Takes up the settings made since the last call: each Y axis left to automatic scaling takes the
        /// range of its data as its manual range, and the chart is drawn anew.
        /// </summary>
        public void Reinitialize()
        {
            m_Chart.TakeDataRanges();
            m_Chart.Invalidate();
        }

        public void ReinitializeResetImage()
        {
            m_Chart.Invalidate();
        }

        public void UndoZoom()
        {
            m_Chart.PeGrid.Zoom.Mode = false;
            m_Chart.Invalidate();
        }

        /// <summary>Looks for a hot spot at a pixel; this stand-in has none.</summary>
        public void GetHotSpot(int x, int y)
        {
        }

        public HotSpotData GetHotSpotData()
        {
            return new HotSpotData { Type = HotSpotType.None };
        }

        /// <summary>
        /// Converts the pixel (x, y) to the graph values (graphX, graphY), or back when graphToPixel is set;
        /// rightAxis takes Y on the right axis. The axis number and topAxis are not used.
        /// </summary>
        public void ConvPixelToGraph(ref int axis, ref int x, ref int y, ref double graphX, ref double graphY,
                                     bool rightAxis = false, bool topAxis = false, bool graphToPixel = false)
        {
            m_Chart.ConvertPoint(rightAxis, graphToPixel, ref x, ref y, ref graphX, ref graphY);
        }
    }

    public class SpecialItems
    {
        internal SpecialItems(PeChart chart)
        {
            HObject = chart;
        }

        /// <summary>The chart that Api calls set data in.</summary>
        public PeChart HObject { get; private set; }
    }

    /// <summary>Property numbers for Api calls.</summary>
    public static class DllProperties
    {
        public const int YData = 2140;
        public const int XDataII = 3013;
    }

    public enum idSelect
    {
        PEP_faXData = 2135,
        PEP_faYData = 2140
    }

    /// <summary>Sets a chart's data from arrays: X (2135), Y (2140), X as doubles (3013), Y as doubles (3014), Z as doubles (4048).</summary>
    public static class Api
    {
        /// <summary>Replaces the data of the property with the first count values.</summary>
        public static int PEvsetW(PeChart hObject, int property, Array data, int count)
        {
            return PEvset(hObject, property, 0, count, data, true);
        }

        /// <summary>Sets count values of the property's data from the index start on; nullValue is not used.</summary>
        public static int PEvsetEx<T>(PeChart hObject, int property, int start, int count, Array data, ref T nullValue)
        {
            return PEvset(hObject, property, start, count, data, false);
        }

        private static int PEvset(PeChart chart, int property, int start, int count, Array data, bool replace)
        {
            DataItems items = chart.PeData;
            IPeValues values = property == 2135 ? items.X : property == 2140 ? items.Y : property == 3013 ? items.Xii
                             : property == 3014 ? items.Yii : property == 4048 ? (IPeValues)items.Zii : null;
            if (values == null)
            {
                return 0;
            }
            if (replace)
            {
                values.Clear();
            }
            values.SetRange(start, data, count);
            chart.Invalidate();
            return 1;
        }
    }
}

namespace Gigasoft.ProEssentials.Structs
{
    public struct HotSpotData
    {
        public int Data1;
        public HotSpotType Type;
    }
}

namespace Gigasoft.ProEssentials.EventArg
{
    public class CustomGridNumberEventArgs : EventArgs
    {
        /// <summary>The axis, one of CustomGridNumberType.</summary>
        public int AxisType { get; set; }
        public double NumberValue { get; set; }
        public string NumberString { get; set; }
    }

    public class GridNumberEventArgs : EventArgs
    {
        public GridNumberType GridType { get; set; }
    }

    public class GraphAnnotHotSpotEventArgs : EventArgs
    {
        public int AnnotationIndex { get; set; }
    }
}
