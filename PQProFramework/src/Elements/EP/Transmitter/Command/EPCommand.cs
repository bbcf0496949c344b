/*
 * Base for command frames: each command has a kind, a text code, a 34-byte frame ending in a
 * checksum, a writer for that frame, and a parser for the reply.
 */
using PQProFramework.Elements.EP.Transmitter.Result;

namespace PQProFramework.Elements.EP.Transmitter.Command
{
    public abstract class EPCommand
    {
        public enum Kind
        {
            None,
            Modify,
            Get,
            Set
        }

        public const int LengthExcludingChecksum = 32;
        /// <summary>
        /// The two extra bytes hold the ushort checksum, so a frame is 32 + 2 = 34 bytes.
        /// </summary>
        public const int Length = LengthExcludingChecksum + 2;

        public abstract Kind Type { get; }
        public abstract string Code { get; }
        public abstract ushort Checksum { get; }

        public abstract EPResult Handle(byte[] TheBytes);

        public abstract void Write(System.Action<byte[]> SetBytes);
    }
}
