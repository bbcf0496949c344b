/*
 * The same read-file command as the data read, but sent with the FILE_RMS_DATA_READ type; all
 * behaviour is inherited.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class FileRMSDataReadCommandTSQ : ReadFileCommandTSQ
    {
        public FileRMSDataReadCommandTSQ(Mode TheMode, ReadFileArgsTSQ TheCommandArgs)
            : base(TheMode, CommandType.FILE_RMS_DATA_READ, TheCommandArgs)
        {
        
        }
    }
}
