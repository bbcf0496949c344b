/*
 * Plain data holders that pair an event's file location with its start time and channel; the
 * sag/swell subtype adds one flag, set once by its constructor.
 */
using PQProFramework.Helpers;
using PQProFramework.Data.Info;

namespace PowerView2.EventRecords
{
    public class EventInfo
    {
        public long FileLocation;
        public RecordTime StartTime;
        public Channel Channel;

        public EventInfo(long fileLocation, RecordTime startTime, Channel channel)
        {
            FileLocation = fileLocation;
            StartTime = startTime;
            Channel = channel;
        }
    }

    public class SagSwellEventInfo: EventInfo
    {
        /// <summary>
        /// Passed through unchanged from the constructor; nothing here decides its value.
        /// </summary>
        public bool IsOver;

        public SagSwellEventInfo(long fileLocation, RecordTime startTime, Channel channel, bool isOver): base(fileLocation, startTime, channel)
        {
            IsOver = isOver;
        }
    }
}
