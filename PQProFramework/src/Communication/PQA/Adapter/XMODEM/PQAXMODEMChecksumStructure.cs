/*
 * Maps one UInt16 checksum at offset zero, matching the struct's fixed Size of 2 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace PQProFramework.Communication.PQA.Adapter.XMODEM
{
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 2)]
    internal struct PQAXMODEMChecksumStructure
    {

        #region Fields

        [FieldOffset(0)]
        public UInt16 Checksum;

        #endregion

    }
}
