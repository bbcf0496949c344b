/*
 * Hooks that bracket the handling of each common response. Every type with a HandleMessage
 * overload in the common handler contract has both a PreHandleMessage and a PostHandleMessage
 * overload here, thirteen pairs in all.
 */
#region Project Specific Namespaces

using PQProFramework.Communication.Responses.Common;

#endregion

namespace PQProFramework.Communication
{
    public interface IPreAndPostMessageHandler
    {
        void PreHandleMessage(RecordingOnResponse message);
        void PreHandleMessage(RecordingOffResponse message);
        void PreHandleMessage(ClockReadResponse message);
        void PreHandleMessage(ClockWriteResponse message);
        void PreHandleMessage(ClockSyncResponse message);
        void PreHandleMessage(RecordingOnWithDelayResponse message);
        void PreHandleMessage(FormatSDResponse message);
        void PreHandleMessage(FileQuerySDResponse message);
        void PreHandleMessage(FileTimeSDResponse message);
        void PreHandleMessage(CalibrateResponse message);
        void PreHandleMessage(DownloadProgressResponse message);
        void PreHandleMessage(ErrorMessage message);
        void PreHandleMessage(ManualCancelCommandResponse message);

        /// <summary>
        /// The Post overloads mirror the Pre list type for type. A response type added to one list
        /// needs its partner in the other list and an overload in the handler contract.
        /// </summary>
        void PostHandleMessage(RecordingOnResponse message);
        void PostHandleMessage(RecordingOffResponse message);
        void PostHandleMessage(ClockReadResponse message);
        void PostHandleMessage(ClockWriteResponse message);
        void PostHandleMessage(ClockSyncResponse message);
        void PostHandleMessage(RecordingOnWithDelayResponse message);
        void PostHandleMessage(FormatSDResponse message);
        void PostHandleMessage(FileQuerySDResponse message);
        void PostHandleMessage(FileTimeSDResponse message);
        void PostHandleMessage(CalibrateResponse message);
        void PostHandleMessage(DownloadProgressResponse message);
        void PostHandleMessage(ErrorMessage message);
        void PostHandleMessage(ManualCancelCommandResponse message);
    }
}
