/*
 * Builds a table of coloured harmonics for one channel, spaced 1/NumberOfWaves apart from the
 * minimum harmonic up to the maximum, all starting with the same colour. ProcessColouredHarmonics
 * maps a requested harmonic range back to table indexes. It then passes each entry to a
 * caller-supplied action, along with that entry's position within the range.
 */
using System;
using System.Drawing;

namespace PowerView2.Elements
{
    [Serializable]
    public class ColouredHarmonicChannel
    {
        private int _Number;

        public int Number
        {
            get { return _Number; }
        }

        private int _AbsoluteMinimumHarmonic;

        public int AbsoluteMinimumHarmonic
        {
            get { return _AbsoluteMinimumHarmonic; }
        }

        private int _AbsoluteMaximumHarmonic;

        public int AbsoluteMaximumHarmonic
        {
            get { return _AbsoluteMaximumHarmonic; }
        }

        private int _NumberOfWaves;

        public int NumberOfWaves
        {
            get { return _NumberOfWaves; }
        }

        private ColouredHarmonic[] ColouredHarmonics;

        public ColouredHarmonicChannel(int TheNumber, int TheAbsoluteMinimumHarmonic, int TheAbsoluteMaximumHarmonic, int TheNumberOfWaves, Color TheHarmonicsColour)
        {
            // Both endpoints are included: min 0, max 50 and 10 waves give 10 * 50 + 1 = 501
            // entries.
            int Size = (TheNumberOfWaves * (TheAbsoluteMaximumHarmonic - TheAbsoluteMinimumHarmonic) + 1);

            _Number = TheNumber;
            _AbsoluteMinimumHarmonic = TheAbsoluteMinimumHarmonic;
            _AbsoluteMaximumHarmonic = TheAbsoluteMaximumHarmonic;
            _NumberOfWaves = TheNumberOfWaves;

            ColouredHarmonics = new ColouredHarmonic[Size];

            for (int ColouredHarmonicNumber = 0; ColouredHarmonicNumber < ColouredHarmonics.Length; ColouredHarmonicNumber++)
            {
                // Entry i holds min + i / NumberOfWaves, and the double cast keeps the fraction;
                // with 10 waves, entry 25 lies 2.5 above the minimum.
                ColouredHarmonics[ColouredHarmonicNumber] = new ColouredHarmonic((TheAbsoluteMinimumHarmonic + (double)ColouredHarmonicNumber / TheNumberOfWaves), TheHarmonicsColour);
            }
        }

        private int CalculateHarmonicIndex(double HarmonicNumber)
        {
            // Reverses the constructor's spacing and rounds to the nearest entry: harmonic 2.5
            // with min 0 and 10 waves gives index 25.
            int Index = (int)Math.Round((HarmonicNumber - _AbsoluteMinimumHarmonic) * _NumberOfWaves);

            return Index;
        }

        public void ProcessColouredHarmonics(double MinimumHarmonic, double MaximumHarmonic, Action<ColouredHarmonic, int> ProcessColouredHarmonic)
        {
            int MinimumIndex = CalculateHarmonicIndex(MinimumHarmonic);
            int MaximumIndex = CalculateHarmonicIndex(MaximumHarmonic);

            int ContainerIndex = 0;

            // Both ends are inclusive, and the second action argument counts from zero within the
            // requested range, not across the whole table.
            for (int Index = MinimumIndex; Index <= MaximumIndex; Index++)
            {
                ProcessColouredHarmonic(ColouredHarmonics[Index], ContainerIndex);

                ContainerIndex++;
            }
        }
    }
}
