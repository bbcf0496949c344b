/*
 * Provides the abstract bases for event header reads: a primary response that holds a list of byte
 * arrays, and a data-packet response that copies a fixed payload out of its packet.
 */
using System;
using System.Collections.Generic;

using PQProFramework.Helpers;
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;

namespace PQProFramework.Communication.Responses.TSQ
{
    public abstract class ReadEventHeadersResponseTSQ : CommandResponseTSQ
    {
        /// <summary>
        /// Starts empty, and nothing in these classes adds to it.
        /// </summary>
        public List<byte[]> DataList = new List<byte[]>();

        public ReadEventHeadersResponseTSQ(Mode TheMode, CommandType TheCommandType, byte[] TheData)
            : base(TheMode, TheCommandType, TheData, true)
        {
        }
    }

    public abstract class ReadEventHeadersDataResponseTSQ : CommandResponseTSQ
    {
        public byte[] Data;

        public ReadEventHeadersDataResponseTSQ(Mode TheMode, CommandType TheCommandType, byte[] TheData)
            : base(TheMode, TheCommandType, TheData, false)
        {
            this.Data = new byte[4096];
            // Copies bytes 2 to 4097 of the packet, so a packet shorter than 4098 bytes makes
            // Array.Copy throw; for a 4100-byte packet, the last two bytes, which the base reads
            // as the checksum, are left out.
            Array.Copy(TheData, 2, this.Data, 0, this.Data.Length);
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            throw new NotImplementedException();
        }

        public override void Accept(IMessageHandlerTSQ TheHandler)
        {
            throw new NotImplementedException();
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            throw new NotImplementedException();
        }
    }
}
