/*
 * A ReadFileCommandTSQ fixed to the FILE_DATA_READ type, with all behaviour inherited.
 */
using PQProFramework.Communication.Commands.Base;

namespace PQProFramework.Communication.Commands.TSQ
{
    public class FileDataReadCommandTSQ : ReadFileCommandTSQ
    {
        public FileDataReadCommandTSQ(Mode mode, ReadFileArgsTSQ args) 
            : base(mode, CommandType.FILE_DATA_READ, args)
        {
        }
    }
}
