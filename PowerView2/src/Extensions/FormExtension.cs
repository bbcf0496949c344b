using System;
using System.Windows.Forms;

using PowerView2.Imports;

namespace PowerView2.Extensions
{
    /// <summary>
    /// Extends the Form class.
    /// </summary>
    public static class FormExtension
    {
        /// <summary>
        /// Sets the Close button's enabled state to the specified value.
        /// </summary>
        /// <param name="source">The specified form.</param>
        /// <param name="enabled">The desired value of the Close button's enabled state.</param>
        public static void SetCloseEnabled(this Form source, bool enabled)
        {
            IntPtr SystemMenu = WindowsImport.GetSystemMenu(source.Handle, false);
            WindowsImport.SystemCommandType Close = WindowsImport.SystemCommandType.SC_CLOSE;

            // Enabling passes only the by-command flag, while disabling greys the Close item.
            if (enabled)
            {
                WindowsImport.EnableMenuItem(SystemMenu, Close, WindowsImport.MenuFlags.MF_BYCOMMAND);
            }
            else
            {
                WindowsImport.EnableMenuItem(SystemMenu, Close, WindowsImport.MenuFlags.MF_GRAYED);
            }
        }
    }
}
