/*
 * Bundles one request's parameters: channels, under and over thresholds, a separate V4 pair of
 * under and over thresholds, waveform and RMS cycle counts, and a record range given as a start
 * index plus a count. Everything is set once in the constructor. The Channels array is stored by
 * reference, so later changes by the caller show through.
 */
using System;
using PowerView2.Records.EventRecords;

namespace PowerView2.Events.Arguments
{
    public class UpdateCWSagSwellsEventArgs : EventArgs
    {
        public int[]  Channels        { get; private set; }
        public double UnderThreshold  { get; private set; }
        public double OverThreshold   { get; private set; }
        public double V4UnderThreshold { get; private set; }
        public double V4OverThreshold  { get; private set; }
        public int    WaveformCycles  { get; private set; }
        public int    RMSCycles       { get; private set; }
        public int    StartRecord     { get; private set; }
        public int    NumberOfRecords { get; private set; }

        public UpdateCWSagSwellsEventArgs(int[] TheChannels, double TheUnderThreshold, double TheOverThreshold, double TheV4UnderThreshold, double TheV4OverThreshold, int TheWaveformCycles, int TheRMSCycles, int TheStartRecord, int TheNumberOfRecords)
        {
            Channels         = TheChannels;
            UnderThreshold   = TheUnderThreshold;
            OverThreshold    = TheOverThreshold;
            V4UnderThreshold = TheV4UnderThreshold;
            V4OverThreshold  = TheV4OverThreshold;
            WaveformCycles   = TheWaveformCycles;
            RMSCycles        = TheRMSCycles;
            StartRecord      = TheStartRecord;
            NumberOfRecords  = TheNumberOfRecords;
        }
    }
}
