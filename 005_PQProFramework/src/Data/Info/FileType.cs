namespace PQProFramework.Data.Info
{
    /// <summary>
    /// Implicit values 0 to 4 follow declaration order; reordering changes them.
    /// </summary>
    public enum FileType
    {
        PQPro,
        EP600i,
        EP350,
        PowerPro,
        EPSD
    }
}
