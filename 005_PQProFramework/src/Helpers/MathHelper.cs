using System;

namespace PQProFramework.Helpers
{
    /// <summary>
    /// Trigonometry in degrees, for phase angles.
    /// </summary>
    public static class MathHelper
    {
        private const double DegreesPerRadian = 180.0 / Math.PI;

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
    }
}
