using System;
using System.Collections.Generic;
using System.Linq;
using PowerView2.Files.IEC.Helpers;
using Xunit;

namespace Tests.Files
{
    public class IECUnbalanceTests
    {
        /// <summary>
        /// One cycle of a cosine of the given peak and phase, in 64 samples.
        /// </summary>
        private static float[] Cycle(double ThePeak, double TheDegrees)
        {
            return Enumerable.Range(0, 64).Select(n => (float)(ThePeak * Math.Cos(2 * Math.PI * n / 64 + TheDegrees * Math.PI / 180))).ToArray();
        }

        [Fact]
        public void PhasorsOfAThreePhaseCycleSplitIntoZeroPositiveAndNegativeSequence()
        {
            // Phase C sags to 80 % of A and B: the sequences are 20/3, 280/3 and 20/3 (unbalance 7.1 %).
            var Phasors = new List<float[]>();
            foreach (var Wave in new[] { Cycle(100, 0), Cycle(100, -120), Cycle(80, 120) })
            {
                var Phasor = IECTransformHelper.DFT(Wave, 1);
                Phasors.Add(new[] { (float)Phasor.A, (float)Phasor.B });
            }
            Assert.Equal(100, Math.Sqrt(Phasors[0][0] * Phasors[0][0] + Phasors[0][1] * Phasors[0][1]), 2);

            double[] Parts = IECTransformHelper.Fortesque_Transform(Phasors);

            Assert.Equal(6.667, Parts[0], 2);
            Assert.Equal(93.33, Parts[1], 1);
            Assert.Equal(6.667, Parts[2], 2);
        }
    }
}
