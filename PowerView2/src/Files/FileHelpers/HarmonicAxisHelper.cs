/*
 * Builds x axes for harmonic spectra and for views that overlay a spectrum on a waveform, plus an
 * integer ratio derived from two x values. Harmonic bins run from 0 to SamplesPerCycle / 2. With
 * interharmonics, each gap between bins is split into TheCycleAmount steps, and WantInHertz scales
 * the orders by the frequency. The mixed method stretches the spectrum across the waveform's
 * sample count and leaves NullDataValue where a position has no harmonic point or no waveform
 * sample.
 */
using PQProFramework.Helpers;
using System;

namespace PowerView2.Files.FileHelpers
{
    public static class HarmonicAxisHelper
    {

        /***********************************************************************/
        /******* PUBLIC CONSTANTS **************************************/
        /***********************************************************************/

        public const double NullDataValue = -999.0;


        /***********************************************************************/
        /******* PUBLIC METHODS ***************************************/
        /***********************************************************************/

        public static int GetRatio(
            int TheFrequency,
            QuantityUUID TheLCode,
            QuantityUUID TheRCode,
            double TheX1,
            double TheX2,
            int TheCycleAmount,
            bool WantInterharmonics,
            bool WantInHertz)
        {
            int factor1 = WantInHertz ? TheFrequency : 1;
            double dx = TheX2 - TheX1;
            int factor2 = WantInterharmonics ? TheCycleAmount : 1;
            int r;
            // A harmonic code on the left paired with a harmonic or no-quantity code on the right
            // gives 1. Otherwise the result is the rounded inverse of the x step in the chosen
            // units; for example dx 0.2 at 50 Hz with 10 cycles gives 1 / ((0.2 / 50) * 10) = 25.
            if (TheLCode.Qualifier == QUALIFIER.HARMONICS
                && (TheRCode.Qualifier == QUALIFIER.HARMONICS
                    || TheRCode.Quantity == QUANTITY.NONE))
            {
                r = 1;
            }
            else
            {
                r = (int)Math.Round(1 / ((dx / factor1) * factor2));
            }
            return r;
        }

        public static void CalculateForSoloScenario(
            int TheSamplesPerCycle,
            int TheFrequency,
            float[] TheHarmonicWholeYData,
            int TheHarmonicChannelAmount,
            int TheCycleAmount,
            bool WantInterharmonics,
            bool WantInHertz,
            out double[] TheXData)
        {
            int xFactor = WantInHertz ? TheFrequency : 1;
            // These are bins 0 to SamplesPerCycle / 2 inclusive, so 256 samples give 129.
            int harmonicLength = TheSamplesPerCycle / 2 + 1;
            // Interharmonics add TheCycleAmount - 1 points in each of the harmonicLength - 1 gaps,
            // so 10 cycles give 129 + 128 * 9 = 1281.
            int length = WantInterharmonics
                ? harmonicLength + (harmonicLength - 1) * (TheCycleAmount - 1)
                : harmonicLength;
            int cycleFactor = WantInterharmonics ? TheCycleAmount : 1;
            int cyclesPerRecord = 1;
            int xLength = length;
            // The per-channel length is the flat array size divided by the channel count using
            // integer division, and it must equal length exactly.
            if (TheHarmonicWholeYData.Length / TheHarmonicChannelAmount != length)
            {
                throw new ArgumentException(
                    "The provided harmonic data has the incorrect length.");
            }
            TheXData = new double[xLength];
            for (int H = 0; H < TheXData.Length; H++)
            {
                // The x value for point H is H / cycleFactor orders, times the frequency when Hz
                // are wanted; with 10 cycles at 50 Hz, H = 15 gives 1.5 * 50 = 75.
                TheXData[H] = (double)H
                        / (double)cycleFactor
                        / cyclesPerRecord
                        * xFactor;
            }
        }

