/*
 * Runs one request-reply exchange over a link that the point owns. Send first writes the command's
 * bytes. It then reads the 132-byte response frame and acknowledges it with the single byte 6,
 * throwing PQAXMODEMException if the frame's code is not OK. Next it reads the announced data
 * packets of 518 bytes each, acknowledging each valid one and passing its payload to the callback.
 * The result-returning Send concatenates those payloads and lets the command build its result.
 * Disposing the point disposes the link.
 */
using System;
using System.Collections.Generic;
using PQProFramework.Communication.PQA.Adapter.XMODEM;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    internal class PQAXMODEMPoint
        : IDisposable
    {
        public bool Disposed { get; private set; }

        private PQAXMODEMLink Link;

        private static readonly byte[] ACK = { (byte)6 };

        public PQAXMODEMPoint(
            PQAXMODEMLink TheLink
            )
        {
            if (TheLink == null) { throw new ArgumentNullException(nameof(TheLink)); }

            Link = TheLink;
        }

        /// <summary>
        /// Link.Read may return fewer bytes than requested, so this loops, advancing the offset,
        /// until the whole buffer is filled.
        /// </summary>
        private void GetBytes(byte[] TheBytes)
        {
            var Offset = 0;
            var Count = TheBytes.Length;

            while (Count > 0)
            {
                var ReadCount = Link.Read(TheBytes, Offset, Count);

                Offset += ReadCount;
                Count -= ReadCount;
            }
        }

        /// <summary>
        /// Same partial-transfer loop as GetBytes, applied to Link.Write.
        /// </summary>
        private void SetBytes(byte[] TheBytes)
        {
            var Offset = 0;
            var Count = TheBytes.Length;

            while (Count > 0)
            {
                var WriteCount = Link.Write(TheBytes, Offset, Count);

                Offset += WriteCount;
                Count -= WriteCount;
            }
        }

        private void SendACK()
        {
            SetBytes(PQAXMODEMPoint.ACK);
        }

        private PQAXMODEMResponseStructure GetResponseStructure()
        {
            // The ACK goes out before the code is checked, so an error frame is acknowledged
            // before the exception is thrown.
            var result = new PQAXMODEMResponseStructure(this.GetBytes);

            this.SendACK();

            var ResponseCode = result.ResponseCode;

            if (!ResponseCode.IsOK())
            {
                var ErrorNumber = ResponseCode.GetErrorNumber();
                var ErrorMessage = result.ErrorMessage;

                throw new PQAXMODEMException(ErrorNumber, ErrorMessage.ToString());
            }

            return result;
        }

        private PQAXMODEMPacket GetPacket(PQAXMODEMCommand TheCommand)
        {
            var PacketSize = 518;

            var result = new PQAXMODEMPacket(this.GetBytes, PacketSize);

            // A packet that fails its checksum is never acknowledged; the exception leaves the
            // exchange before the ACK.
            if (!result.IsGood())
            {
                throw new InvalidOperationException("Received data packet is not valid.");
            }

            this.SendACK();

            return result;
        }

        private void GetPackets(PQAXMODEMCommand TheCommand, Action<byte[]> ThePayloadCallback)
        {
            var PacketAmount = 0;
            PQAXMODEMPacket Packet;
            var i = 0;

            do
            {
                if (i == 0)
                {
                    // PacketAmount includes the response frame: 3 gives 2 data packets, 1 gives
                    // none. A value of 0 becomes -1 after the uint-to-int cast, so the loop also
                    // ends right after the header.
                    PacketAmount = (int)this.GetResponseStructure().PacketAmount - 1; // 0번째는 에러코드 및 메세지
                }

                if (PacketAmount > 0)
                {
                    Packet = this.GetPacket(TheCommand);
                    i++;

                    ThePayloadCallback(Packet.Payload);
                }
            } while (i < PacketAmount);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    this.Link?.Dispose();
                }
            }

            this.Disposed = true;
        }

        public void Send(PQAXMODEMCommand TheCommand, Action<byte[]> ThePayloadCallback)
        {
            TheCommand.Write(this.SetBytes);

            GetPackets(TheCommand, ThePayloadCallback);
        }

        public PQAXMODEMResult Send(PQAXMODEMCommand TheCommand)
        {
            var Bytes = new List<byte>();

            // Payloads are appended in arrival order, so Handle receives one contiguous buffer of
            // (PacketAmount - 1) × 514 bytes.
            this.Send(TheCommand, (Payload) => { Bytes.AddRange(Payload); });

            return TheCommand.Handle(Bytes.ToArray());
        }

        public void Dispose()
        {
            this.Dispose(true);
        }
    }
}
