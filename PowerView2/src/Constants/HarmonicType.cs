/*
 * Pairs each harmonic display unit (percent of fundamental, percent of RMS, magnitude) with a
 * SECOND_QUALIFIER value, as three fixed instances. FindType maps a qualifier back to its
 * instance, so the qualifier acts as the key and the name is only the text shown through ToString.
 */
#region Using Directives

using System;


#endregion

namespace PowerView2.Constants
{
    /* ==================================================== */

    public class HarmonicType
    {
        public const String PercentOfFundamentalName = "% of Fundamental";
        public const String PercentOfRMSName = "% of RMS";
        public const String MagnitudeName = "Magnitude";

        public static readonly HarmonicType PercentOfFundamental = new HarmonicType(PercentOfFundamentalName, SECOND_QUALIFIER.PERCENT_FUN);
        public static readonly HarmonicType PercentOfRMS = new HarmonicType(PercentOfRMSName, SECOND_QUALIFIER.PERCENT_RMS);
        public static readonly HarmonicType Magnitude = new HarmonicType(MagnitudeName, SECOND_QUALIFIER.MAGNITUDE);

        /// <summary>
        /// FindType searches only this array, in this order.
        /// </summary>
        public static readonly HarmonicType[] Types = { PercentOfFundamental, PercentOfRMS, Magnitude };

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
        /// This is the value FindType matches on.
        /// </summary>
        private readonly SECOND_QUALIFIER _Qualifier;
        public SECOND_QUALIFIER Qualifier
        {
            get
            {
                return _Qualifier;
            }
        }

        /* ================================================ */

        private HarmonicType(String TheName, SECOND_QUALIFIER TheQualifier)
        { 
            _Name = TheName;
            _Qualifier = TheQualifier;
        }

        /* ================================================ */

        public override String ToString()
        {
            return Name;
        }

        /* ================================================ */

        public static HarmonicType FindType(SECOND_QUALIFIER TheQualifier)
        {
            // Returns null when the qualifier matches none of the three entries. If two entries
            // shared a qualifier, the earlier one in Types would be returned.
            return Array.Find<HarmonicType>(Types, 
                Type => Type.Qualifier == TheQualifier);
        }

        /* ================================================ */
    }

    /* ==================================================== */
}
