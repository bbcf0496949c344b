/*
 * Keeps a display precision string and the unit last chosen for each quantity family, in two
 * independent sets: Add fills the set read by GetPrec and GetUnit, and Add4 fills the set read by
 * GetPrec4 and GetUnit4. Each family accepts two scales (V/kV, A/kA, kW/MW, kVA/MVA, kVar/MVar,
 * and the squared V and A units), and both scales share one slot, so a later Add for a family
 * replaces the earlier one. For voltage and current, adding either the plain or the squared unit
 * also fills the other through ModifyPrecision. GetFlip, GetBase, isKilo and IsSquared are
 * stateless lookups over the same unit names.
 */
using PQProFramework;
using System;

namespace PQProFramework
{
    public class PrecisionTable
    {
        /// <summary>
        /// Lowercase fields hold precision strings and uppercase fields hold the matching unit
        /// labels for Add and GetPrec; the fields ending in 4 hold the same for Add4 and GetPrec4.
        /// A field never set by an Add call stays null, and the getters return that null.
        /// </summary>
        private string v, v4, i, i4, w, w4, va, va4, var, var4, vsq, v4sq, isq, i4sq;
        private string V, V4, I, I4, W, W4, VA, VA4, VAR, VAR4, Vsq, V4sq, Isq, I4sq;

        public PrecisionTable()
        {

        }

        //Calculates subunits of precision levels
        private string ModifyPrecision(string precision, double factor)
        {
            string newPrecision = precision;
            // Only a string with exactly one dot is rewritten; anything else, such as "0" or
            // "0.0.0", comes back unchanged.
            string[] pieces = precision.Split(new char[] { '.' });
            if (pieces.Length == 2)
            {
                // The decimal count is scaled and rounded down, and the integer part and the
                // decimal characters are replaced by zeros: "0.00" with factor 2 gives "0.0000",
                // "0.000" with 0.5 gives floor(1.5)=1 and so "0.0", and "0.0" with 0.5 gives "0."
                // with no decimals.
                int numDecimals = (int)Math.Floor(pieces[1].Length * factor);
                newPrecision = "0." + new string('0', numDecimals);
            }
            return newPrecision;
        }

        //Add new accepted units here
        public void Add(string unit, string precision)
        {
            // Units outside the listed cases are ignored and leave every field as it was. The
            // stored label is the unit passed in, so after Add("kV", ...) GetUnit("V") also
            // returns "kV".
            switch (unit)
            {
                case "V":
                case "kV":
                    v = precision;
                    V = unit;
                    // A squared quantity gets twice the decimals of its base, e.g. V at "0.00"
                    // gives V² at "0.0000", and its label is the unit with ² appended.
                    vsq = ModifyPrecision(precision, 2.00);
                    Vsq = unit + "²";
                    break;
                case "A":
                case "kA":
                    i = precision;
                    I = unit;
                    isq = ModifyPrecision(precision, 2.00);
                    Isq = unit + "²";
                    break;
                case "kW":
                case "MW":
                    w = precision;
                    W = unit;
                    break;
                case "kVA":
                case "MVA":
                    va = precision;
                    VA = unit;
                    break;
                case "kVar":
                case "MVar":
                    var = precision;
                    VAR = unit;
                    break;
                case "V²":
                case "kV²":
                    // The reverse direction halves the decimals, rounding down, and strips ² to
                    // get the base label, e.g. kV² at "0.000" gives kV at "0.0".
                    v = ModifyPrecision(precision, 0.5);
                    V = unit.Replace("²", string.Empty);
                    vsq = precision;
                    Vsq = unit;
                    break;
                case "A²":
                case "kA²":
                    i = ModifyPrecision(precision, 0.5);
                    I = unit.Replace("²", string.Empty);
                    isq = precision;
                    Isq = unit;
                    break;
            }
        }      
        
        //Add new accepted units here
        public void Add4(string unit, string precision)
        {
            // Uses the same mapping as Add but writes only the fields ending in 4, so the two sets
            // never affect each other.
            switch (unit)
            {
                case "V":
                case "kV":
                    v4 = precision;
                    V4 = unit;
                    v4sq = ModifyPrecision(precision, 2.00);
                    V4sq = unit + "²";
                    break;
                case "A":
                case "kA":
                    i4 = precision;
                    I4 = unit;
                    i4sq = ModifyPrecision(precision, 2.00);
                    I4sq = unit + "²";
                    break;
                case "kW":
                case "MW":
                    w4 = precision;
                    W4 = unit;
                    break;
                case "kVA":
                case "MVA":
                    va4 = precision;
                    VA4 = unit;
                    break;
                case "kVar":
                case "MVar":
                    var4 = precision;
                    VAR4 = unit;
                    break;
                case "V²":
                case "kV²":
                    v4 = ModifyPrecision(precision, 0.5);
                    V4 = unit.Replace("²", string.Empty);
                    v4sq = precision;
                    V4sq = unit;
                    break;
                case "A²":
                case "kA²":
                    i4 = ModifyPrecision(precision, 0.5);
                    I4 = unit.Replace("²", string.Empty);
                    i4sq = precision;
                    I4sq = unit;
                    break;
            }
        }

