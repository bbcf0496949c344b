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
        Ch4 = 3
    };

}
