/*
 * Builds Win32 device paths: E:\ becomes \\.\E: and drive number 0 becomes \\.\PHYSICALDRIVE0.
 * Drive names shorter than two characters throw.
 */
namespace Maker.Formatters
{
    internal static class DrivePathFormatter
    {
        public static string FormatLogicalDrivePath(string LogicalDriveName)
        {
            return string.Format(@"\\.\{0}", LogicalDriveName.Substring(0, 2));
        }

        public static string FormatPhysicalDrivePath(int PhysicalDriveNumber)
        {
            return string.Format(@"\\.\PHYSICALDRIVE{0}", PhysicalDriveNumber);
        }
    }
}
