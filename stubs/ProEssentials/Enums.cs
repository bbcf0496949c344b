// A plain stand-in for the Gigasoft ProEssentials chart controls: the settings the program's charts
// use, each holding only the members the program names. The values carry no meaning beyond
// telling the members apart, but for the graph annotation types, which are the type numbers the
// chart draws by (Charts.cs); where the program names one setting under two spellings, both give
// the same value.

namespace Gigasoft.ProEssentials.Enums
{
    public enum AllowUserInterface { No, All, DialogAndScrolling, ResizeZoom, RightClickInPlotArea_MakeViewable, RightMouseOnly, CONST_ALLOW_ZOOMING_AND_SCROLLING }
    public enum AllowZooming { None, HorizontalAndVertical, HorzAndVert = HorizontalAndVertical }
    public enum AnnotationHotSpot { None, Medium, SingleDrag }
    public enum AnnotationInFront { InFront, Background, GraphBottomInBack, ZBackMost, Arrows }
    public enum DataShadows { None, CONST_NONE = None }
    public enum DayLabelType { DayMonthAndYear, TwoDigitDayOnly }
    public enum FontSize { Large }
    public enum GraphAnnotationType { None, NoSymbol = None, DotSolid = 4, ArrowEndOnlyOutline = 38, ArrowEndStartFillOutline = 100, ArrowLinesEnd, CONST_VECTOR_LEFT = 39, CONST_VECTOR_RIGHT, CONST_STICK_END_DBL_ARROW_LEFT = 102, CONST_STICK_END_DBL_ARROW_RIGHT }
    public enum GridLineControl { Both }
    public enum GridNumberType { X_Axis, X2_Axis2 }
    public enum GridStyle { Solid, Dash, Dot, LightDots }
    public enum HotSpotType { None }
    public enum LegendAnnotationType { CONST_VECTOR_LEFT, CONST_VECTOR_RIGHT }
    public enum LineAnnotationType { ThinSolid, MediumThickSolid, Dashed, DashedSolid, Absolute, HorizontalLineWithStyle, VerticalLineWithStyle }
    public enum LineType { ThinSolid, Solid, SolidThick, Dash, DashThick, ExtraThickSolid, ExtraThickDash, MediumDashDotDot }
    public enum ManualScaleControl { None, Min, Max, MinMax, MinAndMax = MinMax, Minimum_and_Maximum = MinMax, CONST_MIN_MAX = MinMax }
    public enum MonthLabelType { Automatic }
    public enum PointType { Dot, DotSolid }
    public enum PolyMode { Scatter }
    public enum PrimitiveTypeGR { LINE_ABS = 1, LINEDASHED_ABS, BOX_RECT_ABS }
    public enum PSGraphPlottingMethod { Line }
    public enum RenderEngine { Gdi, GdiPlus, GDIPlus = GdiPlus, CONST_GDIPLUS = GdiPlus, Win32, Dibsection, Direct2D, Hybrid }
    public enum RotationDetail { FullDetail }
    public enum ScaleControl { Linear, Log }
    public enum SequentialData { NoSequentialData, AutoDetect, CONST_ZERO = NoSequentialData, FirstPointYAllSubsets, FirstXAllSubsets, PackedSequential, SequentialFast, SequentialX, SequentialYBySubsetAndPoint, UseAllYData, UseXData, X_SEQUENTIAL_DATA, Y_RANDOM_PAIRS }
    public enum SGraphPlottingMethod { Line, Bar, BarCluster }
    public enum SGraphPlottingMethods { Line, Bar, BarXY, LinkedLine, Point, ScatterRY, StepXY, StokesErrorBar_VariableColor, UnlinkedLine }
    public enum ShowAxis { All, Show = All, ShowAlways = All, None, Hide = None, Empty, AnnotationOnly, AxisLabels, NumberTicksOnOutside, WithMajorDivisions }
    public enum ShowBoundingBox { Behind }
    public enum TABorder { CONST_NO_BORDER, SingleLine, Thin, DropShadow }
    public enum TAJustification { Center, CONST_CENTER = Center, Right, CONST_RIGHT = Right }
    public enum TALocation { InsideTopCenter, CONST_BOTTOM }
    public enum TextShadows { None, NoShadows = None, CONST_NONE = None }
    public enum ThreeDGraphPlottingMethod { Three }
    public enum TimeLabelType { HourMinuteAndSecondOnly }
    public enum YearLabelType { Automatic }
    public enum YearMonthDayPrompt { Automatic, InsideTop }
    public enum YearMonthDayStyle { _2013_10_15 }
    public enum ZoomStyle { XY, VerticalAndHorizontal = XY, XAxis, FramedRect, FilledRect, CONST_BY_MOUSE }

    /// <summary>The axis a custom grid number is asked for: 0 the left Y axis, 1 the right, 2 the X axis.</summary>
    public static class CustomGridNumberType
    {
        public const int Y1 = 0;
        public const int X1 = 2;
    }
}
