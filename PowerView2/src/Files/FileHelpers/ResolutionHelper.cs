/*
 * Lists the harmonic resolutions offered for a given supply frequency and recording mode, and
 * builds the harmonic order values for a chosen cycle count. GetResolutions is a fixed table keyed
 * on 50, 60 or 400 Hz. Continuous recording gets the full list for that frequency, while
 * non-continuous recording depends on CyclesPerRecord. Any other frequency or cycle count yields
 * an empty array, and each list is built in ascending cycle order.
 */
using PowerView2.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.FileHelpers
{
    public static class ResolutionHelper
    {

        /***********************************************************************/
        /******* PUBLIC METHODS **************************************/
        /***********************************************************************/

        public static HarmonicResolution[] GetResolutions(
            int Frequency,
            int CyclesPerRecord,
            bool Continuous)
        {
            List<HarmonicResolution> TheHarmonicResolutions
                = new List<HarmonicResolution>();
            if (Frequency == 50)
            {
                // In non-continuous mode at 50 Hz, only 1 and 10 cycles per record are recognized;
                // 10 cycles offer 1, 2, 5 and 10.
                if (!Continuous)
                {
                    if (CyclesPerRecord == 1)
                    {
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                    }
                    else if (CyclesPerRecord == 10)
                    {
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._5Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._10Cycles);
                    }
                }
                else
                {
                        // Continuous recording ignores CyclesPerRecord and offers every 50 Hz
                        // resolution, up to 50 cycles.
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._5Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._10Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._20Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._50Cycles);
                }
            }
            else if (Frequency == 60)
            {
                // At 60 Hz the recognized record sizes are 1 and 12 cycles, and 12 cycles offer 1,
                // 2, 6 and 12.
                if (!Continuous)
                {
                    if (CyclesPerRecord == 1)
                    {
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                    }
                    else if (CyclesPerRecord == 12)
                    {
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._6Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._12Cycles);
                    }
                }
                else
                {
                        // Continuous 60 Hz recording adds 24 and 60 cycles to the 12-cycle list.
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._6Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._12Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._24Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._60Cycles);
                }
            }
            else if (Frequency == 400)
            {
                if (!Continuous)
                {
                    // At 400 Hz the recognized record sizes are 4 and 48 cycles, and 48 cycles
                    // offer seven resolutions up to 48.
                    if (CyclesPerRecord == 4)
                    {
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._4Cycles);
                    }
                    else if (CyclesPerRecord == 48)
                    {
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._4Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._6Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._12Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._24Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._48Cycles);
                    }
                }
                else
                {
                        // Continuous 400 Hz recording gives the same seven resolutions as a
                        // 48-cycle record.
                        TheHarmonicResolutions.Add(HarmonicResolution._1Cycle);
                        TheHarmonicResolutions.Add(HarmonicResolution._2Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._4Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._6Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._12Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._24Cycles);
                        TheHarmonicResolutions.Add(HarmonicResolution._48Cycles);
                }
            }
            return TheHarmonicResolutions.ToArray();
        }

        public static double[] GetEntries(int Cycles, int SamplesPerCycle)
        {
            double[] entries = null;
            // A zero or negative SamplesPerCycle returns null rather than an empty array.
            if(SamplesPerCycle > 0)
            {
                // The values run from 1 / Cycles up to SamplesPerCycle / 2 in steps of 1 / Cycles,
                // with SamplesPerCycle / 2 truncated first. For example 256 samples and 2 cycles
                // give 0.5, 1.0, ..., 128, and a Cycles of 0 gives an empty array.
                entries = Enumerable.Range(1, SamplesPerCycle / 2 * Cycles)
                    .Select(Value => (double)Value / (double)Cycles).ToArray();
            }

            return entries;
        }

    }

}
