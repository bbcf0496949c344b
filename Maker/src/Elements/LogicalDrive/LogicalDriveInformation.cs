/*
 * Wraps a DriveInfo for one logical drive and asks Windows for the volume's file system flags, its
 * disk extents and the disk geometry. GetFlags works from the drive's root name. GetExtents and
 * GetGeometry each open their own read handle on the device path from DrivePathFormatter and close
 * it before returning. Every Win32 failure is turned into an exception built from the last error
 * code.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Maker.Formatters;
using Maker.Imports;
using Microsoft.Win32.SafeHandles;
using WindowsImports = Maker.Imports.WindowsImport;

namespace Maker.Elements.LogicalDrive
{
    internal class LogicalDriveInformation
    {
        private readonly DriveInfo _Information = default(DriveInfo);
        public DriveInfo Information { get { return _Information; } }

        /// <summary>
        /// DriveInfo accepts a name such as E or E:\, and Information.Name is then the root path
        /// E:\, which the queries below take as input.
        /// </summary>
        public LogicalDriveInformation(string TheLogicalDriveName)
        {
            _Information = new DriveInfo(TheLogicalDriveName);
        }

        public WindowsImports.FileSystemFlags GetFlags()
        {
            // Both buffers hold 256 characters and their Capacity is passed as the size. Only the
            // flags are returned; the name, serial number and component length are discarded.
            var VolumeNameBuffer = new StringBuilder(256);
            uint SerialNumber, MaximumComponentLength;
            WindowsImports.FileSystemFlags FileSystemFlags;
            var FileSystemNameBuffer = new StringBuilder(256);

            if (!WindowsImports.GetVolumeInformation(Information.Name, VolumeNameBuffer, (uint)VolumeNameBuffer.Capacity,
                                                     out SerialNumber, out MaximumComponentLength,
                                                     out FileSystemFlags, FileSystemNameBuffer, (uint)FileSystemNameBuffer.Capacity))
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

            return FileSystemFlags;
        }

        public WindowsImports.VOLUME_DISK_EXTENTS GetExtents()
        {
            uint BytesReturned;
            WindowsImports.VOLUME_DISK_EXTENTS Extents = default(WindowsImports.VOLUME_DISK_EXTENTS);

            // FormatLogicalDrivePath turns E:\ into \\.\E:, the volume device. FileShare.ReadWrite
            // lets the open succeed while other handles on the volume are open. The SafeFileHandle
            // owns the raw handle, so the using block closes it even when an exception is thrown
            // inside.
            using (var DeviceHandle = new SafeFileHandle(WindowsImports.CreateFile(DrivePathFormatter.FormatLogicalDrivePath(_Information.Name), FileAccess.Read,
                                                                                   FileShare.ReadWrite, IntPtr.Zero, FileMode.Open,
                                                                                   WindowsImports.FileFlags.FILE_FLAG_NO_BUFFERING, IntPtr.Zero), true))
            {
                if (DeviceHandle.IsInvalid)
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

                // The output size passed is the fixed marshaled size of VOLUME_DISK_EXTENTS, so
                // the result is whatever fits in that struct.
                if (!WindowsImports.DeviceIoControl(DeviceHandle.DangerousGetHandle(), WindowsImports.EIOControlCode.IOCTL_VOLUME_GET_VOLUME_DISK_EXTENTS,
                                             IntPtr.Zero, 0, out Extents, (uint)Marshal.SizeOf(typeof(WindowsImports.VOLUME_DISK_EXTENTS)),
                                             out BytesReturned, IntPtr.Zero))
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }

            return Extents;
        }

        public WindowsImports.DISK_GEOMETRY GetGeometry()
        {
            uint BytesReturned;
            WindowsImports.DISK_GEOMETRY Geometry = default(WindowsImports.DISK_GEOMETRY);

            using (var DeviceHandle = new SafeFileHandle(WindowsImports.CreateFile(DrivePathFormatter.FormatLogicalDrivePath(_Information.Name), FileAccess.Read,
                                                                                   FileShare.ReadWrite, IntPtr.Zero, FileMode.Open,
                                                                                   WindowsImports.FileFlags.FILE_FLAG_NO_BUFFERING, IntPtr.Zero), true))
            {
                if (DeviceHandle.IsInvalid)
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

                // Same open, check and throw pattern as GetExtents, with the geometry query
                // writing into DISK_GEOMETRY.
                if (!WindowsImports.DeviceIoControl(DeviceHandle.DangerousGetHandle(), WindowsImports.EIOControlCode.IOCTL_DISK_GET_DRIVE_GEOMETRY,
                                             IntPtr.Zero, 0, out Geometry, (uint)Marshal.SizeOf(typeof(WindowsImports.DISK_GEOMETRY)),
                                             out BytesReturned, IntPtr.Zero))
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }

            return Geometry;
        }

        public override string ToString()
        {
            // For a volume labeled CARD at E:\ this gives "CARD (E:)". DriveInfo.VolumeLabel
            // throws when the drive is not ready.
            return string.Format("{0} ({1})", _Information.VolumeLabel, _Information.Name.Substring(0, 2));
        }
    }
}
