/*
 * Serializable record of a waveform harmonic selection: a qualifier type plus a start and finish
 * value.
 */
using System;
using Gigasoft.ProEssentials.Enums;
using PowerView2.Constants;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSWaveformHarmonicSelection
    {
        public SECOND_QUALIFIER Type { get; private set; }

        /// <summary>
        /// The constructor stores Start and Finish unchanged and does not compare them.
        /// </summary>
        public double Start { get; private set; }

        public double Finish { get; private set; }

        public PQSWaveformHarmonicSelection(SECOND_QUALIFIER TheType, double TheStart, double TheFinish)
        {
            Type = TheType;
            Start = TheStart;
            Finish = TheFinish;
        }
    }
}
