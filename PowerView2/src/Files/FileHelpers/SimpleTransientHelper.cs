/*
 * Measures sample-to-sample jumps as squared first differences and reports the largest one found
 * across a set of records.
 */
using PowerView2.RMSRecords;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Files.FileHelpers
{
    public static class SimpleTransientHelper
    {

        /***********************************************************************/
        /******* PUBLIC METHODS **************************************/
        /***********************************************************************/

        public static double[] GetTransient(
            float[] TheYData,
            int TheSamplesPerChannel)
        {
            double d;
            double[] r = new double[TheYData.Length];

            for (int I = 0; I < r.Length; I++)
            {
                // The first sample of each channel has no predecessor and gets 0; for [1, 3, 2] in
                // one channel the result is [0, 4, 1].
                if(I % TheSamplesPerChannel == 0)
                {
                    r[I] = 0.0;
                }
                else
                {
                    d = TheYData[I] - TheYData[I - 1];
                    r[I] = d * d;
                }
            }
            return r;
        }

        public static double GetTransientSummary(
            RMSRecordPQPro[] TheRecords,
            Func<RMSRecordPQPro, float[]> GetWaveform)
        {
            List<float> Waveform = new List<float>();
            foreach(RMSRecordPQPro record in TheRecords)
            {
                Waveform.AddRange(GetWaveform(record));
            }

            // The concatenated waveforms are treated as one channel, so only the very first sample
            // is reset. With no records the sequence is empty, and Max throws
            // InvalidOperationException.
            return GetTransient(Waveform.ToArray(), Waveform.Count).Max();
        }

    }

}
