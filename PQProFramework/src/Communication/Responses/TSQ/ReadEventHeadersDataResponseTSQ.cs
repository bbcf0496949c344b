/*
 * Pairs a primary response and a data-packet response for each of three event header reads:
 * voltage, spike and inrush. Each constructor fixes its CommandType, so the two halves of one read
 * share a type. The primary types inherit an empty DataList and forward their three stages to the
 * TSQ handler. The data-packet types inherit a fixed 4096-byte payload copy and throw if handed to
 * a handler.
 */
using PQProFramework.Helpers;
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;

namespace PQProFramework.Communication.Responses.TSQ
{
    public class ReadEventVoltageHeadersResponseTSQ : ReadEventHeadersResponseTSQ
    {
        public ReadEventVoltageHeadersResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_VOLTAGE_HEADERS, TheData)
        {
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            // Passing this with its concrete static type selects the handler overload for voltage
            // header responses.
            TheHandler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerTSQ TheHandler)
        {
            TheHandler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            TheHandler.PostHandleMessage(this);
        }
    }

    /// <summary>
    /// Built from one raw data packet; its base constructor copies 4096 bytes starting at index 2
    /// and needs at least 4098 bytes of input.
    /// </summary>
    public class ReadEventVoltageHeadersDataResponseTSQ : ReadEventHeadersDataResponseTSQ
    {
        public ReadEventVoltageHeadersDataResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_VOLTAGE_HEADERS, TheData)
        {
        }
    }

    /// <summary>
    /// Same pattern as the voltage pair, with READ_EVENT_SPIKE_HEADERS.
    /// </summary>
    public class ReadEventSpikeHeadersResponseTSQ : ReadEventHeadersResponseTSQ
    {
        public ReadEventSpikeHeadersResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_SPIKE_HEADERS, TheData)
        {
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            TheHandler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerTSQ TheHandler)
        {
            TheHandler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            TheHandler.PostHandleMessage(this);
        }
    }

    public class ReadEventSpikeHeadersDataResponseTSQ : ReadEventHeadersDataResponseTSQ
    {
        public ReadEventSpikeHeadersDataResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_SPIKE_HEADERS, TheData)
        {
        }
    }

    /// <summary>
    /// Same pattern again, with READ_EVENT_INRUSH_HEADERS; the data-packet type below shares that
    /// command type.
    /// </summary>
    public class ReadEventInrushHeadersResponseTSQ : ReadEventHeadersResponseTSQ
    {
        public ReadEventInrushHeadersResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_INRUSH_HEADERS, TheData)
        {
        }

        public override void AcceptPre(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            TheHandler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerTSQ TheHandler)
        {
            TheHandler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ TheHandler)
        {
            TheHandler.PostHandleMessage(this);
        }
    }

    public class ReadEventInrushHeadersDataResponseTSQ : ReadEventHeadersDataResponseTSQ
    {
        public ReadEventInrushHeadersDataResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_INRUSH_HEADERS, TheData)
        {
        }
    }
}
