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
        EPSD,

        // Other names of the same types: by file extension, and for the PQPro instrument.
        TSQ = PQPro,
        TSE = EP600i,
        TSS = EPSD,
        FILE_TSQ = PQPro,
        SPDIV8SPQA = PQPro,

        // A type that 006 tells apart and that no file reports.
        cqc9334tsq_V2_0 = 200
    }
}
