/*
 * Binds the READ_EVENT_INRUSH command to the event-read bases. The primary response is built with
 * a response code and an empty DataList, and each handler stage forwards it to the inrush overload
 * of the TSQ handler. The data-packet response only keeps a 4096-byte payload copied from offset 2
 * and throws when handed to a handler.
 */
using PQProFramework.Helpers;
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Data.ResponseStructs.TSQ;

namespace PQProFramework.Communication.Responses.TSQ
{
    public class ReadEventInrushResponseTSQ : ReadEventResponseTSQ
    {
        public ReadEventInrushResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_INRUSH, TheData)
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

    public class ReadEventInrushDataResponseTSQ : ReadEventDataResponseTSQ
    {
        public ReadEventInrushDataResponseTSQ(Mode TheMode, byte[] TheData)
            : base(TheMode, CommandType.READ_EVENT_INRUSH, TheData)
        {
        }
    }
}
