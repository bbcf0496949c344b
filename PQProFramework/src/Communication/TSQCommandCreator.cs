/*
 * Builds commands for TSQ devices. Twelve TSQ-only command types are handled here, each with its
 * own command class, and every other type is passed to CreateCommonCommand. These cases are
 * checked first, so a case added here for a shared type would replace the common command for TSQ.
 */
using PQProFramework;

using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Commands.TSQ;

namespace PQProFramework.Communication
{
	public class TSQCommandCreator : ICommandCreator
	{
		override public Command CreateCommand(CommandType type, Mode mode, CommandArgs args = null)
		{
			switch (type.ToString())
			{
				case CommandType.HRD:
					return new HeaderReadCommandTSQ(mode);
				case CommandType.HWR:
					return new HeaderWriteCommandTSQ(mode, (HeaderWriteCommandTSQ.HeaderWriteArgs)args);
				case CommandType.SFH:
					return new ReadFileHeaderCommandTSQ(mode, (ReadFileHeaderCommandTSQ.ReadFileHeaderArgsTSQ)args);
				case CommandType.RWF:
					return new RealWaveFormCommandTSQ(mode, (RealWaveFormCommandTSQ.RealWaveFormArgs)args);
				// FDA and FDR both take ReadFileCommandTSQ.ReadFileArgsTSQ. The SEC/SES/SEV group
				// and the SHC/SHS/SHV group likewise share one argument class per group, so the
				// same args type serves every command of its group.
				case CommandType.FDA:
					return new FileDataReadCommandTSQ(mode, (ReadFileCommandTSQ.ReadFileArgsTSQ)args);
				case CommandType.FDR:
					return new FileRMSDataReadCommandTSQ(mode, (ReadFileCommandTSQ.ReadFileArgsTSQ)args);
				case CommandType.SEC:
					return new ReadEventInrushCommandTSQ(mode, (ReadEventCommandTSQ.ReadEventArgsTSQ)args);
				case CommandType.SES:
					return new ReadEventSpikeCommandTSQ(mode, (ReadEventCommandTSQ.ReadEventArgsTSQ)args);
				case CommandType.SEV:
					return new ReadEventVoltageCommandTSQ(mode, (ReadEventCommandTSQ.ReadEventArgsTSQ)args);
				case CommandType.SHC:
					return new ReadEventInrushHeadersCommandTSQ(mode, (ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ)args);
				case CommandType.SHS:
					return new ReadEventSpikeHeadersCommandTSQ(mode, (ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ)args);
				case CommandType.SHV:
					return new ReadEventVoltageHeadersCommandTSQ(mode, (ReadEventHeadersCommandTSQ.ReadEventHeadersArgsTSQ)args);
				default:
					// Types unknown both here and in the common set end in
					// InvalidOperationException from CreateCommonCommand.
					return CreateCommonCommand(type, mode, args);
			}
		}
	}
}
