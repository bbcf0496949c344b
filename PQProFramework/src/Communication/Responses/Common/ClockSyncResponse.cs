/*
 * Wraps the reply to a CLOCK_SYNC command, fixes its packet status at OK, and dispatches itself to
 * message handlers by exact type.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class ClockSyncResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Passes false as the fourth base argument, unlike the clock-read reply, which passes
        /// true.
        /// </summary>
        public ClockSyncResponse(Mode mode, byte[] data)
            : base(mode, CommandType.CLOCK_SYNC, data,false)
        {

        }

        #endregion

        #region Base Class Overriding Methods

        /// <summary>
        /// Always reports OK in place of the base check, so a packet status test never rejects this
        /// reply, whatever its bytes.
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