        public string GetPrec(string unit)
        {
            // Families return whatever Add stored for them (null if nothing was added for that
            // family); the other listed units have fixed precisions, and any unlisted unit gives
            // an empty string.
            switch (unit)
            {
                case "V":
                case "kV":
                    return v;
                case "A":
                case "kA":
                    return i;
                case "kW":
                case "MW":
                    return w;
                case "kVA":
                case "MVA":
                    return va;
                case "kVar":
                case "MVar":
                    return var;
                case "V²":
                case "kV²":
                    return vsq;
                case "A²":
                case "kA²":
                    return isq;
                case "%":
                    return "0.00";
                case "Hz":
                    return "0.00";
                case "$":
                    return "0.0000";
                case "":
                    return "0.00";
                case "X":
                    return "0.00";
                case "°":
                    return "0.00";
                default:
                    return "";
            }
        }

        public string GetPrec4(string unit)
        {
            // Mirrors GetPrec over the Add4 fields; "Hz" is not listed here, so it falls to the
            // default and returns an empty string.
            switch (unit)
            {
                case "V":
                case "kV":
                    return v4;
                case "A":
                case "kA":
                    return i4;
                case "kW":
                case "MW":
                    return w4;
                case "kVA":
                case "MVA":
                    return va4;
                case "kVar":
                case "MVar":
                    return var4;
                case "V²":
                case "kV²":
                    return v4sq;
                case "A²":
                case "kA²":
                    return i4sq;
                case "%":
                    return "0.00";
                case "$":
                    return "0.0000";
                case "":
                    return "0.00";
                case "X":
                    return "0.00";
                case "°":
                    return "0.00";
                default:
                    return "";
            }
        }

        public string GetUnit(string unit)
        {
            // Returns the stored label for the family, not the requested unit, e.g. after
            // Add("kA", ...) both GetUnit("A") and GetUnit("kA") return "kA". "X" and unknown
            // units give an empty string, and a family never added gives null.
            switch (unit)
            {
                case "V":
                case "kV":
                    return V;
                case "A":
                case "kA":
                    return I;
                case "kW":
                case "MW":
                    return W;
                case "kVA":
                case "MVA":
                    return VA;
                case "kVar":
                case "MVar":
                    return VAR;
                case "V²":
                case "kV²":
                    return Vsq;
                case "A²":
                case "kA²":
                    return Isq;
                case "%":
                    return "%";
                case "$":
                    return "$";
                case "X":
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Same lookup as GetUnit, over the labels stored by Add4.
        /// </summary>
        public string GetUnit4(string unit)
        {
            switch (unit)
            {
                case "V":
                case "kV":
                    return V4;
                case "A":
                case "kA":
                    return I4;
                case "kW":
                case "MW":
                    return W4;
                case "kVA":
                case "MVA":
                    return VA4;
                case "kVar":
                case "MVar":
                    return VAR4;
                case "V²":
                case "kV²":
                    return V4sq;
                case "A²":
                case "kA²":
                    return I4sq;
                case "%":
                    return "%";
                case "$":
                    return "$";
                case "X":
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Swaps a unit for the other scale of its family in both directions, e.g. kW to MW and MW
        /// to kW; % and $ map to themselves, and X and unknown units map to an empty string.
        /// </summary>
        public string GetFlip(string unit)
        {
            switch (unit)
            {
                case "V":
                    return "kV";
                case "kV":
                    return "V";
                case "A":
                    return "kA";
                case "kA":
                    return "A";
                case "kW":
                    return "MW";
                case "MW":
                    return "kW";
                case "kVA":
                    return "MVA";
                case "MVA":
                    return "kVA";
                case "kVar":
                    return "MVar";
                case "MVar":
                    return "kVar";
                case "V²":
                    return "kV²";
                case "kV²":
                    return "V²";
                case "A²":
                    return "kA²";
                case "kA²":
                    return "A²";
                case "%":
                    return "%";
                case "$":
                    return "$";
                case "X":
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the smaller scale of the family whichever scale is passed, e.g. MVar gives kVar
        /// and kV² gives V².
        /// </summary>
        public string GetBase(string unit)
        {
            switch (unit)
            {
                case "V":
                case "kV":
                    return "V";
                case "A":
                case "kA":
                    return "A";
                case "kW":
                case "MW":
                    return "kW";
                case "kVA":
                case "MVA":
                    return "kVA";
                case "kVar":
                case "MVar":
                    return "kVar";
                case "V²":
                case "kV²":
                    return "V²";
                case "A²":
                case "kA²":
                    return "A²";
                case "%":
                    return "%";
                case "$":
                    return "$";
                case "X":
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// True only for the larger scale of each family (the k form for V and A, the M form for W,
        /// VA and Var); base units and every other string give false.
        /// </summary>
        public bool isKilo(string unit)
        {
            switch (unit)
            {
                case "kV":
                case "kA":
                case "MW":
                case "MVA":
                case "MVar":
                case "kV²":
                case "kA²":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Matches exactly the four squared units that Add and Add4 handle; any other spelling
        /// gives false.
        /// </summary>
        public bool IsSquared(string unit)
        {
            if (unit == "V²" || unit == "kV²" || unit == "A²" || unit == "kA²")
            {
                return true;
            }
            return false;
        }
    }
}
