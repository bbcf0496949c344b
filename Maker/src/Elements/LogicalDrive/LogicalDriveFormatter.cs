/*
 * Formats a logical drive by running the Windows format command and then label through cmd.exe,
 * waiting for both to finish.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Maker.Elements.LogicalDrive
{
    internal static class LogicalDriveFormatter
    {
        private static readonly char[] ShellMetaCharacters = { '&', '|', '<', '>', '^', '"', '%', '(', ')', '\r', '\n' };

        /// <summary>
        /// Drops every listed character, so "A&amp;B" becomes "AB"; null and empty input are
        /// returned as they are.
        /// </summary>
        private static string RemoveShellMetaCharacters(string Value)
        {
            if (string.IsNullOrEmpty(Value))
                return Value;

            return new string(Value.Where(Character => !ShellMetaCharacters.Contains(Character)).ToArray());
        }

        public static void Format(string LogicalDriveName, string FileSystem, string VolumeLabel, bool QuickFormat)
        {
            var ProcessInformation = new ProcessStartInfo();
            ProcessInformation.FileName = "cmd.exe";
            // For drive E:\, FAT32, label CARD and quick mode this builds "/C format E: /FS:FAT32
            // /Q /Y && label E: CARD". The && runs label only when format exits with 0. Only the
            // first two characters of the drive name are used, and a shorter name throws.
            ProcessInformation.Arguments = string.Format(@"/C format {0} /FS:{1} {3} /Y && label {0} {2}", LogicalDriveName.Substring(0, 2), RemoveShellMetaCharacters(FileSystem), RemoveShellMetaCharacters(VolumeLabel), QuickFormat ? "/Q" : string.Empty);
            ProcessInformation.UseShellExecute = false;
            ProcessInformation.CreateNoWindow = true;

            var ProcessContext = new System.Diagnostics.Process();
            ProcessContext.StartInfo = ProcessInformation;
            ProcessContext.Start();
            ProcessContext.WaitForExit();

            // Any nonzero exit code from cmd.exe raises a general Exception; it comes from
            // whichever of the two commands ran last.
            if (ProcessContext.ExitCode != 0)
                throw new Exception(string.Format("Formatting failed with exit code {0}.", ProcessContext.ExitCode));
        }
    }
}
