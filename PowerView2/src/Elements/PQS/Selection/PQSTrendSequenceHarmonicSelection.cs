/*
 * Groups three harmonic trend states, named Z, P and N, reusing PQSTrendHarmonicSelection.State
 * for each; they are stored as given and read-only afterwards.
 */
using System;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSTrendSequenceHarmonicSelection
    {
        public PQSTrendHarmonicSelection.State ZState { get; private set; }

        public PQSTrendHarmonicSelection.State PState { get; private set; }

        public PQSTrendHarmonicSelection.State NState { get; private set; }

        public PQSTrendSequenceHarmonicSelection(PQSTrendHarmonicSelection.State TheZState, PQSTrendHarmonicSelection.State ThePState, PQSTrendHarmonicSelection.State TheNState)
        {
            ZState = TheZState;
            PState = ThePState;
            NState = TheNState;
        }
    }
}
