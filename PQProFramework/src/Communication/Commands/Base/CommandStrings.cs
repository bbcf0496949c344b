/*
 * Short command name strings, grouped as common commands, TSQ commands and four special server
 * commands.
 */
namespace PQProFramework.Communication.Commands.Base
{
    public static class CommandStrings
    {
        #region Common
        public const string CALIBRATING = "CAL";
        public const string CLOCK_WRITE = "RCW";
        public const string CLOCK_READ = "RCR";
        public const string RECORDING_ON = "RON";
        public const string RECORDING_OFF = "ROF";
        public const string RECORD_WITH_DELAY = "RND";
        public const string REAL_DATA = "RDA";
        public const string HEADER_WRITE = "HWR";
        public const string HEADER_READ = "HRD";
        public const string WRITE_EEPROM = "EEW";
        public const string FILE_QUERY_SD = "SFQ";
        public const string FILE_TIME_SD = "SFT";
        public const string FORMAT_SD = "SFC";
        public const string FILE_DATA_READ = "FDA";
        public const string FILE_RMS_DATA_READ = "FDR";
        #endregion
        #region TSQ
        public const string REAL_WAVE_FORM = "RWF";

        public const string READ_FILE_HEADER = "SFH";
        public const string READ_EVENT_INRUSH = "SEC";
        public const string READ_EVENT_VOLTAGE = "SEV";
        public const string READ_EVENT_SPIKE = "SES";
        public const string CLOCK_SYNC = "RCS";
        /// <summary>
        /// XCLOCK_SYNC is the only four-character name; every other name here has three characters.
        /// </summary>
        public const string XCLOCK_SYNC = "XRCS";

        /// <summary>
        /// Each header-list command shares its final letter with the matching event read: SHC with
        /// SEC, SHV with SEV, and SHS with SES.
        /// </summary>
        public const string READ_EVENT_INRUSH_HEADERS = "SHC";
        public const string READ_EVENT_VOLTAGE_HEADERS = "SHV";
        public const string READ_EVENT_SPIKE_HEADERS = "SHS";
        #endregion

        #region Special Commands
        /// <summary>
        /// These four names cover the server discover, ask, connect and disconnect operations, kept
        /// apart from the device commands.
        /// </summary>
        public const string SERVER_DISCOVER = "EDR";
        public const string SERVER_ASK = "EAK";
        public const string SERVER_CONNECT = "ECT";
        public const string SERVER_DISCONNECT = "EDT";
        #endregion
    }
}
