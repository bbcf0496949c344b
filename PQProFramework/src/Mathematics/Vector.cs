/*
 * An immutable 2-D vector of doubles. It can only be built through FromCartesian or FromPolar,
 * because the constructor is private. It provides length, direction in radians, negation, and
 * component-wise addition and subtraction. It converts implicitly from Complex, taking A as X and
 * B as Y.
 */
using System;

namespace PQProFramework.Mathematics
{
    public struct Vector
    {
        private readonly double _X;
        private readonly double _Y;

        public double X
        {
            get { return _X; }
        }

        public double Y
        {
            get { return _Y; }
        }

        /// <summary>
        /// Private, so every vector outside this struct comes from one of the two factory methods
        /// or from a Complex conversion.
        /// </summary>
        private Vector(double TheX, double TheY)
        {
            _X = TheX;
            _Y = TheY;
        }

        public double Magnitude()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        public double Angle()
        {
            return Math.Atan2(Y, X);
        }

        public static Vector operator +(Vector E)
        {
            return new Vector(
                E.X,
                E.Y
                );
        }

        public static Vector operator -(Vector E)
        {
            return new Vector(
                -E.X,
                -E.Y
                );
        }

        public static Vector operator +(Vector L, Vector R)
        {
            return new Vector(
                L.X + R.X,
                L.Y + R.Y
                );
        }

        public static Vector operator -(Vector L, Vector R)
        {
            return new Vector(
                L.X - R.X,
                L.Y - R.Y
                );
        }

        /// <summary>
        /// Together with the explicit cast declared in Complex, this lets the two types round-trip:
        /// (Complex)v gives back the same X and Y.
        /// </summary>
        public static implicit operator Vector(Complex E)
        {
            return new Vector(E.A, E.B);
        }

        public static Vector FromCartesian(double TheX, double TheY)
        {
            return new Vector(TheX, TheY);
        }

        /// <summary>
        /// The angle is in radians, as Math.Cos and Math.Sin expect. FromPolar(2, π/2) gives
        /// roughly (0, 2), with X a tiny rounding residue rather than exactly zero.
        /// </summary>
        public static Vector FromPolar(double TheMagnitude, double TheAngle)
        {
            return new Vector(TheMagnitude * Math.Cos(TheAngle), TheMagnitude * Math.Sin(TheAngle));
        }
    }
}
