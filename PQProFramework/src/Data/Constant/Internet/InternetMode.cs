/*
 * Fixes the command mode for internet connections to the main panel.
 */
using PQProFramework.Communication;

namespace PQProFramework.Data.Constant.Internet
{
    public static class InternetMode
    { 
        public const Mode CommandMode = Mode.MainPanel;
    }

}
