/*
 * Defines five fixed modes, each carrying only a display name, built once through a private
 * constructor so they can be compared by reference. Two arrays group them. NonContinuousModes
 * holds only RMS and RMS + Waveforms, and ContinuousModes holds all five. No lookup from a name
 * back to an instance is provided.
 */
#region Using Directive

using System;

#endregion

namespace PowerView2.Constants
{
    /* ==================================================== */

    public class OpenMultipleMode
    {
        /* ================================================ */

        public const String IECOnlyName = "IEC 61000-4-30 Only";
        public const String RMSSummaryName = "RMS Summary";
        public const String RMSAndTransientSummaryName = "RMS + Transient Summary";
        public const String RMSName = "RMS";
        public const String RMSAndWaveformsName = "RMS + Waveforms";

        /* ================================================ */

        public readonly static OpenMultipleMode IECOnly = new OpenMultipleMode(IECOnlyName);
        public readonly static OpenMultipleMode RMSSummary = new OpenMultipleMode(RMSSummaryName);
        public readonly static OpenMultipleMode RMSAndTransientSummary = new OpenMultipleMode(RMSAndTransientSummaryName);
        public readonly static OpenMultipleMode RMS = new OpenMultipleMode(RMSName);
        public readonly static OpenMultipleMode RMSAndWaveforms = new OpenMultipleMode(RMSAndWaveformsName);

        /* ================================================ */

        public readonly static OpenMultipleMode[] NonContinuousModes = 
        {
            RMS,
            RMSAndWaveforms
        };

        /// <summary>
        /// This is a superset of NonContinuousModes. RMS and RMSAndWaveforms are the same objects
        /// in both arrays, so a reference check matches them in either list.
        /// </summary>
        public readonly static OpenMultipleMode[] ContinuousModes = 
        {
            IECOnly,
            RMSSummary,
            RMSAndTransientSummary,
            RMS,
            RMSAndWaveforms
        };

        /* ================================================ */

        private OpenMultipleMode(String TheName)
        {
            // The name is set only here, and the private setter keeps it fixed after construction.
            Name = TheName;
        }

        /* ================================================ */

        public String Name { get; private set; }

        /* ================================================ */

        public override String ToString()
        {
            return Name;
        }
    }

    /* ==================================================== */
}
