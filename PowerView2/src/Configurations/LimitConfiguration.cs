/*
 * Serializable list of limit entries. Each entry pairs an identifier and a quantity code with an
 * editable selection flag and minimum and maximum values.
 */
using System;
using System.Collections.Generic;

namespace PowerView2.Configurations
{
    [Serializable]
    public class LimitConfiguration
    {
        /// <summary>
        /// The list reference is fixed, but entries can still be added, removed or edited in place.
        /// </summary>
        public List<Entry> Entries { get; private set; }

        public LimitConfiguration()
        {
            Entries = new List<Entry>();
        }

        [Serializable]
        public class Entry
        {
            public Boolean Selected { get; set; }
            public String Identifier { get; private set; }
            public QuantityUUID Code { get; private set; }
            public Double Minimum { get; set; }
            public Double Maximum { get; set; }

            /// <summary>
            /// Selected starts as false and both limits start at 0 until they are set.
            /// </summary>
            public Entry(String TheIdentifier,
                         QuantityUUID TheCode)
            {
                Identifier = TheIdentifier;
                Code = TheCode;
            }

            public Entry DeepCopy()
            {
                // The copy gets a new QuantityUUID built from Code instead of sharing the same
                // reference.
                var Copy = new Entry(Identifier, new QuantityUUID(Code));
                Copy.Selected = Selected;
                Copy.Minimum = Minimum;
                Copy.Maximum = Maximum;
                return Copy;
            }
        }
    }
}
