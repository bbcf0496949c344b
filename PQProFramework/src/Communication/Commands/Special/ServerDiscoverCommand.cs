/*
 * Builds a SERVER_DISCOVER command and gathers device names from a multi-packet reply. Packet 0
 * goes to the base handling. Each later packet appends its names to the ServerDiscoverResponse
 * from packet 0, in arrival order, with duplicates kept.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Special;

namespace PQProFramework.Communication.Commands.Special
{
    public class ServerDiscoverCommand : Command
    {
        public const int FastOffset = 5;
        public ServerDiscoverCommand(Mode TheMode, ServerDiscoverArgs TheArgs)
            : base(TheMode, CommandType.SERVER_DISCOVER, 0, TheArgs) { }

        public override void ProcessResponse(CommandResponse response, int packetNum)
        {
            if (packetNum == 0)
            {
                base.ProcessResponse(response, packetNum);
                return;
            }

            // These direct casts throw InvalidCastException if a packet has an unexpected response
            // type.
            ServerDiscoverResponse MergedServerDiscoverResponse = (ServerDiscoverResponse)Response;
            ServerDiscoverDataResponse ServerDiscoverDataResponse = (ServerDiscoverDataResponse)response;
            MergedServerDiscoverResponse.DeviceNames.AddRange(ServerDiscoverDataResponse.DeviceNames);
        }

        protected override void Initialize(CommandArgs args)
        {
            ServerDiscoverArgs ParsedArgs = (ServerDiscoverArgs)args;
            base.Initialize(ParsedArgs);
            // Offset 5 becomes 1 only when Fast is set; otherwise it keeps whatever the base
            // wrote.
            if (ParsedArgs.Fast) Data[FastOffset] = 0x01;
        }

        public class ServerDiscoverArgs : CommandArgs
        {
            public bool Fast;
            public ServerDiscoverArgs(bool TheFast)
            {
                Fast = TheFast;
            }
        }
    }
}
