namespace PQProFramework.Data
{
    public enum GPSMode : byte
    {
        Invalid = 0,
        GPSFix = 1,
        DGPSFix = 2,
        PPSFix = 3
    }

    /// <summary>
    /// Bit flags that may be combined in one byte.
    /// </summary>
    public enum PPS_Flag : byte
    {
        PPS_RD = 0x01,
        GPS_RD = 0x02, //if 0 then we are missing PPS signal
        PPS_Rec = 0x04
    }

}
