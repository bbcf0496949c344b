using PQProFramework.Helpers;
using PQProFramework.Mathematics;
using System;

namespace PowerView2.Files.FileHelpers
{
    /// <summary>
    /// Defines a generalized method that can compute sequences for future use.
    /// </summary>
    public static class UnbalanceHelper
    {
        /// <summary>
        /// References the angle required to generate 3-symmetrical sequences.
        /// </summary>
        static readonly Complex Alpha = new Complex(Math.Cos(Angle), Math.Sin(Angle));

        /// <summary>
        /// References the angle squared.
        /// </summary>
        static readonly Complex AlphaSquared = Alpha * Alpha;

        /// <summary>
        /// References the scalar multiple for computation.
        /// </summary>
        const Double Scale = 1.0 / 3;

        /// <summary>
        /// The angle required to generate 3-symmetrical sequences.
        /// </summary>
        const Double Angle = 2 * Math.PI / 3;
                
        /// <summary>
        /// Gets the number of phases that are supported by this method.
        /// </summary>
        public const Int32 PhaseAmount = 3;

        /// <summary>
        /// Gets the number of sequences that are supported by this method.
        /// </summary>
        public const Int32 SequenceAmount = 3;

        /// <summary>
        /// Gets the harmonic of the given array.
        /// </summary>
        /// <param name="TheSamples">The array containing the cycle of data.</param>
        /// <param name="Thek">The harmonic to be extracted.</param>
        /// <returns>The kth harmonic of the given number.</returns>
        private static Complex GetHarmonic(Single[] TheSamples, Int32 Thek)
        {
            // The phasor of harmonic Thek is computed over the whole array, treating its length as
            // one cycle. The samples-per-cycle argument is not used for this.
            return PQProFramework.Helpers.MathHelper.CalcComponents(Thek, TheSamples.Length, TheSamples);
        }

        /// <summary>
        /// Gets the sequences of the given phase values.
        /// </summary>
        /// <param name="ThePhases">The array containing the phase values.</param>
        /// <param name="TheSamplesPerCycle">The sampling rate.</param>
        /// <param name="Thek">The harmonic of the sequence to be computed.</param>
        /// <returns>The sequence components obtained.</returns>
        private static Complex[] GetSequences(Single[][] ThePhases, Int32 TheSamplesPerCycle, Int32 Thek)
        {
            // The symmetrical component transform is only defined here for exactly three phases;
            // any other count throws.
            if (ThePhases.Length != PhaseAmount) { throw new NotSupportedException(String.Format("Unbalance calculations are only supported for {0}-phase systems", PhaseAmount)); }

            Single[] ThePhase;
            Complex[] Phases = new Complex[3];
            Complex[] Sequences = new Complex[3];

            for (Int32 i = 0; i < PhaseAmount; i++)
            {
                ThePhase = ThePhases[i];
                Phases[i] = GetHarmonic(ThePhase, Thek);
            }

            // Zero sequence: one third of the phasor sum; it is zero for a balanced set.
            Sequences[0] = Scale * (Phases[0] +       Phases[1] +        Phases[2]);
            // Positive sequence: phases B and C are rotated by 120 and 240 degrees to line up with
            // A before averaging.
            Sequences[1] = Scale * (Phases[0] + Alpha*Phases[1] +  AlphaSquared*Phases[2]);
            // Negative sequence: the same rotations applied in the opposite order.
            Sequences[2] = Scale * (Phases[0] + AlphaSquared*Phases[1] +  Alpha*Phases[2]);

            return Sequences;
        }

        /// <summary>
        /// Checks to see if a given unbalance quantity is part of the sequence based on an identifier.
        /// </summary>
        /// <param name="TheCode">The identifier representing the extracted quantity.</param>
        /// <returns>True if this component is part of the unbalance triad. False otherwise.</returns>
        public static Boolean IsUnbalanceSequence(QuantityUUID TheCode)
        {
            QUANTITY Quantity = TheCode.Quantity;

            Boolean Voltage = (Quantity == QUANTITY.VZERO || Quantity == QUANTITY.VPOSITIVE || Quantity == QUANTITY.VNEGATIVE);
            Boolean Current = (Quantity == QUANTITY.IZERO || Quantity == QUANTITY.IPOSITIVE || Quantity == QUANTITY.INEGATIVE);

            return (Voltage || Current);
        }

        /// <summary>
        /// Gets the positive, negative or zero sequence of the three-phase values given.
        /// </summary>
        /// <param name="ThePhaseA">The first phase values.</param>
        /// <param name="ThePhaseB">The second phase values.</param>
        /// <param name="ThePhaseC">The third phase values.</param>
        /// <param name="TheSamplesPerCycle">The sampling rate.</param>
        /// <param name="Thek">The harmonic of the sequence to be extracted.</param>
        /// <returns>The sequence from the given phases.</returns>
        public static Complex[] GetUnbalance(Single[] ThePhaseA, Single[] ThePhaseB, Single[] ThePhaseC, Int32 TheSamplesPerCycle, Int32 Thek)
        {
            return GetSequences(new Single[][] { ThePhaseA, ThePhaseB, ThePhaseC }, TheSamplesPerCycle, Thek);
        }
    }
}
