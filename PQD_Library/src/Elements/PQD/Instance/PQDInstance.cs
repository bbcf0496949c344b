/*
 * Base for instance objects that hold their owning creator and an integer index, both set once.
 */
namespace PQD_Library.Elements.PQD.Instance
{
    public abstract class PQDInstance
    {
        public PQDCreator Creator { get; private set; }
        public int Index { get; private set; }

        internal PQDInstance(PQDCreator TheCreator, int TheIndex)
        {
            Creator = TheCreator;
            Index = TheIndex;
        }
    }
}
