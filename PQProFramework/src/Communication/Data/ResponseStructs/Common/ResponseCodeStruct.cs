/*
 * Holds a three-byte response status and classifies it as OK or as error.
 */
#region Usings

using System.Runtime.InteropServices;

#endregion

namespace PQProFramework.Communication.Data.ResponseStructs.Common
{
    //3 Byte Struct
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct ResponseCodeStruct
    {
        [FieldOffset(0)] public byte Byte1;
        [FieldOffset(1)] public byte Byte2;
        [FieldOffset(2)] public byte Byte3;

        #region Public Methods

        public bool IsOK()
        {
            // OK accepts two fixed orders of the same three byte values.
            return
                (Byte1 == 0x43 && Byte2 == 0x4f && Byte3 == 0x4b) ||
                (Byte1 == 0x43 && Byte2 == 0x4b && Byte3 == 0x4f);
        }

        public bool IsError()
        {
            return Byte1 == 0x45;
        }

        /// <summary>
        /// ErrorCode returns the third byte whether or not IsError, which checks only the first
        /// byte, is true.
        /// </summary>
        public int ErrorCode()
        {
            return Byte3;
        }

        #endregion
    }
}
