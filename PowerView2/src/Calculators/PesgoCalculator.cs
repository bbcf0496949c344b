/*
 * Converts between client pixels and chart values for a ProEssentials Pesgo graph, and derives the
 * visible chart range and the pixel rectangle it covers. GetShownBoundaries picks manual or zoom
 * limits according to the zoom mode and takes the Y limits from the two distance helpers.
 * GetClientRegion maps that range's corners through ChartToClient. Both converters pass a Y-axis
 * flag, taken from GetYAxisModifier, to the same ConvPixelToGraph call.
 */
using System;
using Gigasoft.ProEssentials;
using PowerView2.Elements.Drawing;
using PowerView2.Elements.Pair;
using PowerView2.Information;

namespace PowerView2.Calculators
{
    public class PesgoCalculator
    {
        private Pesgo Graph;

        public PesgoCalculator(Pesgo TheGraph)
        {
            Graph = TheGraph;
        }

        /// <summary>
        /// Writes the manual Y limits to the out values and returns their span; for example, 0 and
        /// 250 give 250.
        /// </summary>
        public Double GetYAxisUnzoomDistance(out Double TheMinimumY,
                                             out Double TheMaximumY)
        {
            TheMinimumY = Graph.PeGrid.Configure.ManualMinY;
            TheMaximumY = Graph.PeGrid.Configure.ManualMaxY;
            return (TheMaximumY - TheMinimumY);
        }

        /// <summary>
        /// Works like the unzoomed form but reads the zoom window's Y limits.
        /// </summary>
        public Double GetYAxisZoomDistance(out Double TheMinimumY,
                                           out Double TheMaximumY)
        {
            TheMinimumY = Graph.PeGrid.Zoom.MinY;
            TheMaximumY = Graph.PeGrid.Zoom.MaxY;
            return (TheMaximumY - TheMinimumY);
        }

        /// <summary>
        /// Returns 0, so when the converters compare it with 1000, the sixth ConvPixelToGraph
        /// argument is false.
        /// </summary>
        public Int32 GetYAxisModifier()
        {
            return 0;
        }

        public BoundariesInformation GetShownBoundaries()
        {
            Double _MinimumY;
            Double _MaximumY;
            BoundariesInformation Information = null;
            if (!Graph.PeGrid.Zoom.Mode)
            {
                // Only the out limits are used here; the returned span is discarded.
                GetYAxisUnzoomDistance(out _MinimumY, out _MaximumY);
                Information = new BoundariesInformation(new MinMaxPair<Double>(Graph.PeGrid.Configure.ManualMinX, Graph.PeGrid.Configure.ManualMaxX),
                                                        new MinMaxPair<Double>(_MinimumY, _MaximumY));
            }
            else
            {
                GetYAxisZoomDistance(out _MinimumY, out _MaximumY);
                Information = new BoundariesInformation(new MinMaxPair<Double>(Graph.PeGrid.Zoom.MinX, Graph.PeGrid.Zoom.MaxX),
                                                        new MinMaxPair<Double>(_MinimumY, _MaximumY));
            }
            return Information;
        }

        public System.Drawing.Rectangle GetClientRegion()
        {
            BoundariesInformation Boundaries = GetShownBoundaries();
            // The minimum corner gives the left and bottom pixels and the maximum corner gives the
            // right and top, because screen Y grows downward. For example, corners at (50, 400)
            // and (650, 30) give a rectangle at (50, 30) that is 600 wide and 370 high.
            PointD Chart = new PointD(Boundaries.X.Min, Boundaries.Y.Min);
            System.Drawing.Point Client = ChartToClient(Chart);
            Int32 Left = Client.X;
            Int32 Bottom = Client.Y;
            Chart = new PointD(Boundaries.X.Max, Boundaries.Y.Max);
            Client = ChartToClient(Chart);
            Int32 Right = Client.X;
            Int32 Top = Client.Y;
            return new System.Drawing.Rectangle(Left, Top, Right - Left, Bottom - Top);
        }

        public PointD ClientToChart(System.Drawing.Point TheClient)
        {
            Int32 Modifier = GetYAxisModifier();
            Int32 Axis = 0;
            Int32 X = TheClient.X;
            Int32 Y = TheClient.Y;
            Double ChartX = 0.0;
            Double ChartY = 0.0;
            // With axis 0 and a false final flag, the call converts pixel X and Y into ChartX and
            // ChartY.
            Graph.PeFunction.ConvPixelToGraph(ref Axis,
                                              ref X,
                                              ref Y,
                                              ref ChartX,
                                              ref ChartY,
                                              Modifier == 1000,
                                              false,
                                              false);
            return new PointD(ChartX, ChartY);
        }

        public System.Drawing.Point ChartToClient(PointD TheChart)
        {
            Int32 Modifier = GetYAxisModifier();
            Int32 Axis = 0;
            Int32 X = 0;
            Int32 Y = 0;
            Double ChartX = TheChart.X;
            Double ChartY = TheChart.Y;
            // A true final flag reverses the conversion, so X and Y receive the pixel position of
            // the given chart values.
            Graph.PeFunction.ConvPixelToGraph(ref Axis,
                                              ref X,
                                              ref Y,
                                              ref ChartX,
                                              ref ChartY,
                                              Modifier == 1000,
                                              false,
                                              true);
            return new System.Drawing.Point(X, Y);
        }
    }
}
