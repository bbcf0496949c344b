/*
 * Removes the fundamental from a waveform cycle by cycle, leaving the residual that carries the
 * transient content. GetTransient splits the samples into whole cycles and hands each one to
 * GetCycleTransient. That method estimates the fundamental's magnitude and angle from a decimated
 * copy of the cycle and subtracts the matching cosine from every full-rate sample.
 */
using PowerView2.Extensions;
using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using System;

namespace PowerView2.Files.FileHelpers
{
    public static class TransientHelper
    {

        /***********************************************************************/
        /******* PRIVATE CONSTANTS *************************************/
        /***********************************************************************/

        private const int Decimated = 32;


        /***********************************************************************/
        /******* PRIVATE METHODS ***************************************/
        /***********************************************************************/

        private static Complex GetCycleFundamental(
            float[] TheCycleSamples)
        {
            return MathHelper.CalcComponents(1,
                TheCycleSamples.Length,
                TheCycleSamples);
        }

        private static float[] GetCycleTransient(
            float[] TheCycleSamples,
            int TheSamplesPerCycle)
        {
            float time = 1.0f / TheSamplesPerCycle;
            Complex fund = GetCycleFundamental(
                TheCycleSamples.Decimate(TheSamplesPerCycle / Decimated, 0));
            float magnitude = (float)fund.Magnitude();
            float angle = (float)fund.Angle();
            float fundComponent;
            float[] fundWave = new float[TheCycleSamples.Length];
            for (int I = 0; I < fundWave.Length; I++)
            {
                fundComponent = (float)(magnitude 
                    * Math.Cos(
                        2
                        * Math.PI
                        * time
                        * I + angle));
                fundWave[I] = TheCycleSamples[I] - fundComponent;
            }
            return fundWave;
        }


        /***********************************************************************/
        /******* PUBLIC METHODS ***************************************/
        /***********************************************************************/

        public static float[] GetTransient(
            float[] TheSamples,
            int TheSamplesPerCycle)
        {
            if((TheSamples.Length % TheSamplesPerCycle) != 0)
            {
                throw new ArgumentException(
                    "The provided array must contain a whole number of cycles.");
            }
            int numberOfCycles = TheSamples.Length / TheSamplesPerCycle;
            // One scratch buffer is reused for every cycle, and each cycle's residual is copied
            // into the matching slice of the output.
            float[] cycle = new float[TheSamplesPerCycle];
            float[] transient = new float[TheSamples.Length];
            for(int I = 0; I < numberOfCycles; I++)
            {
                Array.Copy(TheSamples,
                    TheSamplesPerCycle * I,
                    cycle,
                    0,
                    TheSamplesPerCycle);
                Array.Copy(GetCycleTransient(cycle, TheSamplesPerCycle),
                    0,
                    transient,
                    TheSamplesPerCycle * I,
                    TheSamplesPerCycle);
            }
            return transient;
        }

    }

}
