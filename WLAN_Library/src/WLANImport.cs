using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace WLAN_Library.Elements.WLAN
{
    public static class WLANImport
    {
        // Native methods

        /// <summary>
        /// Opens a connection to the server.
        /// </summary>
        /// <param name="dwClientVersion">The version of the Wireless LAN API that the client can support.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="pdwNegotiatedVersion">The Wireless LAN API version that will be used by the session.</param>
        /// <param name="ClientHandle">The client's session handle</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanOpenHandle")]
        public static extern uint WlanOpenHandle(
            [In] uint dwClientVersion,
            [In, Out] IntPtr pReserved,
            [Out] out uint pdwNegotiatedVersion,
            [Out] out IntPtr ClientHandle
            );

        /// <summary>
        /// Closes a connection to the server.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanCloseHandle")]
        public static extern uint WlanCloseHandle(
            [In] IntPtr hClientHandle,
            [In, Out] IntPtr pReserved
            );

        /// <summary>
        /// Enumerates all available WLAN interfaces.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="ppInterfaceList">A pointer to a buffer that contains a WLAN_INTERFACE_INFO_LIST structure that contains an array of interface information records.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi", EntryPoint = "WlanEnumInterfaces")]
        public static extern uint WlanEnumInterfaces(
            [In] IntPtr hClientHandle,
            [In, Out] IntPtr pReserved,
            [Out] out IntPtr ppInterfaceList
            );

        /// <summary>
        /// Requests a scan for available networks on the indicated interface.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">A pointer to the GUID of the interface to scan..</param>
        /// <param name="pDot11Ssid">The SSID of the desired network. This parameter is optional.</param>
        /// <param name="pIeData">A pointer to a WLAN_RAW_DATA structure that allows the caller to pass additional information elements to the driver to be transmitted along with the probe request. This parameter is optional.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanScan")]
        public static extern uint WlanScan(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] IntPtr pDot11Ssid,
            [In] IntPtr pIeData,
            [In, Out] IntPtr pReserved
            );

        /// <summary>
        /// Retrieves the list of available networks on a wireless LAN interface.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">A pointer to the interface GUID.</param>
        /// <param name="dwFlags">A bitwise OR of one or more of the values from the WLAN_AVAILABLE_NETWORK_INCLUDE_FLAGS enumerated type.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="ppAvailableNetworkList">A pointer to a buffer that contains a WLAN_AVAILABLE_NETWORK_LIST structure that contains an array of basic information for the available networks.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanGetAvailableNetworkList")]
        public static extern uint WlanGetAvailableNetworkList(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] WLAN_AVAILABLE_NETWORK_INCLUDE_FLAGS dwFlags,
            [In, Out] IntPtr pReserved,
            [Out] out IntPtr ppAvailableNetworkList
            );

        /// <summary>
        /// Registers and unregisters notifications for a client.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="dwNotifSource">The type of notifications to be enabled, passed in as a WLAN_NOTIFICATION_SOURCE value.</param>
        /// <param name="bIgnoreDuplicate">Set this parameter to TRUE if multiple duplicate notifications should be ignored. Note that even if bIgnoreDuplicate is set to FALSE, the client might still choose to ignore certain duplicate notifications if the notification data is exactly the same as the previous one received. For example, in the case of an ACM notification WLAN_NOTIFICATION_ACM_SIGNAL_QUALITY_CHANGE, a client might choose to ignore the notification if the quality indicated in the data passed to the callback function indicates that the signal quality has not changed since the last notification.</param>
        /// <param name="funcCallback">A WLAN_NOTIFICATION_CALLBACK that specifies a pointer to the callback function.</param>
        /// <param name="pCallbackContext">A pointer to a context to be passed to the callback function.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="pdwPrevNotifSource">A pointer to the previous notification source.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanRegisterNotification")]
        public static extern uint WlanRegisterNotification(
            [In] IntPtr hClientHandle,
            [In] WLAN_NOTIFICATION_SOURCE_FLAGS dwNotifSource,
            [In] bool bIgnoreDuplicate,
            [In] WLAN_NOTIFICATION_CALLBACK funcCallback,
            [In] IntPtr pCallbackContext,
            [In] IntPtr pReserved,
            [Out] out WLAN_NOTIFICATION_SOURCE_FLAGS pdwPrevNotifSource
            );

        /// <summary>
        /// Connects to a network that specifies parameters individually, or connects to a network for which a profile has already been created by the wireless LAN service, or connects to a network with a preset configuration.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">A pointer to the GUID of the interface to perform the desired connection.</param>
        /// <param name="pConnectionParameters">A WLAN_CONNECTION_PARAMETERS structure that contains the connection parameters.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanConnect")]
        public static extern uint WlanConnect(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] ref WLAN_CONNECTION_PARAMETERS pConnectionParameters,
            [In, Out] IntPtr pReserved
            );

        /// <summary>
        /// Requests disconnection from a network.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">The GUID of the interface to disconnect.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanDisconnect")]
        public static extern uint WlanDisconnect(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In, Out] IntPtr pReserved
            );

        /// <summary>
        /// Retrieves information about the specified wireless profile.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle. </param>
        /// <param name="pInterfaceGuid">The GUID of the interface for the profile. This GUID is a parameter of the WlanEnumInterfaces function.</param>
        /// <param name="strProfileName">The name of the profile for which to retrieve information. This parameter is the name of the profile as it appears in the WLAN_PROFILE_INFO structure returned by WlanGetProfileList.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="pstrProfileXml">A pointer to the Extensible Markup Language (XML) representation of the profile, which the caller frees with WlanFreeMemory.</param>
        /// <param name="pdwFlags">Bitwise OR of one or more WLAN_PROFILE_GET_FLAGS flags defining what additional information to obtain about a wireless profile.</param>
        /// <param name="pdwGrantedAccess">A pointer to a value containing the granted access bitmask. This bitmask is the access rights granted to the caller and indicates the operations that can be performed by the caller with regards to the profile.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanGetProfile", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern uint WlanGetProfile(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] string strProfileName,
            [In, Out] IntPtr pReserved,
            [Out] out IntPtr pstrProfileXml,
            [Out, In] ref WLAN_PROFILE_FLAGS pdwFlags,
            [Out] out WLAN_ACCESS_FLAGS pdwGrantedAccess
            );

        /// <summary>
        /// Sets profile information on the specified interface.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">A pointer to the GUID of the interface for which to set the profile.</param>
        /// <param name="dwFlags">A bitwise OR of one or more of the values from the WLAN_PROFILE_FLAGS enumerated type.</param>
        /// <param name="strProfileXml">The XML representation of the profile being added. The maximum size of the XML profile is 100,000 (decimal) WCHAR (WORD) units.</param>
        /// <param name="strAllUserProfileSecurity">An optional security descriptor that describes who else aside from the calling user is allowed to view the profile on client computers. The format of the security descriptor string is defined by the Security Descriptor Definition Language.</param>
        /// <param name="bOverwrite">TRUE will overwrite any existing profile that has the same profile name and group policy correlation as determined by the dwFlags parameter. FALSE will not overwrite any existing profiles.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="pdwReasonCode">A WLAN_REASON_CODE value that indicates why a request failed.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanSetProfile", CharSet = CharSet.Unicode)]
        public static extern uint WlanSetProfile(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] WLAN_PROFILE_FLAGS dwFlags,
            [In] string strProfileXml,
            [In] string strAllUserProfileSecurity,
            [In] bool bOverwrite,
            [In] IntPtr pReserved,
            [Out] out WLAN_REASON_CODE pdwReasonCode
            );

        /// <summary>
        /// Deletes an existing wireless profile from the specified wireless interface.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">The GUID of the interface of the wireless profile.</param>
        /// <param name="strProfileName">The name of the profile to delete. This is not case-sensitive.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanDeleteProfile", CharSet = CharSet.Unicode)]
        public static extern uint WlanDeleteProfile(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] string strProfileName,
            [In, Out] IntPtr pReserved
            );

        /// <summary>
        /// Returns a list of the names of all wireless profiles on a specified interface.
        /// </summary>
        /// <param name="hClientHandle">The client's session handle.</param>
        /// <param name="pInterfaceGuid">The GUID of the interface whose profiles are to be enumerated.</param>
        /// <param name="pReserved">Reserved for future use.</param>
        /// <param name="ppProfileList">A pointer to a list of wireless profiles.</param>
        /// <returns>Returns ERROR_SUCCESS if the function succeeds.</returns>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanGetProfileList")]
        public static extern uint WlanGetProfileList(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In, Out] IntPtr pReserved,
            [Out] out IntPtr ppProfileList
            );

        /// <summary>
        /// Frees memory.
        /// </summary>
        /// <param name="pMemory">The pointer to the memory to free.</param>
        [DllImport("Wlanapi.dll", EntryPoint = "WlanFreeMemory")]
        public static extern void WlanFreeMemory(
            [In] IntPtr pMemory
            );

        // Native calling types

        /// <summary>
        /// Represents the SSID of an 802.11 network.
        /// </summary>
        public struct DOT11_SSID
        {
            /// <summary>
            /// Specifies the length of the SSID.
            /// </summary>
            public uint uSSIDLength;

            /// <summary>
            /// Contains the SSID.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string ucSSID;

            /// <summary>
            /// Allocates memory for the native object.
            /// </summary>
            /// <returns>A pointer to the allocate memory.</returns>
            public IntPtr ToHandle()
            {
                // Allocates unmanaged memory sized by Length and copies this SSID into it; the
                // caller owns the returned pointer and must release it with Marshal.FreeHGlobal
                // once the native call that uses it has returned.
                IntPtr pPtr;
                pPtr = Marshal.AllocHGlobal(Length);
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure whose references would need releasing first.
                Marshal.StructureToPtr(this, pPtr, false);
                return pPtr;
            }

            /// <summary>
            /// Gets the length of this structure.
            /// </summary>
            public readonly static int Length = Marshal.SizeOf(typeof(DOT11_SSID));
        }

        /// <summary>
        /// Contains information about a wireless interface.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WLAN_INTERFACE_INFO
        {
            /// <summary>
            /// Contains the GUID of the interface.
            /// </summary>
            public Guid InterfaceGuid;

            /// <summary>
            /// A null-terminated string that contains the description of the interface.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strInterfaceDescription;

            /// <summary>
            /// Specifies the current operation state of the interface.
            /// </summary>
            public WLAN_INTERFACE_STATE isState;

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_INTERFACE_INFO FromHandle(IntPtr Handle)
            {
                // PtrToStructure copies the native bytes into a new managed value, so the result
                // stays usable after the native buffer is released with WlanFreeMemory.
                return (WLAN_INTERFACE_INFO)Marshal.PtrToStructure(Handle, typeof(WLAN_INTERFACE_INFO));
            }

            /// <summary>
            /// Gets the length of this structure.
            /// </summary>
            public readonly static int Length = Marshal.SizeOf(typeof(WLAN_INTERFACE_INFO));
        }

        /// <summary>
        /// Contains the basic information for a wireless network.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WLAN_AVAILABLE_NETWORK
        {
            /// <summary>
            /// The name of the profile of a previous connection.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strProfileName;

            /// <summary>
            /// The SSID of the available network.
            /// </summary>
            public DOT11_SSID dot11Ssid;

            /// <summary>
            /// A value of the DOT11_BSS_TYPE enumeration type that indicates the BSS network type: (0x1) infrastructure or (0x2) independent.
            /// </summary>
            public DOT11_BSS_TYPE dot11BssType;

            /// <summary>
            /// The number of potentially connectable access points (APs) known to the wireless LAN service: reported in beacons or probe responses from the AP.
            /// </summary>
            public uint uNumberOfBssids;

            /// <summary>
            /// TRUE indicates that the network is known to be connectable.
            /// </summary>
            public bool bNetworkConnectable;

            /// <summary>
            /// A value from enumeration type WLAN_REASON_CODE that indicates why a specified network is not connectable.
            /// </summary>
            public WLAN_REASON_CODE wlanNotConnectableReason;

            /// <summary>
            /// The number of MMPDU PHY-specific values in the dot11PhyTypes array.
            /// </summary>
            public uint uNumberOfPhyTypes;

            /// <summary>
            /// An array of DOT11_PHY_TYPE values that specify the MMPDU PHY-specific types supported by the network.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public DOT11_PHY_TYPE[] dot11PhyTypes;

            /// <summary>
            /// Indicates whether the value in the dot11PhyType array member is fully representative of all of the MMPDU PHY-specific types that are supported by the network.
            /// </summary>
            public bool bMorePhyTypes;

            /// <summary>
            /// An integer value between 0 and 100 that indicates the signal quality. The value is a logarithmic measure of the received signal strength (0-100) or the percentage of received packets (0-100) for 802.11 networks. This value may differ slightly from the signal quality received from notification events.
            /// </summary>
            public uint wlanSignalQuality;

            /// <summary>
            /// Indicates if security is enabled for the network.
            /// </summary>
            public bool bSecurityEnabled;

            /// <summary>
            /// A value of type DOT11_AUTH_ALGORITHM that indicates the default authentication algorithm for the network.
            /// </summary>
            public DOT11_AUTH_ALGORITHM dot11DefaultAuthAlgorithm;

            /// <summary>
            /// A value of type DOT11_CIPHER_ALGORITHM that indicates the default cipher algorithm for the network.
            /// </summary>
            public DOT11_CIPHER_ALGORITHM dot11DefaultCipherAlgorithm;

            /// <summary>
            /// Additional information about the network. This member can be a bitwise OR of the flags in the WLAN_AVAILABLE_NETWORK_FLAGS enumerated type.
            /// </summary>
            public WLAN_AVAILABLE_NETWORK_FLAGS dwFlags;

            /// <summary>
            /// Reserved for future use.
            /// </summary>
            public uint dwReserved;

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_AVAILABLE_NETWORK FromHandle(IntPtr Handle)
            {
                // The copy is made field by field in declaration order, so the field order, the
                // fixed array of 8 PHY types and the 256-character name must stay exactly as
                // declared, or every later field is read from the wrong offset.
                return (WLAN_AVAILABLE_NETWORK)Marshal.PtrToStructure(Handle, typeof(WLAN_AVAILABLE_NETWORK));
            }

            /// <summary>
            /// Gets the length of this structure.
            /// </summary>
            public readonly static int Length = Marshal.SizeOf(typeof(WLAN_AVAILABLE_NETWORK));
        }

        /// <summary>
        /// The WLAN_PROFILE_INFO structure contains basic information about a profile.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WLAN_PROFILE_INFO
        {
            /// <summary>
            /// The string containing the name of the profile.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strProfileName;

            /// <summary>
            /// The bitwise OR of the flags from the WLAN_PROFILE_FLAGS enumerated type.
            /// </summary>
            public WLAN_PROFILE_FLAGS dwFlags;

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_PROFILE_INFO FromHandle(IntPtr Handle)
            {
                // The result is a copy, so the caller may free the native profile list with
                // WlanFreeMemory right after reading all entries.
                return (WLAN_PROFILE_INFO)Marshal.PtrToStructure(Handle, typeof(WLAN_PROFILE_INFO));
            }

            /// <summary>
            /// Gets the length of this structure.
            /// </summary>
            public readonly static int Length = Marshal.SizeOf(typeof(WLAN_PROFILE_INFO));
        }

        /// <summary>
        /// Contains entries from the notification event callback function defined by WLAN_NOTIFICATION_CALLBACK.
        /// </summary>
        public struct WLAN_NOTIFICATION_DATA
        {
            /// <summary>
            /// Identifies the notification source.
            /// </summary>
            public WLAN_NOTIFICATION_SOURCE_FLAGS NotificationSource;

            /// <summary>
            /// Indicates the notification code. This member can be one of the OneXNotificationType, WLAN_NOTIFICATION_ACM, or WLAN_NOTIFICATION_MSM values.
            /// </summary>
            public uint NotificationCode;

            /// <summary>
            /// Contains the GUID of the interface for which the notification is posted.
            /// </summary>
            public Guid InterfaceGuid;

            /// <summary>
            /// Specifies the size, in bytes, of notification.
            /// </summary>
            public uint dwDataSize;

            /// <summary>
            /// Contains additional notification data.
            /// </summary>
            public IntPtr pData;

            /// <summary>
            /// Converts the <see cref="NotificationCode"/> to its corresponding type.
            /// </summary>
            public object Code
            {
                // The source is matched by exact equality, so a value holding more than one source
                // bit falls through to the default branch.
                get
                {
                    object oCode;

                    // Each source has its own numbering for codes, so the same raw number means
                    // different events under different sources; the source must be checked before
                    // the code is cast.
                    switch (NotificationSource)
                    {
                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_ONEX:
                            oCode = (ONEX_NOTIFICATION_TYPE)NotificationCode;
                            break;

                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_ACM:
                            oCode = (WLAN_NOTIFICATION_ACM)NotificationCode;
                            break;

                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_MSM:
                            oCode = (WLAN_NOTIFICATION_MSM)NotificationCode;
                            break;

                        // Hosted network codes start at 0x1000, so they cannot be confused with
                        // the small ACM and MSM values even when printed as raw numbers.
                        case WLAN_NOTIFICATION_SOURCE_FLAGS.WLAN_NOTIFICATION_SOURCE_HNWK:
                            oCode = (WLAN_HOSTED_NETWORK_NOTIFICATION_CODE)NotificationCode;
                            break;

                        // SECURITY, IHV, NONE, ALL and any combined source have no enum here, so
                        // the raw uint is returned boxed; callers testing the result with "is"
                        // must allow for a plain uint.
                        default:
                            oCode = NotificationCode;
                            break;
                    }

                    return oCode;
                }
            }
        }

        /// <summary>
        /// Contains the notification data for the ACM connection-related notification.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WLAN_CONNECTION_NOTIFICATION_DATA
        {
            /// <summary>
            /// Specifies the mode of this connection.
            /// </summary>
            public WLAN_CONNECTION_MODE wlanConnectionMode;

            /// <summary>
            /// String containing the profile name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strProfileName;

            /// <summary>
            /// SSID of the association.
            /// </summary>
            public DOT11_SSID dot11Ssid;

            /// <summary>
            /// Type of the BSS network.
            /// </summary>
            public DOT11_BSS_TYPE dot11BssType;

            /// <summary>
            /// Specifies whether security is enabled on this connection.
            /// </summary>
            public bool bSecurityEnabled;

            /// <summary>
            /// This value provided more detailed information about connection notification events
            /// </summary>
            public WLAN_REASON_CODE wlanReasonCode;

            /// <summary>
            /// Reserved.
            /// </summary>
            public WLAN_CONNECTION_NOTIFICATION dwFlags;

            /// <summary>
            /// String containing the entire ProfileXML. This can be used by the GPs (Group Policy) to apply the profile if the connection has been performed by user GP token.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string strProfileXml;

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_CONNECTION_NOTIFICATION_DATA FromHandle(IntPtr Handle)
            {
                // The profile XML field is fixed at one character, so only the first character of
                // any XML is copied; the rest of the native data is not read by this call.
                return (WLAN_CONNECTION_NOTIFICATION_DATA)Marshal.PtrToStructure(Handle, typeof(WLAN_CONNECTION_NOTIFICATION_DATA));
            }
        }

        /// <summary>
        /// The WLAN_INTERFACE_INFO_LIST structure contains an array of WLAN_INTERFACE_INFO structures.
        /// </summary>
        public class WLAN_INTERFACE_INFO_LIST
        {
            /// <summary>
            /// Gets the number of items contained in the structure.
            /// </summary>
            public uint dwNumberOfItems { get; private set; }

            /// <summary>
            /// The current index to 0.
            /// </summary>
            public uint dwIndex { get; private set; }

            /// <summary>
            /// An array of WLAN_INTERFACE_INFO structures. Each entry in this array contains information about a wireless interface in the system.
            /// </summary>
            public WLAN_INTERFACE_INFO[] InterfaceInfo { get; private set; }

            /// <summary>
            /// Offset of the datastructure that indicate the length of the array.
            /// </summary>
            private readonly int dwNumberOfItemsOffset = 0;

            /// <summary>
            /// Skips the datastructure that provide the current index and starts the <see cref="InterfaceInfo"/> array.
            /// </summary>
            private readonly int InterfaceInfoOffset = 8;

            /// <summary>
            /// Skips the datastructure that indicate the length of the array.
            /// </summary>
            private readonly int dwIndexOffset = 4;

            /// <summary>
            /// Constructs an instance of this structure.
            /// </summary>
            private WLAN_INTERFACE_INFO_LIST()
            {
            }

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_INTERFACE_INFO_LIST FromHandle(IntPtr Handle)
            {
                // The native list is a 4-byte count, a 4-byte current index, then the items packed
                // back to back; the offsets 0, 4 and 8 below follow that layout.
                WLAN_INTERFACE_INFO_LIST list = new WLAN_INTERFACE_INFO_LIST();    
                IntPtr pPtr;

                // The count is read as a signed 32-bit value and cast to uint, so it is taken as
                // stored; zero items gives an empty array and the loop does not run.
                list.dwNumberOfItems = (uint)Marshal.ReadInt32(Handle, list.dwNumberOfItemsOffset);
                list.dwIndex = (uint)Marshal.ReadInt32(Handle, list.dwIndexOffset);

                // Every item is copied out by value, so once this method returns the native buffer
                // from WlanEnumInterfaces is no longer needed and should be released with
                // WlanFreeMemory by the caller.
                list.InterfaceInfo = new WLAN_INTERFACE_INFO[list.dwNumberOfItems];

                for (int i = 0; i < list.dwNumberOfItems; i++)
                {
                    // Item i begins at Handle + 8 + Length * i; with a 16-byte GUID, 256 UTF-16
                    // characters (512 bytes) and a 4-byte state, Length is 532, so item 2 starts
                    // at 8 + 1064 = 1072 bytes. ToInt64 keeps the sum correct on 64-bit processes
                    // where the address does not fit in 32 bits.
                    pPtr = new IntPtr(Handle.ToInt64() + list.InterfaceInfoOffset + (WLAN_INTERFACE_INFO.Length * i));
                    list.InterfaceInfo[i] = WLAN_INTERFACE_INFO.FromHandle(pPtr);
                }

                return list;
            }
        }

        /// <summary>
        /// Contains a list of basic information for visible wireless LAN networks.
        /// </summary>
        public class WLAN_AVAILABLE_NETWORK_LIST
        {
            /// <summary>
            /// Gets the number of items contained in the structure.
            /// </summary>
            public uint dwNumberOfItems { get; private set; }

            /// <summary>
            /// The current index to 0.
            /// </summary>
            public uint dwIndex { get; private set; }

            /// <summary>
            /// An array of WLAN_AVAILABLE_NETWORK structures. Each entry in this array contains information about a available wireless network.
            /// </summary>
            public WLAN_AVAILABLE_NETWORK[] wlanAvailableNetwork { get; private set; }

            /// <summary>
            /// Offset of the datastructure that indicate the length of the array.
            /// </summary>
            private readonly int dwNumberOfItemsOffset = 0;

            /// <summary>
            /// Skips the datastructure that provide the current index and starts the <see cref="wlanAvailableNetwork"/> array.
            /// </summary>
            private readonly int wlanAvailableNetworkOffset = 8;

            /// <summary>
            /// Skips the datastructure that indicate the length of the array.
            /// </summary>
            private readonly int dwIndexOffset = 4;

            /// <summary>
            /// Constructs an instance of this structure.
            /// </summary>
            private WLAN_AVAILABLE_NETWORK_LIST()
            {
            }

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_AVAILABLE_NETWORK_LIST FromHandle(IntPtr Handle)
            {
                // Same layout as the interface list: count at offset 0, index at offset 4, items
                // from offset 8, each WLAN_AVAILABLE_NETWORK.Length bytes long.
                WLAN_AVAILABLE_NETWORK_LIST list = new WLAN_AVAILABLE_NETWORK_LIST();
                IntPtr pPtr;

                list.dwNumberOfItems = (uint)Marshal.ReadInt32(Handle, list.dwNumberOfItemsOffset);
                list.dwIndex = (uint)Marshal.ReadInt32(Handle, list.dwIndexOffset);
               
                // The array length comes straight from the native count, so the buffer must come
                // from WlanGetAvailableNetworkList and still be allocated while this runs.
                list.wlanAvailableNetwork = new WLAN_AVAILABLE_NETWORK[list.dwNumberOfItems];

                for (int i = 0; i < list.dwNumberOfItems; i++)
                {
                    // Entries are located only by stride, so WLAN_AVAILABLE_NETWORK.Length must
                    // equal the native entry size; any change to that structure's fields shifts
                    // every entry after the first.
                    pPtr = new IntPtr(Handle.ToInt64() + list.wlanAvailableNetworkOffset + (WLAN_AVAILABLE_NETWORK.Length * i));
                    list.wlanAvailableNetwork[i] = WLAN_AVAILABLE_NETWORK.FromHandle(pPtr);
                }

                // All entries are managed copies now; the caller releases the native list with
                // WlanFreeMemory after this returns.
                return list;
            }
        }

        /// <summary>
        /// The WLAN_PROFILE_INFO_LIST structure contains an array of WLAN_PROFILE_INFO structures.
        /// </summary>
        public class WLAN_PROFILE_INFO_LIST
        {
            /// <summary>
            /// Gets the number of items contained in the structure.
            /// </summary>
            public uint dwNumberOfItems { get; private set; }

            /// <summary>
            /// The current index to 0.
            /// </summary>
            public uint dwIndex { get; private set; }

            /// <summary>
            /// An array of WLAN_PROFILE_INFO structures. Each entry in this array contains information about a profile stored in the system.
            /// </summary>
            public WLAN_PROFILE_INFO[] ProfileInfo { get; private set; }

            /// <summary>
            /// Offset of the datastructure that indicate the length of the array.
            /// </summary>
            private readonly int dwNumberOfItemsOffset = 0;

            /// <summary>
            /// Skips the datastructure that provide the current index and starts the <see cref="ProfileInfo"/> array.
            /// </summary>
            private readonly int ProfileInfoOffset = 8;

            /// <summary>
            /// Skips the datastructure that indicate the length of the array.
            /// </summary>
            private readonly int dwIndexOffset = 4;

            /// <summary>
            /// Constructs an instance of this structure.
            /// </summary>
            private WLAN_PROFILE_INFO_LIST()
            {
            }

            /// <summary>
            /// Constructs an instance of this structure from a pointer.
            /// </summary>
            /// <param name="Handle">The pointer to the native memory.</param>
            /// <returns>An instance of this object.</returns>
            public static WLAN_PROFILE_INFO_LIST FromHandle(IntPtr Handle)
            {
                // Same layout as the other lists: count at offset 0, index at offset 4, items from
                // offset 8.
                WLAN_PROFILE_INFO_LIST list = new WLAN_PROFILE_INFO_LIST();
                IntPtr pPtr;

                list.dwNumberOfItems = (uint)Marshal.ReadInt32(Handle, list.dwNumberOfItemsOffset);
                list.dwIndex = (uint)Marshal.ReadInt32(Handle, list.dwIndexOffset);

                list.ProfileInfo = new WLAN_PROFILE_INFO[list.dwNumberOfItems];

                for (int i = 0; i < list.dwNumberOfItems; i++)
                {
                    // Each WLAN_PROFILE_INFO is 512 bytes of name plus a 4-byte flag field, 516
                    // bytes, so item 3 starts at 8 + 1548 = 1556 bytes from Handle.
                    pPtr = new IntPtr(Handle.ToInt64() + list.ProfileInfoOffset + (WLAN_PROFILE_INFO.Length * i));
                    list.ProfileInfo[i] = WLAN_PROFILE_INFO.FromHandle(pPtr);
                }

                // The returned list holds copies, so the native buffer from WlanGetProfileList can
                // be released with WlanFreeMemory once this returns.
                return list;
            }
        }

        /// <summary>
        /// Represents the supported authentication algorithms.
        /// </summary>
        public enum DOT11_AUTH_ALGORITHM : uint
        {
            /// <summary>
            /// Values after OPEN count up from 1 implicitly, so SHARED_KEY is 2 and RSNA_PSK is 7;
            /// inserting a member in the middle would renumber all that follow.
            /// </summary>
            DOT11_AUTH_ALGO_80211_OPEN = 1,
            DOT11_AUTH_ALGO_80211_SHARED_KEY,
            DOT11_AUTH_ALGO_WPA,
            DOT11_AUTH_ALGO_WPA_PSK,
            DOT11_AUTH_ALGO_WPA_NONE,
            DOT11_AUTH_ALGO_RSNA,
            DOT11_AUTH_ALGO_RSNA_PSK,
            /// <summary>
            /// Values from IHV_START to IHV_END are a vendor range; a value in that range has no
            /// named member and prints as a number.
            /// </summary>
            DOT11_AUTH_ALGO_IHV_START = 0x80000000,
            DOT11_AUTH_ALGO_IHV_END = 0xffffffff
        }

        /// <summary>
        /// Represents the supported basic service set (BSS) network types.
        /// </summary>
        public enum DOT11_BSS_TYPE : uint
        {
            /// <summary>
            /// Explicit values 1 to 3, with 0 unused; a zeroed structure therefore holds no named
            /// BSS type.
            /// </summary>
            dot11_BSS_type_infrastructure = 1,
            dot11_BSS_type_independent = 2,
            dot11_BSS_type_any = 3
        }

        /// <summary>
        /// Represents the different cipher types.
        /// </summary>
        public enum DOT11_CIPHER_ALGORITHM : uint
        {
            DOT11_CIPHER_ALGO_NONE = 0x00,
            DOT11_CIPHER_ALGO_WEP40 = 0x01,
            DOT11_CIPHER_ALGO_TKIP = 0x02,
            DOT11_CIPHER_ALGO_CCMP = 0x04,
            DOT11_CIPHER_ALGO_WEP104 = 0x05,
            /// <summary>
            /// WPA_USE_GROUP and RSN_USE_GROUP share 0x100, so they compare equal and ToString may
            /// show either name for that value.
            /// </summary>
            DOT11_CIPHER_ALGO_WPA_USE_GROUP = 0x100,
            DOT11_CIPHER_ALGO_RSN_USE_GROUP = 0x100,
            /// <summary>
            /// WEP is 0x101, not a bit combination of WEP40 and WEP104, so these values are
            /// compared for equality, not tested as flags.
            /// </summary>
            DOT11_CIPHER_ALGO_WEP = 0x101,
            DOT11_CIPHER_ALGO_IHV_START = 0x80000000,
            DOT11_CIPHER_ALGO_IHV_END = 0xffffffff
        }

        /// <summary>
        /// Represents the supported physical layer (PHY) types.
        /// </summary>
        public enum DOT11_PHY_TYPE : uint
        {
            dot11_phy_type_unknown = 0,
            /// <summary>
            /// any is an alias of unknown, both 0, so a check against one matches the other.
            /// </summary>
            dot11_phy_type_any = dot11_phy_type_unknown,
            dot11_phy_type_fhss = 1,
            dot11_phy_type_dsss = 2,
            dot11_phy_type_irbaseband = 3,
            dot11_phy_type_ofdm = 4,
            dot11_phy_type_hrdsss = 5,
            dot11_phy_type_erp = 6,
            dot11_phy_type_ht = 7,           //Draft N
            dot11_phy_type_vht = 8,          //Draft ac
            dot11_phy_type_IHV_start = 0x80000000,
            dot11_phy_type_IHV_end = 0xffffffff
        }

        /// <summary>
        /// Specifies the Extensible Authentication Protocol (EAP) state machine notification types.
        /// </summary>
        public enum ONEX_NOTIFICATION_TYPE : uint
        {
            /// <summary>
            /// Members after the base count up from 0, so ResultUpdate is 1, AuthRestarted 2 and
            /// EventInvalid 3; OneXNumNotifications is an alias of 3.
            /// </summary>
            OneXPublicNotificationBase = 0,
            OneXNotificationTypeResultUpdate,
            OneXNotificationTypeAuthRestarted,
            OneXNotificationTypeEventInvalid,
            OneXNumNotifications = OneXNotificationTypeEventInvalid
        }

        /// <summary>
        /// Defines the application level access granted to the caller.
        /// </summary>
        [Flags]
        public enum WLAN_ACCESS_FLAGS : uint
        {
            /// <summary>
            /// The values nest: execute contains every bit of read and write contains every bit of
            /// execute, so HasFlag(WLAN_READ_ACCESS) is also true for execute or write access.
            /// </summary>
            WLAN_READ_ACCESS = 0x00020001,
            WLAN_EXECUTE_ACCESS = 0x00020021,
            WLAN_WRITE_ACCESS = 0x00070023
        }

        /// <summary>
        /// Defines flags to indicate the state of a visible network.
        /// </summary>
        [Flags]
        public enum WLAN_AVAILABLE_NETWORK_FLAGS : uint
        {
            /// <summary>
            /// This network is connected.
            /// </summary>
            WLAN_AVAILABLE_NETWORK_CONNECTED = 0x00000001,

            /// <summary>
            /// There is a profile for this network.
            /// </summary>
            WLAN_AVAILABLE_NETWORK_HAS_PROFILE = 0x00000002
        }

        /// <summary>
        /// Describes the networks to include in a list generated by WlanGetAvailableNetworkList.
        /// </summary>
        [Flags]
        public enum WLAN_AVAILABLE_NETWORK_INCLUDE_FLAGS : uint
        {
            /// <summary>
            /// Include only the visible networks.
            /// </summary>
            None = 0x00000000,

            /// <summary>
            /// Include all ad hoc network profiles in the available network list, including profiles that are not visible. An available network list is a list of WLAN_AVAILABLE_NETWORK entries.
            /// </summary>
            WLAN_AVAILABLE_NETWORK_INCLUDE_ALL_ADHOC_PROFILES = 0x00000001,

            /// <summary>
            /// Include all hidden network profiles configured for manual connection in the available network list, including profiles that are not visible. An available network list is a list of WLAN_AVAILABLE_NETWORK entries.
            /// </summary>
            WLAN_AVAILABLE_NETWORK_INCLUDE_ALL_MANUAL_HIDDEN_PROFILES = 0x00000002,
        }

        /// <summary>
        /// Describes the specifics of a connection for Set Profile method. Defines connect request's special connection flags.
        /// </summary>
        [Flags]
        public enum WLAN_CONNECTION_FLAGS : uint
        {
            /// <summary>
            /// Each flag is a single bit, so several may be combined with a bitwise OR in
            /// WLAN_CONNECTION_PARAMETERS.dwFlags.
            /// </summary>
            WLAN_CONNECTION_HIDDEN_NETWORK = 0x00000001,
            WLAN_CONNECTION_ADHOC_JOIN_ONLY = 0x00000002,
            WLAN_CONNECTION_IGNORE_PRIVACY_BIT = 0x00000004,
            WLAN_CONNECTION_EAPOL_PASSTHROUGH = 0x00000008
        }

        /// <summary>
        /// Describes the connection modes supported by the wireless LAN service.
        /// </summary>
        public enum WLAN_CONNECTION_MODE : uint
        {
            /// <summary>
            /// Values are implicit from 0 to 5 in this order, matching the native numbering;
            /// reordering members changes what is sent to WlanConnect.
            /// </summary>
            wlan_connection_mode_profile,
            wlan_connection_mode_temporary_profile,
            wlan_connection_mode_discovery_secure,
            wlan_connection_mode_discovery_unsecure,
            wlan_connection_mode_auto,
            wlan_connection_mode_invalid
        }

        /// <summary>
        /// Contains ACM-connection-related error information.
        /// </summary>
        public enum WLAN_CONNECTION_NOTIFICATION : uint
        {
            /// <summary>
            /// Bit 0x2 has no member, so a value with that bit set prints as a number.
            /// </summary>
            WLAN_CONNECTION_NOTIFICATION_ADHOC_NETWORK_FORMED = 0x00000001,
            WLAN_CONNECTION_NOTIFICATION_CONSOLE_USER_PROFILE = 0x00000004
        }

        /// <summary>
        /// Contains connection-related parameters that are used by the WlanConnect function to control network connections.
        /// </summary>
        public struct WLAN_CONNECTION_PARAMETERS
        {
            /// <summary>
            /// A value of the WLAN_CONNECTION_MODE enumerated type that indicates the mode of the connection.
            /// </summary>
            public WLAN_CONNECTION_MODE wlanConnectionMode;

            /// <summary>
            /// A string containing the profile name. If the value of wlanConnectionMode is wlan_connection_mode_profile, this member represents a valid profile that was created with WlanSetProfile. If the value of wlanConnectionMode is wlan_connection_mode_temporary_profile, this member represents a valid XML WLAN profile format specified by the Wlanpro.xsd schema. To use the default schema, set this member to NULL. To specify your own schema, prepend a valid profile with the XML processing instruction, <?xml version=\"1.0\"?>.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string strProfile;

            /// <summary>
            /// A pointer to a DOT11_SSID structure that indicates the SSID desired for the connection. This member is optional. If the profile specifies the SSID, this member will override the SSID set in the profile. If the profile does not specify the SSID, this member is required.
            /// </summary>
            public IntPtr pDot11Ssid;

            /// <summary>
            /// A pointer to a DOT11_BSSID_LIST structure that contains the list of AP basic service set IDs (BSSIDs) under consideration to satisfy the connection request. This member is optional. If the desired AP is known, this member should point to a specific BSSID of the AP. If no preferred AP is available, this member should be NULL.
            /// </summary>
            public IntPtr pDesiredBssidList;

            /// <summary>
            /// A value of the DOT11_BSS_TYPE enumeration type that indicates the type of the BSS of the network. If the profile specifies the BSS type, this member will override the value set in the profile.
            /// </summary>
            public DOT11_BSS_TYPE dot11BssType;

            /// <summary>
            /// Reserved.
            /// </summary>
            public WLAN_CONNECTION_FLAGS dwFlags;
        }

        /// <summary>
        /// Specifies the hosted network notification event codes.
        /// </summary>
        public enum WLAN_HOSTED_NETWORK_NOTIFICATION_CODE : uint
        {
            /// <summary>
            /// The state of the hosted network has changed. Data conveyed by the WLAN_HOSTED_NETWORK_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_hosted_network_state_change = 0x00001000,

            /// <summary>
            /// A peer has changed state (joining or leaving the network). Data conveyed by the WLAN_HOSTED_NETWORK_PEER_STATE_CHANGE_DATA structure.
            /// </summary>
            wlan_hosted_network_peer_state_change,

            /// <summary>
            /// The physical radio state has changed. Data conveyed by the WLAN_HOSTED_NETWORK_RADIO_STATE structure.
            /// </summary>
            wlan_hosted_network_radio_state_change
        }

        /// <summary>
        /// Defines the possible states of a wireless interface.
        /// </summary>
        public enum WLAN_INTERFACE_STATE : uint
        {
            /// <summary>
            /// Implicit values 0 to 7 in declaration order must match the native states; not_ready
            /// is 0, so a zeroed record reads as not ready.
            /// </summary>
            wlan_interface_state_not_ready,
            wlan_interface_state_connected,
            wlan_interface_state_ad_hoc_network_formed,
            wlan_interface_state_disconnecting,
            wlan_interface_state_disconnected,
            wlan_interface_state_associating,
            wlan_interface_state_discovering,
            wlan_interface_state_authenticating
        }

        /// <summary>
        /// Indicates an ACM notification event.
        /// </summary>
        public enum WLAN_NOTIFICATION_ACM : uint
        {
            /// <summary>
            /// Codes run 0 to 27 by implicit increment; scan_complete is 7 and connection_complete
            /// is 10, so any added or removed member shifts every code after it.
            /// </summary>
            wlan_notification_acm_start = 0,
            wlan_notification_acm_autoconf_enabled,
            wlan_notification_acm_autoconf_disabled,
            wlan_notification_acm_background_scan_enabled,
            wlan_notification_acm_background_scan_disabled,
            wlan_notification_acm_bss_type_change,
            wlan_notification_acm_power_setting_change,
            wlan_notification_acm_scan_complete,
            wlan_notification_acm_scan_fail,
            wlan_notification_acm_connection_start,
            wlan_notification_acm_connection_complete,
            wlan_notification_acm_connection_attempt_fail,
            wlan_notification_acm_filter_list_change,
            wlan_notification_acm_interface_arrival,
            wlan_notification_acm_interface_removal,
            wlan_notification_acm_profile_change,
            wlan_notification_acm_profile_name_change,
            wlan_notification_acm_profiles_exhausted,
            wlan_notification_acm_network_not_available,
            wlan_notification_acm_network_available,
            wlan_notification_acm_disconnecting,
            wlan_notification_acm_disconnected,
            wlan_notification_acm_adhoc_network_state_change,
            wlan_notification_acm_profile_unblocked,
            wlan_notification_acm_screen_power_change,
            wlan_notification_acm_profile_blocked,
            wlan_notification_acm_scan_list_refresh,
            /// <summary>
            /// end marks one past the last named code and is not itself sent as an event.
            /// </summary>
            wlan_notification_acm_end
        }

        /// <summary>
        /// Represents the WLAN_NOTIFICATION_CALLBACK function that the caller implements.
        /// </summary>
        /// <param name="notificationData">A pointer to a WLAN_NOTIFICATION_DATA structure that contains the notification data.</param>
        /// <param name="context">The context pointer that was passed when registering for notifications.</param>
        public delegate void WLAN_NOTIFICATION_CALLBACK(ref WLAN_NOTIFICATION_DATA notificationData,
            IntPtr context);

        /// <summary>
        /// Specifies MSM notification codes
        /// </summary>
        public enum WLAN_NOTIFICATION_MSM : uint
        {
            /// <summary>
            /// start is 0 and the rest count up implicitly, so associating is 1 and connected is 4.
            /// </summary>
            wlan_notification_msm_start = 0,

            /// <summary>
            /// The client started the association process. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_associating,

            /// <summary>
            /// The client completed the association process, but the client has not started a 802.1X authentication session at the time of notification. Data conveyed by WLAN_MSM_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_associated,

            /// <summary>
            /// The 802.1X authentication session has started. Data is conveyed by WLAN_NOTIFICATION_DATA structure. Appropriate UI is expected, if required.
            /// </summary>
            wlan_notification_msm_authenticating,

            /// <summary>
            /// The client has completed the whole connection process successfully and is in a state of steady data transfer. Data conveyed by WLAN_CONNECTION_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_connected,

            /// <summary>
            /// The client started the roaming process. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_roaming_start,

            /// <summary>
            /// The client completed the roaming process, either successfully or not. Data conveyed by WLAN_MSM_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_roaming_end,

            /// <summary>
            /// The adapter notified the client of a radio state change. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_radio_state_change,

            /// <summary>
            /// The adapter notified the client of a signal quality change. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_signal_quality_change,

            /// <summary>
            /// Client disconnection has started. Data conveyed by WLAN_NOTIFICATION_DATA structure. UI is expected to change to some state reflecting this.
            /// </summary>
            wlan_notification_msm_disassociating,

            /// <summary>
            /// Data conveyed by WLAN_MSM_NOTIFICATION_DATA structure. This notification is passed on to the UI on notifications of WLAN_NOTIFICATION_ACM_DISCONNECTED and WLAN_NOTIFICATION_ACM_DISCONNECTING, if there was a previous connection.
            /// </summary>
            wlan_notification_msm_disconnected,

            /// <summary>
            /// Peer established security association in adhoc mode. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_peer_join,

            /// <summary>
            /// Peer deauthenticated in adhoc mode. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_peer_leave,

            /// <summary>
            /// Notification of driver physical device removal. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_adapter_removal,

            /// <summary>
            /// Notification of changes to driver's operation mode. Data conveyed by WLAN_NOTIFICATION_DATA structure.
            /// </summary>
            wlan_notification_msm_adapter_operation_mode_change,

            /// <summary>
            /// end marks one past the last named MSM code.
            /// </summary>
            wlan_notification_msm_end
        }

        /// <summary>
        /// Notification source values.
        /// </summary>
        [Flags]
        public enum WLAN_NOTIFICATION_SOURCE_FLAGS : uint
        {
            /// <summary>
            /// NONE is 0; passing it as the source to WlanRegisterNotification asks for no
            /// notifications.
            /// </summary>
            WLAN_NOTIFICATION_SOURCE_NONE = 0x00000000,

            /// <summary>
            /// ALL sets the low 16 bits and so covers every single-bit source below; a
            /// notification's own source is always one of those single bits, never ALL.
            /// </summary>
            WLAN_NOTIFICATION_SOURCE_ALL = 0x0000FFFF,

            /// <summary>
            /// Sources are single bits (0x4 to 0x80), so they may be combined with a bitwise OR
            /// when registering.
            /// </summary>
            WLAN_NOTIFICATION_SOURCE_ACM = 0x00000008,

            WLAN_NOTIFICATION_SOURCE_HNWK = 0x00000080,

            WLAN_NOTIFICATION_SOURCE_ONEX = 0x00000004,

            WLAN_NOTIFICATION_SOURCE_MSM = 0x00000010,

            WLAN_NOTIFICATION_SOURCE_SECURITY = 0x00000020,

            WLAN_NOTIFICATION_SOURCE_IHV = 0x00000040
        }

        /// <summary>
        /// Describes the flags that can be passed to profile management functions.
        /// </summary>
        [Flags]
        public enum WLAN_PROFILE_FLAGS : uint
        {
            /// <summary>
            /// Profile is part of the group policy.
            /// </summary>
            WLAN_PROFILE_GROUP_POLICY = 0x00000001,

            /// <summary>
            /// Profile is part of the user policy.
            /// </summary>
            WLAN_PROFILE_USER = 0x00000002,

            /// <summary>
            /// Profile retrieval will include the unencrypted WEP keys, the preshared TKIP/AES key, and individual Extensible Authentication Protocol (EAP) credentials.
            /// </summary>
            WLAN_PROFILE_GET_PLAINTEXT_KEY = 0x00000004
        }

        /// <summary>
        /// The WLAN_REASON_CODE enumerated type indicates the wireless reason codes defined in the IEEE 802.11 standard, as well as reason codes that are internal to Direct Access and Domain Join.
        /// </summary>
        public enum WLAN_REASON_CODE : uint
        {
            /// <summary>
            /// Reason codes are grouped by their upper bits (0x1xxxx, 0x2xxxx, 0x3xxxx, 0x4xxxx,
            /// 0x8xxxx); every value is written explicitly, so declaration order does not affect
            /// any value.
            /// </summary>
            WLAN_REASON_CODE_SUCCESS = 0,
            WLAN_REASON_CODE_UNKNOWN = 0x10001,

            WLAN_REASON_CODE_NETWORK_NOT_COMPATIBLE = 0x20001,
            WLAN_REASON_CODE_PROFILE_NOT_COMPATIBLE = 0x20002,

            //Auto Connect Fail reason codes

            WLAN_REASON_CODE_NO_AUTO_CONNECTION = 0x28001,
            /// <summary>
            /// The auto connect failure codes run 0x28001 to 0x28010 without gaps.
            /// </summary>
            WLAN_REASON_CODE_NOT_VISIBLE = 0x28002,
            WLAN_REASON_CODE_GP_DENIED = 0x28003,
            WLAN_REASON_CODE_USER_DENIED = 0x28004,
            WLAN_REASON_CODE_BSS_TYPE_NOT_ALLOWED = 0x28005,
            WLAN_REASON_CODE_IN_FAILED_LIST = 0x28006,
            WLAN_REASON_CODE_IN_BLOCKED_LIST = 0x28007,
            WLAN_REASON_CODE_SSID_LIST_TOO_LONG = 0x28008,
            WLAN_REASON_CODE_CONNECT_CALL_FAIL = 0x28009,
            WLAN_REASON_CODE_SCAN_CALL_FAIL = 0x2800A,
            WLAN_REASON_CODE_NETWORK_NOT_AVAILABLE = 0x2800B,
            WLAN_REASON_CODE_PROFILE_CHANGED_OR_DELETED = 0x2800C,
            WLAN_REASON_CODE_KEY_MISMATCH = 0x2800D,
            WLAN_REASON_CODE_USER_NOT_RESPOND = 0x2800E,
            WLAN_REASON_CODE_AP_PROFILE_NOT_ALLOWED_FOR_CLIENT = 0x2800F,
            WLAN_REASON_CODE_AP_PROFILE_NOT_ALLOWED = 0x28010,

            //Range to define the reason codes for profile validity

            WLAN_REASON_CODE_INVALID_PROFILE_SCHEMA = 0x80001,
            /// <summary>
            /// Profile validity codes run 0x80001 to 0x8001A without gaps.
            /// </summary>
            WLAN_REASON_CODE_PROFILE_MISSING = 0x80002,
            WLAN_REASON_CODE_INVALID_PROFILE_NAME = 0x80003,
            WLAN_REASON_CODE_INVALID_PROFILE_TYPE = 0x80004,
            WLAN_REASON_CODE_INVALID_PHY_TYPE = 0x80005,
            WLAN_REASON_CODE_MSM_SECURITY_MISSING = 0x80006,
            WLAN_REASON_CODE_IHV_SECURITY_NOT_SUPPORTED = 0x80007,
            WLAN_REASON_CODE_IHV_OUI_MISMATCH = 0x80008,
            WLAN_REASON_CODE_IHV_OUI_MISSING = 0x80009,
            WLAN_REASON_CODE_IHV_SETTINGS_MISSING = 0x8000A,
            WLAN_REASON_CODE_CONFLICT_SECURITY = 0x8000B,
            WLAN_REASON_CODE_SECURITY_MISSING = 0x8000C,
            WLAN_REASON_CODE_INVALID_BSS_TYPE = 0x8000D,
            WLAN_REASON_CODE_INVALID_ADHOC_CONNECTION_MODE = 0x8000E,
            WLAN_REASON_CODE_NON_BROADCAST_SET_FOR_ADHOC = 0x8000F,
            WLAN_REASON_CODE_AUTO_SWITCH_SET_FOR_ADHOC = 0x80010,
            WLAN_REASON_CODE_AUTO_SWITCH_SET_FOR_MANUAL_CONNECTION = 0x80011,
            WLAN_REASON_CODE_IHV_SECURITY_ONEX_MISSING = 0x80012,
            WLAN_REASON_CODE_PROFILE_SSID_INVALID = 0x80013,
            WLAN_REASON_CODE_TOO_MANY_SSID = 0x80014,
            WLAN_REASON_CODE_IHV_CONNECTIVITY_NOT_SUPPORTED = 0x80015,
            WLAN_REASON_CODE_BAD_MAX_NUMBER_OF_CLIENTS_FOR_AP = 0x80016,
            WLAN_REASON_CODE_INVALID_CHANNEL = 0x80017,
            WLAN_REASON_CODE_OPERATION_MODE_NOT_SUPPORTED = 0x80018,
            WLAN_REASON_CODE_AUTO_AP_PROFILE_NOT_ALLOWED = 0x80019,
            WLAN_REASON_CODE_AUTO_CONNECTION_NOT_ALLOWED = 0x8001A,

            //Range to indicate Connection Failure Reasons, Use this range to indicate the reasons why a connection did not get started

            WLAN_REASON_CODE_UNSUPPORTED_SECURITY_SET_BY_OS = 0x30001,
            /// <summary>
            /// Connection start failure codes run 0x30001 to 0x30005.
            /// </summary>
            WLAN_REASON_CODE_UNSUPPORTED_SECURITY_SET = 0x30002,
            WLAN_REASON_CODE_BSS_TYPE_UNMATCH = 0x30003,
            WLAN_REASON_CODE_PHY_TYPE_UNMATCH = 0x30004,
            WLAN_REASON_CODE_DATARATE_UNMATCH = 0x30005,

            //Some Kind of Association Failure

            WLAN_REASON_CODE_USER_CANCELLED = 0x38001,
            /// <summary>
            /// Association failure codes run 0x38001 to 0x38013 without gaps.
            /// </summary>
            WLAN_REASON_CODE_ASSOCIATION_FAILURE = 0x38002,
            WLAN_REASON_CODE_ASSOCIATION_TIMEOUT = 0x38003,
            WLAN_REASON_CODE_PRE_SECURITY_FAILURE = 0x38004,
            WLAN_REASON_CODE_START_SECURITY_FAILURE = 0x38005,
            WLAN_REASON_CODE_SECURITY_FAILURE = 0x38006,
            WLAN_REASON_CODE_SECURITY_TIMEOUT = 0x38007,
            WLAN_REASON_CODE_ROAMING_FAILURE = 0x38008,
            WLAN_REASON_CODE_ROAMING_SECURITY_FAILURE = 0x38009,
            WLAN_REASON_CODE_ADHOC_SECURITY_FAILURE = 0x3800A,
            WLAN_REASON_CODE_DRIVER_DISCONNECTED = 0x3800B,
            WLAN_REASON_CODE_DRIVER_OPERATION_FAILURE = 0x3800C,
            WLAN_REASON_CODE_IHV_NOT_AVAILABLE = 0x3800D,
            WLAN_REASON_CODE_IHV_NOT_RESPONDING = 0x3800E,
            WLAN_REASON_CODE_DISCONNECT_TIMEOUT = 0x3800F,
            WLAN_REASON_CODE_INTERNAL_FAILURE = 0x38010,
            WLAN_REASON_CODE_UI_REQUEST_TIMEOUT = 0x38011,
            WLAN_REASON_CODE_TOO_MANY_SECURITY_ATTEMPTS = 0x38012,
            WLAN_REASON_CODE_AP_STARTING_FAILURE = 0x38013,

            // MSM security error codes -- profile related

            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_KEY_INDEX = 0x40001,
            /// <summary>
            /// Profile related security codes run 0x40001 to 0x40011.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_PROFILE_PSK_PRESENT = 0x40002,
            WLAN_REASON_CODE_MSMSEC_PROFILE_KEY_LENGTH = 0x40003,
            WLAN_REASON_CODE_MSMSEC_PROFILE_PSK_LENGTH = 0x40004,
            WLAN_REASON_CODE_MSMSEC_PROFILE_NO_AUTH_CIPHER_SPECIFIED = 0x40005,
            WLAN_REASON_CODE_MSMSEC_PROFILE_TOO_MANY_AUTH_CIPHER_SPECIFIED = 0x40006,
            WLAN_REASON_CODE_MSMSEC_PROFILE_DUPLICATE_AUTH_CIPHER = 0x40007,
            WLAN_REASON_CODE_MSMSEC_PROFILE_RAWDATA_INVALID = 0x40008,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_AUTH_CIPHER = 0x40009,
            WLAN_REASON_CODE_MSMSEC_PROFILE_ONEX_DISABLED = 0x4000A,
            WLAN_REASON_CODE_MSMSEC_PROFILE_ONEX_ENABLED = 0x4000B,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_PMKCACHE_MODE = 0x4000C,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_PMKCACHE_SIZE = 0x4000D,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_PMKCACHE_TTL = 0x4000E,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_PREAUTH_MODE = 0x4000F,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_PREAUTH_THROTTLE = 0x40010,
            WLAN_REASON_CODE_MSMSEC_PROFILE_PREAUTH_ONLY_ENABLED = 0x40011,

            // MSM Security error codes -- capability related

            WLAN_REASON_CODE_MSMSEC_CAPABILITY_NETWORK = 0x40012,
            /// <summary>
            /// These continue the 0x40xxx security range directly after the profile codes.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_NIC = 0x40013,
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_PROFILE = 0x40014,
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_DISCOVERY = 0x40015,

            // Other MSM security errors

            WLAN_REASON_CODE_MSMSEC_PROFILE_PASSPHRASE_CHAR = 0x40016,
            WLAN_REASON_CODE_MSMSEC_PROFILE_KEYMATERIAL_CHAR = 0x40017,
            WLAN_REASON_CODE_MSMSEC_PROFILE_WRONG_KEYTYPE = 0x40018,
            WLAN_REASON_CODE_MSMSEC_MIXED_CELL = 0x40019,
            WLAN_REASON_CODE_MSMSEC_PROFILE_AUTH_TIMERS_INVALID = 0x4001A,
            WLAN_REASON_CODE_MSMSEC_PROFILE_INVALID_GKEY_INTV = 0x4001B,
            WLAN_REASON_CODE_MSMSEC_TRANSITION_NETWORK = 0x4001C,
            WLAN_REASON_CODE_MSMSEC_PROFILE_KEY_UNMAPPED_CHAR = 0x4001D,

            // MSM Security error codes -- capability related

            WLAN_REASON_CODE_MSMSEC_CAPABILITY_PROFILE_AUTH = 0x4001E,
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_PROFILE_CIPHER = 0x4001F,

            // Other MSM security errors

            WLAN_REASON_CODE_MSMSEC_PROFILE_SAFE_MODE = 0x40020,

            /// <summary>
            /// Both safe mode capability codes continue the 0x40xxx sequence at 0x40021 and
            /// 0x40022.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_PROFILE_SAFE_MODE_NIC = 0x40021,
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_PROFILE_SAFE_MODE_NW = 0x40022,

            // Other MSM security errors

            WLAN_REASON_CODE_MSMSEC_PROFILE_UNSUPPORTED_AUTH = 0x40023,
            WLAN_REASON_CODE_MSMSEC_PROFILE_UNSUPPORTED_CIPHER = 0x40024,

            // MSM Security error codes -- UI request

            WLAN_REASON_CODE_MSMSEC_UI_REQUEST_FAILURE = 0x48001,

            /// <summary>
            /// This value belongs to the 0x40xxx range though it is listed among the 0x48xxx codes;
            /// since it is explicit, its place in the list changes nothing.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_CAPABILITY_MFP_NW_NIC = 0x40025,

            /// <summary>
            /// The 0x48xxx codes run without gaps from 0x48001 to 0x4801B, interrupted in the
            /// listing only by the 0x40025 entry above.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_AUTH_START_TIMEOUT = 0x48002,
            WLAN_REASON_CODE_MSMSEC_AUTH_SUCCESS_TIMEOUT = 0x48003,
            WLAN_REASON_CODE_MSMSEC_KEY_START_TIMEOUT = 0x48004,
            WLAN_REASON_CODE_MSMSEC_KEY_SUCCESS_TIMEOUT = 0x48005,
            WLAN_REASON_CODE_MSMSEC_M3_MISSING_KEY_DATA = 0x48006,
            WLAN_REASON_CODE_MSMSEC_M3_MISSING_IE = 0x48007,
            WLAN_REASON_CODE_MSMSEC_M3_MISSING_GRP_KEY = 0x48008,
            WLAN_REASON_CODE_MSMSEC_PR_IE_MATCHING = 0x48009,
            WLAN_REASON_CODE_MSMSEC_SEC_IE_MATCHING = 0x4800A,
            WLAN_REASON_CODE_MSMSEC_NO_PAIRWISE_KEY = 0x4800B,
            WLAN_REASON_CODE_MSMSEC_G1_MISSING_KEY_DATA = 0x4800C,
            WLAN_REASON_CODE_MSMSEC_G1_MISSING_GRP_KEY = 0x4800D,
            WLAN_REASON_CODE_MSMSEC_PEER_INDICATED_INSECURE = 0x4800E,
            WLAN_REASON_CODE_MSMSEC_NO_AUTHENTICATOR = 0x4800F,
            WLAN_REASON_CODE_MSMSEC_NIC_FAILURE = 0x48010,
            WLAN_REASON_CODE_MSMSEC_CANCELLED = 0x48011,
            WLAN_REASON_CODE_MSMSEC_KEY_FORMAT = 0x48012,
            WLAN_REASON_CODE_MSMSEC_DOWNGRADE_DETECTED = 0x48013,

            /// <summary>
            /// Values continue the 0x48xxx sequence from 0x48014.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_PSK_MISMATCH_SUSPECTED = 0x48014,
            WLAN_REASON_CODE_MSMSEC_FORCED_FAILURE = 0x48015,
            WLAN_REASON_CODE_MSMSEC_M3_TOO_MANY_RSNIE = 0x48016,
            WLAN_REASON_CODE_MSMSEC_M2_MISSING_KEY_DATA = 0x48017,
            WLAN_REASON_CODE_MSMSEC_M2_MISSING_IE = 0x48018,

            /// <summary>
            /// A name containing "COMPLETED" still sits in the failure reason range; callers should
            /// compare values, not infer success from names.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_AUTH_WCN_COMPLETED = 0x48019,

            /// <summary>
            /// The last two codes are 0x4801A and 0x4801B, closing the 0x48xxx sequence.
            /// </summary>
            WLAN_REASON_CODE_MSMSEC_M3_MISSING_MGMT_GRP_KEY = 0x4801A,
            WLAN_REASON_CODE_MSMSEC_G1_MISSING_MGMT_GRP_KEY = 0x4801B,
        }

    }
}
