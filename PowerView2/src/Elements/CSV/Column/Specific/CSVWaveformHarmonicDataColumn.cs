/*
 * Adds to a data column the four keys that order waveform harmonic columns, plus a nested comparer
 * that sorts by them. Compare ranks columns by harmonic number, then channel number, then prefix,
 * then unit, and reaches each later key only when all earlier keys tie. Prefix and unit are mapped
 * to fixed ranks. Any value outside the known set throws NotSupportedException, so sorting fails
 * once such a column is compared on that key.
 */
using System;
using System.Collections.Generic;

using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVWaveformHarmonicDataColumn : CSVDataColumn
    {
        public double HarmonicNumber { get; private set; }

        public string Prefix { get; private set; }

        public int ChannelNumber { get; private set; }

        public string Unit { get; private set; }

        public CSVWaveformHarmonicDataColumn(double TheHarmonicNumber, string ThePrefix, int TheChannelNumber, string TheUnit, string TheName, string TheDescription, DataResultEntry TheResultEntry) : base(TheName, TheDescription, TheResultEntry)
        {
            HarmonicNumber = TheHarmonicNumber;
            Prefix = ThePrefix;
            ChannelNumber = TheChannelNumber;
            Unit = TheUnit;
        }

        #region Comparer
        public class Comparer : IComparer<CSVWaveformHarmonicDataColumn>
        {
            public Comparer() { }

            /// <summary>
            /// The voltage prefix "V" sorts before the current prefix "I". The match is exact and
            /// case-sensitive, so "v" or null falls to the default branch and throws.
            /// </summary>
            private int GetPrefixRank(string ThePrefix)
            {
                switch (ThePrefix)
                {
                    case "V":
                        return 1;

                    case "I":
                        return 2;

                    default:
                        throw new NotSupportedException(string.Format("The prefix '{0}' is not supported.", ThePrefix));
                }
            }

            /// <summary>
            /// Ranks by the unit's final character: units ending in V come first, then A, then °,
            /// so "kV" and "V" tie at rank 1.
            /// </summary>
            private int GetUnitRank(string TheUnit)
            {
                // Calling EndsWith on a null unit throws NullReferenceException before any rank is
                // chosen.
                if (TheUnit.EndsWith("V"))
                {
                    return 1;
                }
                else if (TheUnit.EndsWith("A"))
                {
                    return 2;
                }
                else if (TheUnit.EndsWith("°"))
                {
                    return 3;
                }

                throw new NotSupportedException(string.Format("The unit '{0}' is not supported.", TheUnit));
            }

            private int CompareHarmonicNumbers(double TheLHarmonicNumber, double TheRHarmonicNumber)
            {
                // double.CompareTo orders NaN before every number and treats two NaNs as equal, so
                // a NaN harmonic number sorts first.
                return TheLHarmonicNumber.CompareTo(TheRHarmonicNumber);
            }

            private int ComparePrefixes(string TheLPrefix, string TheRPrefix)
            {
                int aLRank = GetPrefixRank(TheLPrefix);
                int aRRank = GetPrefixRank(TheRPrefix);

                return aLRank.CompareTo(aRRank);
            }

            private int CompareChannelNumbers(int TheLChannelNumber, int TheRChannelNumber)
            {
                return TheLChannelNumber.CompareTo(TheRChannelNumber);
            }

            private int CompareUnits(string TheLUnit, string TheRUnit)
            {
                int aLRank = GetUnitRank(TheLUnit);
                int aRRank = GetUnitRank(TheRUnit);

                return aLRank.CompareTo(aRRank);
            }

            public int Compare(CSVWaveformHarmonicDataColumn x, CSVWaveformHarmonicDataColumn y)
            {
                CSVWaveformHarmonicDataColumn aL = x;
                CSVWaveformHarmonicDataColumn aR = y;

                int aValue = this.CompareHarmonicNumbers(aL.HarmonicNumber, aR.HarmonicNumber);

                if (aValue == 0)
                {
                    aValue = CompareChannelNumbers(aL.ChannelNumber, aR.ChannelNumber);

                    if (aValue == 0)
                    {
                        // Prefixes are ranked only when both harmonic and channel tie, so an
                        // unsupported prefix throws only when it meets such a column.
                        aValue = ComparePrefixes(aL.Prefix, aR.Prefix);

                        if (aValue == 0)
                        {
                            // Units are compared only on a full tie, so an unsupported unit throws
                            // only when it meets a column with the same harmonic, channel and
                            // prefix.
                            aValue = CompareUnits(aL.Unit, aR.Unit);
                        }
                    }
                }

                return aValue;
            }
        }
        #endregion
    }
}
