/*
 * Wraps the reply to a CLOCK_WRITE command, reports its packet status as OK without checking, and
 * dispatches itself to message handlers by exact type.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class ClockWriteResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Passes false as the fourth base argument, as the clock-sync reply does.
        /// </summary>
        public ClockWriteResponse(Mode mode, byte[] data)
            : base(mode, CommandType.CLOCK_WRITE, data,false)
        {

        }
        #endregion

        #region Base Class Overriding Methods
        /// <summary>
        /// Unconditional OK: no byte of this reply can make the status check fail.
        /// </summary>
        public override PacketStatus CheckPacketStatus()
        {
            return PacketStatus.OK;
        }

        public override void AcceptPre(IPreAndPostMessageHandler handler)
        {
            handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandler handler)
        {
            handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandler handler)
        {
            handler.PostHandleMessage(this);
        }
        #endregion
    }
}
