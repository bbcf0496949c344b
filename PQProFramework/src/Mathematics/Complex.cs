/*
 * An immutable complex-number value type, with A as the real part and B as the imaginary part. It
 * provides magnitude, the angle in radians and the usual arithmetic operators. A double converts
 * to it implicitly with a zero imaginary part. A Vector converts to it only explicitly, while
 * Vector accepts a Complex implicitly.
 */
using System;

namespace PQProFramework.Mathematics
{
    public struct Complex
    {
        private readonly double _A;
        private readonly double _B;

        public double A
        {
            get { return _A; }
        }

        public double B
        {
            get { return _B; }
        }

        public Complex(double TheA, double TheB)
        {
            _A = TheA;
            _B = TheB;
        }

        public double Magnitude()
        {
            return Math.Sqrt(A * A + B * B);
        }

        public double Angle()
        {
            // Atan2 keeps the quadrant, so the result lies in (-π, π]: for example (-1, 0) yields
            // π.
            return Math.Atan2(B, A);
        }

        public static Complex operator +(Complex E)
        {
            return new Complex(
                E.A,
                E.B
                );
        }

        public static Complex operator -(Complex E)
        {
            return new Complex(
                -E.A,
                -E.B
                );
        }

        public static Complex operator +(Complex L, Complex R)
        {
            return new Complex(
                L.A + R.A,
                L.B + R.B
                );
        }

        public static Complex operator -(Complex L, Complex R)
        {
            return new Complex(
                L.A - R.A,
                L.B - R.B
                );
        }

        /// <summary>
        /// Worked example: (1+2i)(3+4i) = (3-8) + (6+4)i = -5+10i.
        /// </summary>
        public static Complex operator *(Complex L, Complex R)
        {
            return new Complex(
                L.A * R.A - L.B * R.B,
                L.B * R.A + L.A * R.B
                );
        }

        /// <summary>
        /// The numerator is multiplied by the conjugate of R and divided by |R|²: (1+2i)/(1+i) =
        /// ((1+2) + (2-1)i)/2 = 1.5+0.5i. A zero R gives infinities or NaN, because double division
        /// does not throw.
        /// </summary>
        public static Complex operator /(Complex L, Complex R)
        {
            return new Complex(
                (L.A * R.A + L.B * R.B) / (R.A * R.A + R.B * R.B),
                (L.B * R.A - L.A * R.B) / (R.A * R.A + R.B * R.B)
                );
        }

        public static implicit operator Complex(double E)
        {
            return new Complex(E, 0);
        }

        public static explicit operator Complex(Vector E)
        {
            return new Complex(E.X, E.Y);
        }
    }
}
