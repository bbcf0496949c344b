/*
 * Builds a RECORD_WITH_DELAY command whose payload holds a delayed start time at offsets 5 to 11.
 * Initialize lets the base class prepare Data from null args. It then writes the year as two bytes
 * and month, day, hour, minute and second as one byte each.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Helpers;
using System;

namespace PQProFramework.Communication.Commands.Common
{
    public class RecordingOnWithDelayCommand : Command
    {
        public const int DelayTimeYearMSBOffset = 5;
        public const int DelayTimeYearLSBOffset = 6;
        public const int DelayTimeMonthOffset = 7;
        public const int DelayTimeDayOffset = 8;
        public const int DelayTimeHourOffset = 9;
        public const int DelayTimeMinuteOffset = 10;
        public const int DelayTimeSecondOffset = 11;
        public RecordingOnWithDelayCommand(Mode mode, RecordingOnWithDelayCommandArgs args) : base(mode, CommandType.RECORD_WITH_DELAY, 0, args) { }

        protected override void Initialize(CommandArgs argsEmpty)
        {
            base.Initialize(null);
            RecordingOnWithDelayCommandArgs args = argsEmpty as RecordingOnWithDelayCommandArgs;
            // The year is cast to UInt16 and split by ByteHelper.GetMSB and GetLSB into offsets 5
            // and 6.
            Data[DelayTimeYearMSBOffset] = ByteHelper.GetMSB((UInt16)args.DelayTime.Year);
            Data[DelayTimeYearLSBOffset] = ByteHelper.GetLSB((UInt16)args.DelayTime.Year);
            // Month is at most 12, day 31, hour 23, and minute and second 59, so each of these
            // fits a byte unchanged.
            Data[DelayTimeMonthOffset] = (byte)args.DelayTime.Month;
            Data[DelayTimeDayOffset] = (byte)args.DelayTime.Day;
            Data[DelayTimeHourOffset] = (byte)args.DelayTime.Hour;
            Data[DelayTimeMinuteOffset] = (byte)args.DelayTime.Minute;
            Data[DelayTimeSecondOffset] = (byte)args.DelayTime.Second;
        }

        public class RecordingOnWithDelayCommandArgs : CommandArgs
        {
            public DateTime DelayTime;
            public RecordingOnWithDelayCommandArgs(DateTime delayTime)
            {
                DelayTime = delayTime;
            }
        }
    }
}
