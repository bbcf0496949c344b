/*
 * Converts sampled power series into running energy totals. Each valid sample contributes power
 * times the sample interval in hours, and the output holds the cumulative sum at each sample.
 * Positive and negative contributions are also totalled separately into the Import and Export
 * figures of the EnergyDetails returned through the out parameter. GetEnergyData handles several
 * channel-major channels at once, while GetCH4EnergyData applies the same steps to a single
 * series. Samples equal to -999 pass through as -999 and leave every total unchanged.
 */
using PQProFramework.Helpers;
using System;
using System.Linq;

namespace PowerView2.Files.FileHelpers
{
    public static class InstantaneousEnergyHelper
    {

        /***********************************************************************/
        /******* PUBLIC METHODS **************************************/
        /***********************************************************************/

        public static float[] GetEnergyData(
            FileBase TheFile,
            int TheSamplesPerChannel,
            TimeSpan TheSampleInterval,
            float[] ThePowerYData,
            out EnergyDetails TheEnergyDetails)
        {
            var precision = TheFile.HeadersInfoBase.precision;
            int VoltageChannelAmount = TheFile.GetNumVChan();
            int CurrentChannelAmount = TheFile.GetNumIChan();
            // The channels processed are the smaller of the voltage and current channel counts,
            // capped at 3, plus one. For example 4 voltage and 3 current channels give 4, so
            // ThePowerYData must hold TheSamplesPerChannel * 4 values.
            int ChannelAmount = Math.Min(
                        Math.Min(
                            VoltageChannelAmount,
                            CurrentChannelAmount),
                    3) + 1;
            int Index;
            float Power;
            float[] EntrySums = new float[ChannelAmount];
            float Energy, EntrySum;
            EnergyDetails.Channel EnergyChannel;
            float[] EnergyData
                = new float[TheSamplesPerChannel * ChannelAmount];

            TheEnergyDetails = new EnergyDetails(ChannelAmount);
            for (int E = 0; E < TheSamplesPerChannel; E++)
            {
                for (int C = 0; C < ChannelAmount; C++)
                {
                    Index = TheSamplesPerChannel * C + E;
                    Power = ThePowerYData[Index];
                    EntrySum = -999.0f;
                    if (Power != -999.0f)
                    {
                        // With a one-second interval, TotalHours is 1/3600, so a power of 1200
                        // adds 1200 / 3600, about 0.333.
                        Energy = (float)(Power * TheSampleInterval.TotalHours);
                        EnergyChannel = TheEnergyDetails.Channels[C];
                        if (Energy > 0)
                        {
                            EnergyChannel.Import += Energy;
                        }
                        else if (Energy < 0)
                        {
                            EnergyChannel.Export += Energy;
                        }
                        // EntrySums carries each channel's running total across samples. Gaps skip
                        // this step, so the next valid sample continues from the last total.
                        EntrySum = EntrySums[C] + Energy;
                        EntrySums[C] = EntrySum;
                    }
                    EnergyData[Index] = EntrySum;
                }
            }
            return EnergyData;
        }

        public static float[] GetCH4EnergyData(
            FileBase TheFile,
            int TheSamplesPerChannel,
            TimeSpan TheSampleInterval,
            float[] TheCH4PowerYData,
            out EnergyDetails TheEnergyDetails)
        {
            var precision = TheFile.HeadersInfoBase.precision;
            int Index;
            float Energy, RunningSum = 0;
            float Power, EntrySum;
            EnergyDetails.Channel EnergyChannel;
            float[] EnergyData = new float[TheSamplesPerChannel];

            TheEnergyDetails = new EnergyDetails(1);
            for (int E = 0; E < TheSamplesPerChannel; E++)
            {
                Index = E;
                Power = TheCH4PowerYData[Index];
                EntrySum = -999.0f;
                if (Power != -999.0f)
                {
                    Energy = (float)(Power * TheSampleInterval.TotalHours);
                    EnergyChannel = TheEnergyDetails.Channels[0];
                    if (Energy > 0)
                    {
                        EnergyChannel.Import += Energy;
                    }
                    else if (Energy < 0)
                    {
                        EnergyChannel.Export += Energy;
                    }
                    // RunningSum plays the role of EntrySums for the single series, so a -999 gap
                    // keeps the previous total for the next valid sample.
                    EntrySum = RunningSum + Energy;
                    RunningSum = EntrySum;
                }
                EnergyData[Index] = EntrySum;

            }
            return EnergyData;
        }
    }

}
