/*
 * Maps the 132-byte response frame: it reads exactly Length bytes through the callback and
 * overlays them onto the fields. Bytes 12-19 have no field. The checksum is stored but not checked
 * here.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 132)]
    internal struct PQAXMODEMResponseStructure
    {
        public static readonly int Length = Marshal.SizeOf(typeof(PQAXMODEMResponseStructure));

        [FieldOffset(0)]
        public byte SOH;
        [FieldOffset(1)]
        public byte PacketNumber;
        [FieldOffset(2)]
        public PQAXMODEMResponseCode ResponseCode;
        [FieldOffset(8)]
        public uint PacketAmount;
        [FieldOffset(20)]
        public PQAXMODEMErrorMessage ErrorMessage;
        [FieldOffset(130)]
        public ushort Checksum;

        public PQAXMODEMResponseStructure(Action<byte[]> GetBytes)
            : this()
        {
            var Bytes = new byte[Length];

            GetBytes(Bytes);

            // Replaces the whole struct, so the values from this() above are overwritten by the
            // received bytes.
            this = PQAXMODEMEndianConverter.ToStructure<PQAXMODEMResponseStructure>(Bytes);
        }
    }
}
