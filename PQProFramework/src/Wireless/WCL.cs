/*
 * A static wrapper around the wcl Bluetooth library that holds one global session in shared
 * fields. Load creates the API and discovery objects. EnumerateBluetoothRadios fills the radio
 * list, and SelectEnumeratedRadio picks a radio. BeginBluetoothDeviceDiscovery then starts a scan
 * whose completion handler keeps only names matching the given prefixes, SelectDiscoveredDevice
 * picks one of them, and Pair or Unpair act on it. Each step depends on fields set by the steps
 * before it, so the calls must follow that order. Waiting is done by pumping DoEvents until flags
 * set by the completion handler change, and Unload disposes everything and calls Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PQProFramework.Wireless
{
    public static class WCL
    {
        /// <summary>
        /// These settings are read once, when the class is first used, so changing them later has
        /// no effect in the running process.
        /// </summary>
        public static readonly byte PreferredDiscoverTimeout = Configuration.GetConfigValueByte(Configuration.BLUETOOTH_DISCOVER_TIMEOUT);
        public static readonly uint PreferredRadioIndex = 0;
        /// <summary>
        /// The PIN answers PIN requests directly. For passkey requests it goes through
        /// Convert.ToUInt32, so it must then be all digits or the conversion throws.
        /// </summary>
        private static readonly string PIN = Configuration.GetConfigValueString(Configuration.BLUETOOTH_PIN);
        /// <summary>
        /// When true, Pair unpairs a device that discovery recorded as paired and then pairs it
        /// again.
        /// </summary>
        private static readonly bool AlwaysRePair = Configuration.GetConfigValueBoolean(Configuration.ALWAYS_RE_PAIR_BT_CONNECTIONS);

        public static event BluetoothEnumerationCompleteEventHandler BluetoothEnumerationComplete;
        public static event BluetoothDiscoveryCompleteEventHandler BluetoothDiscoveryComplete;

        private const string NoRadioSelected = "No bluetooth radio selected.";
        private const string NoDeviceSelected = "No bluetooth device selected.";
        private const string NoSuchRadio = "No such radio.";
        private const string NoSuchDevice = "No such device.";

        /// <summary>
        /// Null means not loaded; Load checks this, so calling it again while loaded does nothing.
        /// </summary>
        private static wcl.wclAPI API;
        private static wcl.wclBluetoothDiscovery BluetoothDiscovery;
        private static wcl.wclBluetoothRadios EnumeratedRadios;
        private static wcl.wclBluetoothDevices DiscoveredDevices;
        /// <summary>
        /// Both dictionaries are keyed by the name each device reported during discovery and are
        /// kept in step. A second device with the same name is turned away by the completion
        /// handler, so names stay unique.
        /// </summary>
        private static Dictionary<string, wcl.wclBluetoothDevice> DiscoveredDevicesDictionary;
        static private Dictionary<string, BTDeviceInfo> DiscoveredDevicesInfoDictionary;

        private static wcl.wclBluetoothRadio SelectedEnumeratedRadio;
        private static wcl.wclBluetoothDevice SelectedDiscoveredDevice;
        private static string SelectedDiscoveredDeviceName;

        /// <summary>
        /// Set by Pair before its own rescan, so that the completion handler neither rebuilds the
        /// lists nor raises BluetoothDiscoveryComplete.
        /// </summary>
        private static bool InternalDiscovery;
        /// <summary>
        /// DiscoverComplete flips at the start of the completion handler, and
        /// DiscoverHandlerComplete flips only after the handler has finished its list work. Reset
        /// sets both to true, so the wait methods return at once when no scan has been started.
        /// </summary>
        private static bool DiscoverComplete;
        private static bool DiscoverHandlerComplete;

        private static bool UnpairAllOnDiscovery;

        private static ClientInfo _Client;
        public static ClientInfo Client
        {
            get { return _Client; }
        }

        /// <summary>
        /// Replaced at the start of every discovery and read by the completion handler to filter
        /// device names.
        /// </summary>
        private static string[] CompatibleDevicePrefixes;

        public static void Load()
        {
            if (API == null)
            {
                // Reset runs before the new objects are created, so subscribers to the public
                // events from an earlier session are dropped. The completion handler is attached
                // before API.Load.
                Reset();
                API = new wcl.wclAPI();
                BluetoothDiscovery = new wcl.wclBluetoothDiscovery();
                BluetoothDiscovery.OnDiscoveryComplete += OnBluetoothDiscoveryComplete;
                API.Load();
            }
        }

        public static void Unload()
        {
            if (API != null)
            {
                // Any exception while disposing is swallowed, and finally still runs Reset, so API
                // ends up null and Load can start a new session.
                try
                {
                    BluetoothDiscovery.Dispose();
                    API.Unload();
                    API.Dispose();
                }
                catch
                {
                }
                finally
                {
                    Reset();
                }
            }
        }

        /// <summary>
        /// Returns every field to its starting state, including clearing subscribers of both public
        /// events, so callers must subscribe again after each Load. Client is replaced with an
        /// empty ClientInfo.
        /// </summary>
        private static void Reset()
        {
            API = null;
            BluetoothDiscovery = null;
            BluetoothEnumerationComplete = null;
            BluetoothDiscoveryComplete = null;
            ResetEnumeratedRadios();
            ResetDiscoveredDevices();
            ResetSelectedEnumeratedRadio();
            ResetSelectedDiscoveredDevice();
            InternalDiscovery = false;
            DiscoverComplete = true;
            DiscoverHandlerComplete = true;
            UnpairAllOnDiscovery = false;
            _Client = new ClientInfo();
        }

        private static void ResetEnumeratedRadios()
        {
            EnumeratedRadios = new wcl.wclBluetoothRadios();
        }

        /// <summary>
        /// New objects are created rather than cleared, so references saved earlier, as Pair does
        /// before its rescan, keep their old contents.
        /// </summary>
        private static void ResetDiscoveredDevices()
        {
            DiscoveredDevices = new wcl.wclBluetoothDevices();
            DiscoveredDevicesDictionary = new Dictionary<string, wcl.wclBluetoothDevice>();
            DiscoveredDevicesInfoDictionary = new Dictionary<string, BTDeviceInfo>();
        }

        private static void ResetSelectedEnumeratedRadio()
        {
            SelectedEnumeratedRadio = null;
        }

        private static void ResetSelectedDiscoveredDevice()
        {
            SelectedDiscoveredDevice = null;
            SelectedDiscoveredDeviceName = null;
        }

        /// <summary>
        /// Uses culture-aware StartsWith. A name matching several prefixes still returns true, an
        /// empty prefix matches any name, and an empty prefix array returns false.
        /// </summary>
        private static bool CheckDeviceCompatible(string Name)
        {
            bool Return = false;

            foreach (string Prefix in CompatibleDevicePrefixes)
            {
                if (Name.StartsWith(Prefix))
                {
                    Return = true;
                }
            }

            return Return;
        }

        private static void OnBluetoothEnumerationComplete(object Sender, BluetoothEnumerationCompleteEventArgs EventArgs)
        {
            if (BluetoothEnumerationComplete != null)
            {
                BluetoothEnumerationComplete.Invoke(Sender, EventArgs);
            }
        }

        private static void OnBluetoothDiscoveryComplete(object Sender, wcl.wclBluetoothDiscoveryCompleteEventArgs EventArgs)
        {
            List<string> Names = new List<string>();
            BluetoothDiscoveryCompleteEventArgs EA = new BluetoothDiscoveryCompleteEventArgs();

            // The scan is marked done before any list work, while DiscoverHandlerComplete is set
            // only at the end, so waiters can choose which of the two points they need.
            DiscoverComplete = true;

            // A rescan started by Pair only consumes the flag here. It leaves the lists Pair saved
            // untouched and raises no public event.
            if (!InternalDiscovery)
            {
                // The library's own collection replaces the one created when discovery started,
                // while the two dictionaries are cleared in place.
                DiscoveredDevices = EventArgs.Devices;
                DiscoveredDevicesDictionary.Clear();
                DiscoveredDevicesInfoDictionary.Clear();

                for (uint i = 0; i < EventArgs.Devices.Count; i++)
                {
                    wcl.wclBluetoothDevice Device = EventArgs.Devices[i];
                    // Every reported device gets the pairing callbacks, compatible or not. The
                    // callbacks answer from configuration without asking the user.
                    Device.OnNumericComparison += Device_OnNumericComparison;
                    Device.OnPasskey += Device_OnPasskey;
                    Device.OnPINRequest += Device_OnPINRequest;

                    string Name = "";
                    // Both the name and the pairing state are read through the radio that was
                    // selected before discovery.
                    Device.GetName(SelectedEnumeratedRadio, ref Name);

                    string Addr = "";
                    Addr = Device.Address;

                    bool Paired = false;
                    Device.GetPaired(SelectedEnumeratedRadio, ref Paired);

                    if (CheckDeviceCompatible(Name))
                    {
                        // With UnpairAll set, a matching device is unpaired here and recorded as
                        // unpaired, so a later Pair call pairs it afresh.
                        if(UnpairAllOnDiscovery)
                        {
                            Device.Unpair(SelectedEnumeratedRadio);
                            Paired = false;
                        }

                        // When two devices report the same name, the first one is kept. The second
                        // triggers a message box and is left out of Names.
                        if (!DiscoveredDevicesDictionary.ContainsKey(Name))
                        {
                            Names.Add(Name);
                            DiscoveredDevicesDictionary.Add(Name, Device);
                            DiscoveredDevicesInfoDictionary.Add(Name, new BTDeviceInfo() { DeviceName = Name, Address = Addr, IsPaired = Paired });
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Can not add device '{0}' as it already exists.", Name), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }

                // Names are sorted as text before the event is raised, so {"PQ-2", "PQ-10"}
                // becomes {"PQ-10", "PQ-2"}.
                Names.Sort();
                EA.DeviceNames = Names;

                if (BluetoothDiscoveryComplete != null)
                {
                    BluetoothDiscoveryComplete.Invoke(Sender, EA);
                }
            }
            else
            {
                InternalDiscovery = false;
            }
            DiscoverHandlerComplete = true;
        }

        private static void Device_OnNumericComparison(object sender, wcl.wclBluetoothDeviceNumericComparisonEventArgs e)
        {
            // A numeric comparison request is always accepted, without showing the number.
            e.Confirm = true;
        }

        private static void Device_OnPasskey(object sender, wcl.wclBluetoothDevicePasskeyEventArgs e)
        {
            e.Passkey = Convert.ToUInt32(PIN);
        }

        private static void Device_OnPINRequest(object sender, wcl.wclBluetoothDevicePINRequestEventArgs e)
        {
            e.PIN = PIN;
        }

        /// <summary>
        /// Clears the radios, the devices and both selections before enumerating, so any earlier
        /// selection must be made again. The event is raised synchronously here with the radio
        /// count.
        /// </summary>
        public static void EnumerateBluetoothRadios()
        {
            ResetEnumeratedRadios();
            ResetSelectedEnumeratedRadio();
            ResetDiscoveredDevices();
            ResetSelectedDiscoveredDevice();

            BluetoothDiscovery.EnumRadios(EnumeratedRadios);
            OnBluetoothEnumerationComplete
            (
                BluetoothDiscovery,
                new BluetoothEnumerationCompleteEventArgs()
                {
                    NumberOfRadios = EnumeratedRadios.Count
                }
            );
        }

        /// <summary>
        /// Timeout and Fast are passed straight to the library's Discovery call; the results arrive
        /// later through OnBluetoothDiscoveryComplete.
        /// </summary>
        public static void BeginBluetoothDeviceDiscovery(string[] Prefixes, byte Timeout = 10, bool Fast = true, bool UnpairAll = false)
        {
            CompatibleDevicePrefixes = Prefixes;

            ResetDiscoveredDevices();
            ResetSelectedDiscoveredDevice();

            DiscoverComplete = false;
            DiscoverHandlerComplete = false;
            UnpairAllOnDiscovery = UnpairAll;

            // Throws before any scan starts if no radio has been selected since the last
            // enumeration or Reset.
            if (SelectedEnumeratedRadio == null)
            {
                throw new Exception(NoRadioSelected);
            }

            BluetoothDiscovery.Discovery(SelectedEnumeratedRadio, Timeout, Fast);
        }

        /// <summary>
        /// Busy-waits, pumping Windows messages with DoEvents on each pass, until the completion
        /// handler sets DiscoverComplete. There is no timeout.
        /// </summary>
        public static void WaitForDiscoveryCompletion()
        {
            while (!DiscoverComplete)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Same loop, but it returns only once the handler has also finished filling the device
        /// lists.
        /// </summary>
        public static void WaitForDiscoveryHandlerCompletion()
        {
            while (!DiscoverHandlerComplete)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public static void SelectEnumeratedRadio(uint Index)
        {
            // With two enumerated radios, indexes 0 and 1 are valid and 2 throws.
            if (Index < 0 || Index >= EnumeratedRadios.Count)
            {
                throw new Exception(NoSuchRadio);
            }

            SelectedEnumeratedRadio = EnumeratedRadios[Index];
        }

        public static void SelectDiscoveredDevice(string Name)
        {
            // The name must be one delivered by BluetoothDiscoveryComplete; the default dictionary
            // comparer makes the lookup case-sensitive.
            if (!DiscoveredDevicesDictionary.ContainsKey(Name))
            {
                throw new Exception(NoSuchDevice);
            }

            SelectedDiscoveredDevice = DiscoveredDevicesDictionary[Name];
            SelectedDiscoveredDeviceName = Name;
        }

        /// <summary>
        /// Pairs the selected device and records its address and radio in Client. The pairing state
        /// used here is the one recorded at discovery time, not a fresh query. The return value is
        /// the library's result code, which WCLError.GetText can turn into a name.
        /// </summary>
        public static int Pair(string[] Prefixes)
        {
            bool Pair;
            int Result = wcl.wclErrors.WCL_E_SUCCESS;

            if (SelectedEnumeratedRadio == null)
            {
                throw new Exception(NoRadioSelected);
            }

            if (SelectedDiscoveredDevice == null)
            {
                throw new Exception(NoDeviceSelected);
            }

            BTDeviceInfo DeviceInfo = DiscoveredDevicesInfoDictionary[SelectedDiscoveredDeviceName];
            

            // The local variable Pair tracks whether a pairing is still needed; it is true when
            // the device is already paired.
            Pair = DeviceInfo.IsPaired;

            // Re-pairing first unpairs the device and then runs an internal rescan, restricted to
            // the given Prefixes, with a timeout of 10. BeginBluetoothDeviceDiscovery replaces the
            // device lists and clears the selection, so both are saved beforehand and restored
            // after the wait.
            if (Pair && AlwaysRePair)
            {
                Unpair();
                Pair = false;

                wcl.wclBluetoothDevice TempDevice = SelectedDiscoveredDevice;
                string TempName = SelectedDiscoveredDeviceName;
                wcl.wclBluetoothDevices TempDevices = DiscoveredDevices;
                Dictionary<string, wcl.wclBluetoothDevice> TempDevicesDictionary = DiscoveredDevicesDictionary;
                Dictionary<string, BTDeviceInfo> TempDevicesInfoDictionary = DiscoveredDevicesInfoDictionary;

                // Must be set before the scan starts, so the completion handler skips list
                // rebuilding when it runs.
                InternalDiscovery = true;
                BeginBluetoothDeviceDiscovery(Prefixes, Timeout: 10, UnpairAll: false);
                WaitForDiscoveryCompletion();
                SelectedDiscoveredDevice = TempDevice;
                SelectedDiscoveredDeviceName = TempName;
                DiscoveredDevices = TempDevices;
                DiscoveredDevicesDictionary = TempDevicesDictionary;
                DiscoveredDevicesInfoDictionary = TempDevicesInfoDictionary;
            }
            // A device that is already paired, with AlwaysRePair off, skips pairing and Result
            // stays WCL_E_SUCCESS.
            if (!Pair)
            {
                Result = SelectedDiscoveredDevice.Pair(SelectedEnumeratedRadio);
            }

            // Client is filled with the address and radio whatever Result holds.
            _Client = new ClientInfo()
            {
                Address = DeviceInfo.Address,
                Radio = SelectedEnumeratedRadio
            };

            return Result;
        }

        /// <summary>
        /// Unpairs only when discovery recorded the device as paired, but clears Client in either
        /// case. Both a radio and a device must already be selected, or it throws.
        /// </summary>
        public static void Unpair()
        {
            if (SelectedEnumeratedRadio == null)
            {
                throw new Exception(NoRadioSelected);
            }

            if (SelectedDiscoveredDevice == null)
            {
                throw new Exception(NoDeviceSelected);
            }

            if (DiscoveredDevicesInfoDictionary[SelectedDiscoveredDeviceName].IsPaired)
            {
                SelectedDiscoveredDevice.Unpair(SelectedEnumeratedRadio);
            }

            _Client = new ClientInfo();
        }
    }
}
