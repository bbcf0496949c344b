using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Packet
{
    /// <summary>
    /// This structure defines the EP error packet.
    /// <para>In the EP communications protocol, the upper nibbles will probably be altered in rev 1.58.</para>
    /// <para>That is why there use to be seperate structures for each nibble alteration.</para>
    /// <para>Now there is a robust version that is not dependant on the upper nibble...for better or for worse.</para>
    /// <para>The payload is variable in size.</para>
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 18, Pack = 1)]
    [Endianness(Endianness.LittleEndian)]
    public struct EPERRStructure
    {
        /// <summary>
        /// The lower nibble signature.
        /// </summary>
        [FieldOffset(0)]
        public EPERRSignature1 Signature1;

        /// <summary>
        /// The error number.
        /// </summary>
        [FieldOffset(3)]
        public EPERRNumber ErrorNumber;

        /// <summary>
        /// The upper nibble signature.
        /// </summary>
        [FieldOffset(4)]
        public EPERRSignature2 Signature2;

        /// <summary>
        /// Code for responding process.
        /// </summary>
        [FieldOffset(8)]
        public EP4ByteCode Code;

        /// <summary>
        /// The checksum.
        /// </summary>
        [FieldOffset(16)]
        public ushort Checksum;

        /// <summary>
        /// Determines whether or not the packet contains a legal checksum and signatures.
        /// <para>It is suggested that you consult this before doing anything with a packet.</para>
        /// </summary>
        /// <returns>True if everything is legal, False otherwise.</returns>
        public bool IsLegal()
        {
            // The checksum covers the first 16 bytes, not the trailing checksum field itself.
            return (EPChecksumCalculator.Calculate(this, Packet.EPPacket.ERRLengthExcludingChecksum) == Checksum &&
                Signature1.IsLegal() && Signature2.IsLegal());
        }
    }
}
