using System;
using System.Runtime.InteropServices;

namespace PowerView2.Imports
{
    /// <summary>
    /// Win32 calls for the system menu and for device capabilities.
    /// </summary>
    public class WindowsImport
    {
        // This import is used with the GetSystemMenu method.
        [DllImport("user32.dll")]
        public static extern bool EnableMenuItem(IntPtr hMenu, SystemCommandType uIDEnableItem, MenuFlags uEnable);

        // This import is used with the EnableMenuItem method.
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        // This import is used with the GetDeviceCaps method
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpInitData);

        // This import is used with the GetDeviceCaps method
        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        // This import is used with the combination of CreateDC and DeleteDC methods.
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, DeviceCapsItem nIndex);

        // Indices for the GetDeviceCaps method, MSDN.
        public enum DeviceCapsItem
        {
            DRIVERVERSION = 0, // Device driver version
            TECHNOLOGY = 2, // Device classification
            HORZSIZE = 4, // Horizontal size in millimeters
            VERTSIZE = 6, // Vertical size in millimeters
            HORZRES = 8, // Horizontal width in pixels
            VERTRES = 10, // Vertical height in pixels
            BITSPIXEL = 12, // Number of bits per pixel
            PLANES = 14, // Number of color planes
            NUMBRUSHES = 16, // Number of device-specific brushes
            NUMPENS = 18, // Number of device-specific pens
            NUMMARKERS = 20, // Number of device-specific markers
            NUMFONTS = 22, // Number of device-specific fonts
            NUMCOLORS = 24, // Number of entries in the system palette
            PDEVICESIZE = 26, // Reserved
            CURVECAPS = 28, // Curve capabilities
            LINECAPS = 30, // Line capabilities
            POLYGONALCAPS = 32, // Polygonal capabilities
            TEXTCAPS = 34, // Text capabilities
            CLIPCAPS = 36, // Clipping capabilities
            RASTERCAPS = 38, // Bit-blt capabilities
            ASPECTX = 40, // Length of the X leg
            ASPECTY = 42, // Length of the Y leg
            ASPECTXY = 44, // Length of the hypotenuse
            SHADEBLENDCAPS = 45, // Shading and Blending caps
            LOGPIXELSX = 88, // Logical pixels/inch in X
            LOGPIXELSY = 90, // Logical pixels/inch in Y
            SIZEPALETTE = 104, // Number of entries in physical palette
            NUMRESERVED = 106, // Number of reserved entries in palette
            COLORRES = 108, // Actual color resolution
            PHYSICALWIDTH = 110, // Physical Width in device units
            PHYSICALHEIGHT = 111, // Physical Height in device units
            PHYSICALOFFSETX = 112, // Physical Printable Area x margin
            PHYSICALOFFSETY = 113, // Physical Printable Area y margin
            SCALINGFACTORX = 114, // Scaling factor x
            SCALINGFACTORY = 115, // Scaling factor y
            VREFRESH = 116, // Current vertical refresh rate of the display device (for displays only) in Hz
            DESKTOPVERTRES = 117, // Vertical height of entire desktop in pixels
            DESKTOPHORZRES = 118, // Horizontal width of entire desktop in pixels
            BLTALIGNMENT = 119 // Preferred blt alignment
        }

        // Parameters for EnableMenuItem, restructured. Not all are included.
        [Flags]
        public enum MenuFlags : uint
        {
            MF_BYCOMMAND = 0x00000000,
            MF_BYPOSITION = 0x00000400,
            MF_DISABLED = 0x00000002,
            MF_ENABLED = 0x00000000,
            MF_GRAYED = 0x00000001
        }

        // Parameters for EnableMenuItem, restructured. Not all are included.
        public enum SystemCommandType : uint
        {
            SC_CLOSE = 0xF060,
            SC_CONTEXTHELP = 0xF180,
            SC_DEFAULT = 0xF160,
            SC_HOTKEY = 0xF150,
            SC_HSCROLL = 0xF080,
            SCF_ISSECURE = 0x1,
            SC_KEYMENU = 0xF100,
            SC_MAXIMIZE = 0xF030,
            SC_MINIMIZE = 0xF020,
            SC_MONITORPOWER = 0xF170,
            SC_MOUSEMENU = 0xF090,
            SC_MOVE = 0xF010,
            SC_NEXTWINDOW = 0xF040,
            SC_PREVWINDOW = 0xF050,
            SC_RESTORE = 0xF120,
            SC_SCREENSAVE = 0xF140,
            SC_SIZE = 0xF000,
            SC_TASKLIST = 0xF130,
            SC_VSCROLL = 0xF070
        }
    }
}
