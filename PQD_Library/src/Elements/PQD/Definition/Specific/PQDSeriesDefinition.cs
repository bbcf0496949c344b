/*
 * Series definition that also keeps the channel definition it belongs to, set once at
 * construction; the internal constructor limits creation to this assembly.
 */
namespace PQD_Library.Elements.PQD.Definition.Specific
{
    public class PQDSeriesDefinition : PQDDefinition
    {
        public PQDChannelDefinition ChannelDefinition { get; private set; }

        internal PQDSeriesDefinition(PQDCreator TheCreator, int TheIndex, PQDChannelDefinition TheChannelDefinition) : base(TheCreator, TheIndex)
        {
            ChannelDefinition = TheChannelDefinition;
        }
    }
}
