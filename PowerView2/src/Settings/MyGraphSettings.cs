/*
 * Holds one graph's MinY/MaxY, MinRY/MaxRY and MinX/MaxX ranges, its subset and channel counts,
 * line color, line type and grid arrays, and nested harmonic and I4 mode settings. Reference
 * members stay null until assigned.
 */
using System;

namespace PowerView2.Settings
{
    [Serializable]
    public class MyGraphSettings
    {
        public double MinY { get; set; }

        public double MaxY { get; set; }
        
        public double MinRY { get; set; }
        
        public double MaxRY { get; set; }
        
        public double MinX { get; set; }
        
        public double MaxX { get; set; }

        public int Subsets { get; set; }
        
        public int ChannelsToShow { get; set; }
        
        public int[] LineColors { get; set; }
        
        public short[] LineTypes { get; set; }
        
        public int[] GridSettings { get; set; }
        
        public CompleteHarmonicSettings HarmSettings { get; set; }
        
        public I4ModeSettings I4ModeSettings { get; set; }
    }
}
