/*
 * Channel definition that adds nothing to the creator-and-index base.
 */
namespace PQD_Library.Elements.PQD.Definition.Specific
{
    public class PQDChannelDefinition : PQDDefinition
    {
        internal PQDChannelDefinition(PQDCreator TheCreator, int TheIndex) : base(TheCreator, TheIndex) { }
    }
}
