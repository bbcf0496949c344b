// A plain stand-in for the Gigasoft ProEssentials chart controls: the groups of settings a chart
// holds (PeData, PeString, PeGrid, PePlot, PeColor, PeFont, PeLegend, PeAnnotation, PeUserInterface,
// PeConfigure). They only keep what the program sets; the chart draws its data series from them.

using System;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    public class DataItems
    {
        public DataItems()
        {
            X = new PeArray2D<float>(() => Points);
            Y = new PeArray2D<float>(() => Points);
            Z = new PeArray2D<float>(() => Points);
            Xii = new TwoDimensionalDoubleArray(() => Points);
            Yii = new TwoDimensionalDoubleArray(() => Points);
            Zii = new TwoDimensionalDoubleArray(() => Points);
        }

        public int Subsets { get; set; }
        public int Points { get; set; }
        public PeArray2D<float> X { get; private set; }
        public PeArray2D<float> Y { get; private set; }
        public PeArray2D<float> Z { get; private set; }
        public TwoDimensionalDoubleArray Xii { get; private set; }
        public TwoDimensionalDoubleArray Yii { get; private set; }
        public TwoDimensionalDoubleArray Zii { get; private set; }
        public PeArray<int> SubsetsToShow { get; } = new PeArray<int>();
        public bool DateTimeMode { get; set; }
        public bool DateTimeMilliSeconds { get; set; }
        public double NullDataValue { get; set; }
        public double NullDataValueX { get; set; }
        public double NullDataValueZ { get; set; }
        public bool AutoScaleData { get; set; }
        public SequentialData SequentialDataX { get; set; }
        public SequentialData SequentialDataY { get; set; }
        public int SpeedBoost { get; set; }
        public bool UsingXDataii { get; set; }
        public bool UsingYDataii { get; set; }
        public bool UsingZDataii { get; set; }
    }

    public class StringItems
    {
        public string MainTitle { get; set; }
        public string SubTitle { get; set; }
        public string XAxisLabel { get; set; }
        public string YAxisLabel { get; set; }
        public string RYAxisLabel { get; set; }
        public string ZAxisLabel { get; set; }
        public PeArray<string> SubsetLabels { get; } = new PeArray<string>();
        public TextShadows TextShadows { get; set; }
        public bool TruncateTitles { get; set; }
        public bool TruncateXAxisLabels { get; set; }
        public bool TruncateYAxisLabels { get; set; }
    }

    public class GridItems
    {
        public ConfigureGridItems Configure { get; } = new ConfigureGridItems();
        public GridOptionItems Option { get; } = new GridOptionItems();
        public ZoomItems Zoom { get; } = new ZoomItems();
        public GridStyle Style { get; set; }
        public GridLineControl LineControl { get; set; }
        public bool GridBands { get; set; }
    }

    public class ConfigureGridItems
    {
        public ManualScaleControl ManualScaleControlX { get; set; }
        public ManualScaleControl ManualScaleControlY { get; set; }
        public ManualScaleControl ManualScaleControlRY { get; set; }
        public ManualScaleControl ManualScaleControlZ { get; set; }
        public double ManualMinX { get; set; }
        public double ManualMaxX { get; set; }
        public double ManualMinY { get; set; }
        public double ManualMaxY { get; set; }
        public double ManualMinRY { get; set; }
        public double ManualMaxRY { get; set; }
        public double ManualMinZ { get; set; }
        public double ManualMaxZ { get; set; }
        public double ManualXAxisLine { get; set; }
        public double ManualXAxisTick { get; set; }
        public bool ManualXAxisTicknLine { get; set; }
        public double ManualYAxisLine { get; set; }
        public double ManualYAxisTick { get; set; }
        public bool ManualYAxisTicknLine { get; set; }
        public double ManualRYAxisLine { get; set; }
        public double ManualRYAxisTick { get; set; }
        public bool ManualRYAxisTicknLine { get; set; }
        public double ManualZAxisLine { get; set; }
        public double ManualZAxisTick { get; set; }
        public bool ManualZAxisTicknLine { get; set; }
        public ScaleControl XAxisScaleControl { get; set; }
        public ScaleControl YAxisScaleControl { get; set; }
        public int YAxisLineLimit { get; set; }
        public int RYAxisLineLimit { get; set; }
        public int AutoMinMaxPadding { get; set; }
    }

    public class GridOptionItems
    {
        public string AxisFormatX { get; set; }
        public bool CustomGridNumbersX { get; set; }
        public bool CustomGridNumbersY { get; set; }
        public bool CustomGridNumbersRY { get; set; }
        public ShowAxis ShowXAxis { get; set; }
        public ShowAxis ShowYAxis { get; set; }
        public ShowAxis ShowRYAxis { get; set; }
        public DayLabelType DayLabelType { get; set; }
        public MonthLabelType MonthLabelType { get; set; }
        public YearLabelType YearLabelType { get; set; }
        public TimeLabelType TimeLabelType { get; set; }
        public YearMonthDayPrompt YearMonthDayPrompt { get; set; }
        public YearMonthDayStyle YearMonthDayStyle { get; set; }
    }

    /// <summary>The zoomed ranges; they apply while Mode is on.</summary>
    public class ZoomItems
    {
        public bool Mode { get; set; }
        public double MinX { get; set; }
        public double MaxX { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
        public double MinRY { get; set; }
        public double MaxRY { get; set; }
    }

    /// <summary>How the subsets are plotted; the last RYAxisComparisonSubsets subsets go on the right Y axis.</summary>
    public class PlotItems
    {
        public PeArray<SGraphPlottingMethods> Methods { get; } = new PeArray<SGraphPlottingMethods>();
        public PeArray<LineType> SubsetLineTypes { get; } = new PeArray<LineType>();
        public PeArray<PointType> SubsetPointTypes { get; } = new PeArray<PointType>();
        public PeArray<Color> SubsetColors { get; } = new PeArray<Color>();
        public PeArray<int> SubsetForPointColors { get; } = new PeArray<int>();
        public DataShadows DataShadows { get; set; }
        public int RYAxisComparisonSubsets { get; set; }
        public PolyMode PolyMode { get; set; }
        public PlotOptionItems Option { get; } = new PlotOptionItems();

        /// <summary>The chart's plotting method by name.</summary>
        internal virtual string MethodName
        {
            get { return string.Empty; }
        }

        /// <summary>Whether a subset is drawn as bars: its entry in Methods, else the chart's plotting method, is a bar method.</summary>
        internal bool IsBar(int subset)
        {
            return (Methods.Length() > subset ? Methods[subset].ToString() : MethodName).StartsWith("Bar");
        }
    }

    /// <summary>The plotting settings of a chart whose plotting method is of type TMethod.</summary>
    public class PlotItems<TMethod> : PlotItems
    {
        public TMethod Method { get; set; }

        internal override string MethodName
        {
            get { return Method.ToString(); }
        }
    }

    public class PlotOptionItems
    {
        public double BarWidth { get; set; }
        public bool AdjoinBars { get; set; }
        public double LineGapThreshold { get; set; }
        public bool NullDataGaps { get; set; }
        public bool DegreePrompting { get; set; }
        public ShowBoundingBox ShowBoundingBox { get; set; }
        public bool SurfacePolygonBorders { get; set; }
    }

    public class ColorItems
    {
        public ColorItems(Func<int> points)
        {
            PointColors = new PeArray2D<Color>(points);
        }

        public Color GraphBackground { get; set; }
        public Color GraphForeground { get; set; }
        public Color Desk { get; set; }
        public Color Text { get; set; }
        public Color BarBorderColor { get; set; }
        public Color GridLineColor { get; set; }
        public PeArray<Color> SubsetColors { get; } = new PeArray<Color>();
        public PeArray2D<Color> PointColors { get; private set; }
    }

    public class FontItems
    {
        public FontSize FontSize { get; set; }
        public int GraphAnnotationTextSize { get; set; }
        public int LineAnnotationTextSize { get; set; }
        public LabelFontItems Label { get; } = new LabelFontItems();
    }

    public class LabelFontItems
    {
        public string Font { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
    }

    public class LegendItems
    {
        public bool Show { get; set; }
        public PeArray<int> SubsetsToLegend { get; } = new PeArray<int>();
    }

    public class AnnotationItems
    {
        public AnnotationItems(Control owner)
        {
            Table = new TableAnnotationItems(owner);
        }

        public bool Show { get; set; }
        public bool InFront { get; set; }
        public GraphAnnotationItems Graph { get; } = new GraphAnnotationItems();
        public LineAnnotationItems Line { get; } = new LineAnnotationItems();
        public TableAnnotationItems Table { get; private set; }
    }

    /// <summary>Annotations placed at graph coordinates, by annotation index.</summary>
    public class GraphAnnotationItems
    {
        public PeArray<double> X { get; } = new PeArray<double>();
        public PeArray<double> Y { get; } = new PeArray<double>();
        public PeArray<int> Type { get; } = new PeArray<int>();
        public PeArray<string> Text { get; } = new PeArray<string>();
        public PeArray<Color> Color { get; } = new PeArray<Color>();
        public PeArray<string> Font { get; } = new PeArray<string>();
        public PeArray<float> FontSize { get; } = new PeArray<float>();
        public PeArray<bool> Bold { get; } = new PeArray<bool>();
        public PeArray<AnnotationInFront> InFront { get; } = new PeArray<AnnotationInFront>();
        public PeArray<int> TextLocation { get; } = new PeArray<int>();
        public bool Show { get; set; }
        public double SizeCntl { get; set; }
        public int TextSize { get; set; }
    }

    /// <summary>Lines across the graph at an X or a Y value, by annotation index.</summary>
    public class LineAnnotationItems
    {
        public PeArray<double> XAxis { get; } = new PeArray<double>();
        public PeArray<LineAnnotationType> XAxisType { get; } = new PeArray<LineAnnotationType>();
        public PeArray<Color> XAxisColor { get; } = new PeArray<Color>();
        public PeArray<string> XAxisText { get; } = new PeArray<string>();
        public PeArray<AnnotationInFront> XAxisInFront { get; } = new PeArray<AnnotationInFront>();
        public bool XAxisShow { get; set; }
        public PeArray<double> YAxis { get; } = new PeArray<double>();
        public PeArray<LineAnnotationType> YAxisType { get; } = new PeArray<LineAnnotationType>();
        public PeArray<Color> YAxisColor { get; } = new PeArray<Color>();
        public PeArray<string> YAxisText { get; } = new PeArray<string>();
        public PeArray<AnnotationInFront> YAxisInFront { get; } = new PeArray<AnnotationInFront>();

        /// <summary>Whether the lines at Y values are drawn while the annotations show; they are unless turned off.</summary>
        public bool YAxisShow { get; set; } = true;
        public string BottomMargin { get; set; }
        public string LeftMargin { get; set; }
        public string RightMargin { get; set; }
    }

    /// <summary>A table of text cells by [row, column], in a band across the top or the bottom of the chart.</summary>
    public class TableAnnotationItems
    {
        private readonly Control m_Owner;

        public TableAnnotationItems(Control owner)
        {
            m_Owner = owner;
            Text = new PeArray2D<string>(() => Columns);
            Color = new PeArray2D<Color>(() => Columns);
            Type = new PeArray2D<LegendAnnotationType>(() => Columns);
            Bold = new PeArray2D<bool>(() => Columns);
            Justification = new PeArray2D<TAJustification>(() => Columns);
        }

        public bool Show { get; set; }
        public int Rows { get; set; }
        public int Columns { get; set; }
        public int Working { get; set; }
        public TALocation Location { get; set; }
        public TABorder Border { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public string Font { get; set; }
        public int TextSize { get; set; }
        public PeArray2D<string> Text { get; private set; }
        public PeArray2D<Color> Color { get; private set; }
        public PeArray2D<LegendAnnotationType> Type { get; private set; }
        public PeArray2D<bool> Bold { get; private set; }
        public PeArray2D<TAJustification> Justification { get; private set; }
        public PeArray<int> ColumnWidth { get; } = new PeArray<int>();

        /// <summary>The table's band, one text line a row; empty while the table is hidden.</summary>
        public Rectangle GetRectTA()
        {
            if (!Show || Rows <= 0)
            {
                return Rectangle.Empty;
            }
            // The band is estimated from the owner control's font, one text line plus two pixels a
            // row, across the whole control width at the top or bottom; nothing is drawn in this
            // stub. The real chart instead reports the rectangle where it actually placed the
            // table.
            int height = Rows * (m_Owner.Font.Height + 2);
            int top = Location == TALocation.CONST_BOTTOM ? m_Owner.Height - height : 0;
            return new Rectangle(0, top, m_Owner.Width, height);
        }
    }

    public class UserInterfaceItems
    {
        public AllowItems Allow { get; } = new AllowItems();
        public CursorItems Cursor { get; } = new CursorItems();
        public DialogItems Dialog { get; } = new DialogItems();
        public HotSpotItems HotSpot { get; } = new HotSpotItems();
        public MenuItems Menu { get; } = new MenuItems();
        public ScrollbarItems Scrollbar { get; } = new ScrollbarItems();
        public RotationDetail RotationDetail { get; set; }
    }

    public class AllowItems
    {
        public AllowUserInterface UserInterface { get; set; }
        public AllowZooming Zooming { get; set; }
        public ZoomStyle ZoomStyle { get; set; }
    }

    public class CursorItems
    {
        public int HourGlassThreshold { get; set; }

        /// <summary>Where the mouse last moved over the chart, in client pixels.</summary>
        public Point LastMouseMove { get; internal set; }
    }

    /// <summary>Which pages of the chart's own customisation dialog are offered; this stand-in has no dialog.</summary>
    public class DialogItems
    {
        public bool Axis { get; set; }
        public bool Color { get; set; }
        public bool Font { get; set; }
        public bool Page1 { get; set; }
        public bool Page2 { get; set; }
        public bool PlotCustomization { get; set; }
        public bool Style { get; set; }
        public bool Subsets { get; set; }
    }

    public class HotSpotItems
    {
        public AnnotationHotSpot GraphAnnotation { get; set; }
    }

    public class MenuItems
    {
        public bool Show { get; set; }
    }

    public class ScrollbarItems
    {
        public int DegreeOfRotation { get; set; }
        public int ViewingHeight { get; set; }
        public bool MouseDraggingX { get; set; }
        public bool MouseDraggingY { get; set; }
    }

    public class ConfigureItems
    {
        public RenderEngine RenderEngine { get; set; }
        public bool AntiAliasGraphics { get; set; }
        public bool AntiAliasText { get; set; }
        public bool PrepareImages { get; set; }
        public bool CacheBmp { get; set; }
        public TABorder BorderTypes { get; set; }
    }
}
