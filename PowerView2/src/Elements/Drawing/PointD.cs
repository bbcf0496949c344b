/*
 * A mutable pair of doubles with value equality: == compares X and Y exactly, Equals accepts only
 * a boxed PointD, and GetHashCode combines both coordinates.
 */
using System;

namespace PowerView2.Elements.Drawing
{
    /// <summary>
    /// A point in chart units (double precision), the counterpart of System.Drawing.Point for pixels.
    /// </summary>
    [Serializable]
    public struct PointD
    {
        /// <summary>
        /// Equal to new PointD(0, 0), since a default struct has both fields zero.
        /// </summary>
        public static readonly PointD Empty = new PointD();

        public Double X;
        public Double Y;

        public PointD(Double TheX, Double TheY)
        {
            X = TheX;
            Y = TheY;
        }

        public static bool operator ==(PointD L, PointD R)
        {
            return L.X == R.X && L.Y == R.Y;
        }

        public static bool operator !=(PointD L, PointD R)
        {
            return !(L == R);
        }

        public override bool Equals(object TheObject)
        {
            return TheObject is PointD && this == (PointD)TheObject;
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so (1, 2) and (2, 1) hash alike though they are not equal.
            return X.GetHashCode() ^ Y.GetHashCode();
        }
    }
}
