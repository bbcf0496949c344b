using System;
using System.Linq;

using PQProFramework.Mathematics;
using PQProFramework.Helpers;
using static System.Math;
using static PowerView2.Extensions.DecimalExtension;
using static PQProFramework.Helpers.MathHelper;

namespace PowerView2.Files.FileHelpers
{
	/// <summary>
	/// Handles operations related to power parameters like power and harmonics.
	/// </summary>
	public static class Calculator
	{
		/// <summary>
		/// From the given samples and sample amount per cycle, gets the total amount of cycles.
		/// </summary>
		/// <param name="TheSamples">Sample array.</param>
		/// <param name="TheSamplesPerCycle">Samples per cycle for channel.</param>
		/// <returns>Multiple.</returns>
		/// <exception cref="NotSupportedException">The sample amount is not a multiple of the given samples per cycle.</exception>
		static int GetMultiple(float[] TheSamples, int TheSamplesPerCycle)
		{
			// Decimal division is used so that the whole-number check is exact and free of float
			// rounding.
			decimal Multiple = ((decimal)TheSamples.Length) / ((decimal)TheSamplesPerCycle);
			// There should be no remainder between dividing these, otherwise it's not a
			// complete number of cycles.
            if (!Multiple.IsInteger())
			{
				throw new NotSupportedException("The samples must contain a whole number of cycles.");
			}

			return (int)Multiple;
		}
		
		/// <summary>
		/// From harmonic number and multiple, gets the k used in further calculations.
		/// </summary>
		/// <param name="TheHarmonicNumber">Harmonic Number.</param>
		/// <param name="TheMultiple">Multiple.</param>
		/// <returns>k.</returns>
		static int GetkFromHarmonicNumber(int TheHarmonicNumber, int TheMultiple)
		{
			// The DFT bin of a harmonic is its number times the number of cycles in the window.
			// Example: harmonic 3 over 10 cycles is bin 30.
			return TheHarmonicNumber * TheMultiple;
		}

		/// <summary>
		/// Gets a complex number from k, sample amount and sample array.
		/// </summary>
		/// <param name="TheSamples">Sample array.</param>
		/// <param name="Thek">K.</param>
		/// <returns>Complex number.</returns>
		static Complex DFT(float[] TheSamples, int Thek)
		{
			return MathHelper.CalcComponents(Thek, TheSamples.Length, TheSamples);
		}

		/// <summary>
		/// Returns the RMS value of the sine amplitude passed.
		/// </summary>
		/// <param name="TheAmplitude">Complex number.</param>
		/// <returns>RMS value.</returns>
		static Complex RMSOfSin(Complex TheAmplitude)
		{
			// Turns a peak sine amplitude into RMS by dividing by √2, e.g. 325 peak gives about
			// 230 RMS.
			return TheAmplitude / MathHelper.ROOT2;
		}

		/// <summary>
		/// Performs the RMS of the sample array.
		/// </summary>
		/// <param name="TheSamples">Sample array.</param>
		/// <returns>RMS.</returns>
		public static float RMS(float[] TheSamples)
		{
			// An empty array divides by zero, giving NaN rather than an exception.
			return (float)Sqrt((TheSamples.Sum((float Sample) => { return Sample * Sample; })) / TheSamples.Length);
		}

		/// <summary>
		/// Performs the harmonic of the samples and harmonic number passed.
		/// </summary>
		/// <param name="TheSamples">Sample array.</param>
		/// <param name="TheSamplesPerCycle">Samples per cycle for channel.</param>
		/// <param name="TheHarmonicNumber">Harmonic number.</param>
		/// <returns>Harmonic.</returns>
		public static Complex Harmonic(float[] TheSamples, int TheSamplesPerCycle, int TheHarmonicNumber)
		{
			// Throws NotSupportedException unless the sample count is a whole number of cycles,
			// because a fractional cycle would place the harmonic between DFT bins.
			int TheMultiple = GetMultiple(TheSamples, TheSamplesPerCycle);
			int k = GetkFromHarmonicNumber(TheHarmonicNumber, TheMultiple);

			return RMSOfSin(DFT(TheSamples, k));
		}
	}
}
