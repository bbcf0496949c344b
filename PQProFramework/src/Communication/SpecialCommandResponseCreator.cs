/*
 * Maps a raw reply packet for one of the four server commands to its response object, using the
 * packet number only for EDR.
 */
using System;
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Helpers;
using PQProFramework.Communication.Responses.Special;


namespace PQProFramework.Communication
{
	public class SpecialCommandResponseCreator
	{
		public CommandResponse CreateCommandResponse(CommandType TheCommandType, byte[] ThePacketData, int ThePacketNum, Mode TheMode)
		{
			CommandResponse SpecialCommandResponse;

			switch(TheCommandType.ToString())
			{
				case CommandType.EDR:
					// Packet 0 of an EDR reply gives ServerDiscoverResponse and every other packet
					// gives ServerDiscoverDataResponse. A three-packet reply therefore yields one
					// of the first and two of the second.
					if(ThePacketNum == 0)
						SpecialCommandResponse = new ServerDiscoverResponse(TheMode, ThePacketData);
					else
						SpecialCommandResponse = new ServerDiscoverDataResponse(TheMode, ThePacketData);
					break;
				case CommandType.EAK:
					SpecialCommandResponse = new ServerAskResponse(TheMode, ThePacketData);
					break;
				case CommandType.ECT:
					SpecialCommandResponse = new ServerConnectResponse(TheMode, ThePacketData);
					break;
				case CommandType.EDT:
					SpecialCommandResponse = new ServerDisconnectResponse(TheMode, ThePacketData);
					break;
				default:
					// No fallback here; any other type throws.
					throw new ArgumentException(String.Format("Unknown command type '{0}'.", TheCommandType));
			}

			return SpecialCommandResponse;
		}
	}
}
