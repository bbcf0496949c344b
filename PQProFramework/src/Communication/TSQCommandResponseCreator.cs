/*
 * Maps TSQ reply packets to response objects, choosing the class by command type and packet
 * number. HWR ignores packetNum. Most commands split packet 0 from all later packets, while HRD,
 * SFH, RWF and RDA accept only fixed packet numbers. Any case that breaks out of the switch, and
 * any type not listed, goes to CreateCommandResponseCommon.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.TSQ;
using PQProFramework.Helpers;

namespace PQProFramework.Communication
{
	public class TSQCommandResponseCreator : ICommandResponseCreator
	{
		override public CommandResponse CreateCommandResponse(CommandType commandType, byte[] packetData, int packetNum, Mode mode)
		{
			switch (commandType.ToString())
			{
				case CommandType.HRD:
					if (packetNum == 0)
						return new HeaderReadResponseTSQ(mode, packetData);
					else if (packetNum == 1)
						return new Header123ReadResponseTSQ(mode, packetData);
					else if (packetNum == 2)
						return new Header4ReadResponseTSQ(mode, packetData);
					else if (packetNum == 3)
						return new Header5ReadResponseTSQ(mode, packetData);
					// HRD accepts only packets 0 to 3. Packet 4 or a negative number breaks out to
					// the common creator, which has no HRD case and throws
					// InvalidOperationException.
					break;
				case CommandType.HWR:
					return new HeaderWriteResponseTSQ(mode, packetData);
				case CommandType.RDA:
					if (packetNum == 0)
						return new RealTimeDataResponseTSQ(mode, packetData);
					else if (packetNum == 1)
					{
						// Only Mode.TSQ switches this to Main; any other mode keeps Meter.
						RealTimeDataApplication application = RealTimeDataApplication.Meter;
						if (mode == Mode.TSQ)
							application = RealTimeDataApplication.Main;

						return new RealTimeDataDataResponseTSQ(mode, packetData, application);
					}
					// RDA packets other than 0 and 1 reach the common creator, which has no RDA
					// case and throws.
					break;
				case CommandType.FDA:
					// Packet 0 gives FileDataReadResponseTSQ, and every later packet, whatever its
					// number, gives FileDataReadDataResponseTSQ. FDR and the six event cases below
					// follow the same pattern.
					if (packetNum == 0)
						return new FileDataReadResponseTSQ(mode, packetData);
					else
						return new FileDataReadDataResponseTSQ(mode, packetData);
				case CommandType.FDR:
					if (packetNum == 0)
						return new FileRMSDataReadResponseTSQ(mode, packetData);
					else
						return new FileRMSDataReadDataResponseTSQ(mode, packetData);
				case CommandType.SFH:
					if (packetNum == 0)
						return new ReadFileHeaderResponseTSQ(mode, packetData);
					else if (packetNum == 1)
						return new ReadFileHeader123ResponseTSQ(mode, packetData);
					else if (packetNum == 2)
						return new ReadFileHeader4ResponseTSQ(mode, packetData);
					// SFH accepts packets 0 to 2; any other number breaks out and throws in the
					// common creator.
					break;
				case CommandType.RWF:
					if (packetNum == 0)
						return new RealWaveFormResponseTSQ(mode, packetData);
					else if (packetNum == 1)
						return new RealWaveFormDataResponseTSQ(mode, packetData);
					// RWF accepts only packets 0 and 1; packet 2 breaks out and throws there too.
					break;
				case CommandType.SEC:
					if (packetNum == 0)
						return new ReadEventInrushResponseTSQ(mode, packetData);
					else
						return new ReadEventInrushDataResponseTSQ(mode, packetData);
				case CommandType.SES:
					if (packetNum == 0)
						return new ReadEventSpikeResponseTSQ(mode, packetData);
					else
						return new ReadEventSpikeDataResponseTSQ(mode, packetData);
				case CommandType.SEV:
					if (packetNum == 0)
						return new ReadEventVoltageResponseTSQ(mode, packetData);
					else
						return new ReadEventVoltageDataResponseTSQ(mode, packetData);
				case CommandType.SHC:
					if (packetNum == 0)
						return new ReadEventInrushHeadersResponseTSQ(mode, packetData);
					else
						return new ReadEventInrushHeadersDataResponseTSQ(mode, packetData);
				case CommandType.SHS:
					if (packetNum == 0)
						return new ReadEventSpikeHeadersResponseTSQ(mode, packetData);
					else
						return new ReadEventSpikeHeadersDataResponseTSQ(mode, packetData);
				case CommandType.SHV:
					if (packetNum == 0)
						return new ReadEventVoltageHeadersResponseTSQ(mode, packetData);
					else
						return new ReadEventVoltageHeadersDataResponseTSQ(mode, packetData);
			}

			// Reached by the breaks above and by every type without a case here, such as CAL or
			// SFQ.
			return CreateCommandResponseCommon(commandType, packetData, packetNum, mode);
		}
	}
}
