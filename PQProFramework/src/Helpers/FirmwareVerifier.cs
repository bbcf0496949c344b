/*
 * Checks firmware version strings that begin with a fixed two-character type code; each method
 * cuts the string at that offset before testing it, so an input shorter than two characters makes
 * Substring throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PQProFramework.Helpers
{
    public static class FirmwareVerifier
    {
        private const int TypeLength = 2;
        private const char NumberSeparator = '.';

        public static bool IsOLDBeta(string TheVersion)
        {
            return !TheVersion.Substring(TypeLength).Contains(NumberSeparator);
        }

        public static bool IsOfType(string TheVersion, string TheType)
        {
            return TheVersion.Remove(TypeLength) == TheType;
        }

        public static bool IsGreaterThanOrEqualTo(string TheVersion, string TheNumber)
        {
            // This is a culture-aware text comparison of the part after the type code, not a
            // numeric one: "AB2.1" against "2.0" compares "2.1" with "2.0" and returns true.
            return String.Compare(TheVersion.Substring(TypeLength), TheNumber) >= 0;
        }
    }
}
