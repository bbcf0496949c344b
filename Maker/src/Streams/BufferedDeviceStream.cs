using System;
using System.IO;
using System.Runtime.InteropServices;
using Maker.Imports;
using Microsoft.Win32.SafeHandles;

namespace Maker.Streams
{
    /// <summary>
    /// A seekable stream over a raw volume such as "\\.\E:". The volume is opened without system
    /// buffering, which only takes whole, aligned sectors, so reads and writes of any size go
    /// through one block of BufferSize bytes (a multiple of the sector size) that is read whole
    /// and written back whole.
    /// </summary>
    internal class BufferedDeviceStream : Stream
    {
        private readonly FileStream _Device = default(FileStream);
        private readonly FileAccess _Access = FileAccess.Read;
        private readonly byte[] _Block = default(byte[]);
        private long _BlockPosition = -1;
        private bool _IsBlockChanged = false;
        private long _Position = 0;

        /// <summary>
        /// Opening for writing locks and dismounts the volume, since Windows refuses writes into
        /// the file system area of a mounted volume. Closing the stream releases the lock.
        /// </summary>
        public BufferedDeviceStream(string TheDevicePath, FileAccess TheAccess, int TheBufferSize)
        {
            var DeviceHandle = new SafeFileHandle(WindowsImport.CreateFile(TheDevicePath, TheAccess, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open,
                                                                           WindowsImport.FileFlags.FILE_FLAG_NO_BUFFERING, IntPtr.Zero), true);

            if (DeviceHandle.IsInvalid)
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

            uint BytesReturned;

            if (TheAccess.HasFlag(FileAccess.Write) &&
                (!WindowsImport.DeviceIoControl(DeviceHandle.DangerousGetHandle(), WindowsImport.EIOControlCode.FSCTL_LOCK_VOLUME, IntPtr.Zero, 0, IntPtr.Zero, 0, out BytesReturned, IntPtr.Zero) ||
                 !WindowsImport.DeviceIoControl(DeviceHandle.DangerousGetHandle(), WindowsImport.EIOControlCode.FSCTL_DISMOUNT_VOLUME, IntPtr.Zero, 0, IntPtr.Zero, 0, out BytesReturned, IntPtr.Zero)))
            {
                var TheResult = Marshal.GetHRForLastWin32Error();
                DeviceHandle.Dispose();
                Marshal.ThrowExceptionForHR(TheResult);
            }

            _Device = new FileStream(DeviceHandle, TheAccess, 1);
            _Access = TheAccess;
            _Block = new byte[TheBufferSize];
        }

        public override bool CanRead { get { return _Access.HasFlag(FileAccess.Read); } }
        public override bool CanSeek { get { return true; } }
        public override bool CanWrite { get { return _Access.HasFlag(FileAccess.Write); } }

        /// <summary>
        /// A volume handle gives no length; the file system's own fields tell its size.
        /// </summary>
        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get
            {
                return _Position;
            }

            set
            {
                _Position = value;
            }
        }

        public override long Seek(long Offset, SeekOrigin Origin)
        {
            if (Origin == SeekOrigin.End)
                throw new NotSupportedException();

            _Position = (Origin == SeekOrigin.Begin ? 0 : _Position) + Offset;
            return _Position;
        }

        public override void SetLength(long Value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Makes the block holding Position the current one, writing back the previous block first
        /// if it was changed, and returns the offset of Position inside it.
        /// </summary>
        private int LoadBlock()
        {
            var TheBlockPosition = _Position - (_Position % _Block.Length);

            if (TheBlockPosition != _BlockPosition)
            {
                Flush();

                _Device.Position = TheBlockPosition;
                var TheCount = 0;
                var TheRead = 0;

                while (TheCount < _Block.Length && (TheRead = _Device.Read(_Block, TheCount, _Block.Length - TheCount)) > 0)
                    TheCount += TheRead;

                Array.Clear(_Block, TheCount, _Block.Length - TheCount);
                _BlockPosition = TheBlockPosition;
            }

            return (int)(_Position - _BlockPosition);
        }

        public override int Read(byte[] Buffer, int Offset, int Count)
        {
            var TheTotal = 0;

            while (TheTotal < Count)
            {
                var TheOffset = LoadBlock();
                var ThePart = Math.Min(Count - TheTotal, _Block.Length - TheOffset);

                Array.Copy(_Block, TheOffset, Buffer, Offset + TheTotal, ThePart);
                _Position += ThePart;
                TheTotal += ThePart;
            }

            return TheTotal;
        }

        public override void Write(byte[] Buffer, int Offset, int Count)
        {
            var TheTotal = 0;

            while (TheTotal < Count)
            {
                var TheOffset = LoadBlock();
                var ThePart = Math.Min(Count - TheTotal, _Block.Length - TheOffset);

                Array.Copy(Buffer, Offset + TheTotal, _Block, TheOffset, ThePart);
                _IsBlockChanged = true;
                _Position += ThePart;
                TheTotal += ThePart;
            }
        }

        public override void Flush()
        {
            if (_IsBlockChanged)
            {
                _Device.Position = _BlockPosition;
                _Device.Write(_Block, 0, _Block.Length);
                _Device.Flush();
                _IsBlockChanged = false;
            }
        }

        /// <summary>
        /// Writes back a changed block before the handle is closed; the handle is closed even if
        /// that write fails.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && _Device != null)
            {
                try
                {
                    Flush();
                }

                finally
                {
                    _Device.Dispose();
                }
            }

            base.Dispose(Disposing);
        }
    }
}
