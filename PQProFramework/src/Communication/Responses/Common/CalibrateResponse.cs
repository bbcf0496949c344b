/*
 * Wraps the device's reply to a CALIBRATING command and hands it to message handlers by double
 * dispatch: each Accept method passes this object to the handler overload for its exact type.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class CalibrateResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// The raw reply bytes go to the base class as they are; no fields are parsed from them
        /// here.
        /// </summary>
        public CalibrateResponse(Mode mode, byte[] data)
            : base(mode, CommandType.CALIBRATING, data, true)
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
