/*
 * Defines the command kinds as fixed shared instances, each carrying the text code whose leading
 * characters go into a command frame. The private constructor means no other instances can exist,
 * so code elsewhere compares types with ==, which here is reference equality because no operator
 * is overloaded. ToString returns the code, and the command and response creators switch on it
 * through the constants below.
 */
namespace PQProFramework.Communication.Commands.Base
{
    public class CommandType
    {
        /// <summary>
        /// NONE has no entry in the server's code table, so a packet carrying its letters is
        /// rejected there.
        /// </summary>
        public static readonly CommandType NONE = new CommandType("NONE");

        public static readonly CommandType CALIBRATING = new CommandType("CAL");
        
        public static readonly CommandType CLOCK_WRITE = new CommandType("RCW");

        public static readonly CommandType CLOCK_READ = new CommandType("RCR");

        public static readonly CommandType RECORDING_ON = new CommandType("RON");
        
        public static readonly CommandType RECORDING_OFF = new CommandType("ROF");
        
        public static readonly CommandType RECORD_WITH_DELAY = new CommandType("RND");
        
        public static readonly CommandType REAL_DATA = new CommandType("RDA");
        
        public static readonly CommandType HEADER_WRITE = new CommandType("HWR");
        
        public static readonly CommandType HEADER_READ = new CommandType("HRD");
        
        public static readonly CommandType WRITE_EEPROM = new CommandType("EEW");
        
        public static readonly CommandType FILE_QUERY_SD = new CommandType("SFQ");
        
        public static readonly CommandType FILE_TIME_SD = new CommandType("SFT");
        
        public static readonly CommandType FORMAT_SD = new CommandType("SFC");
        
        public static readonly CommandType FILE_DATA_READ = new CommandType("FDA");
        
        public static readonly CommandType FILE_RMS_DATA_READ = new CommandType("FDR");
        
        public static readonly CommandType READ_FILE_HEADER = new CommandType("SFH");
        
        public static readonly CommandType REAL_WAVE_FORM = new CommandType("RWF");
        
        public static readonly CommandType READ_EVENT_INRUSH = new CommandType("SEC");
        
        public static readonly CommandType READ_EVENT_VOLTAGE = new CommandType("SEV");
        
        public static readonly CommandType READ_EVENT_SPIKE = new CommandType("SES");
        
        /// <summary>
        /// CLOCK_SYNC and CLOCK_WRITE are the two types Command marks as IsRcCommand, and
        /// CLOCK_SYNC frames also skip the checksum.
        /// </summary>
        public static readonly CommandType CLOCK_SYNC = new CommandType("RCS");

        public static readonly CommandType XCLOCK_SYNC = new CommandType("XRCS");

        public static readonly CommandType READ_EVENT_INRUSH_HEADERS = new CommandType("SHC");

        public static readonly CommandType READ_EVENT_VOLTAGE_HEADERS = new CommandType("SHV");

        public static readonly CommandType READ_EVENT_SPIKE_HEADERS = new CommandType("SHS");

        /// <summary>
        /// The E-prefixed codes pass between the client and server programs; the server builds
        /// ServerDiscover arguments for EDR and ServerConnect arguments for ECT.
        /// </summary>
        public static readonly CommandType SERVER_DISCOVER = new CommandType("EDR");

        public static readonly CommandType SERVER_ASK = new CommandType("EAK");

        public static readonly CommandType SERVER_CONNECT = new CommandType("ECT");

        public static readonly CommandType SERVER_DISCONNECT = new CommandType("EDT");

        #region Codes
        // The wire codes as constants, so the command and response creators can switch on
        // ToString().
        public const string CAL = "CAL";
        public const string RCW = "RCW";
        public const string RCR = "RCR";
        public const string RON = "RON";
        public const string ROF = "ROF";
        public const string RND = "RND";
        public const string RDA = "RDA";
        public const string HWR = "HWR";
        public const string HRD = "HRD";
        public const string SFQ = "SFQ";
        public const string SFT = "SFT";
        public const string SFC = "SFC";
        public const string FDA = "FDA";
        public const string FDR = "FDR";
        public const string SFH = "SFH";
        public const string RWF = "RWF";
        public const string SEC = "SEC";
        public const string SEV = "SEV";
        public const string SES = "SES";
        public const string RCS = "RCS";
        public const string SHC = "SHC";
        public const string SHV = "SHV";
        public const string SHS = "SHS";
        public const string EDR = "EDR";
        public const string EAK = "EAK";
        public const string ECT = "ECT";
        public const string EDT = "EDT";
        #endregion

        /// <summary>
        /// The code given at construction, which never changes afterwards.
        /// </summary>
        private readonly string m_Name;

        /// <summary>
        /// Private, so the static fields above are the complete set of instances.
        /// </summary>
        private CommandType(string name)
        {
            m_Name = name;
        }

        /// <summary>
        /// Returns the code, which Command.Initialize copies character by character into
        /// Data[2..4].
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }
    }
}
