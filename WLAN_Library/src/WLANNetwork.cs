using System;
using System.Linq;
using static WLAN_Library.Elements.WLAN.WLANImport;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>Represents a WLAN network (aka BSS).</summary>
    public class WLANNetwork
    {
        // Member Variables
        private WLAN_AVAILABLE_NETWORK Information;

        /// <summary>Returns the profile name.</summary>
        public string ProfileName { get { return Information.strProfileName; } }
        /// <summary>Returns the SSID.</summary>
        public string SSID { get { return Information.dot11Ssid.ucSSID; } }
        /// <summary>Returns the BSS type.</summary>
        public DOT11_BSS_TYPE BSSType { get { return Information.dot11BssType; } }
        /// <summary>Returns the number of BSSIDs.</summary>
        public UInt32 NumberOfBSSIDs { get { return Information.uNumberOfBssids; } }
        /// <summary>Returns whether its connectable.</summary>
        public Boolean NetworkConnectable { get { return Information.bNetworkConnectable; } }
        /// <summary>Returns the reasonwhy its not connectable.</summary>
        public WLAN_REASON_CODE NotConnectableReason { get { return Information.wlanNotConnectableReason; } }
        /// <summary>Returns the PHY types.</summary>
        public DOT11_PHY_TYPE[] PHYTypes { get { return Information.dot11PhyTypes.Take((int)Information.uNumberOfPhyTypes).ToArray(); } }
        /// <summary>Returns whether there are more PHY types.</summary>
        public Boolean MorePHYTypes { get { return Information.bMorePhyTypes; } }
        /// <summary>Returns the signal quality.</summary>
        public UInt32 SignalQuality { get { return Information.wlanSignalQuality; } }
        /// <summary>Returns whether security is enabled.</summary>
        public Boolean SecurityEnabled { get { return Information.bSecurityEnabled; } }
        /// <summary>Returns the default authentication algorithm.</summary>
        public DOT11_AUTH_ALGORITHM DefaultAuthAlgorithm { get { return Information.dot11DefaultAuthAlgorithm; } }
        /// <summary>Returns the default cipher algorithm.</summary>
        public DOT11_CIPHER_ALGORITHM DefaultCipherAlgorithm { get { return Information.dot11DefaultCipherAlgorithm; } }
        /// <summary>Returns the flags.</summary>
        public WLAN_AVAILABLE_NETWORK_FLAGS Flags { get { return Information.dwFlags; } }
        /// <summary>Returns whether a profile exists.</summary>
        public Boolean HasProfile { get { return !string.IsNullOrEmpty(ProfileName); } }

        /// <summary>Creates a new instance of the <see cref="WLANNetwork"/> class.</summary>
        /// <param name="TheInformation">The unmanaged structure to encapsulate this WLAN network.</param>
        public WLANNetwork(WLAN_AVAILABLE_NETWORK TheInformation)
        {
            // The structure is kept by value; all properties read from this snapshot, so they
            // never reflect a later scan.
            Information = TheInformation;
        }

        /// <summary>Converts the value of this <see cref="WLANNetwork"/> instance to a string representation.</summary>
        /// <returns><see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns the SSID so that lists of networks display the network name.
            return SSID;
        }
    }
}
