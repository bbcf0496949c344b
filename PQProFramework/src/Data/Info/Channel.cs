namespace PQProFramework.Data.Info
{
    /// <summary>
    /// Zero-based, so Ch1 is index 0.
    /// </summary>
    public enum Channel
    {
        Ch1 = 0,
        Ch2 = 1,
        Ch3 = 2,
        Ch4 = 3,

        /// <summary>
        /// The names 006 gives the same four channels (voltage, current, phase and letter forms).
        /// </summary>
        A = Ch1, B = Ch2, C = Ch3, D = Ch4,
        CHANNEL_A = Ch1, CHANNEL_B = Ch2, CHANNEL_C = Ch3, CHANNEL_D = Ch4,
        V1 = Ch1, V2 = Ch2, V3 = Ch3, V4 = Ch4,
        I1 = Ch1, I2 = Ch2, I3 = Ch3, I4 = Ch4,
        VA = Ch1, VB = Ch2, VC = Ch3,
        One = Ch1, Two = Ch2, Three = Ch3,
        Phase0 = Ch1, Phase1 = Ch2, Phase2 = Ch3
    };

}
