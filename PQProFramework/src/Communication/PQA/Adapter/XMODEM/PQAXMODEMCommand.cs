/*
 * Abstract command contract: Write emits the request bytes through a writer callback, and Handle
 * turns the collected reply payload into a result.
 */
using System;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    internal abstract class PQAXMODEMCommand
    {
        public PQAXMODEMCommand() { }

        public abstract string Code { get; }

        public abstract ushort Checksum { get; }

        public abstract void Write(Action<byte[]> SetBytes);

        public abstract PQAXMODEMResult Handle(byte[] TheBytes);
    }
}
