/*
 * Collects the DataTableEntry rows for one quantity code in a list that starts empty and is filled
 * by callers.
 */
using System.Collections.Generic;

namespace PowerView2.Elements.Data.Table
{
    public class DataTable
    {
        public QuantityUUID Code { get; private set; }
        public List<DataTableEntry> Entries { get; private set; }

        public DataTable(QuantityUUID TheCode)
        {
            Code = TheCode;
            Entries = new List<DataTableEntry>();
        }
    }
}
