using System;

namespace PowerView2.Elements.Drawing
{
    /// <summary>
    /// A point in chart units (double precision), the counterpart of System.Drawing.Point for pixels.
    /// </summary>
    [Serializable]
    public struct PointD
    {
        public static readonly PointD Empty = new PointD();

        public Double X;
        public Double Y;

        public PointD(Double TheX, Double TheY)
        {
            X = TheX;
            Y = TheY;
        }
    }
}
