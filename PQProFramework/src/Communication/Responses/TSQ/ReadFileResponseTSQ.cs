/*
 * Provides the abstract bases for file reads. The primary response checks its ResponseStruct and
 * starts with an empty DataList. The non-primary data-packet response keeps a 4096-byte payload
 * and cannot be handed to a handler.
 */
using System;
using System.Collections.Generic;

using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Data;

namespace PQProFramework.Communication.Responses.TSQ
{
    public abstract class ReadFileResponseTSQ : CommandResponseTSQ
    {
        public List<byte[]> DataList = new List<byte[]>();

        public ReadFileResponseTSQ(Mode TheMode, CommandType TheCommandType, byte[] TheData)
            : base(TheMode, TheCommandType, TheData, true)
        {
        }
    }

    public abstract class ReadFileDataResponseTSQ : CommandResponseTSQ
    {
        public byte[] Data;

        public ReadFileDataResponseTSQ(Mode TheMode, CommandType TheCommandType, byte[] TheData)
            : base(TheMode, TheCommandType, TheData, false)
        {
            Data = new byte[4096];
            // Skips the first two bytes and needs a packet of at least 4098 bytes; with 5000
            // bytes, everything from byte 4098 onward is dropped.
            Array.Copy(TheData, 2, Data, 0, Data.Length);
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }
    }
}
