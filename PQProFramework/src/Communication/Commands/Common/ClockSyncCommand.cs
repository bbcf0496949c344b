/*
 * Packs a target time into an 11-byte CLOCK_SYNC payload: three fixed leading bytes, then year,
 * month, day, hour, minute, second and hundredths of a second. Initialize takes the time from
 * ClockSyncArgs and shifts it by any positive delay. ProcessResponse stores each reply packet as
 * Response, so a later packet replaces an earlier one.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Helpers;
using System;

namespace PQProFramework.Communication.Commands.Common
{
    public class ClockSyncCommand : Command
    {
        public const double CommandTransmissionPercent = 0.5;
        public DateTime SyncTime;
        public DateTime StartTime;
        public ClockSyncCommand(Mode mode, ClockSyncArgs args) : base(mode, CommandType.CLOCK_SYNC, 10, args, new int[] { 11 }) { }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            Response = response;
        }

        protected override void Initialize(CommandArgs args)
        {
            ClockSyncArgs parsedArgs = (ClockSyncArgs)args;
            SyncTime = parsedArgs.DateTime;
            // A zero or negative delay leaves the requested time unchanged.
            if (parsedArgs.Delay > 0)
            {
                SyncTime = SyncTime.AddMilliseconds(parsedArgs.Delay);
            }
            StartTime = parsedArgs.StartTime;
            Data = new byte[11];
            Data[0] = 0x52;
            Data[1] = 0x43;
            Data[2] = 0x53;
            Data[4] = (byte)(SyncTime.Year % 256);
            // Data[7] is still zero from the new array at this point, so 2024 gives 2024 / 256 = 7
            // here, with 232 in the byte above.
            Data[3] = ((byte)((SyncTime.Year - Data[7]) / 256));
            Data[5] = ((byte)SyncTime.Month);
            Data[6] = ((byte)SyncTime.Day);
            Data[7] = ((byte)SyncTime.Hour);
            Data[8] = ((byte)SyncTime.Minute);
            Data[9] = ((byte)SyncTime.Second);
            // Milliseconds become hundredths through decimal Math.Round: 456 ms gives 45.6, stored
            // as 46, and values from 995 up can reach 100.
            Data[10] = ((byte)(int)Math.Round((decimal)SyncTime.Millisecond / 10));

        }

        public class ClockSyncArgs : CommandArgs
        {
            public DateTime DateTime;
            public double Delay;
            public DateTime StartTime;
            public ClockSyncArgs(DateTime dateTime, double delay, DateTime startTime)
            {
                DateTime = dateTime;
                Delay = delay;
                StartTime = startTime;
            }
        }
    }
}
