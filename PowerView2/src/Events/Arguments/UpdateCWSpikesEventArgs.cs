/*
 * Holds one request's parameters: channels, a threshold with a separate V4 threshold, a waveform
 * cycle count, and a record range given as a start plus a count. Unlike the sag and swell
 * arguments, it has no RMS cycle count. The channel array is stored by reference, not copied.
 */
using System;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Arguments
{
    public class UpdateCWSpikesEventArgs : EventArgs
    {
        public int[]  Channels        { get; private set; }
        public double Threshold       { get; private set; }
        public double V4Threshold     { get; private set; }
        public int    WaveformCycles  { get; private set; }
        public int    StartRecord     { get; private set; }
        public int    NumberOfRecords { get; private set; }

        public UpdateCWSpikesEventArgs(int[] TheChannels, double TheThreshold, double TheV4Threshold, int TheWaveformCycles, int TheStartRecord, int TheNumberOfRecords)
        {
            Channels        = TheChannels;
            Threshold       = TheThreshold;
            V4Threshold     = TheV4Threshold;
            WaveformCycles  = TheWaveformCycles;
            StartRecord     = TheStartRecord;
            NumberOfRecords = TheNumberOfRecords;
        }
    }
}
