/*
 * Carries a harmonics change to event handlers in one of two forms. The first form holds per-side
 * settings: harmonic arrays, channel, interharmonics flag, resolution and period, each for left
 * and right. The second form holds a wave range. Each constructor fills only its own group of
 * public fields.
 */
using System;
using PowerView2.Constants;

namespace PowerView2
{
	public class HarmonicsChangeArgs : EventArgs
	{
		public HarmonicsChangeArgs(double[] harmsL, double[] harmsR, int chL, int chR, bool intL, bool intR, HarmonicResolution resL, HarmonicResolution resR, AggregationPeriod perL, AggregationPeriod perR)
		{
			harmonicsL = harmsL;
			harmonicsR = harmsR;
			channelL = chL;
			channelR = chR;
			interharmonicsL = intL;
			interharmonicsR = intR;
			resolutionL = resL;
			resolutionR = resR;
			periodL = perL;
			periodR = perR;
		}

		/// <summary>
		/// In the wave-range form the harmonic arrays stay null, and every other per-side field
		/// keeps its default.
		/// </summary>
		public HarmonicsChangeArgs(int waves, double start, double wavesInRecord)
		{
			numWave = waves;
			startWave = start;
			numWaveInRecord = wavesInRecord;
		}

		public double[] harmonicsL;

		public double[] harmonicsR;

		public int channelL;

		public int channelR;

		public bool interharmonicsL;

		public bool interharmonicsR;

		public HarmonicResolution resolutionL;

		public HarmonicResolution resolutionR;

		public AggregationPeriod periodL;

		public AggregationPeriod periodR;

		public int numWave;

		public double startWave;

		public double numWaveInRecord;
	}
}
