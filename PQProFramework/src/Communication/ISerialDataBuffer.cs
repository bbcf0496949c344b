/*
 * Abstract byte transport that DeviceConnection drives: opening with a separate done-connecting
 * check, closing, open state, pending byte count, discarding input, offset reads and
 * length-bounded writes.
 */
using System;

namespace PQProFramework.Communication
{
    public abstract class ISerialDataBuffer
    {
        protected ISerialDataBuffer()
        {
        }

        public abstract void Open();

        public abstract bool DoneTryingConnect();

        public abstract void Close();

        public abstract bool IsOpen();

        public abstract int BytesAvailable();

        public abstract void DiscardInBuffer();

        public abstract int Read(Byte[] buffer, int offset, int length);

        public abstract void Write(Byte[] buffer, int length);
    }
}
