/*
 * Abstract byte transport for the XMODEM point. Read and Write return how many bytes they actually
 * moved, and the point keeps calling them until each buffer is done.
 */
using System;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    internal abstract class PQAXMODEMLink : IDisposable
    {
        public bool Disposed { get; private set; }

        public PQAXMODEMLink() { }

        /// <summary>
        /// Subclasses override this to release their resources; Disposed is set even on repeated
        /// calls.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                }
            }

            this.Disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public abstract int Read(byte[] TheData, int TheOffset, int TheCount);

        public abstract int Write(byte[] TheData, int TheOffset, int TheCount);
    }
}
