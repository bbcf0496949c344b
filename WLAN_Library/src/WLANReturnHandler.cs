using System;
using System.ComponentModel;

namespace WLAN_Library.Elements.WLAN
{
    /// <summary>Provides return handling functionality.</summary>
    public static class WLANReturnHandler
    {
        /// <summary>Handles the WLAN API return value.  Throws an exception if needed.</summary>
        /// <param name="Error">WLAN API return.</param>
        public static void Handle(UInt32 Error)
        {
            // Zero means success; any other value is raised as a Win32Exception carrying that
            // error code.
            if (Error != 0) throw new Win32Exception((Int32)Error);
        }
    }
}
