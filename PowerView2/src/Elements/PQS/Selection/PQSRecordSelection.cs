/*
 * Holds a start and an amount, fixed at construction; marked Serializable so instances can go
 * through .NET serialization.
 */
using System;

namespace PowerView2.Elements.PQS.Selection
{
    [Serializable]
    public class PQSRecordSelection
    {
        public int Start { get; private set; }
        public int Amount { get; private set; }

        public PQSRecordSelection(int TheStart, int TheAmount)
        {
            Start = TheStart;
            Amount = TheAmount;
        }
    }
}
