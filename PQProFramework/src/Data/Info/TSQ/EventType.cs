namespace PQProFramework.Data.Info.TSQ
{
    /// <summary>
    /// Implicit values follow declaration order.
    /// </summary>
    public enum EventType
    {
        Inrush, 
        Spike,
        SagSwell,

        // Other names of the same kinds.
        Rush = Inrush,
        Impulse = Spike,
        Sag = SagSwell
    }
}
