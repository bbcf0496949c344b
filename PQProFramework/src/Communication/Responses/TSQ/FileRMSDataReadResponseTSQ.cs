/*
 * Mirrors the file data read pair for FILE_RMS_DATA_READ: the primary response forwards its pre,
 * main and post stages to the TSQ handler overloads, while the data-packet response copies its
 * payload through ReadFileDataResponseTSQ and has no handler stage.
 */
namespace PQProFramework.Communication.Responses.TSQ
{
	using PQProFramework.Communication.Commands.Base;
	using PQProFramework.Communication.Responses.Base;

	public class FileRMSDataReadResponseTSQ : ReadFileResponseTSQ
	{
		public FileRMSDataReadResponseTSQ(Mode TheMode, byte[] TheData)
			: base(TheMode, CommandType.FILE_RMS_DATA_READ, TheData)
		{ 
		}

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

	public class FileRMSDataReadDataResponseTSQ : ReadFileDataResponseTSQ
	{
		public FileRMSDataReadDataResponseTSQ(Mode TheMode, byte[] TheData)
			: base(TheMode, CommandType.FILE_RMS_DATA_READ, TheData)
		{ 
		}
	}
}
