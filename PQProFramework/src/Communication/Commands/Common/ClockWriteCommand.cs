/*
 * Fills a CLOCK_WRITE payload with a date and time, one field per byte at offsets 5 to 11, and
 * keeps the reply unchanged. Initialize lets the base class prepare Data, then overwrites those
 * seven bytes.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using System;
namespace PQProFramework.Communication.Commands.Common
{
    public class ClockWriteCommand : Command
    {
        public const int YearMonthDifferenceOffset = 5;
        public const int YearModuloOffset = 6;
        public const int MonthOffset = 7;
        public const int DayOffset = 8;
        public const int HourOffset = 9;
        public const int MinuteOffset = 10;
        public const int SecondOffset = 11;
        public DateTime SyncTime;
        public DateTime StartTime;
        public ClockWriteCommand(Mode mode, ClockWriteCommandArgs args) : base(mode, CommandType.CLOCK_WRITE, 12, args, new int[] { 3 }) { }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            Response = response;
        }

        protected override void Initialize(CommandArgs args)
        {
            // The writes below need Data to be at least 12 bytes long after this call.
            base.Initialize(null);
            SyncTime = DateTime.Now;
            // Null args fall back to the current local time; StartTime is the current time either
            // way.
            if (args != null) SyncTime = ((ClockWriteCommandArgs)args).DateTime;
            StartTime = DateTime.Now;
            // For May 2024 this stores (2024 - 5) / 256 = 7 by integer division, and the next byte
            // gets 2024 % 256 = 232.
            Data[YearMonthDifferenceOffset] = ((byte)((SyncTime.Year - SyncTime.Month) / 256));
            Data[YearModuloOffset] = ((byte)(SyncTime.Year % 256));
            Data[MonthOffset] = ((byte)SyncTime.Month);
            Data[DayOffset] = ((byte)SyncTime.Day);
            Data[HourOffset] = ((byte)SyncTime.Hour);
            Data[MinuteOffset] = ((byte)SyncTime.Minute);
            Data[SecondOffset] = ((byte)SyncTime.Second);
        }

        public class ClockWriteCommandArgs : CommandArgs
        {
            public DateTime DateTime;
            public ClockWriteCommandArgs(DateTime dateTime)
            {
                DateTime = dateTime;
            }
        }
    }

}
