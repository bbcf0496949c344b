/*
 * Defines the base response objects built from a raw device packet and handled in three stages.
 * The constructor derives a checksum from the packet with MessageHelper and reads the carried one
 * from the packet's last two bytes. For a primary response it also maps a ResponseStruct from the
 * start of the packet. CheckPacketStatus and GetErrorMessage then judge the packet from those
 * values. SpecialCommandResponse and CommandResponseTSQ narrow the general handler to a
 * family-specific interface and forward it to typed overloads that concrete responses override.
 */
namespace PQProFramework.Communication.Responses.Base
{
	using System;

	using PQProFramework.Helpers;

	using PQProFramework.Communication.Commands.Base;
	using PQProFramework.Communication.Responses.Common;
	using PQProFramework.Communication.Data.ResponseStructs.Common;

	public abstract class CommandResponse
	{
		public CommandType Type;
		public Mode Mode;
		/// <summary>
		/// Filled only for a primary response built from non-null data; otherwise it keeps its
		/// default value, which is why the status and error checks test Primary first.
		/// </summary>
		public ResponseStruct FirstStruct;

		/// <summary>
		/// Both checksums stay zero when data is null, so such a response passes the checksum test
		/// in CheckPacketStatus.
		/// </summary>
		private ushort m_ExpectedChecksum;
		private ushort m_ActualChecksum;
		
		/// <summary>
		/// Set for packets that begin with a ResponseStruct; it decides whether that struct is
		/// parsed and whether its response code feeds status and error reporting.
		/// </summary>
		private bool Primary;

		public DateTime CommandSentTime;
		public DateTime ResponseReceiveTime;

		public CommandResponse(Mode mode, CommandType type, byte[] data, bool IsPrimary)
		{
			this.Mode = mode;
			this.Type = type;
			Primary = IsPrimary;

			if (data != null)
			{
				m_ExpectedChecksum = MessageHelper.CalculateCheckSum(data);
				// Reading at data.Length - 2 requires a packet of at least two bytes, and the
				// carried checksum is taken big-endian from the final pair.
				m_ActualChecksum = ByteHelper.ReadUInt16BigEndian(data.Length - 2, data);

				if (Primary)
					FirstStruct = EndianConverter.BytesToStruct<ResponseStruct>(data, RealTimeDataApplication.Main);
			}
		}

		public virtual PacketStatus CheckPacketStatus()
		{
			var status = PacketStatus.OK;
			
			// A checksum mismatch wins over the response code, which is examined only for primary
			// responses; a code that is neither OK nor an error becomes WARNING.
			if (m_ActualChecksum != m_ExpectedChecksum)
				status = PacketStatus.CHECKSUM_ERROR;
			else if (Primary && !FirstStruct.ResponseCode.IsOK())
				status = FirstStruct.ResponseCode.IsError() ? 
					PacketStatus.ERROR : PacketStatus.WARNING;
					
			return status;
		}

		public virtual ErrorMessage GetErrorMessage()
		{
			// Non-primary responses carry no parsed response code, so they fall back to a generic
			// error.
			return Primary ? new ErrorMessage(Mode, this.Type, FirstStruct) :
				new ErrorMessage(Mode, this.Type, ErrorCode.GenericError, "General error");
		}

		/// <summary>
		/// Handling runs in three stages, pre, main and post, each through the matching handler
		/// interface. Data packets and markers (retry, stop) never reach a handler, so they keep
		/// these, which throw.
		/// </summary>
		public virtual void AcceptPre(IPreAndPostMessageHandler handler)
		{
			throw new NotSupportedException();
		}

		public virtual void Accept(IMessageHandler handler)
		{
			throw new NotSupportedException();
		}

		public virtual void AcceptPost(IPreAndPostMessageHandler handler)
		{
			throw new NotSupportedException();
		}
	}

	public abstract class SpecialCommandResponse : CommandResponse
	{
        /// <summary>
        /// Handling casts the handler directly, so a handler without the special interface makes
        /// the cast throw InvalidCastException before any overload runs.
        /// </summary>
        public SpecialCommandResponse(Mode TheMode, CommandType TheCommandType, byte[] TheData, bool TheIsPrimary)
            : base(TheMode, TheCommandType, TheData, TheIsPrimary)
        { 
        }

        public override void AcceptPre(IPreAndPostMessageHandler handler)
        {
            // The cast picks the typed overload; without it the call would resolve back to this
            // same override and recurse.
            this.AcceptPre((IPreAndPostMessageHandlerSpecial)handler);
        }

        public override void Accept(IMessageHandler handler)
        {
            this.Accept((IMessageHandlerSpecial)handler);
        }

        public override void AcceptPost(IPreAndPostMessageHandler handler)
        {
            this.AcceptPost((IPreAndPostMessageHandlerSpecial)handler);
        }

        public virtual void AcceptPre(IPreAndPostMessageHandlerSpecial Handler)
        {
            throw new NotSupportedException();
        }

        public virtual void Accept(IMessageHandlerSpecial Handler)
        {
            throw new NotSupportedException();
        }

        public virtual void AcceptPost(IPreAndPostMessageHandlerSpecial Handler)
        {
            throw new NotSupportedException();
        }
    }

	public abstract class CommandResponseTSQ : CommandResponse
	{
        /// <summary>
        /// Unlike the special family, a handler is first tested with is and a mismatch is rejected
        /// with InvalidOperationException; the as cast after a passing test cannot yield null.
        /// </summary>
        public CommandResponseTSQ(Mode mode, CommandType type, byte[] data, bool IsPrimary)
            : base(mode, type, data, IsPrimary)
        { 
        }

		public override void AcceptPre(IPreAndPostMessageHandler handler)
		{
			if (handler is IPreAndPostMessageHandlerTSQ)
			{
				this.AcceptPre(handler as IPreAndPostMessageHandlerTSQ);
			}
			else
			{
				throw new InvalidOperationException("Wrong IMessageHandler interface implemented. Make sure you are implementing one of the TSQ/TSE specific interface sub types and that you are implementing the correct type.");
			}
		}

		public override void Accept(IMessageHandler handler)
		{
			if (handler is IMessageHandlerTSQ)
			{
				this.Accept(handler as IMessageHandlerTSQ);
			}
			else
			{
				throw new InvalidOperationException("Wrong IMessageHandler interface implemented. Make sure you are implementing one of the TSQ/TSE specific interface sub types and that you are implementing the correct type.");
			}
		}

		public override void AcceptPost(IPreAndPostMessageHandler handler)
		{
			if (handler is IPreAndPostMessageHandlerTSQ)
			{
				this.AcceptPost(handler as IPreAndPostMessageHandlerTSQ);
			}
			else
			{
				throw new InvalidOperationException("Wrong IMessageHandler interface implemented. Make sure you are implementing one of the TSQ/TSE specific interface sub types and that you are implementing the correct type.");
			}
		}

		public virtual void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
		{
			throw new NotSupportedException();
		}

		public virtual void Accept(IMessageHandlerTSQ handler)
		{
			throw new NotSupportedException();
		}

		public virtual void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
		{
			throw new NotSupportedException();
		}
	}
}