        public static void CalculateForMixedScenario(
            int TheSamplesPerCycle,
            int TheFrequency,
            float[] TheHarmonicWholeYData,
            float[] TheWaveformWholeYData,
            int TheHarmonicChannelAmount,
            int TheWaveformChannelAmount,
            double TheStartCycle,
            int TheCycleAmount,
            bool WantInterharmonics,
            bool WantInHertz,
            out double[] TheXData,
            out float[] TheMixedHarmonicWholeYData,
            out float[] TheMixedWaveformWholeYData)
        {
            // The start cycle may be fractional, and the sample offset is truncated, so 256
            // samples per cycle with cycle 1.5 give 384.
            int waveformStartIndex
                = (int)((double)TheSamplesPerCycle * TheStartCycle);
            int waveformChannelLength
                = TheWaveformWholeYData.Length / TheWaveformChannelAmount;

            int xFactor = WantInHertz ? TheFrequency : 1;

            int waveformLength = TheSamplesPerCycle * TheCycleAmount;
            int harmonicLength = TheSamplesPerCycle / 2 + 1;
            int length = WantInterharmonics
                ? harmonicLength + (harmonicLength - 1) * (TheCycleAmount - 1)
                : harmonicLength;

            int cycleFactor = WantInterharmonics ? TheCycleAmount : 1;

            // This is the number of waveform samples per harmonic point. With 256 samples and 10
            // cycles it is 2560 / 1280 = 2 with interharmonics and 2560 / 128 = 20 without.
            int offsetFactor = waveformLength / (length - 1);

            // One slot past the waveform length lets the last point reach the top harmonic:
            // X[2560] = 2560 / 10 / 2 = 128 with interharmonics, and 2560 / 1 / 20 = 128 without.
            int xLength = waveformLength + 1;

            int mixedHarmonicWholeYDataLength = xLength * TheHarmonicChannelAmount;
            int mixedWaveformWholeYDataLength = xLength * TheWaveformChannelAmount;

            if (TheHarmonicWholeYData.Length / TheHarmonicChannelAmount != length)
            {
                throw new ArgumentException(
                    "The provided harmonic data has the incorrect length.");
            }
            if (waveformChannelLength + waveformStartIndex
                < waveformLength)
            {
                throw new ArgumentException(
                    "The provided waveform data has a length that is too short.");
            }

            // Create x axis data for the waveform
            TheXData = new double[xLength];
            for (int H = 0; H < TheXData.Length; H++)
            {
                TheXData[H] = (double)H
                        / (double)cycleFactor
                        / offsetFactor
                        * xFactor;
            }

            // Create harmonic waveform bundle, with null values between the harmonic points
            TheMixedHarmonicWholeYData = new float[mixedHarmonicWholeYDataLength];
            for (int C = 0; C < TheHarmonicChannelAmount; C++)
            {
                for (int I = 0; I < xLength; I++)
                {
                    TheMixedHarmonicWholeYData[xLength * C + I] = (float)NullDataValue;
                    // Only every offsetFactor-th slot takes a harmonic value, read from index I /
                    // offsetFactor, whose largest value is length - 1; the other slots keep
                    // NullDataValue.
                    if (I % offsetFactor == 0)
                    {
                        TheMixedHarmonicWholeYData[xLength * C + I] =
                            TheHarmonicWholeYData[length * C + I / offsetFactor];
                    }
                }
            }

            // Create waveform bundle, computed with input offset
            TheMixedWaveformWholeYData = new float[mixedWaveformWholeYDataLength];
            // Each channel gets xLength consecutive samples starting at waveformStartIndex in that
            // channel's block.
            for (int C = 0; C < TheWaveformChannelAmount; C++)
            {
                for (int I = 0; I < xLength; I++)
                {
                    TheMixedWaveformWholeYData[xLength * C + I] = (float)NullDataValue;
                    // This index check keeps the read, start offset included, within the channel.
                    if (waveformStartIndex + I < waveformChannelLength)
                    {
                        TheMixedWaveformWholeYData[xLength * C + I] =
                            TheWaveformWholeYData[waveformChannelLength * C + waveformStartIndex + I];
                    }
                }
            }
        }

    }

}
