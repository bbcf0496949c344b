/*
 * Carries an error code and description for a failed command, taken either from the caller or from
 * a parsed response struct, and dispatches itself to message handlers like the other responses. No
 * raw bytes are kept: both constructors pass null data to the base.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Data.ResponseStructs.Common;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class ErrorMessage : CommandResponse
    {
        #region Constructor

        public ErrorMessage(Mode mode, CommandType type, ErrorCode code, string description)
            : base(mode, type, null, false)
        {
            Code = code;
            Description = description;
        }

        /// <summary>
        /// Fields are filled only when the struct's response code is an error; otherwise Code keeps
        /// its default zero value and Description stays null.
        /// </summary>
        public ErrorMessage(Mode mode, CommandType type, ResponseStruct respStruct)
            : base(mode, type, null, false)
        {
            if (respStruct.ResponseCode.IsError())
            {
                // The numeric error part of the response code is cast straight to ErrorCode, so a
                // number with no named member still yields an enum value and does not throw.
                Code = (ErrorCode)(respStruct.ResponseCode.ErrorCode());
	            Description = respStruct.ErrorMessage.ToString();
            }
        }
        #endregion

        #region Public Fields

		public ErrorCode Code;
		public string Description;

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
