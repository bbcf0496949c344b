/*
 * Wraps the device's reply to a RECORDING_OFF command and dispatches itself to message handlers,
 * which select the overload for this exact type.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class RecordingOffResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Reply bytes go to the base unparsed, with true as the fourth argument.
        /// </summary>
        public RecordingOffResponse(Mode mode, byte[] data)
            : base(mode, CommandType.RECORDING_OFF, data, true)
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
