namespace PQProFramework.Data.HeaderStructs.TSQ
{
    public enum CTFlag : byte
    {
        /// <summary>
        /// Bits 0 to 3 clamp sensors, 4 to 6 flex sensors.
        /// </summary>
        ClampCT1 = 0x01,
        ClampCT2 = 0x02,
        ClampCT3 = 0x04,
        ClampCT4 = 0x08,

        FlexCT1 = 0x10,
        FlexCT2 = 0x20,
        FlexCT3 = 0x40,

        MIVSpareCT = 0x80,

        /// <summary>
        /// Tinwhisker 50 A clamp or 25 to 2500 A flex; it has no gain of its own.
        /// </summary>
        Tinwhisker50A_Flex25to2500A = 0x03
    }
}
