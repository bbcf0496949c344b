/*
 * Wraps the reply to a RECORD_WITH_DELAY command and dispatches itself to message handlers, which
 * select the overload for this exact type.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class RecordingOnWithDelayResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// The command type here is RECORD_WITH_DELAY, which differs from the class name; the
        /// packet goes to the base unparsed.
        /// </summary>
        public RecordingOnWithDelayResponse(Mode mode, byte[] data)
            : base(mode, CommandType.RECORD_WITH_DELAY, data, true)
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
