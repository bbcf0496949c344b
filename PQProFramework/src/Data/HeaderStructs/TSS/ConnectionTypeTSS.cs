namespace PQProFramework.Data.HeaderStructs.TSS
{
    /// <summary>
    /// Numbering here runs 5 to 15 and differs from other connection enums.
    /// </summary>
    public enum ConnectionTypeTSS : byte
    {
        _1P2W = 5,
        _1P3W = 6,
        _25E = 7,
        _3P4W = 8,
        _3P3W = 9,
        MBA2S = 10,
        MBA12S = 11,
        MBA16S = 12,

        // Protocols that keep their own CT configuration, so a setup change sends them no CT
        // rating; the setup form does not offer them.
        VdeltaAdeltaE = 13,
        V2056Delta = 14,
        ProtocolY = 15
    }
}
