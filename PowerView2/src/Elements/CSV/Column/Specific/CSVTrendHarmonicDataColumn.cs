/*
 * Adds harmonic identity to a data column: quantity, harmonic number, entry type, channel and
 * unit. The cells themselves come from the inherited CSVDataColumn output, and the extra
 * properties are read only by the nested comparer. The comparer ranks columns by quantity, then
 * channel, then harmonic number, then entry type, then unit. As a result, all voltage columns come
 * before current columns, and within a quantity the columns group by channel before harmonic.
 */
using System;
using System.Collections.Generic;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.CSV.Column.Specific
{
    public class CSVTrendHarmonicDataColumn : CSVDataColumn
    {
        public QUANTITY Quantity { get; private set; }
        public Double HarmonicNumber { get; private set; }
        public DataEntryType MAMType { get; private set; }
        public Int32 ChannelNumber { get; private set; }
        public String Unit { get; private set; }

        public CSVTrendHarmonicDataColumn(QUANTITY TheQuantity, Double TheHarmonicNumber,
            DataEntryType TheMAMType, Int32 TheChannelNumber, String TheUnit,
            String TheName, String TheDescription, DataResultEntry TheResultEntry)
            : base(TheName, TheDescription, TheResultEntry)
        {
            this.Quantity = TheQuantity;
            this.HarmonicNumber = TheHarmonicNumber;
            this.MAMType = TheMAMType;
            this.ChannelNumber = TheChannelNumber;
            this.Unit = TheUnit;
        }

        public class Comparer : IComparer<CSVTrendHarmonicDataColumn>
        {
            /// <summary>
            /// Voltage ranks before current. Any other quantity throws NotSupportedException, which
            /// aborts any sort that uses this comparer rather than placing that column last.
            /// </summary>
            private Int32 GetQuantityRank(QUANTITY TheQuantity)
            {
                Int32 result;
                switch (TheQuantity)
                {
                    case QUANTITY.VOLTAGE: result = 1; break;
                    case QUANTITY.CURRENT: result = 2; break;
                    default: throw new NotSupportedException(String.Format("The quantity '{0}' is not supported.", TheQuantity));
                }

                return result;
            }

            /// <summary>
            /// Ranks by the unit's last character only, in the order V, A, %, then °, so kV and mV
            /// rank together with V. Any other ending, including an empty unit, throws
            /// NotSupportedException, and a null unit throws NullReferenceException from EndsWith.
            /// </summary>
            private Int32 GetUnitRank(String TheUnit)
            {
                Int32 result;
                if (TheUnit.EndsWith("V"))
                {
                    result = 1;
                }
                else if (TheUnit.EndsWith("A"))
                {
                    result = 2;
                }
                else if (TheUnit.EndsWith("%"))
                {
                    result = 3;
                }
                else if (TheUnit.EndsWith("°")) // angle
                {
                    result = 4;
                }
                else
                {
                    throw new NotSupportedException(String.Format("The unit '{0}' is not supported.", TheUnit));
                }

                return result;
            }

            private Int32 CompareQuantities(QUANTITY TheLQuantity, QUANTITY TheRQuantity)
            {
                Int32 x = GetQuantityRank(TheLQuantity);
                Int32 y = GetQuantityRank(TheRQuantity);

                return x.CompareTo(y);
            }

            /// <summary>
            /// Harmonic numbers are Doubles, so a fractional interharmonic such as 2.5 sorts
            /// between 2 and 3.
            /// </summary>
            private Int32 CompareHarmonicNumbers(Double TheLHarmonicNumber, Double TheRHarmonicNumber)
            {
                return TheLHarmonicNumber.CompareTo(TheRHarmonicNumber);
            }

            /// <summary>
            /// Enum comparison uses the underlying numeric values, so reordering or renumbering the
            /// DataEntryType members changes the sorted column order.
            /// </summary>
            private Int32 CompareMAMTypes(DataEntryType TheLMAMType, DataEntryType TheRMAMType)
            {
                return TheLMAMType.CompareTo(TheRMAMType);
            }

            private Int32 CompareChannelNumbers(Int32 TheLChannelNumber, Int32 TheRChannelNumber)
            {
                return TheLChannelNumber.CompareTo(TheRChannelNumber);
            }

            private Int32 CompareUnits(String TheLUnit, String TheRUnit)
            {
                Int32 x = GetUnitRank(TheLUnit);
                Int32 y = GetUnitRank(TheRUnit);

                return x.CompareTo(y);
            }

            /// <summary>
            /// Each key is consulted only when all earlier keys tie. For example, voltage channel 1
            /// harmonic 3 sorts before voltage channel 2 harmonic 1, because channel is compared
            /// before harmonic number. A null argument throws NullReferenceException at the first
            /// property read.
            /// </summary>
            public Int32 Compare(CSVTrendHarmonicDataColumn x, CSVTrendHarmonicDataColumn y)
            {
                CSVTrendHarmonicDataColumn l = (CSVTrendHarmonicDataColumn)x;
                CSVTrendHarmonicDataColumn r = (CSVTrendHarmonicDataColumn)y;

                Int32 result = CompareQuantities(l.Quantity, r.Quantity);
                if (result == 0)
                {
                    result = CompareChannelNumbers(l.ChannelNumber, r.ChannelNumber);
                    if (result == 0)
                    {
                        result = CompareHarmonicNumbers(l.HarmonicNumber, r.HarmonicNumber);
                        if (result == 0)
                        {
                            result = CompareMAMTypes(l.MAMType, r.MAMType);
                            if (result == 0)
                            {
                                result = CompareUnits(l.Unit, r.Unit);
                            }
                        }
                    }
                }

                return result;
            }
        }
    }
}
