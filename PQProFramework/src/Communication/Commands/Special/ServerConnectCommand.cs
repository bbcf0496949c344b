/*
 * Builds a SERVER_CONNECT command that puts a device name into the payload from offset 5.
 * Initialize gives the parsed args to the base class before copying the name.
 */
using PQProFramework.Communication.Commands.Base;
using System.Text;

namespace PQProFramework.Communication.Commands.Special
{
    public class ServerConnectCommand : Command
    {
        public const int SerialNumberLength = 11;
        public const int MaximumSerialNumberLength = 16;
        public const int DeviceNameOffset = 5;
        public ServerConnectCommand(Mode TheMode, ServerConnectArgs TheArgs)
            : base(TheMode, CommandType.SERVER_CONNECT, 0, TheArgs) { }

        protected override void Initialize(CommandArgs args)
        {
            ServerConnectArgs ParsedArgs = (ServerConnectArgs)args;
            base.Initialize(ParsedArgs);

            // Only a name of exactly 11 characters is copied, as UTF-8 bytes. Any other length
            // leaves those bytes as the base left them, and null args or a null name throw.
            if (ParsedArgs.DeviceName.Length == SerialNumberLength)
            {
                byte[] SerialNumberBytes = Encoding.UTF8.GetBytes(ParsedArgs.DeviceName);
                System.Array.Copy(SerialNumberBytes, 0, Data, DeviceNameOffset, SerialNumberBytes.Length);
            }
        }

        public class ServerConnectArgs : CommandArgs
        {
            public string DeviceName;
            public ServerConnectArgs(string TheDeviceName)
            {
                DeviceName = TheDeviceName;
            }
        }
    }
}
