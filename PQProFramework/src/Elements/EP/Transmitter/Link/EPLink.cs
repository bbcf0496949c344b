using System;
using System.Linq;

namespace PQProFramework.Elements.EP.Transmitter.Link
{
    /// <summary>
    /// This abstract class defines an object for any link that can serve as an EP comms link.
    /// </summary>
    public abstract class EPLink : IDisposable
    {
        /// <summary>
        /// Returns whether or not the link is disposed.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Creates an EP link.
        /// </summary>
        public EPLink()
        {

        }

        /// <summary>
        /// Reads an amount of data from the link.
        /// </summary>
        /// <param name="TheData">The data.</param>
        /// <param name="TheOffset">The offset into the data for where reading should be dumped.</param>
        /// <param name="TheCount">The amount of data to read.</param>
        /// <returns>The amount of data actually read.</returns>
        public abstract int Read(byte[] TheData, int TheOffset, int TheCount);

        /// <summary>
        /// Writes an amount of data to the link.
        /// </summary>
        /// <param name="TheData">The data.</param>
        /// <param name="TheOffset">The offset into the data for where reading should occur.</param>
        /// <param name="TheCount">The amount of data to write.</param>
        /// <returns>The amount of data actually written.</returns>
        public abstract int Write(byte[] TheData, int TheOffset, int TheCount);

        /// <summary>
        /// Disposes the link.
        /// </summary>
        /// <param name="Disposing">Whether everything is being disposed and Dispose is being called, or whether this won't apply.</param>
        protected virtual void Dispose(bool Disposing)
        {
            // The base holds no resources, so it only records that it is disposed.
            if (!Disposed)
            {

            }
            Disposed = true;
        }

        /// <summary>
        /// Disposes the link.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
