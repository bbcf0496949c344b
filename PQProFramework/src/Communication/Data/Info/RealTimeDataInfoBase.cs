/*
 * Empty base type: it carries no state and has only a parameterless constructor.
 */
namespace PQProFramework.Communication.Data.Info
{
    public class RealTimeDataInfoBase
    {
        public RealTimeDataInfoBase() { }
    }
}
