using System;
using System.Configuration;

//getconfigvalue* will check the Configuration file, and then falls back to the global defaults below
//declare something below, add it to the config file and give it a default.
//MAKE SURE it's of the right type and you are using the right function to get it!
//MUST use the constant strings below for initial calls
namespace PQProFramework
{
    /// <summary>
    /// Settings are looked up by key in a config file beside the executable, with the Defaults
    /// table below as fallback. A key missing from both gives null from GetConfigValueString, and
    /// the typed getters then convert that null.
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// A relative file name, so it resolves against the process working directory, not
        /// necessarily the folder of the executable.
        /// </summary>
        private static string CONFIG_FILE_NAME = "PQProFramework.config";

        //BlueTooth configuration values
		public static string BLUETOOTH_DISCOVER_TIMEOUT = "BluetoothDiscoverTimeout";
        public static string BLUETOOTH_PIN = "BlueToothPin";
		public static string BLUETOOTH_UNPAIR_ON_FORM_LOAD = "BlueToothUnpairOnFormLoad";

        //Device specific configuration values
        public static string PACKET_RESPONSE_TIMEOUT = "PacketResponseTimeout";
        public static string PACKET_RESPONSE_TIMEOUT_EPSD = "PacketResponseTimeoutEPSD";
        public static string PACKET_ALTERNATE_RESPONSE_TIMEOUT = "PacketAlternateResponseTimeout";
        public static string PACKET_MAXIMUM_RETRIES = "PacketMaximumRetries";
        public static string WAIT_FOR_READY_RETRIES = "WaitForReadyRetries";
        public static string DEVICE_CONNECTION_DEBUG = "DeviceConnectionDebug";
        public static string COMPATIBLE_DEVICE_PREFIXES = "CompatibleDevicePrefixes";
        public static string COMPATIBLE_DEVICE_PREFIXES_EPSD = "CompatibleDevicePrefixesEPSD";
        public static string CONNECT_TIMEOUT = "ConnectTimeout";
        public static string RESEND_COMMAND_RETRIES = "ResendCommandRetries";
        public static string INSTRUMENT_LOCAL_ADDRESS = "InstrumentLocalAddress";
        public static string INSTRUMENT_LOCAL_PORT = "InstrumentLocalPort";

        public static string ALWAYS_RE_PAIR_BT_CONNECTIONS = "AlwaysRePairBTConnections";

        //Protocol configuration values
        public static string USE_KEEPALIVE = "UseKeepAlive";
        public static string KEEPALIVE_INTERVAL = "KeepAliveInterval";

        //Camera
        public static string CAMERA_DEVICE_NUMBER = "CameraDeviceNumber";


        //Graphing

        public static string ENABLE_GRAPH_ANY_DATA = "EnableGraphAnyData";
        


        //Caching
        public static string CACHE_MEM_USAGE_PERCENT = "CacheMemUsagePercent";

        public static string SCRUB_EVENTS = "ScrubEvents";
        public static string SHOW_SCRUB = "ShowScrub";
        public static string ENABLE_CAL_FACTORS = "EnableCalFactors";

        /// <summary>
        /// Every key read through the getters should have an entry here, because the typed getters
        /// fall back to this table when conversion fails. Values are strings and must parse as the
        /// type of the getter used for that key.
        /// </summary>
        private static System.Collections.Specialized.NameValueCollection Defaults = new System.Collections.Specialized.NameValueCollection()
        {
			{BLUETOOTH_DISCOVER_TIMEOUT, "10"},
			{BLUETOOTH_PIN, "1234"},
			{BLUETOOTH_UNPAIR_ON_FORM_LOAD, Boolean.FalseString},
			{PACKET_RESPONSE_TIMEOUT, "3"},
            {PACKET_RESPONSE_TIMEOUT_EPSD, "10"},
			{PACKET_ALTERNATE_RESPONSE_TIMEOUT, "30"},
			{PACKET_MAXIMUM_RETRIES, "2"},
            {RESEND_COMMAND_RETRIES, "2"},
			{WAIT_FOR_READY_RETRIES, "100"},
			{DEVICE_CONNECTION_DEBUG, Boolean.FalseString},
			{COMPATIBLE_DEVICE_PREFIXES, "PQPro"},
            {COMPATIBLE_DEVICE_PREFIXES_EPSD, "EPsd"},
			{INSTRUMENT_LOCAL_ADDRESS, "100.0.0.1"}, //the instrument's address on its own WiFi network
			{INSTRUMENT_LOCAL_PORT, "5000"},
			{CONNECT_TIMEOUT, "10"}, //default value for comm buffer connect() --used for initial BT connect, device mode change and response timeout
			{ALWAYS_RE_PAIR_BT_CONNECTIONS, Boolean.TrueString},
			{USE_KEEPALIVE, Boolean.TrueString },
			{KEEPALIVE_INTERVAL, "10"}, //seconds
            {CAMERA_DEVICE_NUMBER, "1"}, //Add your camera's number here
            {CACHE_MEM_USAGE_PERCENT, "50"}, //Percentage of memory to allow a cache object type to use (upto, not including)
            {ENABLE_GRAPH_ANY_DATA, Boolean.FalseString},
            {SCRUB_EVENTS, Boolean.FalseString},
            {SHOW_SCRUB, Boolean.FalseString},
            {ENABLE_CAL_FACTORS, Boolean.FalseString},
			
        };
		
		/// <summary>
		/// Reopens and parses the config file on every call, so changes to the file are seen
		/// without a restart. A value present but empty is treated as absent.
		/// </summary>
		public static string GetConfigValueString(string name)
        {
            // Indexing into Settings below assumes the file has an appSettings section; a null
            // section result would throw.
            var appSettings = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap()
            {
                ExeConfigFilename = CONFIG_FILE_NAME
            }, ConfigurationUserLevel.None).GetSection("appSettings") as AppSettingsSection;
          
            //key is there and populated, use the key - VS will auto create a file with all the keys in it empty - this kills that
            if ((appSettings.Settings[name] != null) && (!String.IsNullOrEmpty(appSettings.Settings[name].Value)))
            {
                return appSettings.Settings[name].Value;
            }

            // Returns null when the key has no default.
            return Defaults[name];
        }


        /// <summary>
        /// A config value that does not parse as an int, such as "abc" or "99999999999", falls back
        /// to the default. If the default itself fails to parse, the exception propagates to the
        /// caller. Convert.ToInt32 turns a null value into 0.
        /// </summary>
        public static int GetConfigValueInt(string name)
        {
            try
            {
                return Convert.ToInt32(GetConfigValueString(name));
            }
            catch
            {
                //failed to retrieve config, attempt to show the default value
                return Convert.ToInt32(Defaults[name]);
            }
        }

        /// <summary>
        /// Accepts 0 to 255; "300" or "-1" overflows and falls back to the default.
        /// </summary>
        public static byte GetConfigValueByte(string name)
        {
            try
            {
                return Convert.ToByte(GetConfigValueString(name));
            }
            catch
            {
                //failed to retrieve config, attempt to show the default value
                return Convert.ToByte(Defaults[name]);
            }
        }

        /// <summary>
        /// Accepts only "True" or "False" in any letter case; "1" or "yes" falls back to the
        /// default. A null value converts to false.
        /// </summary>
        public static bool GetConfigValueBoolean(string name)
        {
            try
            {
                return Convert.ToBoolean(GetConfigValueString(name));
            }
            catch
            {
                //failed to retrieve config, attempt to show the default value
                return Convert.ToBoolean(Defaults[name]);
            }
        }
    }
}
