/*
 * Holds the two response types for FILE_DATA_READ. The primary one inherits checksum and
 * response-code parsing plus an empty DataList from ReadFileResponseTSQ and forwards each stage to
 * the TSQ handler; the data-packet one only keeps its payload and throws if handed to a handler.
 */
namespace PQProFramework.Communication.Responses.TSQ
{
	using PQProFramework.Communication.Commands.Base;
	using PQProFramework.Communication.Responses.Base;

	/// <summary>
	/// File Data Read Response
	/// </summary>
	public class FileDataReadResponseTSQ : ReadFileResponseTSQ
	{
		public FileDataReadResponseTSQ(Mode mode, byte[] data)
			: base(mode, CommandType.FILE_DATA_READ, data)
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

	public class FileDataReadDataResponseTSQ : ReadFileDataResponseTSQ
	{
		public FileDataReadDataResponseTSQ(Mode mode, byte[] data)
			: base(mode, CommandType.FILE_DATA_READ, data)
		{ }
	}
}
