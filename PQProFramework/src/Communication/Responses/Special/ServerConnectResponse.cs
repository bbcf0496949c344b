/*
 * Represents a SERVER_CONNECT reply, which has no parsed fields, and builds its one-packet header:
 * a ResponseStruct declaring a single packet and zero subsequent size, serialized by
 * EndianConverter. The struct also comes back through the out parameter, so the caller holds the
 * same values that were serialized.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Helpers;
using PQProFramework.Communication.Data.ResponseStructs.Common;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Special
{
    public class ServerConnectResponse : SpecialCommandResponse
    {
        #region Constructor

        public ServerConnectResponse(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.SERVER_CONNECT, TheData,true)
        {
        }
        /// <summary>
        /// No input varies, so every call yields the same bytes; the out struct and the returned
        /// array describe the same header.
        /// </summary>
        public static byte[] ConstructPacket( out ResponseStruct FirstStruct)
        {
            FirstStruct = new ResponseStruct();
            FirstStruct.NumberOfPackets = 1;
            FirstStruct.SubsequentPacketSize = 0;

            return EndianConverter.StructToBytes(FirstStruct);
            
        }
        #endregion
        #region Base Class Overriding Methods

        /// <summary>
        /// Always OK, so a status check never rejects this reply.
        /// </summary>
        public override PacketStatus CheckPacketStatus()
        {
            return PacketStatus.OK;
        }

        public override void AcceptPre(IPreAndPostMessageHandlerSpecial Handler)
        {
                Handler.PreHandleMessage(this);
 
        }

        public override void Accept(IMessageHandlerSpecial Handler)
        {
             Handler.HandleMessage(this);
  
        }

        public override void AcceptPost(IPreAndPostMessageHandlerSpecial Handler)
        {
            Handler.PostHandleMessage(this);
        }

        #endregion
    }
}
