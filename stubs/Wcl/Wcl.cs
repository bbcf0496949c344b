// Stand-in for the wcl Bluetooth library (Wireless Communication Library) that PQProFramework
// uses to find, pair and talk to instruments over Bluetooth. It stands in for a Bluetooth radio:
// it enumerates one radio; discovery finds the devices named in the environment variable
// BLUETOOTH_DEVICES ("Name=port;Name=port", e.g. "PQPro00001=5000;EPsd00001=5001"), none when it
// is unset; pairing succeeds; and a client connects to the named device's TCP port on 127.0.0.1,
// writes to it and raises OnData/OnDisconnect for what comes back, in small frames at the pace of
// a Bluetooth serial link. Only the types and members that 005 calls are here.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace wcl
{
    /// <summary>
    /// Error codes returned by the library calls; WCL_E_SUCCESS is 0 and every other code is
    /// distinct.
    /// </summary>
    public static class wclErrors
    {
        public const int WCL_E_SUCCESS = 0;
        public const int WCL_E_OUT_OF_RESOURCE = 1;
        public const int WCL_E_INTERNAL = 2;
        public const int WCL_E_NOT_IMPLEMENTED = 3;
        public const int WCL_E_FEATURE_NOT_SUPPORTED = 4;
        public const int WCL_E_INVALID_ARGUMENT = 5;
        public const int WCL_E_API_LOADED = 6;
        public const int WCL_E_API_NOT_LOADED = 7;
        public const int WCL_E_TRANSPORT_NOT_AVAILABLE = 8;
        public const int WCL_E_BLUETOOTH_API_NOT_AVAILABLE = 9;
        public const int WCL_E_DISCOVERY_NOT_STARTED = 10;
        public const int WCL_E_DISCOVERY_ACTIVE = 11;
        public const int WCL_E_ALREADY_PAIRED = 12;
        public const int WCL_E_AUTHENTICATION_FAILED = 13;
        public const int WCL_E_CANCELLED_BY_USER = 14;
        public const int WCL_E_ACCESS_DENIED = 15;
        public const int WCL_E_NOT_CONNECTED = 16;
        public const int WCL_E_CONNECTION_ACTIVE = 17;
        public const int WCL_E_CONNECTION_EXISTS = 18;
        public const int WCL_E_TIMEOUT = 19;
        public const int WCL_E_SERVICE_NOT_FOUND = 20;
        public const int WCL_E_UNABLE_CONNECT = 21;
        public const int WCL_E_CONNECTION_REJECTED = 22;
        public const int WCL_E_CONNECTION_TERMINATED = 23;
        public const int WCL_E_OBEX_ACTIVE = 24;
        public const int WCL_E_OBEX_OPERATION_IN_PROGRESS = 25;
        public const int WCL_E_OBEX_NOT_ACTIVE = 26;
        public const int WCL_E_OBEX_NO_CONTENT = 27;
        public const int WCL_E_OBEX_OPERATION_NOT_ACTIVE = 28;
        public const int WCL_E_OBEX_RESET_CONTENT = 29;
        public const int WCL_E_OBEX_NON_AUTHORITATIVE = 30;
        public const int WCL_E_OBEX_PARTIAL_CONTENT = 31;
        public const int WCL_E_OBEX_MULTIPLE_CHOISES = 32;
        public const int WCL_E_OBEX_MOVED_PERMANENTLY = 33;
        public const int WCL_E_OBEX_MOVED_TEMPORARY = 34;
        public const int WCL_E_OBEX_SEE_OTHER = 35;
        public const int WCL_E_OBEX_NOT_MODIFIED = 36;
        public const int WCL_E_OBEX_USE_PROXY = 37;
        public const int WCL_E_OBEX_BAD_REQUEST = 38;
        public const int WCL_E_OBEX_UNAUTHORIZED = 39;
        public const int WCL_E_OBEX_PAYMENT_REQUIRED = 40;
        public const int WCL_E_OBEX_FORBIDDEN = 41;
        public const int WCL_E_OBEX_NOT_FOUND = 42;
        public const int WCL_E_OBEX_METHOD_NOT_ALLOWED = 43;
        public const int WCL_E_OBEX_NOT_ACCEPTABLE = 44;
        public const int WCL_E_OBEX_PROXY_AUTHENTICATION_REQUIRED = 45;
        public const int WCL_E_OBEX_REQUEST_TIME_OUT = 46;
        public const int WCL_E_OBEX_CONFLICT = 47;
        public const int WCL_E_OBEX_GONE = 48;
        public const int WCL_E_OBEX_LENGTH_REQUIRED = 49;
        public const int WCL_E_OBEX_PRECONDITION_FAILED = 50;
        public const int WCL_E_OBEX_REQUIESTED_ENTITY_TOO_LARGE = 51;
        public const int WCL_E_OBEX_REQUEST_URL_TOO_LARGE = 52;
        public const int WCL_E_OBEX_UNSUPPORTED_MEDIA_TYPE = 53;
        public const int WCL_E_OBEX_INTERNAL_SERVER_ERROR = 54;
        public const int WCL_E_OBEX_NOT_IMPLEMENTED = 55;
        public const int WCL_E_OBEX_BAD_GATEWAY = 56;
        public const int WCL_E_OBEX_SERVICES_UNAVAILABLE = 57;
        public const int WCL_E_OBEX_GATEWAY_TIME_OUT = 58;
        public const int WCL_E_OBEX_HTTP_VERSION_NOT_SUPPORTED = 59;
        public const int WCL_E_OBEX_DATABASE_FULL = 60;
        public const int WCL_E_OBEX_DATABASE_LOCKED = 61;
        public const int WCL_E_OBEX_UNKNOWN = 62;
        public const int WCL_E_AUTHENTICATOR_ACTIVE = 63;
        public const int WCL_E_AUTH_UNABLE_REGISTER_CALLBACK = 64;
        public const int WCL_E_USB_MONITOR_ACTIVE = 65;
        public const int WCL_E_PROXIMITY_SENDER_ACTIVE = 66;
        public const int WCL_E_PROXIMITY_SENDER_RUNNING = 67;
        public const int WCL_E_PROXIMITY_INVALID_SEND_RADIO = 68;
        public const int WCL_E_PROXIMITY_INVALID_DISCOVERY_RADIO = 69;
        public const int WCL_E_PROXIMITY_FILE_UNAVAILABLE = 70;
        public const int WCL_E_GSM_ERROR_EXECUTE_AT_COMMAND = 71;
        public const int WCL_E_GSM_OPERATION_IN_PROGRESS = 72;
        public const int WCL_E_WIFI_MANAGER_ACTIVE = 73;
        public const int WCL_E_WIFI_MANAGER_NOT_ACTIVE = 74;
        public const int WCL_E_WIFI_MANAGER_EXISTS = 75;
        public const int WCL_E_WIFI_MANAGER_NOT_FOUND = 76;
        public const int WCL_E_WIFI_NO_DATA = 77;
        public const int WCL_E_WIFI_UNABLE_SET_CALLBACK = 78;
        public const int WCL_E_MONITORING_ACTIVE = 79;
    }

    /// <summary>
    /// The transport a client uses; both spellings name Bluetooth.
    /// </summary>
    public enum wclTransport
    {
        trBluetooth,
        wclTransportBluetooth = trBluetooth
    }

    public static class wclUUIDs
    {
        /// <summary>
        /// The Serial Port Profile service class (0x1101 on the Bluetooth base UUID).
        /// </summary>
        public static readonly Guid SerialPortServiceClass_UUID = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public class wclBluetoothDiscoveryCompleteEventArgs : EventArgs
    {
        public wclBluetoothDevices Devices { get; private set; }

        public wclBluetoothDiscoveryCompleteEventArgs(wclBluetoothDevices TheDevices)
        {
            Devices = TheDevices;
        }
    }

    public class wclBluetoothDeviceNumericComparisonEventArgs : EventArgs
    {
        public bool Confirm { get; set; }
    }

    public class wclBluetoothDevicePasskeyEventArgs : EventArgs
    {
        public uint Passkey { get; set; }
    }

    public class wclBluetoothDevicePINRequestEventArgs : EventArgs
    {
        public string PIN { get; set; }
    }

    public class wclConnectEventArgs : EventArgs
    {
        public int Error { get; private set; }

        public wclConnectEventArgs(int TheError)
        {
            Error = TheError;
        }
    }

    public class wclDataEventArgs : EventArgs
    {
        public byte[] Data { get; private set; }

        public wclDataEventArgs(byte[] TheData)
        {
            Data = TheData;
        }
    }

    public delegate void wclBluetoothDiscoveryCompleteEventHandler(object Sender, wclBluetoothDiscoveryCompleteEventArgs EventArgs);
    public delegate void wclBluetoothDeviceNumericComparisonEventHandler(object Sender, wclBluetoothDeviceNumericComparisonEventArgs EventArgs);
    public delegate void wclBluetoothDevicePasskeyEventHandler(object Sender, wclBluetoothDevicePasskeyEventArgs EventArgs);
    public delegate void wclBluetoothDevicePINRequestEventHandler(object Sender, wclBluetoothDevicePINRequestEventArgs EventArgs);
    public delegate void wclConnectEventHandler(object Sender, wclConnectEventArgs EventArgs);
    public delegate void wclDataEventHandler(object Sender, wclDataEventArgs EventArgs);

    /// <summary>
    /// Loading and unloading always succeed: the one radio is always there.
    /// </summary>
    public class wclAPI : IDisposable
    {
        public int Load()
        {
            // Loading always succeeds in this stub, with or without a Bluetooth stack on the
            // machine. The real library can fail here, for instance with
            // WCL_E_BLUETOOTH_API_NOT_AVAILABLE.
            return wclErrors.WCL_E_SUCCESS;
        }

        public int Unload()
        {
            return wclErrors.WCL_E_SUCCESS;
        }

        public void Dispose()
        {
        }
    }

    public class wclBluetoothRadio
    {
    }

    public class wclBluetoothRadios
    {
        internal readonly List<wclBluetoothRadio> Items = new List<wclBluetoothRadio>();

        public uint Count
        {
            get { return (uint)Items.Count; }
        }

        public wclBluetoothRadio this[uint Index]
        {
            get { return Items[(int)Index]; }
        }
    }

    public class wclBluetoothDevices
    {
        internal readonly List<wclBluetoothDevice> Items = new List<wclBluetoothDevice>();

        public uint Count
        {
            get { return (uint)Items.Count; }
        }

        public wclBluetoothDevice this[uint Index]
        {
            get { return Items[(int)Index]; }
        }
    }

    /// <summary>
    /// A device named in BLUETOOTH_DEVICES. Its address carries its TCP port in the last two
    /// octets (port 5000 gives "00:00:00:00:13:88"); pairings last as long as the process.
    /// </summary>
    public class wclBluetoothDevice
    {
        private static readonly HashSet<string> Paired = new HashSet<string>();

        private readonly string Name;

        public string Address { get; private set; }

        public event wclBluetoothDeviceNumericComparisonEventHandler OnNumericComparison;
        public event wclBluetoothDevicePasskeyEventHandler OnPasskey;
        public event wclBluetoothDevicePINRequestEventHandler OnPINRequest;

        internal wclBluetoothDevice(string TheName, int ThePort)
        {
            Name = TheName;
            Address = string.Format("00:00:00:00:{0:X2}:{1:X2}", (ThePort >> 8) & 0xFF, ThePort & 0xFF);
        }

        /// <summary>
        /// Reads the port back out of an address made by the constructor; -1 when it is not one.
        /// </summary>
        internal static int PortOf(string TheAddress)
        {
            string[] Octets = (TheAddress ?? "").Split(':');
            int High, Low;
            if (Octets.Length != 6
                || !int.TryParse(Octets[4], System.Globalization.NumberStyles.HexNumber, null, out High)
                || !int.TryParse(Octets[5], System.Globalization.NumberStyles.HexNumber, null, out Low))
            {
                return -1;
            }
            return (High << 8) | Low;
        }

        public int GetName(wclBluetoothRadio Radio, ref string TheName)
        {
            TheName = Name;
            return wclErrors.WCL_E_SUCCESS;
        }

        public int GetPaired(wclBluetoothRadio Radio, ref bool IsPaired)
        {
            lock (Paired)
            {
                IsPaired = Paired.Contains(Address);
            }
            return wclErrors.WCL_E_SUCCESS;
        }

        public int Pair(wclBluetoothRadio Radio)
        {
            // Pairing here always succeeds and never raises OnNumericComparison, OnPasskey or
            // OnPINRequest. A real pairing can ask for these and can fail.
            lock (Paired)
            {
                Paired.Add(Address);
            }
            return wclErrors.WCL_E_SUCCESS;
        }

        public int Unpair(wclBluetoothRadio Radio)
        {
            lock (Paired)
            {
                Paired.Remove(Address);
            }
            return wclErrors.WCL_E_SUCCESS;
        }
    }

    public class wclBluetoothDiscovery : IDisposable
    {
        /// <summary>
        /// The setting that names the devices discovery finds.
        /// </summary>
        public const string DevicesVariable = "BLUETOOTH_DEVICES";

        /// <summary>
        /// Raised before Discovery returns, with every device named in the setting.
        /// </summary>
        public event wclBluetoothDiscoveryCompleteEventHandler OnDiscoveryComplete;

        public int EnumRadios(wclBluetoothRadios Radios)
        {
            Radios.Items.Clear();
            // There is always exactly one radio here. The real library lists the radios actually
            // installed, which can be none.
            Radios.Items.Add(new wclBluetoothRadio());
            return wclErrors.WCL_E_SUCCESS;
        }

        public int Discovery(wclBluetoothRadio Radio, byte Timeout, bool Fast)
        {
            if (Radio == null)
            {
                return wclErrors.WCL_E_INVALID_ARGUMENT;
            }

            // The Timeout and Fast arguments are ignored, and no inquiry runs. OnDiscoveryComplete
            // is raised on the calling thread before Discovery returns, whereas a real discovery
            // finishes later and raises its completion event after the inquiry has run.
            wclBluetoothDevices Devices = new wclBluetoothDevices();
            string Setting = Environment.GetEnvironmentVariable(DevicesVariable) ?? "";
            foreach (string Entry in Setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int Split = Entry.LastIndexOf('=');
                int Port;
                if (Split > 0 && int.TryParse(Entry.Substring(Split + 1).Trim(), out Port) && Port > 0 && Port < 65536)
                {
                    Devices.Items.Add(new wclBluetoothDevice(Entry.Substring(0, Split).Trim(), Port));
                }
            }

            if (OnDiscoveryComplete != null)
            {
                OnDiscoveryComplete(this, new wclBluetoothDiscoveryCompleteEventArgs(Devices));
            }
            return wclErrors.WCL_E_SUCCESS;
        }

        public void Dispose()
        {
        }
    }

    public class wclBluetoothParams
    {
        public string Address { get; set; }
        public wclBluetoothRadio Radio { get; set; }
        public Guid Service { get; set; }
    }

    /// <summary>
    /// A serial link to a device: Connect opens a TCP connection to the device's port on
    /// 127.0.0.1, and a reader thread raises OnData for each frame received and OnDisconnect once
    /// the connection ends.
    /// </summary>
    public class wclClient : IDisposable
    {
        /// <summary>
        /// A device's radio takes its data from a 115200-baud serial line (10 bits a byte) and
        /// sends it on in RFCOMM frames of at most 127 bytes, so frames come at that line's pace.
        /// </summary>
        private const int FrameSize = 127, BytesPerSecond = 11520;

        private TcpClient Socket;
        private NetworkStream Stream;
        private readonly object Lock = new object();

        public wclBluetoothParams BluetoothParams { get; private set; }
        public wclTransport Transport { get; set; }
        /// <summary>
        /// In milliseconds.
        /// </summary>
        public uint ConnectTimeout { get; set; }

        public event wclConnectEventHandler OnConnect;
        public event EventHandler OnDisconnect;
        public event wclDataEventHandler OnData;

        public wclClient()
        {
            BluetoothParams = new wclBluetoothParams();
            ConnectTimeout = 10000;
        }

        public int Connect()
        {
            lock (Lock)
            {
                if (Socket != null)
                {
                    return wclErrors.WCL_E_CONNECTION_ACTIVE;
                }
            }

            int Port = wclBluetoothDevice.PortOf(BluetoothParams.Address);
            if (BluetoothParams.Radio == null || Port <= 0)
            {
                return wclErrors.WCL_E_INVALID_ARGUMENT;
            }

            TcpClient NewSocket = new TcpClient();
            try
            {
                if (!NewSocket.ConnectAsync(IPAddress.Loopback, Port).Wait((int)Math.Min(ConnectTimeout, int.MaxValue)))
                {
                    NewSocket.Close();
                    return wclErrors.WCL_E_TIMEOUT;
                }
            }
            catch (Exception)
            {
                NewSocket.Close();
                return wclErrors.WCL_E_UNABLE_CONNECT;
            }

            lock (Lock)
            {
                Socket = NewSocket;
                Stream = NewSocket.GetStream();
            }

            // The connection is already open by this point, so OnConnect fires inside Connect with
            // success; a failed attempt returns an error code without raising the event. The real
            // client starts connecting and reports the outcome, success or failure, through
            // OnConnect later.
            if (OnConnect != null)
            {
                OnConnect(this, new wclConnectEventArgs(wclErrors.WCL_E_SUCCESS));
            }

            Thread Reader = new Thread(Receive);
            Reader.IsBackground = true;
            Reader.Start(Stream);
            return wclErrors.WCL_E_SUCCESS;
        }

        private void Receive(object TheStream)
        {
            NetworkStream From = (NetworkStream)TheStream;
            byte[] Buffer = new byte[FrameSize];
            try
            {
                int Count;
                while ((Count = From.Read(Buffer, 0, Buffer.Length)) > 0)
                {
                    byte[] Data = new byte[Count];
                    Array.Copy(Buffer, Data, Count);
                    if (OnData != null)
                    {
                        OnData(this, new wclDataEventArgs(Data));
                    }
                    Thread.Sleep(Count * 1000 / BytesPerSecond);
                }
            }
            catch (Exception)
            {
            }

            lock (Lock)
            {
                if (Stream == From)
                {
                    Socket.Close();
                    Socket = null;
                    Stream = null;
                }
            }
            if (OnDisconnect != null)
            {
                OnDisconnect(this, EventArgs.Empty);
            }
        }

        public int Disconnect()
        {
            lock (Lock)
            {
                if (Socket == null)
                {
                    return wclErrors.WCL_E_NOT_CONNECTED;
                }
                // Closing ends the reader thread, which raises OnDisconnect.
                Socket.Close();
                Socket = null;
                Stream = null;
            }
            return wclErrors.WCL_E_SUCCESS;
        }

        public int Write(byte[] Data, uint Size)
        {
            NetworkStream To;
            lock (Lock)
            {
                To = Stream;
            }
            if (To == null)
            {
                return wclErrors.WCL_E_NOT_CONNECTED;
            }

            try
            {
                To.Write(Data, 0, (int)Size);
            }
            catch (Exception)
            {
                return wclErrors.WCL_E_CONNECTION_TERMINATED;
            }
            return wclErrors.WCL_E_SUCCESS;
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
