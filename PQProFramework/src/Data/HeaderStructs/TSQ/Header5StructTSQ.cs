/*
 * Maps a 512-byte TSQ block of WiFi settings and can serialize itself. It holds the network name
 * and password, type, port, IP and gateway, a user port and IP, and a MAC address.
 */
using System;
using System.Runtime.InteropServices;
using PQProFramework.Data.WiFi;
using PQProFramework.Helpers;

namespace PQProFramework.Data.HeaderStructs.TSQ
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 512)]
    public struct Header5StructTSQ
    {
        public static readonly int Length = Marshal.SizeOf(typeof (Header5StructTSQ));

        [FieldOffset(0)] public WiFiName WiFi_Name;
        [FieldOffset(32)] public WiFiPassword WiFi_Password;
        [FieldOffset(96)] public WiFiType.Identifier WiFi_Type;
        [FieldOffset(97)] public UInt16 WiFi_Port;
        [FieldOffset(99)] public UInt32 WiFi_IP;
        [FieldOffset(103)] public UInt32 WiFi_Gateway;
        [FieldOffset(107)] public UInt16 User_Port;
        [FieldOffset(109)] public UInt32 User_IP;
        [FieldOffset(113)] public WiFiMACAddress MACAddress;

        /// <summary>
        /// Returns the current field values as bytes through EndianConverter.StructToBytes.
        /// </summary>
        public byte[] GetBytes()
        {
            return EndianConverter.StructToBytes(this);
        }
    }
}
