/*
 * Computes phasor quantities from sampled waveforms: a one-bin DFT for a chosen harmonic, and the
 * magnitudes of the zero, positive and negative sequence components of three phase phasors. Both
 * DFT overloads fetch their cosine and sine arrays, keyed by harmonic and sample count, from one
 * static store.
 */
using PQProFramework.Mathematics;
using System;
using System.Collections.Generic;

namespace PowerView2.Files.IEC.Helpers
{
    public static class IECTransformHelper
    {
        /// <summary>
        /// One store shared by every call of both DFT overloads.
        /// </summary>
        static IECCalculatorStorage Storage = new IECCalculatorStorage();

        public static double[] Fortesque_Transform(List<float[]>cmp)
        {            
            // Index 0 holds the zero sequence magnitude, 1 the positive and 2 the negative; cmp
            // must hold three [re, im] pairs.
            double[] ret = new double[3];
            double re = cmp[0][0] + cmp[1][0] + cmp[2][0];
            double im = cmp[0][1] + cmp[1][1] + cmp[2][1];
            double val = System.Math.Sqrt(re * re + im * im);
            ret[0] = 0.333333 * val;
            // The real and imaginary parts of Va + a·Vb + a²·Vc, with a = −0.5 + j0.866; the next
            // pair swaps a and a² to give the negative sequence.
            re = cmp[0][0] - 0.5 * (cmp[1][0] + cmp[2][0]) - 0.866 * (cmp[1][1] - cmp[2][1]);
            im = cmp[0][1] - 0.5 * (cmp[1][1] + cmp[2][1]) + 0.866 * (cmp[1][0] - cmp[2][0]);
            ret[1] = 0.333333 * System.Math.Sqrt(re * re + im * im);
            re = cmp[0][0] - 0.5 * (cmp[1][0] + cmp[2][0]) + 0.866 * (cmp[1][1] - cmp[2][1]);
            im = cmp[0][1] - 0.5 * (cmp[1][1] + cmp[2][1]) - 0.866 * (cmp[1][0] - cmp[2][0]);
            ret[2] = 0.333333 * System.Math.Sqrt(re * re + im * im);       
         
            return ret;
        }
        public static Complex DFT(float[] Samples, int Harmonic)
        {
            int h = Harmonic;
            // The array length serves as both the table size and the loop bound.
            int SamplingFrequency = Samples.Length;
            int Number_of_Samples = SamplingFrequency;

            int n2 = Number_of_Samples / 2;
            double re = 0;
            double im = 0;

            IECCalculatorStorage.CosSinEntry entry = Storage.GetCosSinEntry(h,SamplingFrequency);
            for (int i = 0; i < SamplingFrequency; i++)
            {
                re += (double)Samples[i] * entry.Cos[i];
                im += (double)Samples[i] * entry.Sin[i];
            }

            // Divides by half the sample count, e.g. 128 for 256 samples; with fewer than two
            // samples n2 is zero and the double division gives infinity or NaN.
            re /= n2;
            im /= n2;

            // The sums are kept in double and only narrowed to float here.
            return new Complex((float)re, (float)im);
        }
        public static Complex DFT(double[] Samples, int Harmonic)
        {
            int h = Harmonic;
            int SamplingFrequency = Samples.Length;
            int Number_of_Samples = SamplingFrequency;

            int n2 = Number_of_Samples / 2;
            double re = 0;
            double im = 0;

            IECCalculatorStorage.CosSinEntry entry = Storage.GetCosSinEntry(h, SamplingFrequency);
            for (int i = 0; i < SamplingFrequency; i++)
            {
                re += (double)Samples[i] * entry.Cos[i];
                im += (double)Samples[i] * entry.Sin[i];
            }

            re /= n2;
            im /= n2;

            return new Complex((float)re, (float)im);
        }
    }
}
