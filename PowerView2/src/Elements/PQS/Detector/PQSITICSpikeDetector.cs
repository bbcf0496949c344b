/*
 * Measures the first spike in a transient. Samples whose absolute value reaches the threshold are
 * marked, and the record is scanned in windows of an eighth of a cycle to find the first unbroken
 * run of windows that contain a marked sample. Duration and magnitude come from the span between
 * the first and last marked samples in that run. Both stay 0 when no sample is marked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PowerView2.Elements.PQS.Detector {
	public static class PQSITICSpikeDetector {

		public static void Detect(float[] TheTransient, float TheThreshold, int TheSamplesPerCycle, int TheSamplesPerSecond, out float TheDuration, out float TheMagnitude) {
			// Variables
			Boolean[] Exceeded = new Boolean[TheTransient.Length];
			Int32 DesampledCycles = TheSamplesPerCycle / 8;
			Int32 Cycles = TheTransient.Length / DesampledCycles;

			Int32 Offset;
			List<Int32> Indices = new List<Int32>();

			if (TheTransient.Length % TheSamplesPerCycle != 0) throw new ArgumentException("The provided array must contain a whole number of cycles.");
			TheDuration = 0;
			TheMagnitude = 0;

			// Body
			for (Int32 Index = 0; Index < TheTransient.Length; Index++) {
				Exceeded[Index] = Math.Abs(TheTransient[Index]) >= TheThreshold;
			}

			for (Int32 Index = 0; Index < Cycles; Index++) {
				Offset = DesampledCycles * Index;

				if (Exceeded.Skip(Offset).Take(DesampledCycles).ToArray().Any(Sample => Sample)) {
					Indices.Add(Index);
				} else if (Indices.Count > 0) {
					break;
				}
			}

			if (Indices.Count > 0) {
				Int32 A = Indices.First() * DesampledCycles;
				Int32 Length = (Indices.Last() - Indices.First() + 1) * DesampledCycles;
				Boolean[] SubExceeded = Exceeded.Skip(A).Take(Length).ToArray();

				Int32 FirstIndex = A + Array.IndexOf(SubExceeded, true);
				Int32 SpanLength = A + Array.LastIndexOf(SubExceeded, true) - FirstIndex + 1;

				Single[] SpikeTransient = TheTransient.Skip(FirstIndex).Take(SpanLength).ToArray();

				Single Max = SpikeTransient.Max();
				Single Min = SpikeTransient.Min();

				TheDuration = (Single)SpanLength / (Single)TheSamplesPerSecond;
				TheMagnitude = Max - Min;

				// Peak-to-peak is kept only for spans shorter than 350 µs that cross zero. For
				// example, Max 5 and Min -3 over 0.0001 s give 8, but over 0.0005 s give 5.
				if (TheDuration >= 350 * 0.000001f || Math.Sign(Max) == Math.Sign(Min)) {
					TheMagnitude = Math.Max(Math.Abs(Max), Math.Abs(Min));
				}

				Trace.Assert(TheMagnitude >= 0);
			}
		}

	}
}
