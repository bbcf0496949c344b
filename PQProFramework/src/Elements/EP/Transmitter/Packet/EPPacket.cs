using System;
using System.IO;
using System.Linq;
using PQProFramework.Elements.EP.Transmitter.Calculator;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;

namespace PQProFramework.Elements.EP.Transmitter.Packet
{
    /// <summary>
    /// This class defines an EP packet object.
    /// </summary>
    public class EPPacket
    {
        /// <summary>
        /// The ERR structure length in bytes excluding the DATCHK.
        /// </summary>
        public const int ERRLengthExcludingChecksum = 16;

        /// <summary>
        /// The ERR structure length in bytes including the DATCHK.
        /// </summary>
        public const int ERRLength = 18;

        /// <summary>
        /// The DATCHK structure length in bytes.
        /// </summary>
        public const int DATCHKLength = 2;

        /// <summary>
        /// The packet payload.
        /// </summary>
        public byte[] Payload
        {
            get
            {
                return (byte[])_Payload.Clone();
            }
        }
        private byte[] _Payload;

        /// <summary>
        /// The packet checksum.
        /// </summary>
        private UInt16 Checksum;

        /// <summary>
        /// Creates an EPPacket from a source of bytes.
        /// </summary>
        /// <param name="GetBytes">Gets the provided amount of bytes from the source.</param>
        /// <param name="ThePacketLength">The packet length.</param>
        public EPPacket(Action<byte[]> GetBytes, int ThePacketLength)
        {
            // Every packet is read as an error-sized header first; this is how a device error is
            // detected before the rest is read.
            byte[] ERRBytes = new byte[ERRLength];
            GetBytes(ERRBytes);
            var ERR = EndianConverter.BytesToStruct<EPERRStructure>(ERRBytes, RealTimeDataApplication.Main);

            // A legal error structure means the device sent an error, which is raised as an
            // EPException; otherwise these 18 bytes are the start of the data packet.
            if (ERR.IsLegal())
            {
                throw new EPException(ERR.ErrorNumber);
            }

            // Requires ThePacketLength to be at least ERRLength; the remaining bytes complete the
            // packet.
            byte[] Bytes = new byte[ThePacketLength - ERRLength];
            GetBytes(Bytes);

            byte[] Whole = new byte[ThePacketLength];
            Array.Copy(ERRBytes, Whole, ERRBytes.Length);
            Array.Copy(Bytes, 0, Whole, ERRBytes.Length, Bytes.Length);

            // The last 2 bytes are the checksum and the rest is payload: for example, a 514-byte
            // packet gives a 512-byte payload.
            int PayloadLength = ThePacketLength - DATCHKLength;

            using (var MS = new MemoryStream(Whole))
            {
                this._Payload = new byte[PayloadLength];
                MS.Read(this._Payload, 0, this._Payload.Length);

                byte[] DATCHKBytes = new byte[DATCHKLength];
                MS.Read(DATCHKBytes, 0, DATCHKBytes.Length);
                var DATCHK = EndianConverter.BytesToStruct<EPDATCHKStructure>(DATCHKBytes, RealTimeDataApplication.Main);
                this.Checksum = DATCHK.Checksum;
            }
        }

        /// <summary>
        /// Determines if the packet is good.
        /// </summary>
        /// <returns>True if it is good, false if it is bad.</returns>
        public bool IsGood()
        {
            // The checksum covers only the payload bytes.
            return EPChecksumCalculator.Calculate(_Payload) == Checksum;
        }
    }
}
