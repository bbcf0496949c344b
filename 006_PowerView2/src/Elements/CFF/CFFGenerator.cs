using PowerView2.Constants;
using PowerView2.Elements.CFF.Details;
using PowerView2.Extensions;
using PowerView2.Framework;
using System;
using CFF_Library.Elements.CFF;
using System.IO;

namespace PowerView2.Elements.CFF
{
    /// <summary>
    /// Holds a recording for export to the continuous-waveform format; Cancel only sets a flag.
    /// </summary>
    public class CFFGenerator : ICancellable
    {
        private FileBase File;
        /// <summary>
        /// Volatile so a Cancel call from another thread is seen by the thread doing the work.
        /// </summary>
        private volatile bool Cancelling;

        public CFFGenerator(FileBase TheFile)
        {
            File = TheFile;
        }

        public void Cancel()
        {
            Cancelling = true;
        }

        /// <summary>
        /// A recording qualifies only if it has wave data, is continuous and is not IEC-only; all
        /// three must hold.
        /// </summary>
        public static Boolean MeetsRequirements(FileBase TheFile)
        {
            return
                TheFile.HasWaveData() &&
                TheFile.IsContinuous() &&
                (!TheFile.IsIECOnly());
        }
    }
}
