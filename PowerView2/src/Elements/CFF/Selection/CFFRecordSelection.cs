/*
 * Record range for export, set only by the constructor; CFFGenerator.Write reads Start as the
 * first record index and Amount as the number of records to fetch.
 */
using PowerView2.Extensions;
using PQProFramework.Data.Info;
using System;

namespace PowerView2.Elements.CFF.Selection
{
    public class CFFRecordSelection
    {
        public Int32 Start { get; private set; }

        public Int32 Amount { get; private set; }

        public CFFRecordSelection(Int32 TheStart, Int32 TheAmount)
        {
            Start = TheStart;
            Amount = TheAmount;
        }
    }
}
