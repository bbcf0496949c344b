using System;
using System.Linq;
using System.Collections.Generic;
using PQProFramework.Extensions;

using WLAN_Library;
using WLAN_Library.Elements.WLAN;

namespace PQProFramework.Communication.WiFi
{
    /// <summary>
    /// Finds, joins and cleans up the instruments' Wi-Fi networks, which are recognised only by
    /// SSID prefix.
    /// </summary>
    internal class WiFiHandler : IDisposable
    { /// <summary>
        /// List of valid Wi-Fi network prefixes
        /// </summary>
        private static readonly string[] Prefixes = Configuration.GetConfigValueString(Configuration.COMPATIBLE_DEVICE_PREFIXES).Split(new Char[] { ',' }).ToArray();

        private WLANClient Client;

        public WiFiHandler()
        {
            Client = new WLANClient();
        }

        /// <summary>
        /// Checks if a Wi-Fi network's SSID begins with any known device prefixes
        /// </summary>
        /// <param name="SSID">Wi-Fi network's SSID</param>
        /// <returns>true if SSID matches device restrictions</returns>
        private bool IsCompatible(string SSID)
        {
            bool result = false;

            foreach (string prefix in Prefixes)
            {
                if (SSID.StartsWith(prefix))
                {
                    result = true;
                }
            }

            return result;
        }

        protected virtual void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                if (Client != null)
                {
                    Client.Dispose();
                    Client = null;
                }
            }
        }

        /// <summary>
        /// Find all compatible devices and sort them into networks with previous connections and those without
        /// Return the known networks followed by the unknown networks
        /// </summary>
        public WLANEntry[] Enumerate()
        {
            List<WLANEntry> Filter = new List<WLANEntry>();
            List<WLANEntry> Profiled = new List<WLANEntry>();
            List<WLANEntry> Unprofiled = new List<WLANEntry>();

            foreach (WLANInterface Interface in Client.GetInterfaces())
            {
                foreach (WLANNetwork Network in Client.GetNetworks(Interface))
                {
                    if (IsCompatible(Network.SSID))
                    {
                        WLANEntry Entry = new WLANEntry(Interface, Network);

                        if (Network.HasProfile)
                        {
                            Profiled.Add(Entry);
                        }
                        else
                        {
                            Unprofiled.Add(Entry);
                        }
                    }
                }
            }

            Filter.AddRange(Profiled);
            Filter.AddRange(Unprofiled.Eliminate(Profiled, new WLANEntry.EqualityComparer()));

            return Filter.ToArray();
        }

        /// <summary>
        /// Remove all the profiles which begin with a known prefix.
        /// </summary>
        public void Clean()
        {
            foreach (WLANInterface Interface in Client.GetInterfaces())
            {
                foreach (WLANProfile Profile in Client.GetProfiles(Interface))
                {
                    if (IsCompatible(Profile.SSID))
                    {
                        Client.DeleteProfile(Interface, Profile.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Connect to a specific network interface, creating a network profile first if it's an unsecured unknown network.
        /// </summary>
        /// <param name="Entry">Entry with interface and network information</param>
        public void Connect(WLANEntry Entry)
        {
            WLANInterface Interface = Entry.Interface;
            WLANNetwork Network = Entry.Network;
            WLANProfile Destination;

            if (Network.HasProfile)
            {
                Destination = Client.GetProfile(Interface, Network.ProfileName);
            }
            else if (Network.SecurityEnabled)
            {
                throw new NotImplementedException();
            }
            else
            {
                Destination = new WLANProfile(Network);
                Client.SetProfile(Interface, Destination);
            }

            // Connecting runs through a profile in every branch, so the profile must exist on the
            // interface before this call.
            Client.Connect(Interface, Destination);
        }

        /// <summary>
        /// Disconnect from a specific network interface
        /// </summary>
        /// <param name="Entry">Entry with interface information</param>
        public void Disconnect(WLANEntry Entry)
        {
            Client.Disconnect(Entry.Interface);
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
