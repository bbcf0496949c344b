using System;
using System.Collections.Generic;
using PQProFramework.Mathematics;

namespace PQProFramework.Helpers
{
    /// <summary>
    /// Trigonometry in degrees, for phase angles.
    /// </summary>
    public static class MathHelper
    {
        private const double DegreesPerRadian = 180.0 / Math.PI;

        /// <summary>
        /// What CalcHarmonics returns for each harmonic: its magnitude (the RMS value, for samples
        /// read without the root-2 factor), or that as a percent of the channel's RMS or of the
        /// channel's fundamental.
        /// </summary>
        public enum HarmonicsValue
        {
            RMS,
            PERCENT_V1,
            PERCENT_FUNDAMENTAL
        }

        /// <summary>
        /// Harmonic orders weighed by the telephone influence factor: the odd harmonics 1 to 99.
        /// </summary>
        public static readonly int[] HARMONICS = new int[50];

        /// <summary>
        /// TIF weight of each of HARMONICS, squared, so that it multiplies a squared current.
        /// Orders above 85 weigh 0.
        /// </summary>
        public static readonly float[] WEIGHTS =
        {
            0.50f, 30.00f, 225.00f, 650.00f, 1320.00f, 2260.00f, 3360.00f, 4350.00f, 5100.00f, 5630.00f,
            6050.00f, 6370.00f, 6680.00f, 6970.00f, 7320.00f, 7820.00f, 8330.00f, 8830.00f, 9330.00f, 9840.00f,
            10340.00f, 10600.00f, 10405.00f, 10210.00f, 9820.00f, 9205.00f, 8740.00f, 8090.00f, 7410.00f, 6730.00f,
            6130.00f, 5265.00f, 4400.00f, 3700.00f, 3225.00f, 2750.00f, 2190.00f, 1924.00f, 1658.00f, 1392.00f,
            1126.00f, 860.00f, 800.00f, 0, 0, 0, 0, 0, 0, 0
        };

        static MathHelper()
        {
            for (int i = 0; i < HARMONICS.Length; i++)
            {
                HARMONICS[i] = 2 * i + 1;
                WEIGHTS[i] *= WEIGHTS[i];
            }
        }

        /// <summary>
        /// Peak to RMS ratio of a sine.
        /// </summary>
        public const float ROOT2 = 1.41421356f;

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
            return CalcAngle(new Complex(A, B), TheOffset);
        }

        /// <summary>
        /// The same for a complex value, taking its real part as A and its imaginary part as B.
        /// </summary>
        public static float CalcAngle(Complex TheValue, float TheOffset)
        {
            float Angle = -Arctan(TheValue.A / TheValue.B);

            if (TheValue.B < 0)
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
    
        /// <summary>
        /// DFT bin k over the first n samples, scaled to the peak amplitude of that component
        /// (a sine of amplitude 1 in bin k gives magnitude 1).
        /// </summary>
        public static Complex CalcComponents(int k, int n, float[] TheSamples)
        {
            double Real = 0, Imaginary = 0;
            for (int j = 0; j < n; j++)
            {
                double Phase = 2 * Math.PI * k * j / n;
                Real += TheSamples[j] * Math.Cos(Phase);
                Imaginary -= TheSamples[j] * Math.Sin(Phase);
            }
            return new Complex(2 * Real / n, 2 * Imaginary / n);
        }

        /// <summary>
        /// CalcComponents for each channel's samples.
        /// </summary>
        public static List<Complex> CalcComponents(int k, int n, List<float[]> TheChannels)
        {
            return TheChannels.ConvertAll(Samples => CalcComponents(k, n, Samples));
        }

        /// <summary>
        /// The harmonic spectrum of numWave cycles of each channel, numSamples samples a cycle.
        /// DFT bins minHarm + 1 to maxHarm are taken (bin numWave is the fundamental); without
        /// interharmonics only the bins of whole harmonics. The result holds the channels one after
        /// the other, each with the same number of values. harmAngles gets each value's angle and
        /// fundAngles each channel's fundamental angle, in degrees relative to the fundamental of
        /// channel1Voltage (a harmonic's angle to that fundamental times its order, within -180 to
        /// 180); divisor gets each channel's fundamental. Progress is told of each channel and stops
        /// the work when it returns false.
        /// </summary>
        public static float[] CalcHarmonics(int minHarm, int maxHarm, int numWave, int numSamples, List<float[]> waveData, float[] channel1Voltage, float[] RMSs, HarmonicsValue mode, bool wantInterharmonics, ref float[] harmAngles, ref float[] fundAngles, ref float[] divisor, Func<int, int, bool> Progress = null)
        {
            int n = numWave * numSamples;
            var bins = new List<int>();
            for (int k = minHarm + 1; k <= maxHarm; k++)
            {
                if (wantInterharmonics || k % numWave == 0)
                    bins.Add(k);
            }

            int channels = waveData.Count;
            float[] results = new float[bins.Count * channels];
            harmAngles = new float[results.Length];
            fundAngles = new float[channels];
            divisor = new float[channels];
            double reference = SineAngle(CalcComponents(numWave, n, channel1Voltage));

            for (int c = 0; c < channels; c++)
            {
                if (Progress != null && !Progress(c, channels))
                    break;

                Complex fundamental = CalcComponents(numWave, n, waveData[c]);
                divisor[c] = (float)fundamental.Magnitude();
                fundAngles[c] = WrapAngle(SineAngle(fundamental) - reference);

                for (int b = 0; b < bins.Count; b++)
                {
                    int index = c * bins.Count + b;
                    Complex component = CalcComponents(bins[b], n, waveData[c]);
                    float value = (float)component.Magnitude();

                    if (mode == HarmonicsValue.PERCENT_V1)
                        value = value / RMSs[c] * 100f;
                    else if (mode == HarmonicsValue.PERCENT_FUNDAMENTAL)
                        value = value / divisor[c] * 100f;

                    results[index] = value;
                    harmAngles[index] = WrapAngle(SineAngle(component) - reference * bins[b] / numWave);
                }
            }

            return results;
        }

        /// <summary>
        /// Phase in degrees of a CalcComponents result, measured against a sine.
        /// </summary>
        private static double SineAngle(Complex TheComponent)
        {
            return Math.Atan2(TheComponent.A, -TheComponent.B) * DegreesPerRadian;
        }

        private static float WrapAngle(double TheDegrees)
        {
            TheDegrees %= 360;
            if (TheDegrees <= -180)
                TheDegrees += 360;
            else if (TheDegrees > 180)
                TheDegrees -= 360;
            return (float)TheDegrees;
        }
    }
}
