/*
 * Represents a command cancelled by hand: it carries no reply bytes but still flows through the
 * pre, main and post message handlers like a real reply.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class ManualCancelCommandResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Null data is passed because no packet exists; the caller supplies both mode and command
        /// type, so this one class covers any command.
        /// </summary>
        public ManualCancelCommandResponse(Mode TheMode, CommandType TheCommandType)
            : base(TheMode, TheCommandType,null,false)
        {

        }
        #endregion

        #region Base Class Overriding Methods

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
