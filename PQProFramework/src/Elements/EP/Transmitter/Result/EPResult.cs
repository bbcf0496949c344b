/*
 * Abstract base for every reply EPTransmitter casts from Point.Send.
 */
namespace PQProFramework.Elements.EP.Transmitter.Result
{
    public abstract class EPResult
    {
        public EPResult()
        { }
    }
}
