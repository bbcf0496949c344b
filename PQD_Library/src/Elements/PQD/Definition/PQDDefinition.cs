/*
 * Base for definition objects that hold their owning creator and an integer index, both set once.
 */
namespace PQD_Library.Elements.PQD.Definition
{
    public abstract class PQDDefinition
    {
        public PQDCreator Creator { get; private set; }
        public int Index { get; private set; }

        internal PQDDefinition(PQDCreator TheCreator, int TheIndex)
        {
            Creator = TheCreator;
            Index = TheIndex;
        }
    }
}
