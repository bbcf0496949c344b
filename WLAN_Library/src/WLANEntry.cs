using System.Collections.Generic;
using WLAN_Library.Elements.WLAN;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>
    /// Represents an available wireless connection
    /// </summary>
    public class WLANEntry
    {
        /// <summary>
        /// The interface that supports connecting to this wireless network
        /// </summary>
        public WLANInterface Interface {
            get;
            private set;
        }
        /// <summary>
        /// Information to the connection
        /// </summary>
        public WLANNetwork Network {
            get;
            private set;
        }

        /// <summary>
        /// Instantiates an entry representing a possible wireless connection
        /// </summary>
        /// <param name="TheInterface">The interface to connect with</param>
        /// <param name="TheNetwork">The network to connect to</param>
        public WLANEntry(WLANInterface TheInterface, WLANNetwork TheNetwork)
        {
            // The interface and network are set only here, so an entry never changes after it is
            // built.
            Interface = TheInterface;
            Network = TheNetwork;
        }

        /// <summary>
        /// Returns the SSID of this connection
        /// </summary>
        /// <returns>Network SSID</returns>
        public override string ToString()
        {
            // The display text is the network's own text. The summary describes this as the SSID.
            return Network.ToString();
        }

        /// <summary>
        /// Entries count as equal when their SSIDs match, whatever their interface. Putting them in
        /// a set therefore keeps one entry per network name.
        /// </summary>
        public class EqualityComparer : System.Collections.Generic.IEqualityComparer<WLANEntry>
        {
            public EqualityComparer()
            {
            }
            public bool Equals(WLANEntry x, WLANEntry y)
            {
                // This assumes x, y and their Network are non-null, and it compares SSID with the
                // == operator.
                return x.Network.SSID == y.Network.SSID;
            }
            public int GetHashCode(WLANEntry obj)
            {
                // The hash uses the same SSID value as Equals, so two entries that are equal
                // always get equal hashes. A null SSID would throw here.
                return obj.Network.SSID.GetHashCode();
            }
        }
    }
}
