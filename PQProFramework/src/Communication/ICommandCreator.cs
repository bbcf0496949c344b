/*
 * Builds a Command object for a command type and mode. Subclasses implement CreateCommand and can
 * call CreateCommonCommand for the command types they share. That helper switches on the string
 * form of the type, matched against the CommandType constants, and passes on the mode. For the
 * commands that take arguments, it also passes args, cast to that command's own argument class.
 */
using PQProFramework;
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.Common;
using System;

namespace PQProFramework.Communication
{
	/// <summary>
	/// Creates the device commands.
	/// </summary>
	public abstract class ICommandCreator
	{
		/// <summary>
		/// Creates the device command.
		/// </summary>
		/// <param name="type">Type of command to create.</param>
		/// <param name="mode">Whether it's TSE or TSQ.</param>
		/// <param name="args">Any command-specific arguments.</param>
		/// <returns>Specific device command.</returns>
		abstract public Command CreateCommand(CommandType type, Mode mode, CommandArgs args = null);

		/// <summary>
		/// Types outside these eleven cases fall through to the throw below. For RCS, RCW, RON and
		/// RND, args must be the matching nested argument class, or the cast throws
		/// InvalidCastException. The other seven commands ignore args.
		/// </summary>
		protected Command CreateCommonCommand(CommandType type, Mode mode, CommandArgs args = null)
		{
			switch (type.ToString())
			{
				case CommandType.CAL:
					return new CalibrateCommand(mode);
				case CommandType.SFQ:
					return new FileQuerySDCommand(mode);
				case CommandType.SFT:
					return new FileTimeSDCommand(mode);
				case CommandType.SFC:
					return new FormatSDCommand(mode);
				case CommandType.RCR:
					return new ClockReadCommand(mode);
				case CommandType.RCS:
					return new ClockSyncCommand(mode, (ClockSyncCommand.ClockSyncArgs)args);
				case CommandType.RCW:
					return new ClockWriteCommand(mode, (ClockWriteCommand.ClockWriteCommandArgs)args);
				case CommandType.RDA:
					return new RealDataCommand(mode);
				case CommandType.ROF:
					return new RecordingOffCommand(mode);
				case CommandType.RON:
					return new RecordingOnCommand(mode, (RecordingOnCommand.RecordingOnArgs)args);
				case CommandType.RND:
					return new RecordingOnWithDelayCommand(mode, (RecordingOnWithDelayCommand.RecordingOnWithDelayCommandArgs)args);
			}

			// Reached only for unmatched types, so this method never returns null.
			throw new InvalidOperationException("Unsupported command type");
		}
	}
}
