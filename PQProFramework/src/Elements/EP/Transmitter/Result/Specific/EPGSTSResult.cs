using PQProFramework.Data.HeaderStructs.TSS;
using PQProFramework.Elements.EP.Transmitter.Command;
using PQProFramework.Elements.EP.Transmitter.Helper;
using PQProFramework.Helpers;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace PQProFramework.Elements.EP.Transmitter.Result.Specific
{
    /// <summary>
    /// This class defines the structure for the EP get device status result.
    /// </summary>
    public class EPGSTSResult : EPResult
    {
        /// <summary>
        /// The length in bytes of an EP get device status result structure.
        /// </summary>
        public static readonly int Length = Structure.Length;

        /// <summary>
        /// The decoded status, returned by value from GetStatus.
        /// </summary>
        private Structure Status;

        /// <summary>
        /// Creates a new EP get device status result structure from a byte array.
        /// </summary>
        /// <param name="TheBytes">The byte array containing the structure.</param>
        public EPGSTSResult(byte[] TheBytes)
        {
            // The status block is exactly 128 bytes; any other length is rejected.
            if (TheBytes.Length != Length)
            {
                throw new ArgumentException(string.Format("The {0} result must have a length of {1} bytes.", "GSTS", Length));
            }

            // Decoded by the explicit field offsets and byte order declared on Structure.
            Status = EndianConverter.BytesToStruct<Structure>(TheBytes, RealTimeDataApplication.Main);
        }

        /// <summary>
        /// Gets the device status in the result.
        /// </summary>
        /// <returns>The device status.</returns>
        public Structure GetStatus()
        {
            return Status;
        }

        /// <summary>
        /// The EP charge mode.
        /// </summary>
        public enum ChargeMode : byte
        {
            /// <summary>
            /// The device is charging.
            /// </summary>
            Charging = 1,

            /// <summary>
            /// The device is discharging.
            /// </summary>
            Discharging = 2,

            /// <summary>
            /// The device is slow charging.
            /// </summary>
            SlowCharging = 3
        }

        /// <summary>
        /// The EP recording flags.
        /// </summary>
        [Flags]
        public enum RecordingFlags : byte
        {
            /// <summary>
            /// The device is recording.
            /// </summary>
            Recording = 1,

            /// <summary>
            /// The device is waiting to start recording.
            /// </summary>
            WaitingToStartRecording = 2,

            /// <summary>
            /// The device is waiting to stop recording.
            /// </summary>
            WaitingToStopRecording = 4

        }

        /// <summary>
        /// The EP SD card flags.
        /// </summary>
        [Flags]
        public enum SDFlags : ushort
        {
            /// <summary>
            /// The SD card needs to be formatted.
            /// </summary>
            FormatRequired = 0x2,

            /// <summary>
            /// The SD card has been locked.
            /// </summary>
            CardLocked = 0x80
        }

        /// <summary>
        /// This structure defines the EP device status.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 128, Pack = 1)]
        [Endianness(Endianness.LittleEndian)]
        public struct Structure
        {
            /// <summary>
            /// The length in bytes that the structure will occupy.
            /// </summary>
            public static readonly int Length = Marshal.SizeOf(typeof(Structure));

            /// <summary>
            /// The sequential file number.
            /// </summary>
            [FieldOffset(0)]
            public ushort FileNumber;

            /// <summary>
            /// The sequential record number.
            /// </summary>
            [FieldOffset(2)]
            public UInt32 RecordNumber;

            /// <summary>
            /// The clock.
            /// </summary>
            [FieldOffset(6)]
            public TSSDate Clock;

            /// <summary>
            /// The recording start time.
            /// </summary>
            [FieldOffset(14)]
            public TSSDate RecordingStartTime;

            /// <summary>
            /// The recording flags.
            /// </summary>
            [FieldOffset(22)]
            public RecordingFlags RecordingFlags;

            /// <summary>
            /// The CT indicator.
            /// </summary>
            [FieldOffset(23)]
            public TSSCTIndicator CTIndicator;

            /// <summary>
            /// The connection type.
            /// </summary>
            [FieldOffset(24)]
            public ConnectionTypeTSS ConnectionType;

            /// <summary>
            /// The SD card size in megabytes.
            /// </summary>
            [FieldOffset(26)]
            public ushort SDCardSize;

            /// <summary>
            /// The SD card flags.
            /// </summary>
            [FieldOffset(28)]
            public SDFlags SDFlags;

            /// <summary>
            /// The storage rate in hertz.
            /// </summary>
            [FieldOffset(30)]
            public ushort StorageRate;

            /// <summary>
            /// The number of files on the SD card.
            /// </summary>
            [FieldOffset(32)]
            public ushort NumberOfFilesOnSDCard;

            /// <summary>
            /// The maximum number of files on the SD card.
            /// </summary>
            [FieldOffset(34)]
            public ushort MaximumNumberOfFilesOnSDCard;

            /// <summary>
            /// The maximum record number!
            /// </summary>
            [FieldOffset(36)]
            public UInt32 MaximumRecordNumber;

            /// <summary>
            /// The voltage of the power supply in millivolts.
            /// </summary>
            [FieldOffset(40)]
            public ushort VPS;

            /// <summary>
            /// The voltage of the battery in millivolts.
            /// </summary>
            [FieldOffset(42)]
            public ushort VBAT;

            /// <summary>
            /// The percentage capacity of the battery charge.
            /// </summary>
            [FieldOffset(44)]
            public ushort BatteryCapacityInPercentage;

            /// <summary>
            /// The current transformer (CT) level.
            /// </summary>
            [FieldOffset(46)]
            public ushort CTRating;

            /// <summary>
            /// The charge mode.
            /// </summary>
            [FieldOffset(48)]
            public ChargeMode ChargeMode;

            /// <summary>
            /// Gets the voltage of the power supply in the status.
            /// </summary>
            /// <returns>The volts.</returns>
            public Single GetVPS()
            {
                // Millivolts to volts: for example, 5000 gives 5.0.
                return VPS * 0.001f;
            }

            /// <summary>
            /// Gets the voltage of the battery in the status.
            /// </summary>
            /// <returns>The volts.</returns>
            public Single GetVBAT()
            {
                // Millivolts to volts: for example, 3700 gives 3.7.
                return VBAT * 0.001f;
            }

            /// <summary>
            /// Gets the battery charge percentage in the status.
            /// </summary>
            /// <returns>The percent.</returns>
            public Single GetBatteryCapacityInPercentage()
            {
                // Stored in tenths of a percent: for example, 875 gives 87.5.
                return BatteryCapacityInPercentage * 0.1f;
            }
        }
    }
}
