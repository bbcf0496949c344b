/*
 * Converts angles by scaling with π/180; for example, 180 degrees gives π.
 */
using System;

namespace PQProFramework.Extensions
{
    public static class MathExtension
    {
        public static double DEGToRAD(double TheDEG)
        {
            return TheDEG / 180.0 * Math.PI;
        }

        public static double RADToDEG(double TheRAD)
        {
            return TheRAD / Math.PI * 180;
        }
    }
}
