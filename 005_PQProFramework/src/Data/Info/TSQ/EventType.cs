namespace PQProFramework.Data.Info.TSQ
{
    /// <summary>
    /// Implicit values follow declaration order.
    /// </summary>
    public enum EventType
    {
        Inrush, 
        Spike,
        SagSwell
    }
}
