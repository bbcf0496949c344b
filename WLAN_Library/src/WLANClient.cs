using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using WLAN_Library;
using WLAN_Library.Elements.WLAN;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>
    /// Represents a C# wrapper around the native WLAN API of Windows Vista / Windows 7.
    /// </summary>
    public class WLANClient : IDisposable
    {
        /// <summary>
        /// Negotiated version of the WLAN API
        /// </summary>
        private UInt32 NegotiatedVersion;
        /// <summary>
        /// Handle of this client instance
        /// </summary>
        private IntPtr Handle;
        /// <summary>
        /// Notifier for when an event happens
        /// </summary>
        private WLANNotifier Notifier = new WLANNotifier();

        /// <summary>
        /// Whether this client is disposed
        /// </summary>
        public Boolean Disposed {
            get;
            private set;
        }

        /// <summary>
        /// Instantiates this wrapper
        /// </summary>
        public WLANClient()
        {
            // Version 2 is requested and the version the service agrees to is written back. Any
            // failure code goes through the handler before the handle is used anywhere.
            WLANReturnHandler.Handle(WLANImport.WlanOpenHandle(2u, IntPtr.Zero, out NegotiatedVersion, out Handle));

            WLANImport.WLAN_NOTIFICATION_SOURCE_FLAGS SourceFlags;
            // Notifications from every source go to the notifier's callback. The scan, connect and
            // disconnect waits below depend on it being registered here, right after the handle
            // opens.
            WLANReturnHandler.Handle(WLANImport.WlanRegisterNotification(Handle, WLANImport.WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_ALL, false, Notifier.CallBack, IntPtr.Zero, IntPtr.Zero, out SourceFlags));
        }

        /// <summary>
        /// Destructs this wrapper
        /// </summary>
        ~WLANClient()
        {
            // The finalizer passes false, but the native handle is still closed on that path.
            // Dispose(Boolean) closes it whatever the flag is.
            Dispose(false);
        }

        /// <summary>
        /// Disposes and finalizes this instance
        /// </summary>
        /// <param name="Disposing">Whether this is called from Dispose rather than the finalizer</param>
        protected virtual void Dispose(Boolean Disposing)
        {
            // This guard makes disposing more than once harmless, because the handle is closed
            // only on the first call.
            if (!Disposed)
            {
                /* Close the handle to prevent unmanaged memory leakages */
                WLANImport.WlanCloseHandle(Handle, IntPtr.Zero);
            }

            // The flag is set even if closing fails, so the close is never retried.
            Disposed = true;
        }

        /// <summary>
        /// Enumerates over the supported wireless interfaces
        /// </summary>
        /// <returns>An array of <see cref="WLANInterface" /> that represent the supported interfaces</returns>
        public WLANInterface[] GetInterfaces()
        {
            IntPtr ppInterfaceList;
            WLANReturnHandler.Handle(WLANImport.WlanEnumInterfaces(Handle, IntPtr.Zero, out ppInterfaceList));

            // The list is copied into a managed structure before the native buffer is freed.
            // Reading the pointer after the free would touch released memory.
            WLANImport.WLAN_INTERFACE_INFO_LIST Interfaces = WLANImport.WLAN_INTERFACE_INFO_LIST.FromHandle(ppInterfaceList);
            WLANImport.WlanFreeMemory(ppInterfaceList);

            /* Return all of the interfaces as an array */
            return Interfaces.InterfaceInfo.Select(Information => new WLANInterface(Information)).ToArray();
        }

        /// <summary>
        /// Enumerates over the available networks for the provided wireless interface
        /// </summary>
        /// <param name="Interface">The interface that is used to query the available networks</param>
        /// <returns>An array of <see cref="WLANNetwork" /> that the provided interface can connect to</returns>
        public WLANNetwork[] GetNetworks(WLANInterface Interface)
        {
            // The GUID is copied into a local because the native calls take it by ref, and a
            // property cannot be passed by ref.
            Guid GUID = Interface.GUID;
            /* Perform a scan */
            Notifier.Execute(() =>
            {
                // The scan request returns before the scan has finished. The wait that follows is
                // what keeps the list query below from reading results that are out of date.
                WLANReturnHandler.Handle(WLANImport.WlanScan(Handle, ref GUID, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));

                /* Wait for the scan to finish */
                Notifier.WaitForScan();
            });

            /* Retrieve a listing of all of the available networks */
            IntPtr ppAvailableNetworkList;
            // With no include flags, the service applies its default filtering to the list.
            WLANReturnHandler.Handle(WLANImport.WlanGetAvailableNetworkList(Handle, ref GUID, WLANImport.WLAN_AVAILABLE_NETWORK_INCLUDE_FLAGS.None, IntPtr.Zero, out ppAvailableNetworkList));

            // The copy is made before the free, for the same reason as in GetInterfaces.
            WLANImport.WLAN_AVAILABLE_NETWORK_LIST Networks = WLANImport.WLAN_AVAILABLE_NETWORK_LIST.FromHandle(ppAvailableNetworkList);
            WLANImport.WlanFreeMemory(ppAvailableNetworkList);

            /* Return all of them as an array */
            return Networks.wlanAvailableNetwork.Select(Information => new WLANNetwork(Information)).ToArray();
        }

        /// <summary>
        /// Enumerates over the available profiles for the provided wireless interface
        /// </summary>
        /// <param name="Interface">The interface that is used to query the available profiles</param>
        /// <returns>An array of <see cref="WLANProfile" /> the provided interface can generate a connection with</returns>
        public WLANProfile[] GetProfiles(WLANInterface Interface)
        {
            /* Retrieve list of all of the available profiles */
            Guid GUID = Interface.GUID;
            IntPtr ppProfileList;
            // The call only returns names. Each name is looked up again through GetProfile, so one
            // profile that fails there makes the whole call throw.
            WLANReturnHandler.Handle(WLANImport.WlanGetProfileList(Handle, ref GUID, IntPtr.Zero, out ppProfileList));

            // The list is copied before the native buffer is freed.
            WLANImport.WLAN_PROFILE_INFO_LIST Profiles = WLANImport.WLAN_PROFILE_INFO_LIST.FromHandle(ppProfileList);
            WLANImport.WlanFreeMemory(ppProfileList);

            /* Return all of them as an array */
            return Profiles.ProfileInfo.Select(Information => GetProfile(Interface, Information.strProfileName)).ToArray();
        }

        /// <summary>
        /// Gets the profile informations of a requested network profile
        /// </summary>
        /// <param name="Interface">The interface that is used to query the profile</param>
        /// <param name="Name">The network profile that the informations will be queried of</param>
        /// <returns>An instance of the <see cref="WLANProfile" /> structure</returns>
        public WLANProfile GetProfile(WLANInterface Interface, String Name)
        {
            /* Retrieve the profile information of the profile that is being queried */
            Guid GUID = Interface.GUID;

            IntPtr pstrProfileXml;
            // The flags start at zero because the call takes them by ref and writes the profile's
            // flags back into them.
            WLANImport.WLAN_PROFILE_FLAGS Flags = 0;
            WLANImport.WLAN_ACCESS_FLAGS AccessFlags;
            // The profile comes back as a native XML string. The access flags are read but not kept.
            WLANReturnHandler.Handle(WLANImport.WlanGetProfile(Handle, ref GUID, Name, IntPtr.Zero, out pstrProfileXml, ref Flags, out AccessFlags));

            // The string is copied before the native buffer is freed.
            String Profile = Marshal.PtrToStringUni(pstrProfileXml);
            WLANImport.WlanFreeMemory(pstrProfileXml);

            /* Return the profile information */
            return new WLANProfile(Profile, Flags);
        }

        /// <summary>
        /// Creates a new profile on the system
        /// </summary>
        /// <param name="Interface">The interface that is used to set the profile</param>
        /// <param name="Profile">The profile that will be set</param>
        public void SetProfile(WLANInterface Interface, WLANProfile Profile)
        {
            Guid GUID = Interface.GUID;

            WLANImport.WLAN_REASON_CODE pReasonCode;
            // The true argument overwrites an existing profile with the same name. The reason code
            // from the service is not surfaced; only the return code reaches the handler.
            WLANReturnHandler.Handle(WLANImport.WlanSetProfile(Handle, ref GUID, Profile.Flags, Profile.Document.OuterXml, null, true, IntPtr.Zero, out pReasonCode));
        }

        /// <summary>
        /// Deletes a profile from the system
        /// </summary>
        /// <param name="Interface">The interface that is used to delete the profile</param>
        /// <param name="Name">The name of the profile to delete</param>
        public void DeleteProfile(WLANInterface Interface, String Name)
        {
            Guid GUID = Interface.GUID;
            // Nothing here checks whether the name exists first, so a missing profile shows up
            // only as a native error through the handler.
            WLANReturnHandler.Handle(WLANImport.WlanDeleteProfile(Handle, ref GUID, Name, IntPtr.Zero));
        }

        /// <summary>
        /// Connects the provided wireless interface to a network based on the provided profile
        /// </summary>
        /// <param name="Interface">The interface that should attempt the connection</param>
        /// <param name="Profile">The profile which should be used to connect to the network</param>
        public void Connect(WLANInterface Interface, WLANProfile Profile)
        {
            /* Create the parameters that are going to be used for the connection */
            WLANImport.WLAN_CONNECTION_PARAMETERS Parameters = new WLANImport.WLAN_CONNECTION_PARAMETERS();
            Guid GUID = Interface.GUID;

            // In profile mode the network is chosen by the profile name alone. That is why no SSID
            // or BSSID list is passed.
            Parameters.wlanConnectionMode = WLANImport.WLAN_CONNECTION_MODE.wlan_connection_mode_profile;
            Parameters.strProfile = Profile.Name;
            Parameters.pDot11Ssid = IntPtr.Zero;
            Parameters.pDesiredBssidList = IntPtr.Zero;
            // The BSS type has to match the profile's own type.
            Parameters.dot11BssType = Profile.BSSType;
            Parameters.dwFlags = 0;
            
            /* Connect to the network */
            Notifier.Execute(() =>
            {
                // WlanConnect returns as soon as the request is queued. WaitForConnect blocks
                // until the notifier reports the result for this profile.
                WLANReturnHandler.Handle(WLANImport.WlanConnect(Handle, ref GUID, ref Parameters, IntPtr.Zero));
                Notifier.WaitForConnect(Profile);
            });
        }

        /// <summary>
        /// Disconnects the provided wireless interface from a network it is currently connected to
        /// </summary>
        /// <param name="Interface">The interface that should disconnect</param>
        public void Disconnect(WLANInterface Interface)
        {
            Guid GUID = Interface.GUID;

            /* Attempt to disconnect from the network */
            Notifier.Execute(() =>
            {
                // As with connecting, the call is asynchronous, and the wait is what blocks until
                // the disconnect completes.
                WLANReturnHandler.Handle(WLANImport.WlanDisconnect(Handle, ref GUID, IntPtr.Zero));
                Notifier.WaitForDisconnect();
            });
        }

        /// <summary>
        /// Disposes the wrapper
        /// </summary>
        public void Dispose()
        {
            /* Dispose wrapper and suppress finalization. */
            Dispose(true);
            // The handle is already closed at this point, so the finalizer would have nothing left
            // to do.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Closes this wrapper
        /// </summary>
        public void Close()
        {
            // Close is just an alias for Dispose.
            Dispose();
        }
    }
}
