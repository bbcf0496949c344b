/*
 * Computes total harmonic distortion for one cycle of samples as the ratio of the non-fundamental
 * RMS to the fundamental RMS. The fundamental comes from MathHelper.CalcComponents at harmonic 1,
 * and the total RMS comes from Calculator.RMS over the same samples.
 */
using PowerView2.Extensions;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using System;

namespace PowerView2.Files.FileHelpers
{
    public static class THDHelper
    {

        /***********************************************************************/
        /******* PRIVATE CONSTANTS *************************************/
        /***********************************************************************/

        private const int Decimated = 256;


        /***********************************************************************/
        /******* PRIVATE METHODS ***************************************/
        /***********************************************************************/

        private static Complex GetCycleHarmonic(
            float[] TheCycleSamples,
            int TheHarmonicNumber)
        {
            return MathHelper.CalcComponents(
                TheHarmonicNumber,
                TheCycleSamples.Length,
                TheCycleSamples);
        }


        /***********************************************************************/
        /******* PUBLIC METHODS ***************************************/
        /***********************************************************************/

        public static float GetCycleTHD(
            float[] TheCycleSamples,
            int TheSamplesPerCycle)
        {
            if(TheCycleSamples.Length != TheSamplesPerCycle)
            {
                throw new ArgumentException(
                    "The provided array must contain exactly one cycle.");
            }
            Complex fund = GetCycleHarmonic(TheCycleSamples, 1);
            // The fundamental's magnitude is divided by MathHelper.ROOT2 before squaring, so it
            // can be subtracted from the squared totalRMS.
            double fundRMS = fund.Magnitude() / MathHelper.ROOT2;
            double totalRMS = Calculator.RMS(TheCycleSamples);
            double fundmentalRMSP2 = fundRMS * fundRMS;
            double remainingRMSP2 = Math.Max(0.0, totalRMS * totalRMS - fundRMS * fundRMS);
            // A zero fundamental yields zero; a remainder made slightly negative by rounding
            // is clamped to zero.
            if(fundmentalRMSP2 <= 0.0)
            {
                return 0f;
            }
            // For example, a total RMS of 1.0 and a fundamental RMS of 0.8 give sqrt((1.0 - 0.64)
            // / 0.64) = 0.75.
            float value = (float)Math.Sqrt(remainingRMSP2 / fundmentalRMSP2);
            return value;
        }

    }

}
