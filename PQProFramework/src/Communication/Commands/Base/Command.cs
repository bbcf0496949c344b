/*
 * Holds one outgoing device command as a 132-byte frame and collects its response. The constructor
 * sets the type and lengths, lets a subclass fill Data through Initialize, then stamps a two-byte
 * checksum. ProcessResponse uses the first response packet to size PacketSizes for the packets
 * that follow.
 */
using PQProFramework.Communication.Data.ResponseStructs.Common;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Commands.Base
{
    public class Command
    {
        public Mode Mode;
        public CommandType Type;
        public byte[] Data;
        public int CommandLength;
        public bool IsRcCommand;
        public int[] PacketSizes;
        public CommandResponse Response;

        public Command(Mode mode, CommandType type, int commandDataLength = 0, CommandArgs args = null, int[] packetSizes = null)
        {
            Mode = mode;
            Type = type;
            // A length of 0 or less selects 130, the number of bytes summed into the checksum; 130
            // covers Data[0..129] and leaves Data[130..131] for the checksum itself.
            CommandLength = commandDataLength > 0 ? commandDataLength : 130;
            PacketSizes = packetSizes ?? new[] {132};
            IsRcCommand = Type == CommandType.CLOCK_WRITE || Type == CommandType.CLOCK_SYNC;
            // Initialize runs from the base constructor, before any subclass constructor body, and
            // the checksum is computed after it over the bytes it wrote.
            Initialize(args);
            CalculateChecksum();
        }

        protected virtual void Initialize(CommandArgs args = null)
        {
            Data = new byte[132];
            Data[0] = 1;
            Data[1] = 1;
            Data[2] = (byte)Type.ToString()[0];
            Data[3] = (byte)Type.ToString()[1];
            Data[4] = (byte)Type.ToString()[2];
        }

        public virtual void ProcessResponse(CommandResponse response, int packetNum)
        {
            ResponseStruct Struct = response.FirstStruct;
            if (packetNum == 0)
            {
                // Example: NumberOfPackets 3 and SubsequentPacketSize 500 give {132, 504, 504}.
                // The client's receive loop re-reads PacketSizes.Length, so this sets how many
                // packets it reads.
                PacketSizes = new int[Struct.NumberOfPackets];
                PacketSizes[0] = 132;
                for (int I = 1; I < PacketSizes.Length; ++I)
                {
                    PacketSizes[I] = Struct.SubsequentPacketSize + 4;
                }
                Response = response;
            }
        }

        protected void CalculateChecksum()
        {
            if (Type != CommandType.CLOCK_SYNC)
            {
                int Checksum = 0;
                for (int I = 0; I < CommandLength; ++I)
                    Checksum += Data[I];

                // The low byte goes last and the high byte before it; a sum of 300 stores 44, then
                // (300 - 44) / 256 = 1.
                Data[Data.Length - 1] = (byte)(Checksum % 256);
                Data[Data.Length - 2] = (byte)((Checksum - Data[Data.Length - 1]) / 256);
            }
        }
    }
}
