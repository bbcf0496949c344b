/*
 * A record wrapper that adds nothing to the base and only carries the creator and index.
 */
using PQD_Library.Constants;

namespace PQD_Library.Elements.PQD.Record.Specific
{
    public class PQDContainer : PQDRecord
    {
        #region Constructors

        internal PQDContainer(PQDCreator TheCreator, int TheIndex) : base(TheCreator, TheIndex) { }

        #endregion
    }
}
