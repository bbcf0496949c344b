/*
 * Channel instance that adds nothing to the creator-and-index base.
 */
namespace PQD_Library.Elements.PQD.Instance.Specific
{
    public class PQDChannelInstance : PQDInstance
    {
        internal PQDChannelInstance(PQDCreator TheCreator, int TheInstance) : base(TheCreator, TheInstance) { }
    }
}
