/*
 * Bundles one request's parameters: the channels to scan, an over-threshold with a separate I4
 * threshold, waveform and RMS cycle counts, and a record range given as a start and a count. All
 * values are fixed at construction. The channel array is stored as passed, not copied, so later
 * changes by the caller show through.
 */
using System;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Arguments
{
    public class UpdateCWInrushesEventArgs : EventArgs
    {
        public int[]  Channels        { get; private set; }
        public double OverThreshold   { get; private set; }
        public double I4OverThreshold { get; private set; }
        public int    WaveformCycles  { get; private set; }
        public int    RMSCycles       { get; private set; }
        public int    StartRecord     { get; private set; }
        public int    NumberOfRecords { get; private set; }

        public UpdateCWInrushesEventArgs(int[] TheChannels, double TheOverThreshold, double TheI4OverThreshold, int TheWaveformCycles, int TheRMSCycles, int TheStartRecord, int TheNumberOfRecords)
        {
            Channels        = TheChannels;
            OverThreshold   = TheOverThreshold;
            I4OverThreshold = TheI4OverThreshold;
            WaveformCycles  = TheWaveformCycles;
            RMSCycles       = TheRMSCycles;
            StartRecord     = TheStartRecord;
            NumberOfRecords = TheNumberOfRecords;
        }
    }
}
