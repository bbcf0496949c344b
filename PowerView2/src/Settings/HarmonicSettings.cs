/*
 * Holds harmonic display settings for one graph side. Resolution and aggregation period are stored
 * as primitive keys, a cycle count and a TimeSpan, and are looked up again on every read.
 * CompleteHarmonicSettings pairs a left and a right instance. Its constructor creates both, so
 * neither is null afterwards.
 */
using PowerView2.Constants;
using System;

namespace PowerView2.Settings
{
    [Serializable]
    public class HarmonicSettings
    {
        public int _1Index { get; set; }

        public int _2Index { get; set; }

        public int _3Index { get; set; }

        public int _4Index { get; set; }

        public Boolean One { get; set; }
        
        public int Number { get; set; }
        
        public Boolean Interharmonics { get; set; }
        
        public Boolean MinMax { get; set; }
        
        public HarmonicResolution Resolution
        {
            get
            {
                return HarmonicResolution.FindResolution(Cycles);
            }

            set
            {
                Cycles = value.Cycles;
            }
        }

        /// <summary>
        /// Resolution keeps only this count. Each get passes it to FindResolution, so callers get a
        /// looked-up object, not necessarily the instance that was set.
        /// </summary>
        private int Cycles;
        
        public AggregationPeriod Period
        {
            get
            {
                return AggregationPeriod.FindPeriod(Length);
            }

            set
            {
                Length = value.Length;
            }
        }

        /// <summary>
        /// Period keeps only the TimeSpan. Reads return whatever FindPeriod gives for that length,
        /// not the assigned object.
        /// </summary>
        private TimeSpan Length;
    }
    [Serializable]
    public class CompleteHarmonicSettings
    {
        public HarmonicSettings LSettings { get; private set; }
        public HarmonicSettings RSettings { get; private set; }

        public CompleteHarmonicSettings()
        {
            LSettings = new HarmonicSettings();
            RSettings = new HarmonicSettings();
        }
    }
}
