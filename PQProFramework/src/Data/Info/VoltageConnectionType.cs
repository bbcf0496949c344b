/*
 * Voltage connection: line to line (0) or line to neutral (1).
 */
namespace PQProFramework.Data.Info
{
    public enum VoltageConnectionType 
    {
        LineToLine = 0,
        LineToNeutral = 1
    }
}
