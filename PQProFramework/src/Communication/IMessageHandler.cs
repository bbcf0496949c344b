/*
 * One HandleMessage overload per common response type, thirteen in all. Which overload runs is
 * chosen by the argument's compile-time type, so a new response type needs an overload here and in
 * every implementer.
 */
#region Project Specific Namespaces

using PQProFramework.Communication.Responses.Common;

#endregion

namespace PQProFramework.Communication
{
    public interface IMessageHandler
    {
        void HandleMessage(RecordingOnResponse message);
        void HandleMessage(RecordingOffResponse message);
        void HandleMessage(ClockReadResponse message);
        void HandleMessage(ClockWriteResponse message);
        void HandleMessage(ClockSyncResponse message);
        void HandleMessage(RecordingOnWithDelayResponse message);
        void HandleMessage(FormatSDResponse message);
        void HandleMessage(FileQuerySDResponse message);
        void HandleMessage(FileTimeSDResponse message);
        void HandleMessage(CalibrateResponse message);
        void HandleMessage(DownloadProgressResponse message);
        void HandleMessage(ErrorMessage message);
        void HandleMessage(ManualCancelCommandResponse message);
    }
}
