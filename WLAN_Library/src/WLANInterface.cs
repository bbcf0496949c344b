using System;
using static WLAN_Library.Elements.WLAN.WLANImport;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>Represents a WLAN interface.</summary>
    public class WLANInterface
    {
        // Member Variables
        private WLAN_INTERFACE_INFO Information;

        /// <summary>Returns the GUID.</summary>
        public Guid GUID { get { return Information.InterfaceGuid; } }
        /// <summary>Returns the description.</summary>
        public string Description { get { return Information.strInterfaceDescription; } }
        /// <summary>Returns the state of the interface.</summary>
        public WLAN_INTERFACE_STATE State { get { return Information.isState; } }

        /// <summary>Creates a new instance of the <see cref="WLANInterface"/> class.</summary>
        /// <param name="TheInformation">The unmanaged structure to encapsulate this WLAN interface.</param>
        public WLANInterface(WLAN_INTERFACE_INFO TheInformation)
        {
            // The structure is kept by value, so later changes to the caller's copy are not seen;
            // every property reads from this snapshot.
            Information = TheInformation;
        }

        /// <summary>Converts the value of this <see cref="WLANInterface"/> instance to a string representation.</summary>
        /// <returns><see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns the adapter description, so a list of interfaces shows readable names rather
            // than GUIDs.
            return Description;
        }
    }
}
