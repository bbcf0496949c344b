/*
 * Event data holding a command string, an optional logger name and an optional extra object. Each
 * constructor fills a different subset, and the fields it leaves out stay null.
 */
using System;

namespace PowerView2
{
    public class CommandArgs : EventArgs
    {
        public string command;
        public string logName;
        public object extraInfo;

        public CommandArgs(string cmd)
        {
            command = cmd;
        }

        public CommandArgs(string cmd, string logger)
        {
            command = cmd;
            logName = logger;
        }

        public CommandArgs(string cmd, string logger, object extra)
        {
            command = cmd;
            logName = logger;
            extraInfo = extra;
        }

        public CommandArgs(string cmd, object extra)
        {
            command = cmd;            
            extraInfo = extra;
        }




    }
}
