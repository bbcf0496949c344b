/*
 * Models the responses to HEADER_READ. HeaderReadResponseTSQ is the primary response: it is
 * checked through its ResponseStruct and forwarded to the TSQ handler stages. Its three header
 * fields are public, and its constructor leaves them at default values. The three partial
 * responses are non-primary. Each maps one header struct from its packet with the packet header
 * trimmed, and none of them can be handed to a handler.
 */
namespace PQProFramework.Communication.Responses.TSQ
{
	using System;

	using PQProFramework.Helpers;
	using PQProFramework.Data.Info.TSQ;
	using PQProFramework.Communication.Commands.Base;
	using PQProFramework.Communication.Responses.Base;
	using PQProFramework.Data.HeaderStructs.TSQ;

	/// <summary>
	/// Response definitions for the header read command
	/// </summary>
	public class HeaderReadResponseTSQ : CommandResponseTSQ
	{
		/// <summary>
		/// The constructor does not assign these, so they hold default values until they are set
		/// from outside.
		/// </summary>
		public FirstThreeHeadersStructTSQ H123Struct;
		public Header4StructTSQ H4Struct;
		public Header5StructTSQ H5Struct;

		public HeaderReadResponseTSQ(Mode mode, byte[] data)
			: base(mode, CommandType.HEADER_READ, data, true)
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

    public class Header123ReadResponseTSQ : CommandResponseTSQ
    {
        public FirstThreeHeadersStructTSQ H123Struct;

        public Header123ReadResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.HEADER_READ, data, false)
        {
            // The struct is mapped from the data with its packet header trimmed, not from the raw
            // packet that the base constructor checksums.
            this.H123Struct = EndianConverter.BytesToStruct<FirstThreeHeadersStructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
        }

        /// <summary>
        /// Partial header packets have no handler stages; each of these methods throws.
        /// </summary>
        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }
    }

    public class Header4ReadResponseTSQ : CommandResponseTSQ
    {
        public Header4StructTSQ H4Struct;

        public Header4ReadResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.HEADER_READ, data, false)
        {
            // The layout test reads the raw, untrimmed data. An old-layout packet is mapped into
            // the OLDH4 member only, so the other members of H4Struct keep their default values; a
            // current-layout packet replaces the whole struct.
            if (HeadersInfoTSQ.IsUsingOLDHeader(data))
            {
                this.H4Struct.OLDH4 = EndianConverter.BytesToStruct<OLDHeader4StructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
            }
            else
            {
                this.H4Struct = EndianConverter.BytesToStruct<Header4StructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
            }
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }
    }

    public class Header5ReadResponseTSQ : CommandResponseTSQ
    {
        public Header5StructTSQ H5Struct;

        public Header5ReadResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.HEADER_READ, data, false)
        {
            this.H5Struct = EndianConverter.BytesToStruct<Header5StructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            throw new NotImplementedException();
        }
    }
}
