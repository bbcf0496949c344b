/*
 * Wraps a progress reply for a command type chosen by the caller, treats every such packet as OK,
 * and dispatches itself to message handlers.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class DownloadProgressResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Unlike the fixed-type responses, the command type comes from the caller, so this one
        /// class can stand for replies to several command types.
        /// </summary>
        public DownloadProgressResponse(Mode mode, CommandType type, byte[] data)
            : base(mode, type, data, true)
        {
            
        }
        #endregion

        #region Base Class Overriding Methods

        /// <summary>
        /// Always OK, so progress packets are never rejected by a status check.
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
