/*
 * Checks MathHelper.CalcHarmonics on a known two-cycle wave: first at the whole-harmonic bins as
 * RMS values with their angles, then at every bin as percentages of the fundamental.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PQProFramework.Helpers;
using Xunit;

namespace Tests.PQPro
{
    public class MathHelperTests
    {
        /// <summary>
        /// Two cycles of 64 samples: a sine of peak 100 and a third harmonic of peak 10, 30 degrees ahead.
        /// </summary>
        private static float[] Wave()
        {
            return Enumerable.Range(0, 128).Select(n => (float)(100 * Math.Sin(2 * Math.PI * n / 64) + 10 * Math.Sin(3 * 2 * Math.PI * n / 64 + Math.PI / 6))).ToArray();
        }

        [Fact]
        public void HarmonicsOfTwoCyclesAreTakenAtTheWholeHarmonicBinsOrAtEveryBin()
        {
            var Waves = new List<float[]> { Wave() };
            float[] Angles = null, FundAngles = null, Divisor = null;

            // Harmonics 1 to 5 over 2 cycles are the bins 2, 4, ..., 10.
            float[] Values = MathHelper.CalcHarmonics(0, 10, 2, 64, Waves, Waves[0], new[] { 50f }, MathHelper.HarmonicsValue.RMS, false, ref Angles, ref FundAngles, ref Divisor);
            Assert.Equal(new[] { 100f, 0f, 10f, 0f, 0f }, Values.Select(v => (float)Math.Round(v, 2)));
            // The third harmonic's phase of pi/6 is the 30 degrees Angles[2] must read, and the
            // fundamental starts at zero phase, so FundAngles[0] is 0.
            Assert.Equal(30, Angles[2], 2);
            Assert.Equal(0, FundAngles[0], 2);
            Assert.Equal(100, Divisor[0], 2);

            Values = MathHelper.CalcHarmonics(0, 10, 2, 64, Waves, Waves[0], new[] { 50f }, MathHelper.HarmonicsValue.PERCENT_V1, true, ref Angles, ref FundAngles, ref Divisor);
            Assert.Equal(10, Values.Length);
            // There are ten values, one per bin, and the 20 at the third harmonic is a tenth of
            // the 200 at the fundamental, as in the wave.
            Assert.Equal(200, Values[1], 2);
            Assert.Equal(20, Values[5], 2);
        }
    }
}
