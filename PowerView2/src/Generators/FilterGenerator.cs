using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerView2.Generators
{
    /// <summary>
    /// Builds a file dialog filter string whose first pair matches every given extension. One pair
    /// per extension follows.
    /// </summary>
    public static class FilterGenerator
    {
        /// <summary>
        /// For example, ("All Files", "pqd", "csv") gives "All Files|*.pqd;*.csv|PQD
        /// Files|*.pqd|CSV Files|*.csv". With no types the result is "All Files|".
        /// </summary>
        public static String Generate(String AllText, params String[] Types)
        {
            List<String> DescriptionGroups = new List<String>();
            List<String> Filters = new List<String>();
            foreach (String Type in Types)
            {
                DescriptionGroups.Add(String.Format("{0} Files", Type.ToUpper()));
                DescriptionGroups.Add(String.Format("*.{0}", Type));
                Filters.Add(String.Format("*.{0}", Type));
            }
            // The combined entry is inserted at the front so that it is the first filter offered.
            DescriptionGroups.Insert(0, AllText);
            DescriptionGroups.Insert(1, String.Join(";", Filters.ToArray()));
            return String.Join("|", DescriptionGroups.ToArray());
        }
    }
}
