/*
 * Series instance that adds nothing to the creator-and-index base.
 */
namespace PQD_Library.Elements.PQD.Instance.Specific
{
    public class PQDSeriesInstance : PQDInstance
    {
        internal PQDSeriesInstance(PQDCreator TheCreator, int TheInstance) : base(TheCreator, TheInstance) { }
    }
}
