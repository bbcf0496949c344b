/*
 * Abstract base for the record wrappers: it stores the creator, whose Net object the subclasses
 * call, and the record index those calls are keyed by.
 */
using System;
using PQD_Library.Constants;

namespace PQD_Library.Elements.PQD.Record
{
    public abstract class PQDRecord
    {
        #region Properties

        public PQDCreator Creator { get; private set; }
        public int Index { get; private set; }
        #endregion


        #region Constructors

        internal PQDRecord(PQDCreator TheCreator, int TheIndex)
        {
            Creator = TheCreator;
            Index = TheIndex;
        }


        #endregion
    }
}
