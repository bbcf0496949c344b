/*
 * Turns a raw response packet into a CommandResponse for the command that was sent. Subclasses
 * implement CreateCommandResponse and can fall back on CreateCommandResponseCommon, which switches
 * on the string form of the command type. It hands the mode and packet bytes to the matching
 * response class. For commands answered in several packets, packetNum picks the class, so the
 * caller must supply each packet's index within the reply.
 */
using System;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Communication.Responses.Common;

namespace PQProFramework.Communication
{
	/// <summary>
	/// Creates the device command responses.
	/// </summary>
	public abstract class ICommandResponseCreator
	{
		/// <summary>
		/// Creates the device command response.
		/// </summary>
		/// <param name="commandType">Type of command.</param>
		/// <param name="packetData">Uninterpreted response packet data.</param>
		/// <param name="packetNum">Response packet number.</param>
		/// <param name="mode">Whether it's TSE or TSQ.</param>
		/// <returns>Specific device command response.</returns>
		abstract public CommandResponse CreateCommandResponse(CommandType commandType, byte[] packetData, int packetNum, Mode mode);

		protected CommandResponse CreateCommandResponseCommon(CommandType commandType, byte[] packetData, int packetNum, Mode mode)
		{
			switch (commandType.ToString())
			{
				case CommandType.CAL:
					return new CalibrateResponse(mode, packetData);
				case CommandType.RCR:
					return new ClockReadResponse(mode, packetData);
				case CommandType.RCW:
					return new ClockWriteResponse(mode, packetData);
				case CommandType.RCS:
					return new ClockSyncResponse(mode, packetData);
				case CommandType.ROF:
					return new RecordingOffResponse(mode, packetData);
				case CommandType.RON:
					return new RecordingOnResponse(mode, packetData);
				case CommandType.RND:
					return new RecordingOnWithDelayResponse(mode, packetData);
				case CommandType.SFQ:
					// Packet 0 gives FileQuerySDResponse; every other number, negatives included,
					// gives FileQuerySDNamesResponse. So packets 0, 1 and 2 map to one
					// FileQuerySDResponse and two FileQuerySDNamesResponse objects.
					if (packetNum == 0)
						return new FileQuerySDResponse(mode, packetData);
					return new FileQuerySDNamesResponse(mode, packetData);
				case CommandType.SFT:
					// Same split as SFQ: packet 0 versus every other packet number.
					if (packetNum == 0)
						return new FileTimeSDResponse(mode, packetData);
					return new FileTimeSDDataResponse(mode, packetData);
				case CommandType.SFC:
					return new FormatSDResponse(mode, packetData);
				// Unknown types throw here, so this method never returns null.
				default:
					throw new InvalidOperationException("Unsupported command type");
			}
		}
	}
}
