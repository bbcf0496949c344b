using System;
using System.Collections.Generic;
using PQProFramework.Mathematics;

namespace PQProFramework.Helpers
{
    /// <summary>
    /// Trigonometry in degrees, for phase angles.
    /// </summary>
    public static class MathHelper
    {
        private const double DegreesPerRadian = 180.0 / Math.PI;

        /// <summary>
        /// Peak to RMS ratio of a sine.
        /// </summary>
        public const float ROOT2 = 1.41421356f;

        /// <summary>
        /// Arctangent in degrees, -90 to 90.
        /// </summary>
        public static float Arctan(double TheValue)
        {
            return (float)(Math.Atan(TheValue) * DegreesPerRadian);
        }

        /// <summary>
        /// Turns the A/B component pair of a channel into its angle in degrees, less TheOffset.
        /// The sign of B selects the half-plane, so the result covers the full circle.
        /// </summary>
        public static float CalcAngle(short A, short B, float TheOffset)
        {
            float Angle = -Arctan(A / (double)B);

            if (B < 0)
                Angle -= 90;
            else
                Angle += 90;

            return Angle - TheOffset;
        }

        public static float Cos(float TheDegrees)
        {
            return (float)Math.Cos(TheDegrees / DegreesPerRadian);
        }

        public static float Sin(float TheDegrees)
        {
            return (float)Math.Sin(TheDegrees / DegreesPerRadian);
        }
    
        /// <summary>
        /// DFT bin k over the first n samples, scaled to the peak amplitude of that component
        /// (a sine of amplitude 1 in bin k gives magnitude 1).
        /// </summary>
        public static Complex CalcComponents(int k, int n, float[] TheSamples)
        {
            double Real = 0, Imaginary = 0;
            for (int j = 0; j < n; j++)
            {
                double Phase = 2 * Math.PI * k * j / n;
                Real += TheSamples[j] * Math.Cos(Phase);
                Imaginary -= TheSamples[j] * Math.Sin(Phase);
            }
            return new Complex(2 * Real / n, 2 * Imaginary / n);
        }

        /// <summary>
        /// CalcComponents for each channel's samples.
        /// </summary>
        public static List<Complex> CalcComponents(int k, int n, List<float[]> TheChannels)
        {
            return TheChannels.ConvertAll(Samples => CalcComponents(k, n, Samples));
        }
    }
}
