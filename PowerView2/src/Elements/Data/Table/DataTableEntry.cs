/*
 * Holds one summarised row taken from a DataResultEntry: copied display metadata, its own set of
 * type tags, and a single X and Y value. The constructor only copies the metadata and creates an
 * empty tag set. Callers fill the tags and set XValue and YValue, which stay writable afterwards.
 */
using System.Collections.Generic;
using PowerView2.Elements.Data.Enumerations;
using PowerView2.Elements.Data.Result;

namespace PowerView2.Elements.Data.Table
{
    public class DataTableEntry
    {
        public DataResultEntry ResultEntry { get; private set; }
        public QuantityUUID Code { get; private set; }
        public string Label { get; private set; }
        public string Precision { get; private set; }
        public string Unit { get; private set; }
        public HashSet<DataEntryType> Types { get; private set; }
        public double XValue { get; set; }
        public float YValue { get; set; }

        public DataTableEntry(DataResultEntry TheResultEntry, QuantityUUID TheCode, string TheLabel, string ThePrecision, string TheUnit)
        {
            this.ResultEntry = TheResultEntry;
            this.Code = TheCode;
            this.Label = TheLabel;
            this.Precision = ThePrecision;
            this.Unit = TheUnit;
            this.Types = new HashSet<DataEntryType>();
        }

    }
}
