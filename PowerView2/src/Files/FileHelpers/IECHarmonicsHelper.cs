/*
 * Expands the harmonic and interharmonic order ranges stored in an IEC settings array into arrays
 * of value objects.
 */
using PowerView2.Files.IEC;
using System;
using System.Linq;

namespace PowerView2.Files.FileHelpers
{
    public static class IECHarmonicsHelper
    {

        /***********************************************************************/
        /******* PUBLIC METHODS **************************************/
        /***********************************************************************/

        public static IECHarmonicValue[] GetHarmonicValues(
            float[] TheIECSettings)
        {
            // The settings are floats, and Convert.ToBoolean turns any nonzero value into true,
            // which enables odd or even orders.
            bool IncludeOdd = Convert.ToBoolean(TheIECSettings[18]);
            bool IncludeEven = Convert.ToBoolean(TheIECSettings[19]);
            int StartValue = Convert.ToInt32(TheIECSettings[20]);
            int EndValue = Convert.ToInt32(TheIECSettings[21]);
            // This is an inclusive range filtered by parity; start 2 and end 7 with only odd
            // orders give 3, 5 and 7, and an end one below the start gives an empty array.
            return Enumerable.Range(StartValue, EndValue - StartValue + 1)
                .Where((Value) =>
                {
                    bool isOdd = Value % 2 != 0;
                    bool isEven = Value % 2 == 0;
                    return (isOdd && IncludeOdd) || (isEven && IncludeEven);
                })
                .Select((Value) => new IECHarmonicValue(Value)).ToArray();
        }

        public static IECInterharmonicValue[] GetInterharmonicValues(
            float[] TheIECSettings)
        {
            // This uses the same inclusive range but applies no parity filter.
            int StartValue = Convert.ToInt32(TheIECSettings[26]);
            int EndValue = Convert.ToInt32(TheIECSettings[27]);
            return Enumerable.Range(StartValue, EndValue - StartValue + 1)
                .Select((Value) => new IECInterharmonicValue(Value)).ToArray();
        }

    }

}
