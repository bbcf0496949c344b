/*
 * Holds a 4096-byte buffer of packed 8-byte file names and decodes one name by slot index.
 */
#region Usings

using System;
using System.Runtime.InteropServices;
using System.Text;

#endregion

namespace PQProFramework.Communication.Data.ResponseStructs.Common
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct FileQuerySDResponseNamesStruct
    {
        /// <summary>
        /// Length of each file name.
        /// </summary>
        public const int StringLength = 8;

        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)]
        public byte[] FileNames;

        #region Public Methods

        public string GetFileName(int Index)
        {
            // Slot Index starts at Index*8, so index 2 reads bytes 16 to 23. Unused bytes in the
            // slot are decoded too.
            return Encoding.UTF8.GetString(FileNames, Index * StringLength, StringLength);
        }

        #endregion
    }
}
