using System.Diagnostics;
using System.Net.Sockets;

namespace PQProFramework.Extensions
{
    /// <summary>
    /// Provides complementary methods for class System.Net.Sockets.Socket.
    /// </summary>
    public static class SocketExtension
    {
        /// <summary>
        /// Represents infinite.
        /// </summary>
        public static readonly System.TimeSpan Infinite = System.TimeSpan.Zero;

        /// <summary>
        /// Safe method to shutdown the socket.
        /// </summary>
        /// <param name="source">A Socket instance.</param>
        /// <param name="how">A SocketShutdown enumeration.</param>
        public static void ShutdownSafely(this Socket source, SocketShutdown how)
        {
            // Shutdown errors are only written to the trace, so callers can shut down sockets that
            // are already closed or reset without an exception.
            try
            {
                source.Shutdown(how);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Determines whether a Socket is connected.
        /// </summary>
        /// <param name="source">A Socket instance.</param>
        /// <returns>True if the conneciton is ok, false otherwise.</returns>
        /// <remarks> Determines whether a Socket is connected in general. </remarks>
        public static bool IsConnected(this Socket source)
        {
            // A read poll is true when data is waiting or when the peer has closed; no available
            // bytes then means the connection is closed.
            bool
                polled = source.Poll(0, SelectMode.SelectRead),
                noData = source.Available > 0;

            // When the poll does not signal, the socket is treated as connected.
            if (polled) return noData;
            return true;
        }

        /// <summary>
        /// Determines if the socket is occupied waiting for either a read/write
        /// operation.
        /// </summary>
        /// <param name="source">The socket.</param>
        /// <param name="mode">SelectMode.SelectRead or SelectMode.SelectWrite</param>
        /// <returns>False if the socket is not connected or the condition is not satisfied.</returns>
        /// <remarks> Determines if a socket is ready in general. </remarks>
        public static bool IsReady(this Socket source, SelectMode mode)
        {
            // Both checks are zero-timeout polls, so this never blocks.
            return source.IsConnected() && source.Poll(0, mode);
        }
    }
}
