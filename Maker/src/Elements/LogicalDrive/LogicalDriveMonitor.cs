/*
 * Blocks until a logical drive's device can be opened with the requested access, retrying every
 * 100 ms after a failed attempt.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Maker.Formatters;
using Maker.Imports;
using Maker.Streams;
using Microsoft.Win32.SafeHandles;

namespace Maker.Elements.LogicalDrive
{
    internal static class LogicalDriveMonitor
    {
        /// <summary>
        /// A null Timeout waits without limit. Time is checked only after an attempt, so at least
        /// one open is tried even with a zero timeout. The method returns normally after the
        /// timeout whether or not the drive became ready.
        /// </summary>
        public static void WaitForReady(string LogicalDriveName, FileAccess Access, TimeSpan? Timeout = null)
        {
            var DrivePath = DrivePathFormatter.FormatLogicalDrivePath(LogicalDriveName);
            var TimeoutWatch = new Stopwatch();
            var IsReadySignaled = false;

            TimeoutWatch.Start();

            do
            {
                try
                {
                    // The stream is disposed at once; a constructor that does not throw is all
                    // that counts as ready.
                    using (var Stream = new BufferedDeviceStream(DrivePath, Access, 4096)) { }
                    IsReadySignaled = true;
                }
                catch
                {
                    Thread.Sleep(100);
                }
            }   while (!IsReadySignaled && (!Timeout.HasValue || TimeoutWatch.Elapsed < Timeout.Value));

            TimeoutWatch.Stop();
        }
    }
}
