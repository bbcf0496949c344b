/*
 * Packet type codes; zero, None, is what an unset field holds.
 */
namespace PQProFramework.Data.Constant.Internet
{
    public enum InternetPacketType 
    { // Packet types
        None = 0,
        Normal = 1,
        Error = 2,
        Cancel = 3
    }
}
