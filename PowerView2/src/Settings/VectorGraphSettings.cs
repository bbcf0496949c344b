/*
 * Holds vector graph display choices: the subset count, line colors and channels, plus an auto
 * flag and a manual scale for each side. There are no checks.
 */
using System;

namespace PowerView2.Settings
{
    [Serializable]
    public class VectorGraphSettings
    {
        public int Subsets { get; set; }
        
        public int[] LineColors { get; set; }
        
        public int[] Channels { get; set; }
        
        public Boolean IsAutoLeft { get; set; }
        
        public Boolean IsAutoRight { get; set; }
        
        public double ScaleLeft { get; set; }
        
        public double ScaleRight { get; set; }
    }
}
