/*
 * Builds a RECORDING_ON command whose payload has a billing-test flag at offset 5 and a pulse
 * count at offset 6. Both bytes are written after the base class prepares Data from null args.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using System;

namespace PQProFramework.Communication.Commands.Common
{
    public class RecordingOnCommand : Command
    {
        public const double CommandTransmissionPercent = 0.5;
        public const int StartBillingTestOffset = 5;
        public const int PulseCountOffset = 6;
        public RecordingOnCommand(Mode mode, RecordingOnArgs args) : base(mode, CommandType.RECORDING_ON, 0, args) { }

        protected override void Initialize(CommandArgs args)
        {
            base.Initialize(null);
            // Null or wrongly typed args make parsedArgs null, and the next line throws
            // NullReferenceException.
            RecordingOnArgs parsedArgs = args as RecordingOnArgs;
            // Convert.ToByte maps true to 1 and false to 0.
            Data[StartBillingTestOffset] = Convert.ToByte(parsedArgs.StartBillingTest);
            Data[PulseCountOffset] = parsedArgs.PulseCount;
        }

        public class RecordingOnArgs : CommandArgs
        {
            public bool StartBillingTest;
            public byte PulseCount;
            public RecordingOnArgs(bool startBillingTest, byte pulseCount)
            {
                StartBillingTest = startBillingTest;
                PulseCount = pulseCount;
            }
        }
    }
}
