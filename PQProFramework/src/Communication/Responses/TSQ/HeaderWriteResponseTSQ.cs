/*
 * Defines the primary response to HEADER_WRITE, which carries no payload fields: the base
 * constructor checks the checksum and parses the ResponseStruct, and each stage passes this
 * response to the matching TSQ handler overload.
 */
namespace PQProFramework.Communication.Responses.TSQ
{
	using PQProFramework.Communication.Commands.Base;
	using PQProFramework.Communication.Responses.Base;

	/// <summary>
	/// Response definition for the header write command
	/// </summary>
	public class HeaderWriteResponseTSQ : CommandResponseTSQ
	{
		public HeaderWriteResponseTSQ(Mode mode, byte[] data)
			: base(mode, CommandType.HEADER_WRITE, data, true)
		{ }

		public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
		{
			handler.PreHandleMessage(this);
		}

		public override void Accept(IMessageHandlerTSQ handler)
		{
			handler.HandleMessage(this);
		}

		public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
		{
			handler.PostHandleMessage(this);
		}
	}
}
