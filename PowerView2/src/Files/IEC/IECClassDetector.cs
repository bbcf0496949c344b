/*
 * Maps an IEC 61000 quantity and a file's samples per cycle to a class label. Detect rejects files
 * below 64 samples per cycle, other tab types and quantities outside all three sets. Quantities in
 * the first set stay class A, the second set drops to S below 128 samples per cycle, and the third
 * drops to S below 256 and to '-' below 128.
 */
namespace PowerView2.Files.IEC
{
    using System.Collections.Generic;
    using PQProFramework.Data;
    using PQProFramework.Data.HeaderStructs.TSQ;

    /// <summary>
    /// Determines the IEC class of a quantity.
    /// </summary>
    public static class IECClassDetector
    {
        /// <summary>
        /// Detect already requires at least 64 samples per cycle, so these quantities always keep
        /// class A.
        /// </summary>
        private static HashSet<QUANTITY> _64SCMinimumQuantities = new HashSet<QUANTITY>
        {
            QUANTITY.POWER_FREQUENCY,
            QUANTITY.IEC_FLICKER,
            QUANTITY.IEC_FLICKER_PINST,
            QUANTITY.IEC_FLICKER_PST,
            QUANTITY.IEC_FLICKER_PLT,
            QUANTITY.IEC_VUNBALANCE,
            QUANTITY.IEC_IUNBALANCE,
        };

        private static HashSet<QUANTITY> _128SCMinimumQuantities = new HashSet<QUANTITY>
        {
            QUANTITY.IEC_FLAGS,
            QUANTITY.IEC_MAGNITUDE,
            QUANTITY.IEC_CURRENT_MAGNITUDE,
            QUANTITY.IEC_RAPIDVCHANGE,
        };

        /// <summary>
        /// These quantities need 256 samples per cycle for class A and 128 for class S.
        /// </summary>
        private static HashSet<QUANTITY> _256SCMinimumQuantities = new HashSet<QUANTITY>
        {
            QUANTITY.IEC_HARMONICS,
            QUANTITY.IEC_CURRENT_HARMONICS,
            QUANTITY.IEC_INTERHARMONICS,
            QUANTITY.IEC_CURRENT_INTERHARMONICS,
            QUANTITY.IEC_THDV,
            QUANTITY.IEC_THDI,
            QUANTITY.IEC_MAINSSIGNALLING,
        };

        /// <summary>
        /// Determines the IEC class of the provided quantity.
        /// </summary>
        /// <param name="TheFile">The file</param>
        /// <param name="TheCode">The quantity</param>
        /// <param name="WantShort">Determines whether to print S instead of Class S</param>
        /// <exception cref="System.NotSupportedException">If the provided quantity is not supported. Update the sets if it needs to be supported.</exception>
        public static string Detect(FileBase TheFile, QuantityUUID TheCode, bool WantShort = false)
        {
            int SamplesPerCycle = TheFile.GetNumSamplesPerCycle();
            char Class = 'A';
            string ClassPrefix = "Class ";

            if (SamplesPerCycle < 64)
            {
                throw new System.NotSupportedException(
                    string.Format("The samples/cycle of '{0}' is not supported.", SamplesPerCycle));
            }

            if (TheCode.TabType != TabType.IEC_61000)
            {
                throw new System.NotSupportedException(string.Format("The tab type '{0}' is not supported.", TheCode.TabType));
            }

            // A quantity in the 64 set skips every check below and keeps 'A'.
            if (!_64SCMinimumQuantities.Contains(TheCode.Quantity))
            {
                if (_128SCMinimumQuantities.Contains(TheCode.Quantity))
                {
                    if (SamplesPerCycle < 128)
                    {
                        Class = 'S';
                    }
                }
                else if (_256SCMinimumQuantities.Contains(TheCode.Quantity))
                {
                    if (SamplesPerCycle < 256)
                    {
                        Class = 'S';
                    }

                    // This check must follow the 'S' check so that it overrides it. Example: at
                    // 100 samples per cycle a harmonics quantity becomes 'S' and then '-', giving
                    // "Class -"; at 200 it stays "Class S".
                    if (SamplesPerCycle < 128)
                    {
                        Class = '-';
                    }
                }
                else
                {
                    throw new System.NotSupportedException(string.Format("The quantity '{0}' is not supported.", TheCode.Quantity));
                }
            }

            if (WantShort)
            {
                ClassPrefix = string.Empty;
            }

            // Example: 128 samples per cycle, IEC_FLAGS and WantShort true returns "A".
            return ClassPrefix + Class;
        }
    }

}
