/*
 * Builds the four server commands EDR, EAK, ECT and EDT for a mode, casting args to the argument
 * class for EDR and ECT. It stands apart from ICommandCreator, with no shared fallback.
 */
using PQProFramework;

using System;
using PQProFramework.Communication;
using PQProFramework.Helpers;
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.TSQ;
using PQProFramework.Communication.Commands.Special;


namespace PQProFramework.Communication
{
	public class SpecialCommandCreator
	{
		public Command CreateCommand(CommandType TheCommandType, Mode TheMode, CommandArgs TheArgs)
		{
			Command SpecialCommand = null;

			switch(TheCommandType.ToString())
			{
				case CommandType.EDR:
					SpecialCommand = new ServerDiscoverCommand(TheMode, (ServerDiscoverCommand.ServerDiscoverArgs)TheArgs);
					break;
				case CommandType.EAK:
					SpecialCommand = new ServerAskCommand(TheMode);
					break;
				case CommandType.ECT:
					SpecialCommand = new ServerConnectCommand(TheMode, (ServerConnectCommand.ServerConnectArgs)TheArgs);
					break;
				case CommandType.EDT:
					SpecialCommand = new ServerDisconnectCommand(TheMode);
					break;
				default:
					// Throws ArgumentException, unlike the InvalidOperationException from
					// CreateCommonCommand, so a caller that catches failures from both creators
					// must handle both types.
					throw new ArgumentException(string.Format("Unknown command type '{0}'.", TheCommandType));
			}

			return SpecialCommand;
		}
	}
}
