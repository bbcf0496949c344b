/*
 * Wraps one organizer's array of DeltaTimeState snapshots. The array is kept by reference, not
 * copied.
 */
using PowerView2.States.Graph_Controls;
using System;

namespace PowerView2.States.Organizers
{
    [Serializable]
    public class DeltaTimeOrganizerState
    {
        public DeltaTimeState[] DeltaTimes { get; private set; }

        public DeltaTimeOrganizerState(DeltaTimeState[] TheDeltaTimes)
        {
            DeltaTimes = TheDeltaTimes;
        }
    }
}
