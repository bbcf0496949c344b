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

        // Types of other recorders that the readers and the report form name; no file reports them.
        RMSIEC = EPSD + 1,
        RMSIEC4,
        PQD,
        PQDIF,
        MIN,
        P3R,
        MWV,
        SOURCE_TRANSIA,

        // Types of other instruments, named by the main window's licence check; no file that
        // this program reads reports them.
        Pqube = 100,
        Pqube_2,
        EnvidasDLMC,

        // A type that 006 tells apart and that no file reports.
        cqc9334tsq_V2_0 = 200,

        // Table types of other recorders that the report's limits panel tells apart; no file
        // reports them.
        EVTABLE = 300,
        TDTABLE
    }
}
