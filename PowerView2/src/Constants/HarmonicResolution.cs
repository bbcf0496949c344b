/*
 * Lists the harmonic resolutions as twelve fixed instances, each a cycle count with a label
 * showing 1 divided by that count to three decimals. For example, 6 cycles is shown as 0.167.
 * Resolutions holds them in ascending cycle order, and FindResolution maps a cycle count back to
 * its instance, so the cycle count is the key and the label is display text only.
 */
#region Using Directives

using System;


#endregion

namespace PowerView2.Constants
{
    /* ==================================================== */

    public class HarmonicResolution
    {
        /// <summary>
        /// The constructor is private, so these twelve fields are the only instances and can be
        /// compared by reference.
        /// </summary>
        public static readonly HarmonicResolution _1Cycle = new HarmonicResolution("1.000 (1 cycle)", 1);
        public static readonly HarmonicResolution _2Cycles = new HarmonicResolution("0.500 (2 cycles)", 2);
        public static readonly HarmonicResolution _4Cycles = new HarmonicResolution("0.250 (4 cycles)", 4);
        public static readonly HarmonicResolution _5Cycles = new HarmonicResolution("0.200 (5 cycles)", 5);
        public static readonly HarmonicResolution _6Cycles = new HarmonicResolution("0.167 (6 cycles)", 6);
        public static readonly HarmonicResolution _10Cycles = new HarmonicResolution("0.100 (10 cycles)", 10);
        public static readonly HarmonicResolution _12Cycles = new HarmonicResolution("0.083 (12 cycles)", 12);
        public static readonly HarmonicResolution _20Cycles = new HarmonicResolution("0.050 (20 cycles)", 20);
        public static readonly HarmonicResolution _24Cycles = new HarmonicResolution("0.042 (24 cycles)", 24);
        public static readonly HarmonicResolution _48Cycles = new HarmonicResolution("0.021 (48 cycles)", 48);
        public static readonly HarmonicResolution _50Cycles = new HarmonicResolution("0.020 (50 cycles)", 50);
        public static readonly HarmonicResolution _60Cycles = new HarmonicResolution("0.017 (60 cycles)", 60);

        /// <summary>
        /// FindResolution searches only this array, so a resolution left out of it cannot be found
        /// by its cycle count.
        /// </summary>
        public static readonly HarmonicResolution[] Resolutions = { _1Cycle, _2Cycles, _4Cycles, 
                                                                    _5Cycles, _6Cycles, _10Cycles, 
                                                                    _12Cycles, _20Cycles, _24Cycles, 
                                                                    _48Cycles, _50Cycles, _60Cycles };

        /* ================================================ */

        private readonly String _Name;
        public String Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// This is the cycles-per-step value that FindResolution matches on.
        /// </summary>
        private readonly Int32 _Cycles;
        public Int32 Cycles
        {
            get
            {
                return _Cycles;
            }
        }

        /* ================================================ */

        private HarmonicResolution(String TheName, Int32 TheCycles)
        {
            // The name is shown by ToString and is never used for lookup.
            _Name = TheName;
            _Cycles = TheCycles;
        }

        /* ================================================ */

        public override String ToString()
        {
            return Name;
        }

        /* ================================================ */

        public static HarmonicResolution FindResolution(Int32 TheCycles)
        {
            // Returns the first entry with exactly this cycle count. Counts that are not listed,
            // such as 3 or 8, return null.
            return Array.Find<HarmonicResolution>(Resolutions,
                Resolution => Resolution.Cycles == TheCycles);
        }
    }

    /* ==================================================== */
}
