/*
 * Maps points between the wrapped graph's client pixels and its chart values, and clamps chart
 * points into the visible range. GetBoundaries picks that range from the graph's zoom state, and
 * BoundChart relies on it. Both converters call the same ProEssentials ConvPixelToGraph routine,
 * whose last flag chooses the direction.
 */
using System;
using System.Drawing;
using Gigasoft.ProEssentials;
using PowerView2.Elements.Drawing;
using PowerView2.Information;

namespace PowerView2.Addons
{
    public class GraphCalculator
    {
        /// <summary>
        /// Graph whose grid settings and conversion function every method reads; the constructor
        /// sets it once.
        /// </summary>
        private MyGraph Graph;

        public GraphCalculator(MyGraph TheGraph)
        {
            Graph = TheGraph;
        }

        /// <summary>
        /// Clamps each axis on its own to the current boundaries. For example, with X 0..10 and Y
        /// 0..5, the point (12, -3) becomes (10, 0).
        /// </summary>
        public PointD BoundChart(PointD Chart)
        {
            BoundariesInformation Boundaries = GetBoundaries();
            PointD Bounded = Chart;
            if (Bounded.X < Boundaries.X.Min)
            {
                Bounded.X = Boundaries.X.Min;
            }
            if (Bounded.X > Boundaries.X.Max)
            {
                Bounded.X = Boundaries.X.Max;
            }
            if (Bounded.Y < Boundaries.Y.Min)
            {
                Bounded.Y = Boundaries.Y.Min;
            }
            if (Bounded.Y > Boundaries.Y.Max)
            {
                Bounded.Y = Boundaries.Y.Max;
            }
            return Bounded;
        }

        public BoundariesInformation GetBoundaries()
        {
            BoundariesInformation Information = null;
            // Outside zoom mode the manual axis limits apply; while zoomed, the zoom window's
            // limits are the visible range.
            if (!Graph.PeGrid.Zoom.Mode)
            {
                Information = new BoundariesInformation(new PowerView2.Elements.Pair.MinMaxPair<Double>(Graph.PeGrid.Configure.ManualMinX, Graph.PeGrid.Configure.ManualMaxX),
                                                        new PowerView2.Elements.Pair.MinMaxPair<Double>(Graph.PeGrid.Configure.ManualMinY, Graph.PeGrid.Configure.ManualMaxY));
            }
            else
            {
                Information = new BoundariesInformation(new PowerView2.Elements.Pair.MinMaxPair<Double>(Graph.PeGrid.Zoom.MinX, Graph.PeGrid.Zoom.MaxX),
                                                        new PowerView2.Elements.Pair.MinMaxPair<Double>(Graph.PeGrid.Zoom.MinY, Graph.PeGrid.Zoom.MaxY));
            }
            return Information;
        }

        public PointD ConvertClientToChart(System.Drawing.Point Client)
        {
            Int32 Axis = 0;
            Int32 X = Client.X;
            Int32 Y = Client.Y;
            Double ChartX = 0.0;
            Double ChartY = 0.0;
            // With axis 0 and a false final flag, the call reads pixel X and Y and fills ChartX
            // and ChartY.
            Graph.PeFunction.ConvPixelToGraph(ref Axis, ref X, ref Y, ref ChartX, ref ChartY, false, false, false);
            return new PointD(ChartX, ChartY);
        }

        public System.Drawing.Point ConvertChartToClient(PointD Chart)
        {
            Int32 Axis = 0;
            Int32 X = 0;
            Int32 Y = 0;
            Double ChartX = Chart.X;
            Double ChartY = Chart.Y;
            // A true final flag reverses the call: it reads ChartX and ChartY and fills pixel X
            // and Y.
            Graph.PeFunction.ConvPixelToGraph(ref Axis, ref X, ref Y, ref ChartX, ref ChartY, false, false, true);
            return new System.Drawing.Point(X, Y);
        }
    }
}
