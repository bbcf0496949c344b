/*
 * Computes instantaneous power from voltage and current arrays laid out channel after channel,
 * each channel TheSamplesPerChannel long. GetPowerData multiplies matching phase samples, scales
 * them by a factor taken from the file's unit precision, and writes a summed channel after the
 * phases. GetCH4PowerData does the same for the fourth channel alone, using the channel-four
 * units. A value of -999 marks a missing sample, and any product or sum with a missing input keeps
 * that marker.
 */
using PQProFramework.Helpers;
using System;
using System.Linq;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// Multiplies voltage by current per sample and appends one summed channel after the phases.
    /// </summary>
    public static class InstantaneousPowerHelper
    {

        /***********************************************************************/
        /******* PUBLIC METHODS **************************************/
        /***********************************************************************/

        public static float[] GetPowerData(
            FileBase TheFile,
            int TheSamplesPerChannel,
            float[] TheVYData,
            float[] TheIYData)
        {
            var precision = TheFile.HeadersInfoBase.precision;
            int VoltageChannelAmount = TheFile.GetNumVChan();
            int CurrentChannelAmount = TheFile.GetNumIChan();
            // Only phases present in both voltage and current count, up to three; example: 4
            // voltage and 3 current channels give 3 phases, so the output holds 4 channels.
            int ChannelAmount = Math.Min(
                                    Math.Min(
                                        VoltageChannelAmount,
                                        CurrentChannelAmount),
                                3);
            int ChannelAmount2 = ChannelAmount + 1;
            int Index, AggIndex;
            // The base scale gives kW from V times A; each unit that reads differently from the
            // base shifts it by 1000.
            float PowerScalar = 1.0f / 1000.0f;
            float[] PowerData
                = new float[TheSamplesPerChannel * (ChannelAmount2)];
            // Example: voltage in a unit other than V lifts the scalar from 0.001 to 1; if the kW
            // unit also differs, it drops back to 0.001.
            if (precision.GetUnit("V") != "V")
            {
                PowerScalar *= 1000.0f;
            }
            if (precision.GetUnit("A") != "A")
            {
                PowerScalar *= 1000.0f;
            }
            if (precision.GetUnit("kW") != "kW")
            {
                PowerScalar /= 1000.0f;
            }
            for (int I = 0; I < PowerData.Length; I++)
            {
                // Indexes below AggIndex are phase samples; the rest form the summed channel.
                AggIndex = TheSamplesPerChannel * ChannelAmount;
                if (I < AggIndex)
                {
                    PowerData[I] = (float)-999.0;
                    // Inputs are indexed with the output index, so both arrays must hold at least
                    // ChannelAmount full channels.
                    if (TheVYData[I] != -999.0f && TheIYData[I] != -999.0f)
                    {
                        PowerData[I]
                            = TheVYData[I]
                            * TheIYData[I]
                            * PowerScalar;
                    }
                }
                else
                {
                    // Index is the sample position within a channel; example: 100 samples and 3
                    // phases make I = 305 give Index 5, summing elements 5, 105 and 205.
                    Index = I - AggIndex;
                    PowerData[I] = (float)-999.0;
                    // The sum is a gap marker when any phase has a gap marker at this sample.
                    if (PowerData[Index] != -999.0f)
                    {
                        PowerData[I] = 0.0f;
                        // The phase products are already written, because their indexes come
                        // before the sum in this loop; the break leaves the marker in place.
                        for (int C = 0; C < ChannelAmount; C++)
                        {
                            if (PowerData[Index + TheSamplesPerChannel * C] == -999.0f)
                            {
                                PowerData[I] = -999.0f;
                                break;
                            }
                            PowerData[I] += PowerData[Index + TheSamplesPerChannel * C];
                        }
                    }
                }
            }
            return PowerData;
        }

        public static float[] GetCH4PowerData(
            FileBase TheFile,
            int TheSamplesPerChannel,
            float[] TheVYData,
            float[] TheIYData)
        {
            var precision = TheFile.HeadersInfoBase.precision;
            int ADDIndex, AggIndex;
            float PowerScalar = 1.0f / 1000.0f;
            float[] PowerData
                = new float[TheSamplesPerChannel];
            // Channel four has its own units through GetUnit4, with the same scaling rule as the
            // phases.
            if (precision.GetUnit4("V") != "V")
            {
                PowerScalar *= 1000.0f;
            }
            if (precision.GetUnit4("A") != "A")
            {
                PowerScalar *= 1000.0f;
            }
            if (precision.GetUnit4("kW") != "kW")
            {
                PowerScalar /= 1000.0f;
            }
            for (int I = 0; I < PowerData.Length; I++)
            {
                // Channel four starts after three full channels, whatever the phase count.
                ADDIndex = TheSamplesPerChannel * 3;
                AggIndex = I + ADDIndex;
                PowerData[I] = -999.0f;
                // Inputs need at least four full channels, or reading at AggIndex throws an
                // out-of-range exception.
                if (TheVYData[AggIndex] != -999.0f && TheIYData[AggIndex] != -999.0f)
                {
                    PowerData[I]
                        = TheVYData[AggIndex]
                        * TheIYData[AggIndex]
                        * PowerScalar;
                }
            }
            return PowerData;
        }
    }

}
